using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// Excel 書き出し (IO09) と Excel ファイルの読み込み (ImportFileData)。
    /// Excel の代わりに stubs/ExcelStandIn が Interaction.CreateObject("Excel.Application") で作られる。
    /// </summary>
    public class ExcelExportTests
    {
        [Theory]
        [InlineData("export.xlsx")]
        [InlineData("export.xls")]
        public void ExportWritesTheHeaderFourRowsAndTheThumbnails(string name)
        {
            string folder = TestData.NewFolder();
            List<NameCardData> cards = WriteFourCards(folder);
            string path = Export(cards, Path.Combine(folder, name));

            IWorkbook book;
            using (FileStream stream = File.OpenRead(path))
            {
                book = WorkbookFactory.Create(stream);
            }
            Assert.Equal(1, book.NumberOfSheets);
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal("export", sheet.SheetName);

            string[] header = NameCardExportFileConstants.XlsHeaderText;
            for (int c = 0; c < header.Length; c++)
            {
                Assert.Equal(header[c], sheet.GetRow(0).GetCell(c).StringCellValue);
            }
            Assert.Equal(4, sheet.LastRowNum);
            for (int r = 1; r <= 4; r++)
            {
                IRow row = sheet.GetRow(r);
                Assert.Equal(r.ToString(), row.GetCell(0).StringCellValue);
                Assert.Equal("山田 太郎" + r, row.GetCell(4).StringCellValue);
                Assert.Equal(r.ToString("0000") + "_" + cards[r - 1].SerialNumber + ".bmp", row.GetCell(13).StringCellValue);
                Assert.Equal(130f, row.HeightInPoints);
                Assert.Equal(BorderStyle.Thin, row.GetCell(0).CellStyle.BorderLeft);
            }

            // 表面4枚と裏面2枚 (1枚目と3枚目) のサムネイルが、それぞれの行の P 列と Q 列に貼られている
            List<string> places = new List<string>();
            IDrawing drawing = sheet.DrawingPatriarch;
            IEnumerable shapes = (drawing is XSSFDrawing) ? (IEnumerable)((XSSFDrawing)drawing).GetShapes() : ((HSSFPatriarch)drawing).Children;
            foreach (IPicture picture in shapes)
            {
                Assert.Equal("image/jpeg", picture.PictureData.MimeType);
                places.Add(picture.ClientAnchor.Row1 + "," + picture.ClientAnchor.Col1);
            }
            places.Sort();
            Assert.Equal(new[] { "1,15", "1,16", "2,15", "3,15", "3,16", "4,15" }, places);

            // 書き出しの画像フォルダにはカードの画像が残る
            Assert.True(File.Exists(Path.Combine(folder, "export", "0001_" + cards[0].SerialNumber + "_back.bmp")));
        }

        [Fact]
        public void ImportFileDataReadsTheExportedWorkbookBack()
        {
            string folder = TestData.NewFolder();
            List<NameCardData> cards = WriteFourCards(folder);
            string path = Export(cards, Path.Combine(folder, "export.xlsx"));

            using (ImportFileData import = new ImportFileData())
            {
                import.FileName = path;
                Assert.Equal(new List<string> { "export" }, import.ExcelSheetNameList);
                import.ExcelSheetNumber = 1;
                List<string[]> rows = import.AllData;

                Assert.Equal(5, rows.Count);
                Assert.Equal(NameCardExportFileConstants.XlsHeaderText, rows[0]);
                for (int r = 1; r <= 4; r++)
                {
                    Assert.Equal(r.ToString(), rows[r][0]);
                    Assert.Equal(cards[r - 1].CompanyName, rows[r][2]);
                    Assert.Equal("山田 太郎" + r, rows[r][4]);
                    Assert.Equal(cards[r - 1].NameKana, rows[r][5]);
                    Assert.Equal(cards[r - 1].Memo, rows[r][7]);
                    Assert.Equal(cards[r - 1].BackImageMarkString, rows[r][11]);
                }
            }
        }

        /// <summary>
        /// 4枚の名刺ファイルをフォルダに書き、読み戻した名刺データ (一覧の番号付き) を返す。1枚目と3枚目は裏面付き。
        /// </summary>
        private static List<NameCardData> WriteFourCards(string folder)
        {
            List<NameCardData> cards = new List<NameCardData>();
            for (int i = 1; i <= 4; i++)
            {
                NameCardData data = TestData.MakeCard(folder);
                data.SerialNumber = "AB12345678" + i;
                data.Name = "山田 太郎" + i;
                data.BackImageMark = i % 2;
                data.FileName = Path.Combine(folder, i.ToString("0000") + "_" + data.SerialNumber + ".nc");
                using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(data.FileName))
                {
                    writer.CreateFile(data);
                }
                using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(data.FileName))
                {
                    NameCardData read = reader.Read();
                    read.Number = i;
                    cards.Add(read);
                }
            }
            return cards;
        }

        /// <summary>
        /// FN28 の書き出しと同じ手順で IO09 に書き出し、ファイル名を返す。
        /// </summary>
        private static string Export(List<NameCardData> cards, string fileName)
        {
            string imageFolder = Path.ChangeExtension(fileName, null);
            Directory.CreateDirectory(imageFolder);
            using (IO09_NameCardExportExcelWriter writer = new IO09_NameCardExportExcelWriter(fileName, imageFolder))
            {
                writer.WriteHeader();
                writer.Format(cards.Count);
                int index = 1;
                foreach (NameCardData card in cards)
                {
                    NameCardData data = card.Clone() as NameCardData;
                    data.MemoNumber = index;
                    string baseName = Path.Combine(imageFolder, data.MemoNumber.ToString("0000") + "_" + data.SerialNumber);
                    using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(data.FileName))
                    {
                        reader.ReadFrontImage().Save(baseName + ".bmp", ImageFormat.Bmp);
                        if (data.BackImageMark == 1)
                        {
                            reader.ReadBackImage().Save(baseName + "_back.bmp", ImageFormat.Bmp);
                        }
                    }
                    writer.Write(data);
                    index++;
                }
                writer.Flush();
            }
            return fileName;
        }
    }
}
