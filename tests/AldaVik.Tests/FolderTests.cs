/*
 * Opens, saves, closes and quits card folders through the main form's menus and the FN function
 * classes, answering each prompt with a queued dialog driver. It checks the DataManager singleton,
 * the list grid, the recent-folders setting and the files on disk. Tests run on the UI thread
 * inside WithMainForm. Some of them put values into Settings before the form is built, and the
 * recent-folders menu then shows those values. The helpers open a recent entry by its menu index,
 * close an unedited folder, and edit a company-name cell, asserting that the data is then marked
 * as edited.
 */
using System;
using System.Collections.Specialized;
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
    /// 名刺フォルダを開く (FN03)、最近使ったフォルダ、上書き保存・別名で保存 (FN05)、閉じる (FN04)、終了 (FN02)。
    /// </summary>
    public class FolderTests
    {
        /// <summary>
        /// Expected text of the prompt to save changes before closing.
        /// </summary>
        private const string MQ01 = "“ PITREC ”フォルダに変更を保存しますか？";
        /// <summary>
        /// Expected text of the wrong-password message.
        /// </summary>
        private const string MW13 = "パスワードが違います。\r\n\r\nパスワードを再入力してください。";

        [Fact]
        public void OpenFromTheMenuAsksThePasswordUntilItIsRight()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder("1234");
                WithMainForm(form =>
                {
                    DialogDriver driver = new DialogDriver();
                    // The answers follow the order of the prompts: folder chooser, wrong password,
                    // its error message, right password, progress window.
                    driver.AnswerFolder(folder);
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => EnterPassword(f, "4321"));
                    driver.AnswerMessage(DialogResult.OK);
                    // This second password dialog appears only because the first answer was wrong
                    // and the message was closed with OK.
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => EnterPassword(f, "1234"));
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    Click(form, driver, "openToolStripMenuItem");

                    Assert.Equal(new[] { MW13 }, driver.Messages);
                    DataManager dm = DataManager.Instance;
                    Assert.Equal(folder, dm.FolderName);
                    // The names are sorted because the order of the table is not asserted.
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, dm.NameCardTable.List.Select(c => c.CompanyName).OrderBy(s => s));
                    Assert.Equal(new[] { "しおり１", "後で" }, dm.BookmarkTable.List.Select(b => b.Name));
                    Assert.Equal(new[] { "取引先" }, dm.MyListTable.List.Select(m => m.Name));
                    // 名刺のしおり・マイリストは一覧の項目そのものを指す
                    NameCardData card2 = dm.NameCardTable.List.Single(c => c.MemoNumber == 2);
                    // Cards refer to the very objects held in the bookmark and my-list tables, so
                    // a change to a table entry is seen through every card that points at it.
                    Assert.Same(dm.BookmarkTable.List[1], card2.Bookmark[1]);
                    Assert.Same(dm.MyListTable.List[0], dm.NameCardTable.List.Single(c => c.MemoNumber == 1).MyList[0]);
                    Assert.Equal(4, Field<DataGridView>(form, "listDataGridView").RowCount);
                    // A folder that has just been opened is not marked as edited.
                    Assert.False(dm.IsEdited());
                    // The opened folder is added last to the RecentFolders setting, but it is
                    // shown first in the menu.
                    Assert.Equal(folder, ((StringCollection)Settings["RecentFolders"]).Cast<string>().Last());
                    Assert.Equal(folder, form.RecentFoldersToolStripMenuItem.DropDownItems[0].Tag);
                });
            });
        }

        [Fact]
        public void CancellingThePasswordLeavesNothingOpen()
        {
            DialogDriver.OnUiThread(() =>
            {
                string protectedFolder = TestData.MakePitrecFolder("1234");
                WithMainForm(form =>
                {
                    // An unprotected folder is opened first, so cancelling the password of the
                    // second folder shows that the earlier one is closed as well, not kept open.
                    Open(form, TestData.MakePitrecFolder());
                    DialogDriver driver = new DialogDriver();
                    driver.AnswerFolder(protectedFolder);
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => DialogResult.Cancel);
                    Click(form, driver, "openToolStripMenuItem");

                    DataManager dm = DataManager.Instance;
                    // After the cancel, no folder name, password data, cards, bookmarks, grid rows
                    // or current card remain.
                    Assert.True(string.IsNullOrEmpty(dm.FolderName));
                    Assert.Null(dm.SerialPasswordData);
                    Assert.Equal(0, dm.NameCardTable.Count);
                    Assert.Equal(0, dm.BookmarkTable.Count);
                    Assert.Equal(0, Field<DataGridView>(form, "listDataGridView").RowCount);
                    Assert.Null(form.Current);
                });
            });
        }

        [Fact]
        public void RecentFoldersOpenFromTheMenuWhichListsTheLastOpenedFirst()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder();
                string other = TestData.MakePitrecFolder(null, 2);
                // The setting is stored oldest first, and the menu built from it shows the entries
                // in reverse.
                Settings["RecentFolders"] = new StringCollection { folder, other };
                WithMainForm(form =>
                {
                    ToolStripMenuItem recent = form.RecentFoldersToolStripMenuItem;
                    Assert.Equal(new object[] { other, folder }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Tag));
                    // Index 1 in the newest-first menu is folder.
                    OpenRecent(form, 1);
                    Assert.Equal(folder, DataManager.Instance.FolderName);
                    Assert.Equal(4, DataManager.Instance.NameCardTable.Count);
                    // Opening folder moves it to the end of the setting, so {folder, other}
                    // becomes {other, folder}.
                    Assert.Equal(new[] { other, folder }, ((StringCollection)Settings["RecentFolders"]).Cast<string>());

                    // 作り直したメニューの項目からも開ける
                    Assert.Equal(new object[] { folder, other }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Tag));
                    // Index 1 is now other, which holds two cards, as the next asserts show.
                    OpenRecent(form, 1);
                    Assert.Equal(other, DataManager.Instance.FolderName);
                    Assert.Equal(2, DataManager.Instance.NameCardTable.Count);
                    // Opening other moves it back to the end of the setting.
                    Assert.Equal(new[] { folder, other }, ((StringCollection)Settings["RecentFolders"]).Cast<string>());
                });
            });
        }

        [Fact]
        public void AMovedRecentFolderGivesME14ThenTheFolderChoice()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder();
                Settings["RecentFolders"] = new StringCollection { folder };
                string moved = Path.Combine(TestData.NewFolder(), "PITREC");
                // Moving the folder leaves the only recent entry pointing at a path that no longer
                // exists.
                Directory.Move(folder, moved);
                WithMainForm(form =>
                {
                    DialogDriver driver = new DialogDriver();
                    // The missing-folder message is answered OK, then the folder chooser is
                    // answered with the moved path, then the progress window.
                    driver.AnswerMessage(DialogResult.OK);
                    driver.AnswerFolder(moved);
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver.Run(() => form.RecentFoldersToolStripMenuItem.DropDownItems[0].PerformClick());

                    Assert.StartsWith("“ PITREC ”フォルダが見つからないため", driver.Messages.Single());
                    Assert.Equal(moved, DataManager.Instance.FolderName);
                    // The newly chosen location is recorded last in the recent folders.
                    Assert.Equal(moved, ((StringCollection)Settings["RecentFolders"]).Cast<string>().Last());
                });
            });
        }

        [Fact]
        public void AnEditedCompanyNameIsOnDiskAfterSaveAndReopen()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder();
                WithMainForm(form =>
                {
                    Open(form, folder);
                    EditCompanyName(form, "会社2", "新しい会社");

                    // マイリスト・しおりのファイルが書けなければ ME02 で保存失敗を伝え、編集は残る
                    foreach (string file in new[] { "mylist.nc", "bookmark.nc" })
                    {
                        string path = Path.Combine(folder, file);
                        File.Move(path, path + ".bak");
                        // A directory with the same name as the file makes writing that file fail;
                        // the loop does this for my-list first and then for bookmarks.
                        Directory.CreateDirectory(path);
                        DialogDriver failing = new DialogDriver();
                        Save(form, failing);
                        Assert.Equal(new[] { "名刺データの保存に失敗しました。" }, failing.Messages);
                        // A failed save keeps the edit flag, so the change is not lost.
                        Assert.True(DataManager.Instance.IsEdited());
                        Directory.Delete(path);
                        // The real file is put back before the next case or the real save runs.
                        File.Move(path + ".bak", path);
                    }

                    DialogDriver driver = new DialogDriver();
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver.AnswerMessage(DialogResult.OK);
                    // With both files writable again, overwrite saves and reports success.
                    Click(form, driver, "overwriteToolStripMenuItem");
                    Assert.Equal(new[] { "保存しました。" }, driver.Messages);
                    Assert.False(DataManager.Instance.IsEdited());

                    // Closing and reopening makes the checks below read from disk, not from
                    // memory.
                    CloseFolder(form);
                    Open(form, folder);
                    Assert.Equal("新しい会社", DataManager.Instance.NameCardTable.List.Single(c => c.MemoNumber == 2).CompanyName);
                    // Card 2's bookmark links survive the save.
                    Assert.Equal(new[] { "しおり１", "後で" }, DataManager.Instance.NameCardTable.List.Single(c => c.MemoNumber == 2).Bookmark.Select(b => b.Name));
                });
            });
        }

        [Fact]
        public void SaveAsWritesTheCardsAndThePasswordFileIntoAnotherFolderWhichThenOpens()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder("1234");
                string notPitrec = TestData.NewFolder();
                string target = Path.Combine(TestData.NewFolder(), "PITREC");
                Directory.CreateDirectory(target);
                Settings["DisplayNotUsableFolderMessage"] = false;
                WithMainForm(form =>
                {
                    DialogDriver driver = new DialogDriver();
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => EnterPassword(f, "1234"));
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    // FN03 is run directly with a path, so no folder chooser is needed; only the
                    // password and the progress window are answered.
                    driver.Run(() => Assert.Equal(FunctionResult.Success, new FN03_OpenNameCardFileFunction().Execute(form, folder)));
                    EditCompanyName(form, "会社4", "別名の会社");

                    // PITREC でない名前のフォルダは UI21 で選び直す
                    driver = new DialogDriver();
                    // The answers follow the prompts: a folder not named PITREC, UI21 answered Yes
                    // to choose again, the PITREC folder, two progress windows, then the saved
                    // message.
                    driver.AnswerFolder(notPitrec);
                    driver.Answer<UI21_ConfirmNotUsableFolderPopup>(f => DialogResult.Yes);
                    driver.AnswerFolder(target);
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver.AnswerMessage(DialogResult.OK);
                    Click(form, driver, "saveAsToolStripMenuItem");

                    Assert.Equal(new[] { "保存しました。" }, driver.Messages);
                    // Nothing was written into the rejected folder.
                    Assert.Empty(Directory.GetFiles(notPitrec));
                    Assert.Equal(target, DataManager.Instance.FolderName);
                    // The target holds the four card files named number_serial.nc plus the
                    // password, bookmark and my-list files. Both sides are sorted by ordinal
                    // order, so the order GetFiles returns does not matter.
                    Assert.Equal(
                        new[] { "0001_", "0002_", "0003_", "0004_" }.Select(n => n + TestData.Serial + ".nc").Concat(new[] { "PITREC_password.nc", "bookmark.nc", "mylist.nc" }).OrderBy(n => n, StringComparer.Ordinal),
                        Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                    // 元のフォルダは変わらない
                    using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(Path.Combine(folder, "0004_" + TestData.Serial + ".nc")))
                    {
                        // Save as leaves the source folder's card 4 with its old company name.
                        Assert.Equal("会社4", reader.Read().CompanyName);
                    }

                    CloseFolder(form);
                    driver = new DialogDriver();
                    // The new folder asks for the same password, since its password file was
                    // written by the save.
                    driver.Answer<UI06_ConfirmPasswordPopup>(f => EnterPassword(f, "1234"));
                    driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
                    driver.Run(() => Assert.Equal(FunctionResult.Success, new FN03_OpenNameCardFileFunction().Execute(form, target)));
                    Assert.Equal(4, DataManager.Instance.NameCardTable.Count);
                    Assert.Equal("別名の会社", DataManager.Instance.NameCardTable.List.Single(c => c.MemoNumber == 4).CompanyName);
                    // Card 1's my-list link survives the save to the new folder.
                    Assert.Equal(new[] { "取引先" }, DataManager.Instance.NameCardTable.List.Single(c => c.MemoNumber == 1).MyList.Select(m => m.Name));
                });
            });
        }

        [Fact]
        public void CloseAsksToSaveOnlyAfterAnEdit()
        {
            DialogDriver.OnUiThread(() =>
            {
                string folder = TestData.MakePitrecFolder();
                WithMainForm(form =>
                {
                    ToolStripMenuItem close = Field<ToolStripMenuItem>(form, "closeToolStripMenuItem");
                    // 終了 (FN02) は開いているフォルダを閉じ、閉じた結果を返す
                    Open(form, folder);
                    // Quitting closes the open, unedited folder and returns Success.
                    new DialogDriver().Run(() => Assert.Equal(FunctionResult.Success, new FN02_TerminateSoftwareFunction().Execute(form)));
                    Assert.True(string.IsNullOrEmpty(DataManager.Instance.FolderName));

                    Open(form, folder);
                    // Closing an unedited folder closes it at once.
                    new DialogDriver().Run(() => close.PerformClick());
                    Assert.True(string.IsNullOrEmpty(DataManager.Instance.FolderName));

                    Open(form, folder);
                    EditCompanyName(form, "会社1", "変えた会社");
                    DialogDriver driver = new DialogDriver();
                    // Cancel at the save prompt keeps the edited folder open.
                    driver.AnswerMessage(DialogResult.Cancel);
                    driver.Run(() => close.PerformClick());
                    Assert.Equal(folder, DataManager.Instance.FolderName);
                    Assert.Equal(new[] { MQ01 }, driver.Messages);

                    driver = new DialogDriver();
                    // No at the save prompt closes the folder without saving.
                    driver.AnswerMessage(DialogResult.No);
                    driver.Run(() => close.PerformClick());
                    Assert.Equal(new[] { MQ01 }, driver.Messages);
                    Assert.True(string.IsNullOrEmpty(DataManager.Instance.FolderName));
                    Assert.Equal(0, Field<DataGridView>(form, "listDataGridView").RowCount);
                    // Because the answer was No, the card file on disk still has the old company
                    // name.
                    using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(Path.Combine(folder, "0001_" + TestData.Serial + ".nc")))
                    {
                        Assert.Equal("会社1", reader.Read().CompanyName);
                    }
                });
            });
        }

        /// <summary>
        /// 最近使ったフォルダのメニューの <paramref name="index"/> 番目（新しい順）を押して名刺フォルダを開く。
        /// </summary>
        private static void OpenRecent(UI01_MainForm form, int index)
        {
            DialogDriver driver = new DialogDriver();
            driver.Answer<UI24_ProgressPopup>(f => DialogResult.None);
            // The index counts newest first, matching the menu order.
            driver.Run(() => form.RecentFoldersToolStripMenuItem.DropDownItems[index].PerformClick());
        }

        /// <summary>
        /// 編集のないまま名刺フォルダを閉じる。
        /// </summary>
        private static void CloseFolder(UI01_MainForm form)
        {
            new DialogDriver().Run(() => Assert.Equal(FunctionResult.Success, new FN04_CloseNameCardFileFunction().Execute(form)));
        }

        /// <summary>
        /// 名刺一覧で会社名が <paramref name="before"/> のセルを編集して確定する。
        /// </summary>
        private static void EditCompanyName(UI01_MainForm form, string before, string after)
        {
            DataGridView grid = Field<DataGridView>(form, "listDataGridView");
            DataGridViewColumn column = grid.Columns["companyNameColumn"];
            // Single requires exactly one row with that company name, so before must be unique in
            // the list.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[column.Index].Value == before);
            grid.Focus();
            grid.CurrentCell = row.Cells[column.Index];
            // BeginEdit(true) must succeed and selects the whole text, so setting
            // EditingControl.Text replaces the old value; EndEdit then commits it to the card.
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = after;
            Assert.True(grid.EndEdit());
            Assert.True(DataManager.Instance.IsEdited());
        }
    }
}
