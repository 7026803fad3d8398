using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LansaNo.AldaVik.Forms
{
    public partial class UI01_MainForm : UI00_FormBase
    {
        private void createSurfaceImageRedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetEditMenuEnabled();
                if (this.createSurfaceImageToolStripMenuItem.Enabled)
                {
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

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if ((item != null) && !item.Checked)
                {
                    foreach (ToolStripMenuItem item2 in this.searchToolStripDropDownButton.DropDownItems)
                    {
                        if ((item2 != null) && (item2 != item))
                        {
                            item2.Checked = false;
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

        private void searchKeywordToolStripTextBox_Clear()
        {
            try
            {
                DataManager dataManager = DataManager.Instance;
                SearchConditionData searchConditionData = dataManager.SearchConditionData;
                if (searchConditionData.List.Count <= 0)
                {
                    this.searchKeywordToolStripTextBox.Tag = bool.TrueString;
                    this.searchKeywordToolStripTextBox.ForeColor = SystemColors.GrayText;
                    this.searchKeywordToolStripTextBox.Text = "キーワードを入力";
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

        private void searchKeywordToolStripTextBox_Enter(object sender, EventArgs e)
        {
            try
            {
                bool flag = true;
                object tag = this.searchKeywordToolStripTextBox.Tag;
                if (tag != null)
                {
                    bool.TryParse(tag.ToString(), out flag);
                }
                if (flag)
                {
                    this.searchKeywordToolStripTextBox.ForeColor = SystemColors.ControlText;
                    this.searchKeywordToolStripTextBox.Clear();
                    this.searchKeywordToolStripTextBox.Tag = bool.FalseString;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void searchKeywordToolStripTextBox_Leave(object sender, EventArgs e)
        {
            try
            {
                DataManager dataManager = DataManager.Instance;
                string str = this.searchKeywordToolStripTextBox.Text;
                if (str.Length == 0)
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

        private void searchKeywordToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                bool flag = false;
                object tag = this.searchKeywordToolStripTextBox.Tag;
                if (tag != null)
                {
                    bool.TryParse(tag.ToString(), out flag);
                }
                if (!flag)
                {
                    DataManager dataManager = DataManager.Instance;
                    if (this.searchKeywordToolStripTextBox.Text.Length == 0)
                    {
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
                this.SetToolBarEnabled();
                if (this.searchNextToolStripButton.Enabled)
                {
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
                    new FN24_SearchKeywordFunction().Execute(this, SearchDirection.Up);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void listDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    NameCardData data = this.DataBoundItem(e.RowIndex);
                    if (data != null)
                    {
                        Size proposedSize = TextRenderer.MeasureText(e.Graphics, "０", this.listDataGridView.Font);
                        int height = proposedSize.Height * 10;
                        int num3 = this.listDataGridView.RowTemplate.Height - proposedSize.Height;
                        Size size2 = TextRenderer.MeasureText(e.Graphics, data.Memo, this.listDataGridView.Font, new Size(this.memoColumn.Width, height), TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                        if (size2.Height > height)
                        {
                            size2.Height = height;
                        }
                        if ((size2.Height + num3) > this.listDataGridView.RowTemplate.Height)
                        {
                            this.listDataGridView.Rows[e.RowIndex].Height = size2.Height + num3;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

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

        private void DrawListNumber(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            NameCardData data = this.DataBoundItem(e.RowIndex);
            if (data != null)
            {
                Rectangle bounds = e.CellBounds;
                Rectangle rectangle2 = new Rectangle(bounds.X, e.CellBounds.Y, e.CellBounds.Width - 4, e.CellBounds.Height - 2);
                TextRenderer.DrawText(e.Graphics, data.Number.ToString(), e.CellStyle.Font, rectangle2, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            }
        }

        private void DrawCheckedColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Size glyphSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.CheckedNormal);
            Point location = new Point(e.CellBounds.X + ((e.CellBounds.Width - glyphSize.Width) / 2), e.CellBounds.Y + ((e.CellBounds.Height - glyphSize.Height) / 2));
            bool flag = false;
            Point point = Control.MousePosition;
            point = this.listDataGridView.PointToClient(point);
            Rectangle rectangle = new Rectangle(location, glyphSize);
            flag = rectangle.Contains(point);
            bool flag2 = false;
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                flag2 = true;
            }
            bool flag3 = false;
            bool flag4 = false;
            foreach (DataGridViewRow row in (IEnumerable) this.listDataGridView.Rows)
            {
                object obj2 = row.Cells[this.checkedColumn.Index].Value;
                if (obj2 != null)
                {
                    if (obj2 is bool)
                    {
                        if ((bool) obj2)
                        {
                            flag3 = true;
                        }
                        else
                        {
                            flag4 = true;
                        }
                    }
                }
                if (flag3 && flag4)
                {
                    break;
                }
            }
            CheckBoxState normal = CheckBoxState.MixedNormal;
            if (flag && (flag2 != false))
            {
                if (!flag3)
                {
                    normal = CheckBoxState.UncheckedPressed;
                }
                else if (!flag4)
                {
                    normal = CheckBoxState.CheckedPressed;
                }
                else
                {
                    normal = CheckBoxState.MixedPressed;
                }
            }
            else if (flag)
            {
                if (!flag3)
                {
                    normal = CheckBoxState.UncheckedHot;
                }
                else if (!flag4)
                {
                    normal = CheckBoxState.CheckedHot;
                }
                else
                {
                    normal = CheckBoxState.MixedHot;
                }
            }
            else if (!flag3)
            {
                normal = CheckBoxState.UncheckedNormal;
            }
            else if (!flag4)
            {
                normal = CheckBoxState.CheckedNormal;
            }
            else
            {
                normal = CheckBoxState.MixedNormal;
            }
            CheckBoxRenderer.DrawCheckBox(e.Graphics, location, normal);
            e.Handled = true;
        }

        private void DrawStarMarkColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Image starMarkImage = Resources.starMarkImage;
            Rectangle bounds = e.CellBounds;
            int x = bounds.X + ((e.CellBounds.Width - starMarkImage.Width) / 2);
            bounds = e.CellBounds;
            int y = bounds.Y + ((e.CellBounds.Height - starMarkImage.Height) / 2);
            e.Graphics.DrawImage(starMarkImage, x, y);
            e.Handled = true;
        }

        private void DrawTextCell(DataGridViewCellPaintingEventArgs e)
        {
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
            Color foreColor = ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected) ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            string text = (e.FormattedValue == null) ? string.Empty : e.FormattedValue.ToString();
            Size size2 = TextRenderer.MeasureText(e.Graphics, text, e.CellStyle.Font, e.CellBounds.Size, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            if (size2.Height > e.CellBounds.Height)
            {
                int num2 = text.Length;
                int num3 = 0;
                int length = (num2 + num3) >> 1;
                while (length != num3)
                {
                    string str2 = text.Substring(0, length) + "...";
                    size2 = TextRenderer.MeasureText(e.Graphics, str2, e.CellStyle.Font, e.CellBounds.Size, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                    if (size2.Height <= e.CellBounds.Height)
                    {
                        num3 = length;
                    }
                    else
                    {
                        num2 = length;
                    }
                    length = (num2 + num3) >> 1;
                }
                text = text.Substring(0, length) + "...";
            }
            TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, e.CellBounds, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            e.Handled = true;
        }

        private void listDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
                {
                    bool flag = false;
                    if ((this.listDataGridView.CurrentCell != null) && (this.listDataGridView.CurrentCell.RowIndex == e.RowIndex))
                    {
                        flag = true;
                    }
                    bool flag2 = false;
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
                                    flag2 = true;
                                }
                            }
                        }
                    }
                    if (e.RowIndex >= 9999)
                    {
                        if (flag2)
                        {
                            e.CellStyle.BackColor = Color.PaleVioletRed;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Pink;
                        }
                    }
                    else if (flag2)
                    {
                        e.CellStyle.BackColor = Color.Gainsboro;
                    }
                    else
                    {
                        e.CellStyle.BackColor = SystemColors.Window;
                    }
                    if (flag)
                    {
                        Color backColor = e.CellStyle.BackColor;
                        e.CellStyle.BackColor = Color.FromArgb((int) ((SystemColors.Highlight.R * 0.3) + (backColor.R * 0.7)), (int) ((SystemColors.Highlight.G * 0.3) + (backColor.G * 0.7)), (int) ((SystemColors.Highlight.B * 0.3) + (backColor.B * 0.7)));
                    }
                    Control activeControl = GetActiveControl(this);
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
                    object obj2 = e.Value;
                    if (((e.ColumnIndex == this.starMarkColumn.Index) && (obj2 != null)) && (obj2 is int))
                    {
                        if (((int) obj2) == 1)
                        {
                            e.Value = Resources.starMarkImage;
                        }
                        else
                        {
                            e.Value = Resources.noStarMarkImage;
                        }
                        e.FormattingApplied = true;
                    }
                    if (((e.ColumnIndex == this.warehouseMarkColumn.Index) && (obj2 != null)) && (obj2 is int))
                    {
                        if (((int) obj2) == 1)
                        {
                            e.Value = "倉庫";
                        }
                        else
                        {
                            e.Value = "活用";
                        }
                        e.FormattingApplied = true;
                    }
                    if (((e.ColumnIndex == this.backImageMarkColumn.Index) && (obj2 != null)) && (obj2 is int))
                    {
                        if (((int) obj2) == 1)
                        {
                            e.Value = "有り";
                        }
                        else
                        {
                            e.Value = "無し";
                        }
                        e.FormattingApplied = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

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
                            bool flag = false;
                            bool flag2 = false;
                            foreach (DataGridViewRow row in (IEnumerable) this.listDataGridView.Rows)
                            {
                                object obj2 = row.Cells[this.checkedColumn.Index].Value;
                                if (obj2 != null)
                                {
                                    if (obj2 is bool)
                                    {
                                        if ((bool) obj2)
                                        {
                                            flag = true;
                                        }
                                        else
                                        {
                                            flag2 = true;
                                        }
                                    }
                                }
                                if (flag && flag2)
                                {
                                    break;
                                }
                            }
                            bool flag3 = flag2;
                            this.checkOnAccept = false;
                            try
                            {
                                foreach (DataGridViewRow row2 in (IEnumerable) this.listDataGridView.Rows)
                                {
                                    row2.Cells[this.checkedColumn.Index].Value = flag3;
                                }
                            }
                            finally
                            {
                                this.checkOnAccept = true;
                            }
                            this.AcceptChange();
                            if (flag3)
                            {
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
