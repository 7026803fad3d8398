/*
 * Drives the main form (UI01) end to end on the UI thread. Every test opens a freshly written
 * four-card sample folder through the shared TestForms helpers, reaches the form's private
 * controls by reflection, and asserts on the grids, labels, images and current card. Each body
 * sits in try/finally, so Close always runs FN01 and detaches the form from the shared
 * DataManager, even when an assertion fails. Dialogs raised by a click are answered by
 * DialogDriver handlers queued before the Run call that triggers them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using Xunit;
using static LansaNo.AldaVik.Tests.TestForms;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// メイン画面 (UI01) の起動と、名刺フォルダを開いたあとの基本操作。
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// After opening, the list holds all four cards and the count label reads "4/4枚". Card 1 is
        /// current, its single-card grid has 12 rows, and the picture holds the front image at
        /// 800x480.
        /// </summary>
        [Fact]
        public void StartShowsTheSplashThenOpeningAFolderListsItsCards()
        {
            // OnUiThread runs the whole test on the thread that owns the WinForms controls.
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    Assert.Equal(4, Field<DataGridView>(form, "listDataGridView").RowCount);
                    Assert.Equal("4/4枚", Field<ToolStripLabel>(form, "nameCardNumberToolStripLabel").Text);
                    Assert.Equal("会社1", form.Current.CompanyName);
                    Assert.Equal(12, Field<DataGridView>(form, "personalDataGridView").RowCount);
                    Assert.Equal(new System.Drawing.Size(800, 480), Field<PictureBox>(form, "cardImagePictureBox").Image.Size);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// The sample's kana values follow the card numbers, so an ascending sort yields 会社1..4 and
        /// the reversed sort yields 会社4..1.
        /// </summary>
        [Fact]
        public void ColumnHeaderClickSortsAndASecondClickReverses()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DataGridView list = Field<DataGridView>(form, "listDataGridView");
                    DataGridViewColumn company = Field<DataGridViewColumn>(form, "companyNameKanaColumn");
                    DataGridViewColumn name = Field<DataGridViewColumn>(form, "nameKanaColumn");

                    // The first click on a column sorts ascending and sets its glyph. The second
                    // click on the same column flips it to descending.
                    ClickHeader(list, company);
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, CompanyNames(form));
                    Assert.Equal(SortOrder.Ascending, company.HeaderCell.SortGlyphDirection);

                    ClickHeader(list, company);
                    Assert.Equal(new[] { "会社4", "会社3", "会社2", "会社1" }, CompanyNames(form));
                    Assert.Equal(SortOrder.Descending, company.HeaderCell.SortGlyphDirection);

                    // 別の列は昇順から
                    ClickHeader(list, name);
                    // Names 氏名n follow the card numbers, so sorting by name restores 会社1..4. The
                    // glyph checks show the previous column's glyph is cleared to None.
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, CompanyNames(form));
                    Assert.Equal(SortOrder.None, company.HeaderCell.SortGlyphDirection);
                    Assert.Equal(SortOrder.Ascending, name.HeaderCell.SortGlyphDirection);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// From card 1, Next moves to card 2, updates the No. label and assigns a new image. Row 1
        /// of the single-card grid then shows card 2's company name.
        /// </summary>
        [Fact]
        public void NextAndPreviousButtonsMoveTheCurrentCardAndItsImage()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    PictureBox picture = Field<PictureBox>(form, "cardImagePictureBox");
                    ToolStripLabel number = Field<ToolStripLabel>(form, "numberToolStripLabel");
                    System.Drawing.Image first = picture.Image;

                    Field<Button>(form, "nextNameCardButton").PerformClick();
                    Assert.Equal("会社2", form.Current.CompanyName);
                    Assert.Equal("No.2", number.Text);
                    // NotSame compares references, so it only proves a different Image instance
                    // was assigned, not that its pixels differ.
                    Assert.NotSame(first, picture.Image);
                    Assert.Equal("会社2", Field<DataGridView>(form, "personalDataGridView")["personalValueColumn", 1].FormattedValue);

                    // 先頭から戻ると末尾へ
                    Field<Button>(form, "previousNameCardButton").PerformClick();
                    // The test starts on card 2, so the first Previous goes to card 1 and the
                    // second wraps round to the last card, 4.
                    Field<Button>(form, "previousNameCardButton").PerformClick();
                    Assert.Equal("会社4", form.Current.CompanyName);
                    Assert.Equal("No.4", number.Text);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void ViewSideButtonSwitchesBetweenFrontAndBack()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    PictureBox picture = Field<PictureBox>(form, "cardImagePictureBox");
                    ToolStripButton side = Field<ToolStripButton>(form, "changeViewSideToolStripButton");

                    // 裏面の無い名刺の裏面は「画像なし」
                    side.PerformClick();
                    // While the back is shown the button reads " 表面表示", and while the front is
                    // shown it reads " 裏面表示". The leading space is part of the compared Text.
                    Assert.Equal(" 表面表示", side.Text);
                    // 364x220 equals the picture box's client size at 100% in the zoom test and
                    // differs from the 800x480 front. That difference is how the test tells the
                    // two sides apart.
                    Assert.Equal(new System.Drawing.Size(364, 220), picture.Image.Size);

                    side.PerformClick();
                    Assert.Equal(" 裏面表示", side.Text);
                    Assert.Equal(new System.Drawing.Size(800, 480), picture.Image.Size);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// At 100% the picture box is 364x220, and each rate scales both sides. For example, 25%
        /// gives 364*0.25=91 by 220*0.25=55.
        /// </summary>
        [Fact]
        public void EachZoomStepResizesTheCardImage()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    PictureBox picture = Field<PictureBox>(form, "cardImagePictureBox");
                    ToolStripDropDownButton rate = Field<ToolStripDropDownButton>(form, "zoomRateToolStripDropDownButton");
                    ToolStripMenuItem plus = Field<ToolStripMenuItem>(form, "zoomRatePlusToolStripMenuItem");
                    ToolStripMenuItem minus = Field<ToolStripMenuItem>(form, "zoomRateMinusToolStripMenuItem");
                    Assert.Equal(new System.Drawing.Size(364, 220), picture.ClientSize);

                    Field<ToolStripMenuItem>(form, "zoomRate25ToolStripMenuItem").PerformClick();
                    Assert.Equal(new System.Drawing.Size(91, 55), picture.ClientSize);
                    Assert.Equal("25%", rate.Text.Trim());
                    List<int> widths = new List<int>();
                    for (int i = 0; i < 5; i++)
                    {
                        // Plus steps through 50, 100, 150 and 200 percent, giving widths 182, 364,
                        // 546 and 728. A fifth press at 200% leaves 728, so the rate stops at
                        // 200%.
                        plus.PerformClick();
                        widths.Add(picture.ClientSize.Width);
                    }
                    Assert.Equal(new[] { 182, 364, 546, 728, 728 }, widths);
                    Assert.Equal("200%", rate.Text.Trim());
                    // Minus from 200% goes back one step to 150%, which is 546x330.
                    minus.PerformClick();
                    Assert.Equal(new System.Drawing.Size(546, 330), picture.ClientSize);

                    // 拡大ボタンを押して画像をクリックすると1段拡大
                    Field<ToolStripButton>(form, "zoomToolStripButton").PerformClick();
                    // With the zoom tool toggled on, a left mouse-down on the picture at (10,10)
                    // raises the rate one step, from 150% to 200% (728x440).
                    Raise(picture, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    Assert.Equal(new System.Drawing.Size(728, 440), picture.ClientSize);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// The grid edit writes through to the NameCardData object captured before editing,
        /// refreshes the list grid and marks DataManager as edited. Undo then restores the value.
        /// </summary>
        [Fact]
        public void EditingAFieldInTheSingleCardGridChangesTheCardAndCanBeUndone()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    DataGridView personal = Field<DataGridView>(form, "personalDataGridView");
                    NameCardData card = form.Current;

                    // Row 1 of the value column holds the company name, as the navigation test
                    // also shows.
                    personal.CurrentCell = personal["personalValueColumn", 1];
                    // F2 is sent through the protected OnKeyDown so the grid enters edit mode and
                    // EditingControl is non-null on the next line.
                    Raise(personal, "OnKeyDown", new KeyEventArgs(Keys.F2));
                    personal.EditingControl.Text = "新会社";
                    // EndEdit commits the typed text; only after this is the card's CompanyName
                    // expected to change.
                    personal.EndEdit();
                    Assert.Equal("新会社", card.CompanyName);
                    // Before any sort, list row 0 is card 1, so its company column shows the same
                    // edit.
                    Assert.Equal("新会社", Field<DataGridView>(form, "listDataGridView")[Field<DataGridViewColumn>(form, "companyNameColumn").Index, 0].FormattedValue);
                    Assert.True(DataManager.Instance.IsEdited());

                    Field<ToolStripButton>(form, "undoToolStripButton").PerformClick();
                    // After undo the test reads form.Current rather than the captured card, and
                    // also checks that the grid cell shows the restored value.
                    Assert.Equal("会社1", form.Current.CompanyName);
                    Assert.Equal("会社1", personal["personalValueColumn", 1].FormattedValue);

                    // 個人情報の右クリックメニューの削除は、Deleteキーと同じく個人情報のメモを消す
                    int memo = personal.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["personalHeaderTextColumn"].Value == "メモ").Index;
                    personal.CurrentCell = personal["personalValueColumn", memo];
                    // The right click is raised on the memo cell before the menu item is clicked,
                    // so the delete acts on that cell.
                    Raise(personal, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(personal.CurrentCell.ColumnIndex, memo, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    Field<ContextMenuStrip>(form, "singleContextMenuStrip").Items["singleDeleteToolStripMenuItem"].PerformClick();
                    // EndEdit is called after the delete so any pending edit is committed before
                    // the card is checked.
                    personal.EndEdit();
                    Assert.True(string.IsNullOrEmpty(card.Memo));
                    // The company name is still 会社1, which shows the delete touched only the memo
                    // and the earlier undo still holds.
                    Assert.Equal("会社1", card.CompanyName);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        [Fact]
        public void MultiMenuEditsTheCompanyNameOfTheCheckedCards()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Open(TestData.MakePitrecFolder());
                try
                {
                    // 名刺 2 と 4 のチェックボックスをクリックしてから一覧を右クリックすると一括操作メニュー
                    DataGridView list = Field<DataGridView>(form, "listDataGridView");
                    // The check column's index is read from the form, while the right click below
                    // uses column 3 directly.
                    int checkedColumn = Field<DataGridViewColumn>(form, "checkedColumn").Index;
                    // Rows 1 and 3 are cards 2 and 4. A left click in the check column toggles
                    // each of them.
                    foreach (int row in new[] { 1, 3 })
                    {
                        Raise(list, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(checkedColumn, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    }
                    Raise(list, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(3, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    ContextMenuStrip menu = Field<ContextMenuStrip>(form, "multiContextMenuStrip");
                    Assert.True(menu.Visible);

                    DialogDriver driver = new DialogDriver();
                    // The handler fills both name boxes and presses OK itself. It returns
                    // DialogResult.None, like the other handlers here that press their own button.
                    driver.Answer<UI19_EditCompanyNamePopup>(f =>
                    {
                        f.Controls.Find("companyNameTextBox", true)[0].Text = "新会社";
                        f.Controls.Find("companyNameKanaTextBox", true)[0].Text = "シンカイシャ";
                        ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
                        return DialogResult.None;
                    });
                    // The menu click runs inside driver.Run, so the queued handler answers UI19
                    // when it appears.
                    driver.Run(() => menu.Items["multiEditCompanyToolStripMenuItem"].PerformClick());

                    // Only the checked rows 1 and 3 change, in both name and kana; rows 0 and 2
                    // keep their original values.
                    Assert.Equal(new[] { "会社1", "新会社", "会社3", "新会社" }, CompanyNames(form));
                    Assert.Equal(new[] { "カイシャ1", "シンカイシャ", "カイシャ3", "シンカイシャ" },
                        Enumerable.Range(0, 4).Select(i => form.DataBoundItem(i).CompanyNameKana).ToArray());

                    // 一度の元に戻すで両方戻る
                    Field<ToolStripButton>(form, "undoToolStripButton").PerformClick();
                    Assert.Equal(new[] { "会社1", "会社2", "会社3", "会社4" }, CompanyNames(form));
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// Start alone is used here; no folder is opened before the Help menu item is clicked.
        /// </summary>
        [Fact]
        public void HelpMenuOpensTheVersionPopup()
        {
            DialogDriver.OnUiThread(() =>
            {
                UI01_MainForm form = Start();
                try
                {
                    DialogDriver driver = new DialogDriver();
                    string shown = null;
                    driver.Answer<UI22_VersionInformationPopup>(f =>
                    {
                        // The captured text joins the product name label and the version label
                        // with one space. It is checked after the click returns.
                        shown = f.Controls.Find("productNameLabel", true)[0].Text + " " + f.Controls.Find("versionLabel", true)[0].Text;
                        return DialogResult.OK;
                    });
                    Click(form, driver, "versionToolStripMenuItem");
                    Assert.Equal("PITREC on PC Version 1.9.0", shown);
                }
                finally
                {
                    Close(form);
                }
            });
        }

        /// <summary>
        /// Reads the bound NameCardData row by row, so the result follows the grid's current sort
        /// order rather than the load order.
        /// </summary>
        private static string[] CompanyNames(UI01_MainForm form)
            => Enumerable.Range(0, Field<DataGridView>(form, "listDataGridView").RowCount).Select(i => form.DataBoundItem(i).CompanyName).ToArray();

        /// <summary>
        /// 列ヘッダーを左クリックする。
        /// </summary>
        private static void ClickHeader(DataGridView grid, DataGridViewColumn column)
            => Raise(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(column.Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
    }
}
