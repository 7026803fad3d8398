/*
 * Exports the four cards of a generated folder through the main form's export command to CSV, xlsx
 * and xls files. It then reads the written files back to check the header, the rows, the image
 * files written beside them and, for workbooks, the embedded thumbnails. A last test imports an
 * exported xlsx through the import wizard and compares the cards before and after. WithOpenFolder
 * runs each body on the UI thread with an opened folder. Export answers the save dialog, the
 * progress window and the completion message in that order, and Describe turns a card into one
 * comparable string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// 「データ書き出し」(FN28: UI30 → CSV は FN17/IO03、xls/xlsx は IO09) と、書き出した xlsx の「データ取り込み」(FN29)。
    /// Excel の代わりに stubs/ExcelStandIn が Interaction.CreateObject("Excel.Application") で作られる。
    /// </summary>
    public class ExportTests
    {
        [Fact]
        public void ExportToCsvWritesTheHeaderFourQuotedRowsAndTheImages()
        {
            WithOpenFolder(mainForm =>
            {
                string csv = Path.Combine(TestData.NewFolder(), "export.csv");
                Export(mainForm, csv);

                // The file is read back as Shift_JIS; decoded any other way, the Japanese header
                // and values would not match.
                string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding("Shift_JIS"));
                // Five lines means the header plus one line per card.
                Assert.Equal(5, lines.Length);
                Assert.Equal("\"" + string.Join("\",\"", NameCardExportFileConstants.HeaderText) + "\"", lines[0]);
                for (int i = 1; i <= 4; i++)
                {
                    // Each row begins with the quoted card number, a ★ for card 1 only, then
                    // company, company kana, name and name kana. For i = 2 the row starts
                    // "2","","会社2","カイシャ2","氏名2","シメイ2",.
                    Assert.StartsWith("\"" + i + "\",\"" + (i == 1 ? "★" : "") + "\",\"会社" + i + "\",\"カイシャ" + i + "\",\"氏名" + i + "\",\"シメイ" + i + "\",", lines[i]);
                    // Each row ends with the image file name, made of the card number padded to
                    // four digits, an underscore and the serial, and then an empty last field. For
                    // i = 3 that name is 0003_ + Serial + .bmp.
                    Assert.EndsWith(",\"" + i.ToString("0000") + "_" + TestData.Serial + ".bmp\",\"\"", lines[i]);
                    // The images go into a folder named after the export file without its
                    // extension, so export.csv gets a sibling folder named export.
                    Assert.True(File.Exists(Path.Combine(Path.ChangeExtension(csv, null), i.ToString("0000") + "_" + TestData.Serial + ".bmp")));
                }
            });
        }

        [Theory]
        [InlineData("export.xlsx")]
        [InlineData("export.xls")]
        public void ExportToExcelWritesTheHeaderFourRowsAndTheThumbnails(string name)
        {
            WithOpenFolder(mainForm =>
            {
                string path = Path.Combine(TestData.NewFolder(), name);
                Export(mainForm, path);

                IWorkbook book;
                using (FileStream stream = File.OpenRead(path))
                {
                    // WorkbookFactory detects the format from the stream, so the same code reads
                    // both the xls and the xlsx case.
                    book = WorkbookFactory.Create(stream);
                }
                ISheet sheet = book.GetSheetAt(0);
                // The sheet is named after the file name without its extension.
                Assert.Equal("export", sheet.SheetName);
                for (int c = 0; c < NameCardExportFileConstants.XlsHeaderText.Length; c++)
                {
                    Assert.Equal(NameCardExportFileConstants.XlsHeaderText[c], sheet.GetRow(0).GetCell(c).StringCellValue);
                }
                // LastRowNum is zero-based, so 4 means the header row 0 plus card rows 1 to 4.
                Assert.Equal(4, sheet.LastRowNum);
                for (int r = 1; r <= 4; r++)
                {
                    // Company is in column 2, name in column 4 and the image file name in column
                    // 13.
                    Assert.Equal("会社" + r, sheet.GetRow(r).GetCell(2).StringCellValue);
                    Assert.Equal("氏名" + r, sheet.GetRow(r).GetCell(4).StringCellValue);
                    Assert.Equal(r.ToString("0000") + "_" + TestData.Serial + ".bmp", sheet.GetRow(r).GetCell(13).StringCellValue);
                    Assert.True(File.Exists(Path.Combine(Path.ChangeExtension(path, null), r.ToString("0000") + "_" + TestData.Serial + ".bmp")));
                }

                // 各行の P 列に表面のサムネイル (JPEG) が貼られている
                List<string> places = new List<string>();
                IDrawing drawing = sheet.DrawingPatriarch;
                // An xlsx drawing lists its shapes through GetShapes, while an xls patriarch
                // exposes Children, so the collection is chosen by type.
                IEnumerable shapes = (drawing is XSSFDrawing) ? (IEnumerable)((XSSFDrawing)drawing).GetShapes() : ((HSSFPatriarch)drawing).Children;
                // The foreach casts every shape to IPicture, so any shape that is not a picture
                // fails the test.
                foreach (IPicture picture in shapes)
                {
                    Assert.Equal("image/jpeg", picture.PictureData.MimeType);
                    // Anchor indexes are zero-based: column 15 is column P, and rows 1 to 4 are
                    // the card rows.
                    places.Add(picture.ClientAnchor.Row1 + "," + picture.ClientAnchor.Col1);
                }
                // The list is sorted because the order in which the shapes are stored is not
                // checked.
                places.Sort();
                Assert.Equal(new[] { "1,15", "2,15", "3,15", "4,15" }, places);
            });
        }

        [Fact]
        public void ImportingTheExportedWorkbookGivesTheSameFourCards()
        {
            WithOpenFolder(mainForm =>
            {
                // The cards are described before the export so the comparison after the import has
                // a baseline.
                List<string> before = DataManager.Instance.NameCardTable.UsingList.ConvertAll(Describe);
                string path = Path.Combine(TestData.NewFolder(), "export.xlsx");
                Export(mainForm, path);

                // UI31 ファイルを選ぶ → UI32 置き換え → UI33 項目の割り当て (ヘッダーから) → UI34 取り込み → UI35 → UI36 完了
                string imageMessage = null;
                DialogDriver driver = new DialogDriver();
                // This answers the file choice and the replace step for the exported workbook.
                AnswerImportFile(driver, path, false);
                driver.Answer<UI33_SelectImportWiz3Popup>(f => { Field<Button>(f, "NextButton").PerformClick(); return DialogResult.None; });
                driver.Answer<UI34_SelectImportWiz4Popup>(f => { Field<Button>(f, "ImportButton").PerformClick(); return DialogResult.None; });
                driver.Answer<UI35_SelectImportWiz5Popup>(f => DialogResult.None);
                // The image result label is read before the last page is closed with OK.
                driver.Answer<UI36_SelectImportWiz6Popup>(f => { imageMessage = Field<Label>(f, "imageMessageLabel").Text; return DialogResult.OK; });
                Click(mainForm, driver, "importToolStripMenuItem");

                Assert.Equal("名刺画像の取り込みに成功しました。", imageMessage);
                // Equal ordered descriptions show that the text fields, marks, booking date,
                // bookmarks, lists and front images all survive the round trip.
                Assert.Equal(before, DataManager.Instance.NameCardTable.UsingList.ConvertAll(Describe));
            });
        }

        /// <summary>
        /// UI スレッドでメイン画面を表示し (起動中画面は自ら閉じる)、PITREC フォルダ (名刺4枚) を FN03 で開いて <paramref name="body"/> を実行する。
        /// 終わったらデータを初期状態に戻し (次のテストで保存確認が出ないように)、メイン画面を破棄する。
        /// </summary>
        private static void WithOpenFolder(Action<UI01_MainForm> body)
        {
            DialogDriver.OnUiThread(() => WithMainForm(mainForm =>
            {
                Open(mainForm, TestData.MakePitrecFolder());
                body(mainForm);
            }));
        }

        /// <summary>
        /// 「データ書き出し」を押し、保存ダイアログ (UI30) で <paramref name="fileName"/> を選んで書き出す。
        /// </summary>
        private static void Export(UI01_MainForm mainForm, string fileName)
        {
            DialogDriver driver = new DialogDriver();
            // The answers are queued in the order the windows appear: save dialog, progress
            // window, completion message.
            driver.AnswerFile(fileName);
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            driver.AnswerMessage(DialogResult.OK);
            Click(mainForm, driver, "exportToolStripMenuItem");
            // Only the completion message may appear, so any error message shown during the export
            // fails the test.
            Assert.Equal(new[] { "データ書き出しが完了しました。" }, driver.Messages);
        }

        /// <summary>
        /// 名刺の項目と表面画像の左上の色 (画像が見つからずに取り込まれるとダミー画像の背景色が違う) を、取り込みと同じく全角にして並べる。
        /// </summary>
        private static string Describe(NameCardData card)
        {
            using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(card.FileName))
            using (Bitmap image = (Bitmap)reader.ReadFrontImage())
            {
                // The whole joined string is converted to full width because imported values come
                // back full width. The pixel at (5,5) near the top-left tells a real front image
                // from a dummy one.
                return StringUtility.ConvertToFullWidth(string.Join("|", card.CompanyName, card.CompanyNameKana, card.Name, card.NameKana, card.Memo,
                    card.StarMark, card.WarehouseMark, card.BookingDate, card.BookmarkString, card.MyListString, image.GetPixel(5, 5)));
            }
        }
    }
}
