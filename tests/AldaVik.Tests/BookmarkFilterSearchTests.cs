/*
 * Drives the main card list form through whole user flows on the shared UI thread. Each test opens
 * a fresh folder from TestData.MakePitrecFolder, queues the dialog answers it expects on a
 * DialogDriver, triggers the flow, then checks the grid, the card objects and the DataManager
 * tables. Dialogs are answered in the order they appear, so the queue order mirrors the flow: a
 * popup first, then any message box raised while it is open, then the next popup. The private
 * helpers at the end reach controls by field name to act as a user would in the main form and in
 * the bookmark, my-list and filter popups.
 */
using System.Linq;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// 名刺のしおり・マイリストの設定 (UI17/UI18)、しおり・スターでの絞り込み (FN23)、キーワード検索 (FN24) のテストです。
    /// 名刺 n の会社名は「会社n」、氏名は「氏名n」。名刺 1 はスター付きでしおり「しおり１」、名刺 2 はしおり「しおり１」「後で」を持つ
    /// （<see cref="TestData.MakePitrecFolder"/>）。
    /// </summary>
    public class BookmarkFilterSearchTests
    {
        [Fact]
        public void TwoBookmarksAndAMyListAddedToACardAreThereAfterSaveAndReopen()
        {
            DialogDriver.OnUiThread(() =>
            {
                // The folder is kept so the same data can be reopened after saving.
                string folder = TestData.MakePitrecFolder();
                UI01_MainForm form = Open(folder);
                // The memo number identifies the card after reopening, so the check does not
                // depend on row 3 holding the same card.
                int memoNumber = form.DataBoundItem(3).MemoNumber;
                try
                {
                    DialogDriver driver = new DialogDriver();
                    // The popup is answered in three steps. It checks しおり１, then adds 後で and then
                    // 新しおり. 後で already exists, so its Add raises a duplicate message while the
                    // popup is open, and the next queued answer handles it.
                    driver.Answer<UI17_EditBookmarkPopup>(popup =>
                    {
                        Check(popup, "しおり１");
                        Add(popup, "後で");
                        Add(popup, "新しおり");
                        return Ok(popup);
                    });
                    driver.AnswerMessage(DialogResult.OK);
                    // The my-list popup appears only after the bookmark popup has closed, so its
                    // answer is queued last.
                    driver.Answer<UI18_EditMyListPopup>(popup =>
                    {
                        Add(popup, "友人");
                        return Ok(popup);
                    });
                    driver.Run(() =>
                    {
                        // Double-clicking the bookmark cell and then the my-list cell of row 3
                        // opens the two popups in turn.
                        DoubleClick(form, "bookmarkColumn", 3);
                        DoubleClick(form, "myListColumn", 3);
                    });
                    // 登録済みの名称の追加は MW28
                    Assert.StartsWith("入力されたしおり名称はすでに登録されています。", driver.Messages.Single());
                    // The cell shows the card's bookmarks joined by a colon. The rejected
                    // duplicate 後で did not reach this card.
                    Assert.Equal("しおり１:新しおり", form.ListDataGridView[Field<DataGridViewColumn>(form, "bookmarkColumn").Index, 3].FormattedValue);

                    Save(form, driver);
                }
                finally
                {
                    // Closing in finally keeps the form from staying open on the shared UI thread
                    // when an assertion fails.
                    Close(form);
                }

                form = Open(folder);
                try
                {
                    // Reading through DataManager rather than the grid checks what was loaded back
                    // from the saved folder.
                    NameCardData card = DataManager.Instance.NameCardTable.UsingList.Single(c => c.MemoNumber == memoNumber);
                    Assert.Equal(new[] { "しおり１", "新しおり" }, card.UsingBookmark.Select(b => b.Name));
                    Assert.Equal(new[] { "友人" }, card.UsingMyList.Select(m => m.Name));
                    // The table holds 後で only once, and 新しおり was appended after the existing
                    // names.
                    Assert.Equal(new[] { "しおり１", "後で", "新しおり" }, DataManager.Instance.BookmarkTable.UsingList.Select(b => b.Name));
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void ABookmarkDeletedInTheDialogLeavesEveryCardAndUndoBringsItBack()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    NameCardData first = form.DataBoundItem(0);
                    NameCardData second = form.DataBoundItem(1);
                    DialogDriver driver = new DialogDriver();
                    driver.Answer<UI17_EditBookmarkPopup>(popup =>
                    {
                        // Rows are matched by the name in column 1, so the deletion targets しおり１
                        // whatever its row.
                        DataGridView grid = Field<DataGridView>(popup, "categoryDataGridView");
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "しおり１").Cells[1];
                        // Delete asks for confirmation. The queued Yes answers it while the popup
                        // is still open.
                        Field<Button>(popup, "deleteButton").PerformClick();
                        return Ok(popup);
                    });
                    driver.AnswerMessage(DialogResult.Yes);
                    // Only row 0 is double-clicked, yet both cards are checked: deleting in the
                    // popup removes the bookmark from every card holding it.
                    driver.Run(() => DoubleClick(form, "bookmarkColumn", 0));
                    Assert.Equal("しおりを削除しますか？", driver.Messages.Single());
                    Assert.Empty(first.UsingBookmark);
                    Assert.Equal(new[] { "後で" }, second.UsingBookmark.Select(b => b.Name));
                    Assert.Equal(new[] { "後で" }, DataManager.Instance.BookmarkTable.UsingList.Select(b => b.Name));

                    // Undo must restore both the table entry and each card's link, in the original
                    // order before 後で.
                    Click(form, driver, "undoToolStripButton");
                    Assert.Equal(new[] { "しおり１" }, first.UsingBookmark.Select(b => b.Name));
                    Assert.Equal(new[] { "しおり１", "後で" }, second.UsingBookmark.Select(b => b.Name));
                    Assert.Equal(new[] { "しおり１", "後で" }, DataManager.Instance.BookmarkTable.UsingList.Select(b => b.Name));
                    // No earlier history remains after one undo, so the deletion was recorded as a
                    // single step.
                    Assert.False(DataManager.Instance.OperationsHistoryTable.HasPrevious());
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void FilteringByABookmarkAndByTheStarShowsOnlyTheirCardsAndClearShowsAll()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DialogDriver driver = new DialogDriver();
                    driver.Answer<UI15_SelectFilteringBookmarkPopup>(popup =>
                    {
                        DataGridView grid = Field<DataGridView>(popup, "bookmarkViewDataGridView");
                        int checkedColumn = Field<DataGridViewColumn>(popup, "checkedColumn").Index;
                        // The popup's rows are bound to BookmarkData, so the row is found by its
                        // bound item's name and its check cell is set directly.
                        grid.Rows.Cast<DataGridViewRow>().Single(r => ((BookmarkData)r.DataBoundItem).Name == "しおり１").Cells[checkedColumn].Value = true;
                        // Select closes the popup itself, which is why the answer returns None.
                        Field<Button>(popup, "selectButton").PerformClick();
                        return DialogResult.None;
                    });
                    Click(form, driver, "filterBookmarkToolStripButton");
                    // Cards 1 and 2 both carry しおり１, so only their companies remain.
                    Assert.Equal(new[] { "会社1", "会社2" }, Companies(form));

                    Click(form, driver, "clearBookmarkToolStripButton");
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, Companies(form));

                    // The star filter is a toggle. The first click keeps only starred card 1, and
                    // the second click brings all four rows back.
                    Click(form, driver, "filterStarToolStripButton");
                    Assert.Equal(new[] { "会社1" }, Companies(form));
                    Click(form, driver, "filterStarToolStripButton");
                    Assert.Equal(4, form.ListDataGridView.RowCount);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void SearchingACompanyNameFindsTheNextAndPreviousCardAndAWordOnNoCompanyGivesMI04()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DataGridView grid = form.ListDataGridView;
                    DialogDriver driver = new DialogDriver();
                    // Sets the search target to the company name before searching.
                    Click(form, driver, "companyNameToolStripMenuItem");
                    // Starting from row 0 shows that search begins after the current row. 会社1 in
                    // row 0 matches, yet Next lands on row 1 in the company column.
                    grid.CurrentCell = grid[form.MemoColumnIndex, 0];
                    TypeKeyword(form, "会社");

                    Click(form, driver, "searchNextToolStripButton");
                    Assert.Equal(1, grid.CurrentCell.RowIndex);
                    Assert.Equal(form.CompanyNameColumnIndex, grid.CurrentCell.ColumnIndex);
                    Click(form, driver, "searchPrevToolStripButton");
                    Assert.Equal(0, grid.CurrentCell.RowIndex);

                    // 先頭を越えると MQ07 で最後から続ける
                    driver.AnswerMessage(DialogResult.Yes);
                    // The answer is queued before the click because the question appears while the
                    // click is still running.
                    Click(form, driver, "searchPrevToolStripButton");
                    Assert.Equal(3, grid.CurrentCell.RowIndex);

                    // 最後を越えるときの MQ06 に「いいえ」なら、そこで検索をやめる
                    driver.AnswerMessage(DialogResult.No);
                    Click(form, driver, "searchNextToolStripButton");
                    Assert.Equal(3, grid.CurrentCell.RowIndex);

                    // 「氏名2」は会社名にはないので、最後まで探し（MQ06）、先頭から続けても見つからない（MI04）
                    TypeKeyword(form, "氏名2");
                    // Two answers are queued in display order: Yes continues from the top after
                    // the end-of-list question, and OK dismisses the not-found notice.
                    driver.AnswerMessage(DialogResult.Yes);
                    driver.AnswerMessage(DialogResult.OK);
                    Click(form, driver, "searchNextToolStripButton");
                    // Last picks the not-found notice, which follows the wrap question.
                    Assert.Equal("検索が完了しました。\r\n\r\n検索項目が見つかりませんでした。", driver.Messages.Last());
                    // A search that finds nothing leaves the current cell where it started.
                    Assert.Equal(3, grid.CurrentCell.RowIndex);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// 名刺一覧の列 <paramref name="column"/> の行 <paramref name="row"/> のセルを選んでダブルクリックする。
        /// </summary>
        private static void DoubleClick(UI01_MainForm form, string column, int row)
        {
            DataGridView grid = form.ListDataGridView;
            int columnIndex = Field<DataGridViewColumn>(form, column).Index;
            // The cell is made current first, as a real double click would select it before the
            // event.
            grid.CurrentCell = grid[columnIndex, row];
            // The arguments place a left-button click with a count of 2 at point (5, 5) inside the
            // cell.
            Raise(grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(columnIndex, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)));
        }

        /// <summary>
        /// 検索のキーワード欄をクリックして <paramref name="keyword"/> を入力する。
        /// </summary>
        private static void TypeKeyword(UI01_MainForm form, string keyword)
        {
            ToolStripControlHost box = Field<ToolStripControlHost>(form, "searchKeywordToolStripTextBox");
            box.Focus();
            // Pending messages from the focus change are processed before the text is set, so the
            // box is active when its text changes.
            Application.DoEvents();
            box.Control.Text = keyword;
        }

        /// <summary>
        /// 名刺一覧に表示されている会社名。
        /// </summary>
        private static string[] Companies(UI01_MainForm form)
            => form.ListDataGridView.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[form.CompanyNameColumnIndex].Value).ToArray();

        /// <summary>
        /// しおり（マイリスト）設定画面の名称欄に入力して追加を押す。
        /// </summary>
        private static void Add(Form popup, string name)
        {
            // Both the bookmark and the my-list popup use these field names, so one helper serves
            // both.
            Field<Control>(popup, "nameTextBox").Text = name;
            Field<Button>(popup, "addButton").PerformClick();
        }

        /// <summary>
        /// しおり（マイリスト）設定画面で名称 <paramref name="name"/> の行にチェックを付ける。
        /// </summary>
        private static void Check(Form popup, string name)
        {
            DataGridView grid = Field<DataGridView>(popup, "categoryDataGridView");
            // Column 0 holds the check box and column 1 the name. Single throws if the name is
            // missing or listed twice.
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == name).Cells[0].Value = true;
        }

        /// <summary>
        /// しおり（マイリスト）設定画面の OK を押す。
        /// </summary>
        private static DialogResult Ok(Form popup)
        {
            // The OK button closes the popup, so None tells the driver not to set a result itself.
            Field<Button>(popup, "okButton").PerformClick();
            return DialogResult.None;
        }
    }
}
