/*
 * Drives the backup commands of the main window the way a user would. Each test opens a card
 * folder made by TestData and gives a DialogDriver the answers for the dialogs the command raises.
 * It then clicks a menu item and checks either the written backup file or the data loaded into
 * DataManager.Instance. MakeBackup, Restore and Undo wrap those answer sequences, and ReadBackup
 * reads a backup file back for the assertions. Every test runs inside DialogDriver.OnUiThread and
 * closes its main form in finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.IO;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// バックアップデータの作成 (FN15) と展開 (FN11)。メイン画面のメニューから利用者と同じ手順で動かす。
    /// </summary>
    public class BackupTests
    {
        /// <summary>
        /// Used for the backups that are made with a password; the restore test first enters 9999
        /// to get the wrong-password message and then this.
        /// </summary>
        private const string Password = "1234";

        [Fact]
        public void MakeBackupWritesAllWarehouseAndCheckedCards()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Open(TestData.MakePitrecFolder());
                try
                {
                    // すべてのデータ、パスワード付き
                    string all = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "allRadioButton", Password);
                    // 倉庫名刺だけ、パスワードなし
                    string warehouse = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "warehouseRadioButton", null);
                    // チェックした名刺だけ (複数選択の右クリックメニューから)、パスワードなし
                    DataManager.Instance.NameCardTable.UsingList[1].Checked = true;
                    DataManager.Instance.NameCardTable.UsingList[3].Checked = true;
                    // The two cards checked just above, at indexes 1 and 3 of UsingList, are what
                    // the checked-card backup is expected to hold, hence the count of 2 asserted
                    // later.
                    string selected = MakeBackup(mainForm, "multiMakeBackupToolStripMenuItem", "checkedRadioButton", null);
                    // 会社: 開いた時点では OK を押せず、チェックした 2 社 (名刺 1・2) だけ
                    string company = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "companyRadioButton", null, d => d.Answer<UI10_SelectBackupCompanyPopup>(f =>
                    {
                        Assert.False(Field<Button>(f, "okButton").Enabled);
                        // ClickCell takes the column first, so these two calls click column 0 of
                        // rows 0 and 1, the first two companies in the grid.
                        ClickCell(Field<DataGridView>(f, "companyNameDataGridView"), 0, 0);
                        ClickCell(Field<DataGridView>(f, "companyNameDataGridView"), 0, 1);
                        Field<Button>(f, "okButton").PerformClick();
                        return DialogResult.None;
                    }));
                    // マイリスト: 「取引先」(名刺 1) をチェックしてから「友人」(名刺 2) をチェックすると「友人」だけ
                    MyListData friend = new MyListData { Name = "友人" };
                    // The new list goes both into the table and onto the card at index 1, so the
                    // my list backup must hold exactly that one card and only this list.
                    DataManager.Instance.MyListTable.Add(friend);
                    DataManager.Instance.NameCardTable.UsingList[1].MyList.Add(friend);
                    string myList = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "myListRadioButton", null, d => d.Answer<UI11_SelectBackupMyListPopup>(f =>
                    {
                        Assert.False(Field<Button>(f, "okButton").Enabled);
                        DataGridView grid = Field<DataGridView>(f, "myListDataGridView");
                        ClickCell(grid, 0, 0);
                        ClickCell(grid, 0, 1);
                        Field<Button>(f, "okButton").PerformClick();
                        return DialogResult.None;
                    }));

                    // Each backup is read straight from its file and not through the UI, so these
                    // checks see exactly what was written.
                    BackupData data = ReadBackup(all);
                    Assert.Equal(Password, data.Password);
                    Assert.Equal("すべてのデータ", data.Type);
                    Assert.Equal(4, data.TotalNameCardCount);
                    Assert.Equal(new[] { "取引先" }, data.MyList.Select(m => m.Name));
                    Assert.Equal(new[] { "しおり１", "後で" }, data.Bookmark.Select(b => b.Name));

                    data = ReadBackup(warehouse);
                    // A backup made after answering No to the password question still carries a
                    // password, the analyzer's DefaultPassword.
                    Assert.Equal(Common.Analysis.BackupDataFileAnalyzer.DefaultPassword, data.Password);
                    Assert.Equal(1, data.TotalNameCardCount);
                    Assert.Empty(data.MyList);

                    data = ReadBackup(selected);
                    Assert.Equal("選択名刺", data.Type);
                    Assert.Equal(2, data.TotalNameCardCount);
                    Assert.Equal(new[] { "しおり１", "後で" }, data.Bookmark.Select(b => b.Name));

                    Assert.Equal(2, ReadBackup(company).TotalNameCardCount);
                    data = ReadBackup(myList);
                    Assert.Equal(1, data.TotalNameCardCount);
                    Assert.Equal(new[] { "友人" }, data.MyList.Select(m => m.Name));
                }
                finally
                {
                    // Closing in finally keeps a failed assertion from leaving the main form open
                    // while the next test uses the same DataManager.
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void RestoreWithNothingOpenAsksThePasswordTheFolderAndTheSerial()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder();
                UI01_MainForm mainForm = Open(folder);
                // The full, password-protected backup is made from the test folder first. The form
                // is then closed and DataManager initialized, so that the restore starts with no
                // folder open.
                string backup = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "allRadioButton", Password);
                Close(mainForm);

                DataManager dm = DataManager.Instance;
                dm.Initialize();
                // An empty PITREC folder inside a fresh folder is the target that is given to the
                // folder dialog below.
                string target = Path.Combine(TestData.NewFolder(), "PITREC");
                Directory.CreateDirectory(target);
                mainForm = Start();
                try
                {
                    DialogDriver driver = new DialogDriver();
                    driver.AnswerFile(backup);
                    // The answers follow the restore step by step: the backup file, a wrong
                    // password, OK on the message that follows, the right password, the target
                    // folder, the progress popup, Yes on a message and then a new serial number.
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => EnterPassword(f, "9999"));
                    driver.AnswerMessage(DialogResult.OK);
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => EnterPassword(f, Password));
                    driver.AnswerFolder(target);
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver.AnswerMessage(DialogResult.Yes);
                    driver.Answer<UI26_InputSerialNumberPopup>(f =>
                    {
                        Field<TextBox>(f, "afterSerialNumberTextBox").Text = "N10B7654321";
                        Field<Button>(f, "okButton").PerformClick();
                        return DialogResult.None;
                    });
                    Click(mainForm, driver, "openBackupToolStripMenuItem");
                    // The first recorded message is the wrong-password text, which shows that the
                    // 9999 attempt was rejected before the right password was accepted.
                    Assert.Equal("パスワードが違います。\r\n\r\nパスワードを再入力してください。", driver.Messages[0]);

                    Assert.Equal(target, dm.FolderName);
                    Assert.Equal("N10B7654321", dm.SerialPasswordData.SerialNumber);
                    // Reads back the password file the restore wrote into the target, so the new
                    // serial is checked on disk and not only in DataManager.
                    using (IO06_PasswordFileReader reader = new IO06_PasswordFileReader(Path.Combine(target, "PITREC_password.nc")))
                    {
                        SerialPasswordData written = reader.Read();
                        Assert.Equal("N10B7654321", written.SerialNumber);
                        Assert.Equal(0, written.PasswordMark);
                    }

                    // 同じ4枚の名刺が、マイリスト・しおり・画像ごと展開されて表示されている
                    List<NameCardData> cards = dm.NameCardTable.UsingList.OrderBy(c => c.Name).ToList();
                    string[] names = { "氏名1", "氏名2", "氏名3", "氏名4" };
                    Assert.Equal(names, cards.Select(c => c.Name));
                    Assert.Equal(new[] { "取引先" }, cards[0].UsingMyList.Select(m => m.Name));
                    Assert.Equal(new[] { "しおり１", "後で" }, cards[1].UsingBookmark.Select(b => b.Name));
                    Assert.Equal(1, cards[2].WarehouseMark);
                    for (int i = 0; i < 4; i++)
                    {
                        // Original file names are the card number padded to four digits, then the
                        // test serial: i = 0 gives 0001_, TestData.Serial and .nc. Only bytes from
                        // offset 12638 onward are compared, so the leading 12638 bytes of a
                        // restored card may differ.
                        byte[] original = File.ReadAllBytes(Path.Combine(folder, (i + 1).ToString("0000") + "_" + TestData.Serial + ".nc"));
                        byte[] restored = File.ReadAllBytes(cards[i].FileName);
                        Assert.Equal(original.Skip(12638), restored.Skip(12638));
                    }
                    // After the restore the main form shows the card that sorts first by name.
                    Assert.Equal(cards[0], mainForm.Current);

                    // 閉じると保存を確認され、保存して開き直すと入力したシリアル番号の4枚の名刺フォルダになっている
                    DialogDriver driver2 = new DialogDriver();
                    // Closing asks whether to save: the answers are Yes, the progress popup and
                    // then OK on the completion message, after which no folder is open.
                    driver2.AnswerMessage(DialogResult.Yes);
                    driver2.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver2.AnswerMessage(DialogResult.OK);
                    Click(mainForm, driver2, "closeToolStripMenuItem");
                    Assert.Equal(string.Empty, dm.FolderName);
                    Close(mainForm);
                    // Reopening the target from disk checks that the save wrote all four cards,
                    // each with the serial entered during the restore.
                    mainForm = Open(target);
                    Assert.Equal(names, dm.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));
                    Assert.All(dm.NameCardTable.UsingList, c => Assert.Equal("N10B7654321", c.SerialNumber));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        [Fact]
        public void RestoreIntoAnOpenFolderAddsOrReplacesAndCanBeUndone()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm mainForm = Open(TestData.MakePitrecFolder());
                try
                {
                    DataManager dm = DataManager.Instance;
                    // Both backups are made without a password, so Restore below gives no password
                    // answers.
                    string all = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "allRadioButton", null);
                    string warehouse = MakeBackup(mainForm, "makeBackupToolStripMenuItem", "warehouseRadioButton", null);
                    string[] names = { "氏名1", "氏名2", "氏名3", "氏名4" };

                    // 追加：名刺が倍になり、元に戻すと4枚に戻る
                    Restore(mainForm, all, "addRadioButton");
                    // Adding to the open folder makes each of 氏名1 to 氏名4 appear twice, while the
                    // my list table still holds the single 取引先.
                    Assert.Equal(names.Concat(names).OrderBy(n => n), dm.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "取引先" }, dm.MyListTable.UsingList.Select(m => m.Name));
                    Undo(mainForm);
                    Assert.Equal(names, dm.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));

                    // 置き換え：バックアップの名刺（倉庫の1枚）だけになり、元に戻すと4枚に戻る
                    Restore(mainForm, warehouse, "replaceRadioButton");
                    // Replacing with the warehouse backup leaves only its one card, 氏名3, and no my
                    // lists, since that backup was made with none.
                    Assert.Equal(new[] { "氏名3" }, dm.NameCardTable.UsingList.Select(c => c.Name));
                    Assert.Empty(dm.MyListTable.UsingList);
                    Undo(mainForm);
                    Assert.Equal(names, dm.NameCardTable.UsingList.Select(c => c.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "取引先" }, dm.MyListTable.UsingList.Select(m => m.Name));
                }
                finally
                {
                    Close(mainForm);
                }
            });
        }

        /// <summary>
        /// メニュー項目 <paramref name="menuItem"/> からバックアップを種類 <paramref name="radioButton"/> で作成し、そのファイル名を返す。
        /// </summary>
        private static string MakeBackup(UI01_MainForm mainForm, string menuItem, string radioButton, string password, System.Action<DialogDriver> choose = null)
        {
            // Each backup gets a fresh folder, so the fixed file name never overwrites an earlier
            // backup made in the same test.
            string fileName = Path.Combine(TestData.NewFolder(), "バックアップ.pbu");
            DialogDriver driver = new DialogDriver();
            driver.Answer<UI09_SelectBackupTypePopup>(f =>
            {
                Field<RadioButton>(f, radioButton).Checked = true;
                Field<Button>(f, "okButton").PerformClick();
                return DialogResult.None;
            });
            // choose adds its answers after the type popup's answer and before the file's; the
            // company and my list cases use it for their selection popup.
            choose?.Invoke(driver);
            driver.AnswerFile(fileName);
            // Answering No to the message skips the password popup. After Yes, UI13 gets the same
            // text in both password boxes, so the confirmation matches.
            if (password == null)
            {
                driver.AnswerMessage(DialogResult.No);
            }
            else
            {
                driver.AnswerMessage(DialogResult.Yes);
                driver.Answer<UI13_InputPasswordPopup>(f =>
                {
                    Field<TextBox>(f, "passwordTextBox").Text = password;
                    Field<TextBox>(f, "passwordForConfirmTextBox").Text = password;
                    Field<Button>(f, "okButton").PerformClick();
                    return DialogResult.None;
                });
            }
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            driver.AnswerMessage(DialogResult.OK);
            Click(mainForm, driver, menuItem);
            // The last recorded message must be the completion text, so a command that stopped
            // early fails here rather than later in ReadBackup.
            Assert.Equal("バックアップデータを作成しました。", driver.Messages.Last());
            return fileName;
        }

        /// <summary>
        /// 開いている名刺フォルダへバックアップ <paramref name="fileName"/> を展開方法 <paramref name="radioButton"/> で展開する。
        /// </summary>
        private static void Restore(UI01_MainForm mainForm, string fileName, string radioButton)
        {
            // No password answers are set up here, because the backups restored through this
            // helper are made without one.
            DialogDriver driver = new DialogDriver();
            driver.AnswerFile(fileName);
            driver.Answer<UI08_SelectBackupExpandMethodPopup>(f =>
            {
                Field<RadioButton>(f, radioButton).Checked = true;
                Field<Button>(f, "okButton").PerformClick();
                return DialogResult.None;
            });
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            Click(mainForm, driver, "openBackupToolStripMenuItem");
        }

        private static void Undo(UI01_MainForm mainForm)
        {
            // The test gives the undo command a driver with no answers at all.
            Click(mainForm, new DialogDriver(), "undoToolStripMenuItem");
        }

        /// <summary>
        /// 表のセルをマウスでクリックする。
        /// </summary>
        private static void ClickCell(DataGridView grid, int column, int row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            // The click point is the cell's centre: a cell at X 40 with Width 100 gives x 90.
            // Down, up and click are then raised in that order on the grid.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Raise(grid, "OnMouseDown", e);
            Raise(grid, "OnMouseUp", e);
            Raise(grid, "OnMouseClick", e);
        }

        private static BackupData ReadBackup(string fileName)
        {
            // The reader is disposed as soon as Read has returned the parsed backup.
            using (IO02_BackupDataFileReader reader = new IO02_BackupDataFileReader(fileName))
            {
                return reader.Read();
            }
        }
    }
}
