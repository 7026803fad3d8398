/*
 * Implements a popup that lists the my-list table's UsingList with a radio-style check column and
 * lets the user pick one list for a backup. On load it refreshes reference counts, clears every
 * Checked flag and binds the list. Checking a row unchecks the others, stores the checked item in
 * SelectedMyList and enables OK only while one is selected. Check-column edits are committed as
 * soon as the cell turns dirty, or on content click under Mono, so CellValueChanged runs at once.
 * Lists whose ReferenceCount is 0 are greyed out and made read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Forms
{
    public partial class UI11_SelectBackupMyListPopup : UI00_PopupBase
    {
        /// <summary>
        /// 選択したマイリストデータを取得する。
        /// </summary>
        public MyListData SelectedMyList
        {
            get { return selectedMyList; }
        }
        private MyListData selectedMyList;

        /// <summary>
        /// SelectBackupMyListPopupのインスタンスを初期化する。
        /// </summary>
        public UI11_SelectBackupMyListPopup()
        {
            InitializeComponent();

            // Remains null until a row is checked, so a dialog closed without any choice reports
            // null.
            selectedMyList = null;
        }

        private void SelectMyListOnBackupPopup_Load(object sender, EventArgs e)
        {
            try
            {
                MyListTable table = DataManager.Instance.MyListTable;
                // Counts are refreshed before binding because CellFormatting greys out and locks
                // rows whose ReferenceCount is 0.
                table.UpdateReferenceCount();

                List<MyListData> list = table.UsingList;
                // Clearing every flag starts the popup with no selection, matching the disabled OK
                // button.
                foreach (MyListData m in list) m.Checked = false;

                myListDataBindingSource.DataSource = list;

                // 開いた時点ではどのマイリストも選ばれていないため、OK は押せないようにする。
                okButton.Enabled = false;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Setting DialogResult while the form is shown modally closes it as cancelled.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void myListDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 1行のみ選択可能なため、チェックを付けた行のほかはチェックを外す。
                MyListData checkedList = e.RowIndex < 0 ? null : myListDataGridView.Rows[e.RowIndex].DataBoundItem as MyListData;
                // Only a newly checked row triggers the uncheck pass, and unchecking a row leaves
                // the others alone. Invalidate is needed because the other rows change on their
                // bound objects rather than through their cells.
                if (checkedList != null && checkedList.Checked)
                {
                    foreach (object row in myListDataBindingSource.List)
                    {
                        MyListData list = row as MyListData;
                        if (list != null && list != checkedList) list.Checked = false;
                    }
                    myListDataGridView.Invalidate();
                }

                // 選択されているものを表示用のメンバフィールドにセット。
                selectedMyList = null;
                // Takes the first checked item found. After the pass above at most one is left
                // checked; when the user unchecks a row, none is, and OK is disabled.
                foreach (object row in myListDataBindingSource.List)
                {
                    MyListData list = row as MyListData;
                    if (list == null) continue;
                    if (list.Checked == true)
                    {
                        selectedMyList = list;
                        break;
                    }
                }

                // ボタン活性制御。
                okButton.Enabled = !(selectedMyList == null);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void myListDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // 1行のみ選択可能なグリッドビューチェック用イベント。
                if (myListDataGridView.CurrentCellAddress.X == checkedColumn.Index
                        && myListDataGridView.IsCurrentCellDirty)
                {
                    // Committing right away raises CellValueChanged on the click itself, so the
                    // single-check rule and the OK button update without the user leaving the
                    // cell.
                    myListDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void myListDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Mono はクリックで CurrentCellDirtyStateChanged を起こさないため、ここでも確定する。
                if (e.ColumnIndex == checkedColumn.Index && myListDataGridView.IsCurrentCellInEditMode)
                {
                    // The edit-mode test keeps a click outside an active edit from committing.
                    myListDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void myListDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // ヘッダーはskip。
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

                // DataBoundItem gives the MyListData behind the row; any other item type is left
                // unformatted.
                DataGridViewRow row = myListDataGridView.Rows[e.RowIndex];
                MyListData data = row.DataBoundItem as MyListData;
                if (data == null) return;

                // マイリストの参照数が0の場合は、使用不可として書式を設定する。
                if (data.ReferenceCount == 0)
                {
                    // Both normal and selected text are greyed, so the row still looks disabled
                    // while it is highlighted.
                    e.CellStyle.ForeColor = SystemColors.GrayText;
                    e.CellStyle.SelectionForeColor = SystemColors.GrayText;
                    if (!row.ReadOnly)
                    {
                        // The ReadOnly guard makes the change happen once rather than on every
                        // paint. InvalidateCell repaints the cell so its read-only state shows.
                        row.ReadOnly = true;
                        myListDataGridView.InvalidateCell(
                            myListDataGridView[e.ColumnIndex, e.RowIndex]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An attached handler, even an empty one, keeps DataGridView from showing its default
        /// data-error dialog.
        /// </summary>
        private void myListDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
