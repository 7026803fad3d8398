/*
 * Runs the import wizard from the main form's menu against card folders made by TestData. Most
 * tests first export a four-card folder to CSV with ExportCsv, then open a separate two-card
 * folder, queue answers for the wizard dialogs and click the import menu item once. The boolean
 * given to AnswerImportFile picks between adding to the folder's cards and replacing them, as the
 * card counts checked afterwards show. Results are read from DataManager's tables, where Imported
 * separates cards whose files lie outside the opened folder. Further tests cover a failing import,
 * bad CSV files, undo, and save and reopen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// データ取り込み (FN29: UI31～UI36)。取り込むのは、別の名刺フォルダをプログラム自身の
    /// データ書き出し (FN28 → FN17) で書き出した CSV とその画像フォルダ。
    /// </summary>
    public class ImportTests
    {
        [Fact]
        public void ImportAddsTheExportedCardsWithTheirImagesAndLists()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    // Exporting opens the four-card folder first; the form then moves to the
                    // two-card folder opened below.
                    string csv = ExportCsv(mainForm, TestData.MakePitrecFolder(null, 4));
                    // 1枚目の表面画像は、書き出された画像を差し替えておく（生成される画像にない色）
                    TestData.SaveImage(Path.ChangeExtension(csv, null), "0001_" + TestData.Serial + ".bmp", Color.Magenta, 800, 480);
                    string folder = TestData.MakePitrecFolder(null, 2);
                    OpenFromMenu(mainForm, folder);

                    // CSV を選んだあとで取り込めない種類の既存のファイルに変えると、次へは押せない
                    DialogDriver driver = new DialogDriver();
                    // Starts true so the assertion below fails if the UI31 answer never ran.
                    bool nextEnabled = true;
                    driver.Answer<UI31_SelectImportWiz1Popup>(f =>
                    {
                        Field<TextBox>(f, "importTextBox").Text = csv;
                        // The second path is an existing .nc file in the target folder, which must
                        // disable Next even after a valid CSV was entered.
                        Field<TextBox>(f, "importTextBox").Text = Path.Combine(folder, "mylist.nc");
                        nextEnabled = Field<Button>(f, "NextButton").Enabled;
                        // Cancel ends this wizard run so the real import can be queued next.
                        return DialogResult.Cancel;
                    });
                    Click(mainForm, driver, "importToolStripMenuItem");
                    Assert.False(nextEnabled);

                    // true keeps the folder's two cards, so the import ends with 2 + 4 = 6 in use.
                    AnswerImportFile(driver, csv, true);
                    // The wizard answers are queued before the click; the link flag is filled in
                    // when the last dialog appears.
                    StrongBox<bool> imageLinkShown = FinishImport(driver);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    DataManager dm = DataManager.Instance;
                    Assert.Equal(6, dm.NameCardTable.UsingCount);
                    // Imported names use full-width digits, which keeps them apart from the
                    // folder's own 氏名1 and 氏名2.
                    List<NameCardData> imported = Imported(folder);
                    Assert.Equal(new[] { "氏名１", "氏名２", "氏名３", "氏名４" }, imported.Select(c => c.Name).OrderBy(n => n));
                    NameCardData card1 = imported.Single(c => c.Name == "氏名１");
                    NameCardData card2 = imported.Single(c => c.Name == "氏名２");
                    // The star, warehouse, my list and bookmark values come over from the exported
                    // CSV.
                    Assert.Equal(1, card1.StarMark);
                    Assert.Equal(1, imported.Single(c => c.Name == "氏名３").WarehouseMark);
                    Assert.Equal(new[] { "取引先" }, card1.MyList.Select(m => m.Name));
                    Assert.Equal(new[] { "しおり１", "後で" }, card2.Bookmark.Select(b => b.Name).OrderBy(n => n));
                    // しおりとマイリストは名前の同じ既存のものにまとまる
                    Assert.Equal(new[] { "しおり１", "後で" }, dm.BookmarkTable.UsingList.Select(b => b.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "取引先" }, dm.MyListTable.UsingList.Select(m => m.Name));

                    // The mask drops alpha and the low 3 bits of red and blue and the low 2 bits
                    // of green, so near colours compare equal; Magenta 0xFFFF00FF becomes
                    // 0xF800F8.
                    Assert.Equal(Color.Magenta.ToArgb() & 0xF8FCF8, FrontCenter(card1).ToArgb() & 0xF8FCF8);
                    // Only card 1's image was replaced, so card 2 must not match magenta.
                    Assert.NotEqual(Color.Magenta.ToArgb() & 0xF8FCF8, FrontCenter(card2).ToArgb() & 0xF8FCF8);
                    // Read after the click, by which time the completion dialog has set it.
                    Assert.False(imageLinkShown.Value);
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void ImportReplacingDeletesTheFolderCards()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    string csv = ExportCsv(mainForm, TestData.MakePitrecFolder(null, 4));
                    string folder = TestData.MakePitrecFolder(null, 2);
                    OpenFromMenu(mainForm, folder);

                    DialogDriver driver = new DialogDriver();
                    // false replaces the folder's cards, so only the four imported cards stay in
                    // use.
                    AnswerImportFile(driver, csv, false);
                    FinishImport(driver);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    DataManager dm = DataManager.Instance;
                    Assert.Equal(4, dm.NameCardTable.UsingCount);
                    // All four cards in use are imported ones, none from the folder itself.
                    Assert.Equal(4, Imported(folder).Count);
                    // The bookmark and my list names are unchanged by replacing, since the CSV
                    // brings the same names.
                    Assert.Equal(new[] { "しおり１", "後で" }, dm.BookmarkTable.UsingList.Select(b => b.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "取引先" }, dm.MyListTable.UsingList.Select(m => m.Name));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void AReplacingImportThatFailsKeepsTheFolderCards()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    string csv = ExportCsv(mainForm, TestData.MakePitrecFolder(null, 4));
                    string folder = TestData.MakePitrecFolder(null, 2);
                    // 取り込み用フォルダと同じ名前のファイルがあり、フォルダが作れずに取り込みが失敗する
                    File.WriteAllText(Path.Combine(folder, Path.GetFileNameWithoutExtension(csv)), "");
                    OpenFromMenu(mainForm, folder);

                    DialogDriver driver = new DialogDriver();
                    AnswerImportFile(driver, csv, false);
                    // Only steps 3 and 4 and the message box are answered, since the import stops
                    // at the failure.
                    driver.Answer<UI33_SelectImportWiz3Popup>(f =>
                    {
                        Field<Button>(f, "NextButton").PerformClick();
                        return DialogResult.None;
                    });
                    driver.Answer<UI34_SelectImportWiz4Popup>(f =>
                    {
                        Field<Button>(f, "ImportButton").PerformClick();
                        return DialogResult.None;
                    });
                    driver.AnswerMessage(DialogResult.OK);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    // Exactly one failure message, and the folder's two cards and their bookmarks
                    // are still in use.
                    Assert.Equal("データ取り込みに失敗しました。", Assert.Single(driver.Messages));
                    Assert.Equal(new[] { "氏名1", "氏名2" }, DataManager.Instance.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "しおり１", "後で" }, DataManager.Instance.BookmarkTable.UsingList.Select(b => b.Name).OrderBy(n => n));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void ImportMergesARepeatedListOrBookmarkNameIntoOne()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    OpenFromMenu(mainForm, TestData.MakePitrecFolder(null, 2));
                    string csv = Path.Combine(TestData.NewFolder(), "重複.csv");
                    // One data row whose bookmark and my list cells repeat a name separated by a
                    // colon, written in Shift_JIS.
                    File.WriteAllLines(csv, new[] { "No.,会社名,会社名読み,氏名,氏名読み,しおり,マイリスト", "1,会社X,カイシャX,氏名X,シメイX,しおり１:しおり１,得意先:得意先" }, Encoding.GetEncoding("Shift_JIS"));

                    DialogDriver driver = new DialogDriver();
                    AnswerImportFile(driver, csv, true);
                    FinishImport(driver);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    DataManager dm = DataManager.Instance;
                    // 2 + 1 cards; しおり１ joins the existing bookmark and 得意先 becomes a single new
                    // my list.
                    Assert.Equal(3, dm.NameCardTable.UsingCount);
                    Assert.Equal(new[] { "しおり１", "後で" }, dm.BookmarkTable.UsingList.Select(b => b.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "取引先", "得意先" }, dm.MyListTable.UsingList.Select(m => m.Name).OrderBy(n => n));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void ImportWithoutANameColumnShowsMW42()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    OpenFromMenu(mainForm, TestData.MakePitrecFolder(null, 2));
                    string csv = Path.Combine(TestData.NewFolder(), "氏名なし.csv");
                    // The header has 氏名読み but no 氏名 column.
                    File.WriteAllLines(csv, new[] { "No.,会社名,会社名読み,氏名読み", "1,会社X,カイシャX,シメイX" }, Encoding.GetEncoding("Shift_JIS"));

                    DialogDriver driver = new DialogDriver();
                    AnswerImportFile(driver, csv, true);
                    driver.Answer<UI33_SelectImportWiz3Popup>(f =>
                    {
                        Field<Button>(f, "NextButton").PerformClick();
                        // Next on step 3 brings up the required-field message; Cancel then ends
                        // the wizard.
                        return DialogResult.Cancel;
                    });
                    driver.AnswerMessage(DialogResult.OK);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    Assert.StartsWith("取り込み必須項目が指定されていません。", Assert.Single(driver.Messages));
                    Assert.Contains("氏名を指定", driver.Messages[0]);
                    // No card was added.
                    Assert.Equal(2, DataManager.Instance.NameCardTable.UsingCount);
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void ImportOfAnEmptyCsvShowsME17()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    OpenFromMenu(mainForm, TestData.MakePitrecFolder(null, 2));
                    string csv = Path.Combine(TestData.NewFolder(), "空.csv");
                    // Zero bytes: no header and no rows.
                    File.WriteAllText(csv, "");

                    DialogDriver driver = new DialogDriver();
                    AnswerImportFile(driver, csv, true);
                    driver.Answer<UI33_SelectImportWiz3Popup>(f =>
                    {
                        Field<Button>(f, "NextButton").PerformClick();
                        return DialogResult.Cancel;
                    });
                    driver.AnswerMessage(DialogResult.OK);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    // The message names the file between full-width quotes, with a space inside
                    // each.
                    Assert.Equal("取り込みファイル“ " + csv + " ”に取り込み可能なデータがありません。", Assert.Single(driver.Messages));
                    Assert.Equal(2, DataManager.Instance.NameCardTable.UsingCount);
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void UndoTakesBackAReplacingImport()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    string csv = ExportCsv(mainForm, TestData.MakePitrecFolder(null, 4));
                    string folder = TestData.MakePitrecFolder(null, 2);
                    OpenFromMenu(mainForm, folder);
                    DialogDriver driver = new DialogDriver();
                    AnswerImportFile(driver, csv, false);
                    FinishImport(driver);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    // A fresh driver with no answers queued.
                    Click(mainForm, new DialogDriver(), "undoToolStripMenuItem");

                    DataManager dm = DataManager.Instance;
                    // After one undo the folder's own two cards are back in use and no imported
                    // card is left.
                    Assert.Equal(new[] { "氏名1", "氏名2" }, dm.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));
                    Assert.Empty(Imported(folder));
                    Assert.Equal(new[] { "しおり１", "後で" }, dm.BookmarkTable.UsingList.Select(b => b.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "取引先" }, dm.MyListTable.UsingList.Select(m => m.Name));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void ImportedCardsAreThereAfterSaveAndReopen()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Start();
                try
                {
                    string csv = ExportCsv(mainForm, TestData.MakePitrecFolder(null, 4));
                    string folder = TestData.MakePitrecFolder(null, 2);
                    OpenFromMenu(mainForm, folder);
                    DialogDriver driver = new DialogDriver();
                    AnswerImportFile(driver, csv, true);
                    FinishImport(driver);
                    Click(mainForm, driver, "importToolStripMenuItem");

                    // Saving, then opening the same folder again, reloads the cards from disk.
                    Save(mainForm, new DialogDriver());
                    OpenFromMenu(mainForm, folder);

                    DataManager dm = DataManager.Instance;
                    // Two original cards and four imported ones, all six loaded.
                    Assert.Equal(new[] { "氏名1", "氏名１", "氏名2", "氏名２", "氏名３", "氏名４" }, dm.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));
                    // Imported is empty because every card file now sits directly in the folder,
                    // as the count of six .nc files with the test serial confirms.
                    Assert.Empty(Imported(folder));
                    Assert.Equal(new[] { "しおり１", "後で" }, dm.NameCardTable.UsingList.Single(c => c.Name == "氏名２").Bookmark.Select(b => b.Name).OrderBy(n => n));
                    Assert.Equal(6, Directory.GetFiles(folder, "*_" + TestData.Serial + ".nc").Length);
                    // The folder's parent holds no directory besides the folder itself.
                    Assert.Equal(new[] { folder }, Directory.GetDirectories(Path.GetDirectoryName(folder)));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        /// <summary>
        /// 名刺フォルダ <paramref name="folder"/> を開き、データ書き出しで CSV に書き出してそのパスを返す。
        /// 画像は CSV と同じ名前のフォルダに書かれる。
        /// </summary>
        internal static string ExportCsv(UI01_MainForm mainForm, string folder)
        {
            OpenFromMenu(mainForm, folder);
            // A new folder holds the CSV; the images go to a folder of the same base name beside
            // it.
            string csv = Path.Combine(TestData.NewFolder(), "書き出し.csv");
            DialogDriver driver = new DialogDriver();
            // Answers follow the export's order: the file dialog with the CSV path, the UI24
            // progress popup, then a closing message answered OK.
            driver.AnswerFile(csv);
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            driver.AnswerMessage(DialogResult.OK);
            Click(mainForm, driver, "exportToolStripMenuItem");
            return csv;
        }

        /// <summary>
        /// 取り込みウィザードの Step3 以降への応答を積む：項目の割り当てと取り込むデータはそのままで取り込み、完了画面を閉じる。
        /// 戻り値は完了画面に名刺画像の一括変更へのリンクが出ていたかどうか（完了画面を閉じたあとで読む）。
        /// </summary>
        private static StrongBox<bool> FinishImport(DialogDriver driver)
        {
            // A StrongBox rather than a bool, because the answers only run during the caller's
            // later click, after this method has returned.
            StrongBox<bool> linkShown = new StrongBox<bool>();
            driver.Answer<UI33_SelectImportWiz3Popup>(f =>
            {
                Field<Button>(f, "NextButton").PerformClick();
                return DialogResult.None;
            });
            driver.Answer<UI34_SelectImportWiz4Popup>(f =>
            {
                Field<Button>(f, "ImportButton").PerformClick();
                return DialogResult.None;
            });
            // The UI35 step needs no input.
            driver.Answer<UI35_SelectImportWiz5Popup>(f => DialogResult.None);
            driver.Answer<UI36_SelectImportWiz6Popup>(f =>
            {
                // Visible is read while the dialog is open; returning OK then closes it.
                linkShown.Value = Field<LinkLabel>(f, "intakeImageLinkLabel").Visible;
                return DialogResult.OK;
            });
            return linkShown;
        }

        /// <summary>
        /// 取り込まれた（フォルダ <paramref name="folder"/> の外の取り込み用フォルダにある）使用中の名刺データ
        /// </summary>
        private static List<NameCardData> Imported(string folder)
            => DataManager.Instance.NameCardTable.UsingList.Where(c => Path.GetDirectoryName(c.FileName) != folder).ToList();

        /// <summary>
        /// 名刺ファイルの表面画像の中央の色
        /// </summary>
        private static Color FrontCenter(NameCardData card)
        {
            // The decoded front is copied into a new Bitmap, and the reader and the copy are
            // disposed once the centre is read, e.g. (400, 240) for an 800 by 480 image.
            using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(card.FileName))
            using (Bitmap image = new Bitmap(reader.ReadFrontImage()))
            {
                return image.GetPixel(image.Width / 2, image.Height / 2);
            }
        }
    }
}
