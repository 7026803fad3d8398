/*
 * Drives the edit commands of the main form's card list through its real menu items and toolbar
 * buttons, with a dialog driver answering any prompts, and checks both the bound NameCardData
 * objects and the grid cells afterwards. Each test opens a newly generated folder on the UI
 * thread, does its work inside try, and closes the form in finally. The private SelectCells helper
 * sets the current cell and then marks a vertical run of cells. FullWidthMemos runs before any
 * memo copy or paste so that the pasted text is accepted.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// 編集メニューの元に戻す・やり直し・切り取り・コピー・貼り付けを、開いた名刺フォルダの名刺一覧で行うテストです。
    /// 名刺 n の会社名は「会社n」、メモは「メモn」、スターは名刺 1 だけ（<see cref="TestData.MakePitrecFolder"/>）。
    /// </summary>
    public class EditTests
    {
        [Fact]
        public void UndoAndRedoAnEditInTheListAndADeletedCard()
        {
            // The grid, the clipboard and every menu click are used only from inside this
            // UI-thread callback.
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DataGridView grid = form.ListDataGridView;
                    DialogDriver driver = new DialogDriver();
                    // Keeping the row 0 object lets the later asserts read the very card that undo
                    // and redo change, rather than whatever sits in row 0 at that moment.
                    NameCardData first = form.DataBoundItem(0);

                    // 会社名のセルを編集する
                    driver.Run(() =>
                    {
                        SelectCells(form, form.CompanyNameColumnIndex, 0, 0);
                        // BeginEdit(true) selects the whole cell text, so setting
                        // EditingControl.Text replaces it. EndEdit then commits the value to the
                        // bound card, which records the undoable step.
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = "新会社";
                        grid.EndEdit();
                    });
                    Assert.Equal("新会社", first.CompanyName);

                    // Undo goes through the menu item and redo through the toolbar button, so both
                    // entry points are covered.
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal("会社1", first.CompanyName);
                    // Checking the grid cell as well as the object shows that undo also refreshed
                    // the displayed value.
                    Assert.Equal("会社1", grid[form.CompanyNameColumnIndex, 0].Value);
                    Click(form, driver, "redoToolStripButton");
                    Assert.Equal("新会社", first.CompanyName);
                    Assert.Equal("新会社", grid[form.CompanyNameColumnIndex, 0].Value);

                    // メモのセルで Ctrl+0（空の値）を押すと名刺のメモも消え、元に戻せる
                    SelectCells(form, form.MemoColumnIndex, 0, 0);
                    // The key press is delivered by naming the grid's protected OnKeyDown handler,
                    // with Control plus D0 as the key data.
                    driver.Run(() => Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.D0)));
                    Assert.Equal("", first.Memo);
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal("メモ1", first.Memo);

                    // 名刺 2 にチェックを付けて、一括操作メニューで削除する
                    NameCardData second = form.DataBoundItem(1);
                    // The answer is queued before the click so the delete confirmation that
                    // follows is answered Yes.
                    driver.AnswerMessage(DialogResult.Yes);
                    driver.Run(() =>
                    {
                        grid.CurrentCell = grid[0, 1];
                        // A left click at (5,5) inside cell (0, 1) ticks card 2 in the list; the
                        // current cell is set first so the click lands on that row.
                        Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                        Field<ToolStripMenuItem>(form, "multiDeleteToolStripMenuItem").PerformClick();
                    });
                    Assert.True(second.IsDeleted);
                    // The grid drops from 4 rows to 3, while the card object stays with IsDeleted
                    // set.
                    Assert.Equal(3, grid.RowCount);

                    Click(form, driver, "undoToolStripButton");
                    Assert.False(second.IsDeleted);
                    Assert.Equal(4, grid.RowCount);
                    // Undo puts back the same object at its old row 1, not a copy and not at the
                    // end.
                    Assert.Same(second, form.DataBoundItem(1));
                    Click(form, driver, "redoToolStripMenuItem");
                    Assert.True(second.IsDeleted);
                    Assert.Equal(3, grid.RowCount);

                    // 削除の前の会社名の編集まで戻せる
                    Click(form, driver, "undoToolStripMenuItem");
                    // The first undo reverses the delete that redo re-applied, and the second
                    // reverses the company-name edit. The asserts show that the memo change,
                    // already undone before the delete, is no longer a step between them.
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal("会社1", first.CompanyName);
                    Assert.False(second.IsDeleted);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void CopyAndPasteTheMemoAndStarOfTwoCardsOntoTwoOthers()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DialogDriver driver = new DialogDriver();
                    // Column looks up the star column's index by its name.
                    int star = Column(form, "StarMark");
                    NameCardData third = form.DataBoundItem(2);
                    NameCardData fourth = form.DataBoundItem(3);
                    FullWidthMemos(form);

                    // メモ: 名刺 1・2 をコピーして名刺 3 のセルに貼り付けると、名刺 3・4 に入る
                    SelectCells(form, form.MemoColumnIndex, 0, 1);
                    Click(form, driver, "copyToolStripMenuItem");
                    // The copied text starts with the column header and then has one line per
                    // copied cell, each ending in CRLF.
                    Assert.Equal("メモ\r\nメモ１\r\nメモ２\r\n", Clipboard.GetText(TextDataFormat.UnicodeText));
                    // Only one target cell is selected, yet cards 3 and 4 are both filled: the
                    // paste runs downward from that cell for as many rows as were copied.
                    SelectCells(form, form.MemoColumnIndex, 2, 2);
                    Click(form, driver, "pasteToolStripMenuItem");
                    Assert.Equal("メモ１", third.Memo);
                    Assert.Equal("メモ２", fourth.Memo);
                    // Copying leaves the source card unchanged.
                    Assert.Equal("メモ１", form.DataBoundItem(0).Memo);
                    Assert.Equal("メモ２", form.ListDataGridView[form.MemoColumnIndex, 3].Value);

                    // スター: 名刺 1（スターあり）・2（なし）を名刺 3・4 へ
                    SelectCells(form, star, 0, 1);
                    Click(form, driver, "copyToolStripMenuItem");
                    // A set star is written as ★ and an unset one as an empty line, so card 2
                    // gives a bare CRLF.
                    Assert.Equal("スター\r\n★\r\n\r\n", Clipboard.GetText(TextDataFormat.UnicodeText));
                    // Here the target selection is two rows, the same size as the copied range.
                    SelectCells(form, star, 2, 3);
                    Click(form, driver, "pasteToolStripMenuItem");
                    // A pasted ★ becomes StarMark 1 and an empty value becomes 0.
                    Assert.Equal(1, third.StarMark);
                    Assert.Equal(0, fourth.StarMark);

                    // 貼り付けは一度ずつ元に戻せる
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal(0, third.StarMark);
                    Assert.Equal("メモ１", third.Memo);
                    // The second undo restores both cards' original memos in one step.
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal("メモ3", third.Memo);
                    Assert.Equal("メモ4", fourth.Memo);
                    Click(form, driver, "redoToolStripMenuItem");
                    Assert.Equal("メモ１", third.Memo);
                    Assert.Equal("メモ２", fourth.Memo);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void CutAndPasteMovesAMemoAndUndoesInOneStep()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DialogDriver driver = new DialogDriver();
                    NameCardData first = form.DataBoundItem(0);
                    NameCardData fourth = form.DataBoundItem(3);
                    FullWidthMemos(form);

                    // 切り取っただけではデータは変わらない
                    SelectCells(form, form.MemoColumnIndex, 0, 0);
                    // Cutting only marks ClipboardData as a cut; the source cell is cleared later,
                    // when the paste is done.
                    Click(form, driver, "cutToolStripMenuItem");
                    Assert.Equal("メモ\r\nメモ１\r\n", Clipboard.GetText(TextDataFormat.UnicodeText));
                    Assert.Equal("メモ１", first.Memo);
                    Assert.True(form.ClipboardData.IsCut);

                    SelectCells(form, form.MemoColumnIndex, 3, 3);
                    // Pasting a cut moves the value: card 4 gets it, card 1's memo and its grid
                    // cell are cleared, and ClipboardData is reset to null so the move cannot be
                    // pasted again.
                    Click(form, driver, "pasteToolStripMenuItem");
                    Assert.Equal("メモ１", fourth.Memo);
                    Assert.Equal("", first.Memo);
                    Assert.Equal("", form.ListDataGridView[form.MemoColumnIndex, 0].Value);
                    Assert.Null(form.ClipboardData);

                    // One undo restores both cells, so the cut and the paste form a single step.
                    // HasPrevious being false also shows that the direct assignments in
                    // FullWidthMemos added no history.
                    Click(form, driver, "undoToolStripMenuItem");
                    Assert.Equal("メモ１", first.Memo);
                    Assert.Equal("メモ4", fourth.Memo);
                    Assert.False(DataManager.Instance.OperationsHistoryTable.HasPrevious());
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void CopyAndCutRefuseTheBackImageTheCompanyNameAndTwoRanges()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DialogDriver driver = new DialogDriver();
                    // The clipboard is emptied first so the final ContainsText check proves that
                    // none of the three refused commands wrote anything.
                    Clipboard.Clear();

                    SelectCells(form, Column(form, "BackImageMark"), 0, 0);
                    // Each refused command shows one message, so one OK answer is queued before
                    // each click.
                    driver.AnswerMessage(DialogResult.OK);
                    Click(form, driver, "copyToolStripMenuItem");

                    SelectCells(form, form.CompanyNameColumnIndex, 0, 0);
                    driver.AnswerMessage(DialogResult.OK);
                    Click(form, driver, "cutToolStripMenuItem");

                    // スターとメモ（離れた二つの範囲）
                    SelectCells(form, Column(form, "StarMark"), 0, 0);
                    // Selecting the memo cell as well as the star cell leaves two separate ranges
                    // selected.
                    form.ListDataGridView[form.MemoColumnIndex, 0].Selected = true;
                    driver.AnswerMessage(DialogResult.OK);
                    Click(form, driver, "copyToolStripMenuItem");

                    // The messages come in click order: the back image column cannot be copied,
                    // the company name column cannot be cut, and two ranges are refused.
                    Assert.Equal(new[]
                    {
                        "「裏面画像」はコピーできません。",
                        "「会社名」は切り取りできません。",
                        "そのコマンドは複数の選択範囲に対して実行できません。",
                    }, driver.Messages);
                    Assert.Null(form.ClipboardData);
                    Assert.False(Clipboard.ContainsText(TextDataFormat.UnicodeText));
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// 名刺 1・2 のメモを全角の「メモ１」「メモ２」にする（貼り付けは Shift_JIS の全角文字だけを受け付けるので、端末で書いたメモと同じく全角にする）。
        /// </summary>
        private static void FullWidthMemos(UI01_MainForm form)
        {
            form.DataBoundItem(0).Memo = "メモ１";
            form.DataBoundItem(1).Memo = "メモ２";
        }

        /// <summary>
        /// 名刺一覧の列 <paramref name="column"/> の行 <paramref name="fromRow"/>～<paramref name="toRow"/> のセルを選ぶ。
        /// </summary>
        private static void SelectCells(UI01_MainForm form, int column, int fromRow, int toRow)
        {
            DataGridView grid = form.ListDataGridView;
            // Focus goes to the grid first so that it holds focus when an edit command runs next.
            grid.Focus();
            grid.ClearSelection();
            // The current cell is the first row of the range, which is where a paste starts.
            grid.CurrentCell = grid[column, fromRow];
            // The range is inclusive, so fromRow equal to toRow selects a single cell.
            for (int row = fromRow; row <= toRow; row++)
            {
                grid[column, row].Selected = true;
            }
        }
    }
}
