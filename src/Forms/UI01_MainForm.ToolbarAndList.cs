/*
 * Handles the main form's toolbar, menu items, keyword box and name-card grid events. Most click
 * handlers first refresh the enabled state through SetEditMenuEnabled or SetToolBarEnabled, then
 * check the control again before creating a fresh FN function object and calling Execute with the
 * form and one argument. The keyword box keeps a placeholder state in its Tag as the string "True"
 * or "False", and its event handlers read that flag to decide whether the text is real input. Text
 * that is real input is split into keywords and written into DataManager's search conditions. The
 * grid handlers size rows to fit the memo, draw the row number, header and memo cells themselves,
 * and colour cells from the clipboard, the save limit and the current row.
 */
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LansaNo.AldaVik.Forms
{
    public partial class UI01_MainForm : UI00_FormBase
    {
        /// <summary>
        /// Passes the red background constant to FN25. The green and blue handlers below differ
        /// only in the constant passed.
        /// </summary>
        private void createSurfaceImageRedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Recomputes the Edit menu's enabled states first, so the action runs only if the
                // current state still allows it.
                this.SetEditMenuEnabled();
                if (this.createSurfaceImageToolStripMenuItem.Enabled)
                {
                    // Each click creates a new function object, so no state carries over between
                    // runs.
                    new FN25_CreateSurfaceImageFunction().Execute(this, CommonConstants.DummyImageBackgroundRed);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void createSurfaceImageGreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.createSurfaceImageToolStripMenuItem.Enabled)
                {
                    new FN25_CreateSurfaceImageFunction().Execute(this, CommonConstants.DummyImageBackgroundGreen);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void createSurfaceImageBlueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.createSurfaceImageToolStripMenuItem.Enabled)
                {
                    new FN25_CreateSurfaceImageFunction().Execute(this, CommonConstants.DummyImageBackgroundBlue);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void createBackImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.createSurfaceImageToolStripMenuItem.Enabled)
                {
                    // FN26 takes no extra arguments, so it gets an empty array.
                    new FN26_CreateBackImageFunction().Execute(this, new object[0]);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void versionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the popup once the modal dialog closes. Any exception
                // here is ignored and shows no message, unlike the other handlers.
                using (UI22_VersionInformationPopup popup = new UI22_VersionInformationPopup())
                {
                    popup.ShowDialog(this);
                }
            }
            catch (Exception)
            {
            }
        }

        private void undoToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar button forwards to the Undo menu item, so the menu item's click
                // handler does the undo work.
                this.undoToolStripMenuItem.PerformClick();
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void redoToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar button forwards to the Redo menu item, so the redo work is done by
                // the menu item's click handler.
                this.redoToolStripMenuItem.PerformClick();
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void filterBookmarkToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the toolbar's enabled states, then checks the button again so a stale
                // enabled button cannot start filtering. The other filter and clear buttons below
                // repeat this with a different FilterType.
                this.SetToolBarEnabled();
                if (this.filterBookmarkToolStripButton.Enabled)
                {
                    new FN23_FilteringNameCardFunction().Execute(this, FilterType.Bookmark);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void clearBookmarkToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetToolBarEnabled();
                if (this.clearBookmarkToolStripButton.Enabled)
                {
                    new FN23_FilteringNameCardFunction().Execute(this, FilterType.BookmarkClear);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void filterMyListToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetToolBarEnabled();
                if (this.filterMyListToolStripButton.Enabled)
                {
                    new FN23_FilteringNameCardFunction().Execute(this, FilterType.MyList);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void clearMyListToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetToolBarEnabled();
                if (this.clearMyListToolStripButton.Enabled)
                {
                    new FN23_FilteringNameCardFunction().Execute(this, FilterType.MyListClear);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void filterStarToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetToolBarEnabled();
                if (this.filterStarToolStripButton.Enabled)
                {
                    new FN23_FilteringNameCardFunction().Execute(this, FilterType.StarMark);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// Makes the search-target items act like radio buttons: clicking an unchecked item
        /// unchecks all the others, checks it, and shows its text on the drop-down button after a
        /// fixed prefix. Clicking the item that is already checked does nothing.
        /// </summary>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if ((item != null) && !item.Checked)
                {
                    // Each drop-down entry is cast to ToolStripMenuItem by the foreach.
                    foreach (ToolStripMenuItem otherItem in this.searchToolStripDropDownButton.DropDownItems)
                    {
                        if ((otherItem != null) && (otherItem != item))
                        {
                            otherItem.Checked = false;
                        }
                    }
                    item.Checked = true;
                    this.searchToolStripDropDownButton.Text = "検索:" + item.Text;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// Puts the placeholder back only when DataManager has no search conditions, so a box whose
        /// keywords are still active keeps its text.
        /// </summary>
        private void searchKeywordToolStripTextBox_Clear()
        {
            try
            {
                DataManager dataManager = DataManager.Instance;
                SearchConditionData searchConditionData = dataManager.SearchConditionData;
                if (searchConditionData.List.Count <= 0)
                {
                    // Tag is set to "True" before Text changes. The TextChanged handler fired by
                    // the new text then treats it as placeholder and leaves the search conditions
                    // alone.
                    this.searchKeywordToolStripTextBox.Tag = bool.TrueString;
                    this.searchKeywordToolStripTextBox.ForeColor = SystemColors.GrayText;
                    this.searchKeywordToolStripTextBox.Text = "キーワードを入力";
                    // If the box has focus, the grey placeholder would sit under the caret. It is
                    // cleared at once, and the Tag stays "True" from the line above.
                    if (this.searchKeywordToolStripTextBox.Focused)
                    {
                        this.searchKeywordToolStripTextBox.ForeColor = SystemColors.ControlText;
                        this.searchKeywordToolStripTextBox.Clear();
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// Removes the placeholder when the box gets focus.
        /// </summary>
        private void searchKeywordToolStripTextBox_Enter(object sender, EventArgs e)
        {
            try
            {
                // A missing Tag counts as placeholder. If TryParse fails, it sets the value to
                // false, so an unreadable Tag counts as real text.
                bool isPlaceholder = true;
                object tag = this.searchKeywordToolStripTextBox.Tag;
                if (tag != null)
                {
                    bool.TryParse(tag.ToString(), out isPlaceholder);
                }
                if (isPlaceholder)
                {
                    this.searchKeywordToolStripTextBox.ForeColor = SystemColors.ControlText;
                    // Clear runs while Tag still says placeholder, so the TextChanged it raises
                    // does not wipe the search conditions.
                    this.searchKeywordToolStripTextBox.Clear();
                    this.searchKeywordToolStripTextBox.Tag = bool.FalseString;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// If the user leaves the box empty, the grey placeholder goes back. Tag is set first so
        /// the change to Text is not read as a search.
        /// </summary>
        private void searchKeywordToolStripTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                DataManager dataManager = DataManager.Instance;
                if (this.searchKeywordToolStripTextBox.Text.Length == 0)
                {
                    this.searchKeywordToolStripTextBox.Tag = bool.TrueString;
                    this.searchKeywordToolStripTextBox.ForeColor = SystemColors.GrayText;
                    this.searchKeywordToolStripTextBox.Text = "キーワードを入力";
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// Turns real input into search conditions. A missing or unparsable Tag counts as real
        /// input here, the opposite default to the Enter handler.
        /// </summary>
        private void searchKeywordToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                bool isPlaceholder = false;
                object tag = this.searchKeywordToolStripTextBox.Tag;
                if (tag != null)
                {
                    bool.TryParse(tag.ToString(), out isPlaceholder);
                }
                if (!isPlaceholder)
                {
                    DataManager dataManager = DataManager.Instance;
                    if (this.searchKeywordToolStripTextBox.Text.Length == 0)
                    {
                        // Event raising is suspended while the conditions are rebuilt. The finally
                        // block resumes it even if Clear throws, and the control states are then
                        // refreshed once.
                        try
                        {
                            dataManager.SuspendEvent();
                            dataManager.SearchConditionData.Clear();
                        }
                        finally
                        {
                            dataManager.ResumeEvent(false);
                        }
                        this.SetControlEnabled();
                    }
                    else
                    {
                        // Keywords are split only on the full-width ideographic space U+3000, and
                        // empty pieces are dropped. For example, "abc", two U+3000 spaces, then
                        // "def" gives ["abc", "def"]. An ASCII space stays inside a keyword.
                        string[] keywords = this.searchKeywordToolStripTextBox.Text.Split(new char[] { '\u3000' }, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            dataManager.SuspendEvent();
                            dataManager.SearchConditionData.Clear();
                            foreach (string keyword in keywords)
                            {
                                dataManager.SearchConditionData.Add(keyword);
                            }
                        }
                        finally
                        {
                            dataManager.ResumeEvent(false);
                        }
                        this.SetControlEnabled();
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// Enter alone searches forward and Shift+Enter searches backward. Because KeyData includes
        /// modifiers, Enter with Ctrl or Alt matches neither branch.
        /// </summary>
        private void searchKeywordToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Return)
                {
                    if (this.searchNextToolStripButton.Enabled)
                    {
                        this.searchNextToolStripButton.PerformClick();
                    }
                }
                else if ((e.KeyData == (Keys.Return | Keys.Shift)) && this.searchPrevToolStripButton.Enabled)
                {
                    this.searchPrevToolStripButton.PerformClick();
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void searchNextToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The enabled states are recomputed before the check, so the search runs only when
                // the toolbar currently allows it.
                this.SetToolBarEnabled();
                if (this.searchNextToolStripButton.Enabled)
                {
                    // SearchDirection.Down is passed for the next match.
                    new FN24_SearchKeywordFunction().Execute(this, SearchDirection.Down);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void searchPrevToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetToolBarEnabled();
                if (this.searchNextToolStripButton.Enabled)
                {
                    // SearchDirection.Up is passed for the previous match.
                    new FN24_SearchKeywordFunction().Execute(this, SearchDirection.Up);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// Makes a row taller so its memo fits, up to ten text lines. Rows are never made shorter
        /// than the row template.
        /// </summary>
        private void listDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    NameCardData data = this.DataBoundItem(e.RowIndex);
                    if (data != null)
                    {
                        // The height of one full-width digit gives the height of one text line in
                        // the grid font.
                        Size lineSize = TextRenderer.MeasureText(e.Graphics, "０", this.listDataGridView.Font);
                        int height = lineSize.Height * 10;
                        // rowPadding is the template height minus one line. For example, with a
                        // line of 15 and a template of 22, the padding is 7.
                        int rowPadding = this.listDataGridView.RowTemplate.Height - lineSize.Height;
                        // The memo is measured word-wrapped to the memo column's width, within a
                        // box ten lines tall.
                        Size memoSize = TextRenderer.MeasureText(e.Graphics, data.Memo, this.listDataGridView.Font, new Size(this.memoColumn.Width, height), TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                        // With a 15-pixel line, the cap is 150. A memo that measures 200 is cut to
                        // 150, so the row becomes 157.
                        if (memoSize.Height > height)
                        {
                            memoSize.Height = height;
                        }
                        // The row height is set only when the memo plus padding is taller than the
                        // template. For example, a memo of 60 gives 67, which is more than 22, so
                        // the row becomes 67. Otherwise the row keeps its current height.
                        if ((memoSize.Height + rowPadding) > this.listDataGridView.RowTemplate.Height)
                        {
                            this.listDataGridView.Rows[e.RowIndex].Height = memoSize.Height + rowPadding;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends each cell to a custom painter by position: row header cells get the card number,
        /// the checkbox and star column headers get glyphs, and memo body cells get trimmed text.
        /// Other cells keep e.Handled false and the grid paints them. Painting errors are ignored
        /// without a message.
        /// </summary>
        private void listDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if ((e.ColumnIndex < 0) && (e.RowIndex >= 0))
                {
                    this.DrawListNumber(e);
                }
                else if ((e.ColumnIndex == this.checkedColumn.Index) && (e.RowIndex < 0))
                {
                    this.DrawCheckedColumnHeader(e);
                }
                else if ((e.ColumnIndex == this.starMarkColumn.Index) && (e.RowIndex < 0))
                {
                    this.DrawStarMarkColumnHeader(e);
                }
                else if ((e.ColumnIndex == this.memoColumn.Index) && (e.RowIndex >= 0))
                {
                    this.DrawTextCell(e);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paints the row header in full, then draws the card's Number right-aligned over it, 4
        /// pixels in from the right and 2 pixels up from the bottom.
        /// </summary>
        private void DrawListNumber(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            NameCardData data = this.DataBoundItem(e.RowIndex);
            if (data != null)
            {
                Rectangle numberBounds = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 4, e.CellBounds.Height - 2);
                TextRenderer.DrawText(e.Graphics, data.Number.ToString(), e.CellStyle.Font, numberBounds, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // Handled is set only when a bound item exists. Without one, the grid's default
                // row header painting also runs.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Draws a three-state "check all" box in the header, picked from the mouse hover and press
        /// state and from the mix of row values.
        /// </summary>
        private void DrawCheckedColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Size glyphSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.CheckedNormal);
            // Centres the glyph in the cell. For example, a cell 40 wide with a glyph 13 wide puts
            // the glyph 13 pixels in, because (40 - 13) / 2 = 13 in integer division.
            Point location = new Point(e.CellBounds.X + ((e.CellBounds.Width - glyphSize.Width) / 2), e.CellBounds.Y + ((e.CellBounds.Height - glyphSize.Height) / 2));
            bool mouseOver = false;
            Point point = Control.MousePosition;
            // CellBounds are in grid client coordinates, so the screen mouse position is converted
            // before the hover test.
            point = this.listDataGridView.PointToClient(point);
            Rectangle rectangle = new Rectangle(location, glyphSize);
            mouseOver = rectangle.Contains(point);
            bool mouseLeftDown = false;
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                mouseLeftDown = true;
            }
            bool anyChecked = false;
            bool anyUnchecked = false;
            // Values that are not bool, such as null, count as neither checked nor unchecked. The
            // scan stops as soon as both kinds have been seen, since the state is then mixed.
            foreach (DataGridViewRow row in this.listDataGridView.Rows)
            {
                object value = row.Cells[this.checkedColumn.Index].Value;
                if (value != null)
                {
                    if (value is bool)
                    {
                        if ((bool) value)
                        {
                            anyChecked = true;
                        }
                        else
                        {
                            anyUnchecked = true;
                        }
                    }
                }
                if (anyChecked && anyUnchecked)
                {
                    break;
                }
            }
            // If every value is null, both flags stay false, and the !anyChecked branches choose
            // an unchecked state.
            CheckBoxState state = CheckBoxState.MixedNormal;
            if (mouseOver && (mouseLeftDown != false))
            {
                if (!anyChecked)
                {
                    state = CheckBoxState.UncheckedPressed;
                }
                else if (!anyUnchecked)
                {
                    state = CheckBoxState.CheckedPressed;
                }
                else
                {
                    state = CheckBoxState.MixedPressed;
                }
            }
            else if (mouseOver)
            {
                if (!anyChecked)
                {
                    state = CheckBoxState.UncheckedHot;
                }
                else if (!anyUnchecked)
                {
                    state = CheckBoxState.CheckedHot;
                }
                else
                {
                    state = CheckBoxState.MixedHot;
                }
            }
            else if (!anyChecked)
            {
                state = CheckBoxState.UncheckedNormal;
            }
            else if (!anyUnchecked)
            {
                state = CheckBoxState.CheckedNormal;
            }
            else
            {
                state = CheckBoxState.MixedNormal;
            }
            CheckBoxRenderer.DrawCheckBox(e.Graphics, location, state);
            e.Handled = true;
        }

        /// <summary>
        /// Draws the star image centred in the star column's header after the default header
        /// painting.
        /// </summary>
        private void DrawStarMarkColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Image starMarkImage = Resources.starMarkImage;
            int x = e.CellBounds.X + ((e.CellBounds.Width - starMarkImage.Width) / 2);
            int y = e.CellBounds.Y + ((e.CellBounds.Height - starMarkImage.Height) / 2);
            e.Graphics.DrawImage(starMarkImage, x, y);
            e.Handled = true;
        }

        /// <summary>
        /// Paints everything except the content foreground, then draws the memo text itself so
        /// overflow ends with "...".
        /// </summary>
        private void DrawTextCell(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
            // The text colour follows the selection state, matching the grid's own colours.
            Color foreColor = ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected) ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            string text = (e.FormattedValue == null) ? string.Empty : e.FormattedValue.ToString();
            Size textSize = TextRenderer.MeasureText(e.Graphics, text, e.CellStyle.Font, e.CellBounds.Size, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            // Uses a binary search for the longest prefix that still fits in the cell once "..."
            // is added. minLength always fits and maxLength never does.
            if (textSize.Height > e.CellBounds.Height)
            {
                int maxLength = text.Length;
                int minLength = 0;
                int length = (maxLength + minLength) >> 1;
                // Example with 10 characters: the search tries length 5, which fits, then 7, which
                // does not, then 6, which fits. Length 6 then equals minLength, so the text
                // becomes 6 characters followed by "...". If no prefix fits, the result is "..."
                // alone.
                while (length != minLength)
                {
                    string trimmedText = text.Substring(0, length) + "...";
                    textSize = TextRenderer.MeasureText(e.Graphics, trimmedText, e.CellStyle.Font, e.CellBounds.Size, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                    if (textSize.Height <= e.CellBounds.Height)
                    {
                        minLength = length;
                    }
                    else
                    {
                        maxLength = length;
                    }
                    length = (maxLength + minLength) >> 1;
                }
                text = text.Substring(0, length) + "...";
            }
            TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, e.CellBounds, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            e.Handled = true;
        }

        /// <summary>
        /// Sets each body cell's colours and turns the integer mark columns into an image or
        /// display string. Errors are ignored without a message.
        /// </summary>
        private void listDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
                {
                    bool isCurrentRow = false;
                    if ((this.listDataGridView.CurrentCell != null) && (this.listDataGridView.CurrentCell.RowIndex == e.RowIndex))
                    {
                        isCurrentRow = true;
                    }
                    bool isCut = false;
                    // A cell counts as cut when the clipboard's mapping table has an entry for
                    // this card's InternalId that lists this column's DataPropertyName.
                    ClipboardData clipboardData = this.ClipboardData;
                    if (clipboardData != null)
                    {
                        NameCardData data = this.DataBoundItem(e.RowIndex);
                        if (data != null)
                        {
                            List<string> list;
                            clipboardData.MappingTable.TryGetValue(data.InternalId, out list);
                            if (list != null)
                            {
                                string dataPropertyName = this.listDataGridView.Columns[e.ColumnIndex].DataPropertyName;
                                if (list.Contains(dataPropertyName))
                                {
                                    isCut = true;
                                }
                            }
                        }
                    }
                    // Rows at or after NameCardSaveMaxCount are coloured pink, and a darker
                    // PaleVioletRed shows a cut cell there.
                    if (e.RowIndex >= CommonConstants.NameCardSaveMaxCount)
                    {
                        if (isCut)
                        {
                            e.CellStyle.BackColor = Color.PaleVioletRed;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Pink;
                        }
                    }
                    else if (isCut)
                    {
                        e.CellStyle.BackColor = Color.Gainsboro;
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Window;
                    }
                    if (isCurrentRow)
                    {
                        Color backColor = e.CellStyle.BackColor;
                        // Blends 30% of the highlight colour into the back colour for the current
                        // row. For example, if Highlight is (0,120,215) on a white background, the
                        // result is about (178,214,243). The int cast truncates.
                        e.CellStyle.BackColor = Color.FromArgb((int) ((SystemColors.Highlight.R * 0.3) + (backColor.R * 0.7)), (int) ((SystemColors.Highlight.G * 0.3) + (backColor.G * 0.7)), (int) ((SystemColors.Highlight.B * 0.3) + (backColor.B * 0.7)));
                    }
                    Control activeControl = GetActiveControl(this);
                    // While the personal grid has focus or is editing, the selection colours equal
                    // the normal colours, so this grid's selection looks unselected.
                    if ((this.personalDataGridView == activeControl) || this.personalDataGridView.IsCurrentCellInEditMode)
                    {
                        e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    }
                    else
                    {
                        e.CellStyle.SelectionBackColor = SystemColors.Highlight;
                        e.CellStyle.SelectionForeColor = SystemColors.HighlightText;
                    }
                    // The original value is kept here because e.Value is replaced below.
                    object value = e.Value;
                    // For an int star mark, OnMark shows the star image and any other value shows
                    // the no-star image. FormattingApplied tells the grid to use e.Value as it
                    // stands.
                    if (((e.ColumnIndex == this.starMarkColumn.Index) && (value != null)) && (value is int))
                    {
                        if (((int) value) == CommonConstants.OnMark)
                        {
                            e.Value = Resources.starMarkImage;
                        }
                        else
                        {
                            e.Value = Resources.noStarMarkImage;
                        }
                        e.FormattingApplied = true;
                    }
                    // The warehouse mark column maps OnMark to the "on" string and any other int
                    // to the "off" string.
                    if (((e.ColumnIndex == this.warehouseMarkColumn.Index) && (value != null)) && (value is int))
                    {
                        if (((int) value) == CommonConstants.OnMark)
                        {
                            e.Value = CommonConstants.WarehouseMarkOnString;
                        }
                        else
                        {
                            e.Value = CommonConstants.WarehouseMarkOffString;
                        }
                        e.FormattingApplied = true;
                    }
                    // The back-image mark column uses the same OnMark test with its own pair of
                    // strings.
                    if (((e.ColumnIndex == this.backImageMarkColumn.Index) && (value != null)) && (value is int))
                    {
                        if (((int) value) == CommonConstants.OnMark)
                        {
                            e.Value = CommonConstants.BackImageMarkOnString;
                        }
                        else
                        {
                            e.Value = CommonConstants.BackImageMarkOffString;
                        }
                        e.FormattingApplied = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Commits a checkbox change at once instead of when the cell is left, so the cell's Value
        /// is current. The header is repainted so its three-state glyph matches.
        /// </summary>
        private void listDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if ((this.listDataGridView.CurrentCellAddress.X == this.checkedColumn.Index) && this.listDataGridView.IsCurrentCellDirty)
                {
                    this.listDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    this.listDataGridView.InvalidateCell(this.checkedColumn.HeaderCell);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// A left click on the checkbox header toggles all rows. A left click on a checkbox body
        /// cell starts editing that cell.
        /// </summary>
        private void listDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if ((e.ColumnIndex == this.checkedColumn.Index) && (e.RowIndex < 0))
                    {
                        if (this.listDataGridView.RowCount > 0)
                        {
                            bool anyChecked = false;
                            bool anyUnchecked = false;
                            foreach (DataGridViewRow row in this.listDataGridView.Rows)
                            {
                                object value = row.Cells[this.checkedColumn.Index].Value;
                                if (value != null)
                                {
                                    if (value is bool)
                                    {
                                        if ((bool) value)
                                        {
                                            anyChecked = true;
                                        }
                                        else
                                        {
                                            anyUnchecked = true;
                                        }
                                    }
                                }
                                if (anyChecked && anyUnchecked)
                                {
                                    break;
                                }
                            }
                            // If any row is unchecked, all rows are checked. If every bool value
                            // is already checked, or no value is a bool, all rows are unchecked.
                            bool checkAll = anyUnchecked;
                            // checkOnAccept is lowered while the values are written and restored
                            // in the finally block, so an exception cannot leave it false.
                            // AcceptChange is then called once for the whole batch.
                            this.checkOnAccept = false;
                            try
                            {
                                foreach (DataGridViewRow row in this.listDataGridView.Rows)
                                {
                                    row.Cells[this.checkedColumn.Index].Value = checkAll;
                                }
                            }
                            finally
                            {
                                this.checkOnAccept = true;
                            }
                            this.AcceptChange();
                            if (checkAll)
                            {
                                // Checking all rows also selects every row, and the edit is then
                                // committed.
                                this.listDataGridView.SelectAll();
                            }
                            this.listDataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
                        }
                    }
                    else if ((e.ColumnIndex == this.checkedColumn.Index) && (e.RowIndex >= 0))
                    {
                        this.ListDataGridViewBeginEdit(e.ColumnIndex, e.RowIndex);
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// A left double-click on any body cell outside the checkbox column starts editing.
        /// Checkbox cells are handled by the single-click handler.
        /// </summary>
        private void listDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if ((e.Button == MouseButtons.Left) && (((e.ColumnIndex >= 0) && (e.RowIndex >= 0)) && (e.ColumnIndex != this.checkedColumn.Index)))
                {
                    this.ListDataGridViewBeginEdit(e.ColumnIndex, e.RowIndex);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }
    }
}
