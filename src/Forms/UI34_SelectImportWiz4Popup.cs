/*
 * Runs the last step of the business-card import wizard. The caller supplies ImportData as string
 * arrays, and the Shown handler copies each record into the grid, marks rows checked as it fills
 * them and validates every column. inputValueCheck paints bad cells red, tints the rest of the row
 * pink, sets the hidden error column and keeps selectCount and errorCount in step; messageSet
 * turns those counters into the status icon and text. Check-box edits, the header tri-state box
 * and the two filter boxes all pass through CellValueChanged, which adjusts the counters and row
 * visibility. On Import the checked rows are re-validated and copied back into ImportData, and the
 * form closes with OK only when at least one row is checked, none has an error and the count is
 * within CommonConstants.ImportDataMaxCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LansaNo.AldaVik.Forms.Controls;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Properties;
using LansaNo.AldaVik.Function.Common;
using System.IO;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 名刺取り込みウィザードのチェック画面
    /// </summary>
    public partial class UI34_SelectImportWiz4Popup : UI00_PopupBase
    {
        #region プロパティ

        /// <summary>
        /// 取り込みデータ
        /// </summary>
        public List<string[]> ImportData
        {
            // Before the form is shown this is the caller's input list. After ImportButton_Click
            // it is a new list holding only the checked rows, in grid order, with one entry per
            // header field.
            get { return importData; }
            set
            {
                // The reference is stored as given. The Shown handler reads it, and a null list
                // makes that handler fail into its catch, which shows the generic error and closes
                // the form with Cancel.
                importData = value;
            }
        }
        #endregion

        #region メンバ

        /// <summary>
        /// エラー内容
        /// </summary>
        private string curErrorString = string.Empty;

        List<string[]> importData;
        /// <summary>
        /// Gate for inputValueCheck: while this is false, every call returns an empty string
        /// without touching colours or counters. dataCheckDataGridViewInit switches it on only
        /// around each row's own check loop and leaves it true at the end, so user edits are
        /// validated only after the grid is loaded.
        /// </summary>
        private bool validateControl = false;
        /// <summary>
        /// Number of rows whose check cell is true. It is set to the record count after the fill,
        /// recounted on Import and moved by one in CellValueChanged, and messageSet reads it.
        /// </summary>
        private int selectCount;
        /// <summary>
        /// Number of checked rows flagged in the error column. inputValueCheck and CellValueChanged
        /// move it by one, and their decrement paths never take it below zero.
        /// </summary>
        private int errorCount;

        /// <summary>
        /// True only while the constructor runs, so CellValueChanged returns at once during
        /// construction. The grid fill in the Shown handler runs after this is cleared, so its cell
        /// writes do reach CellValueChanged.
        /// </summary>
        private bool initializing = true;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI34_SelectImportWiz4Popup()
        {
            InitializeComponent();
            // Clears the message, unchecks both filter boxes and enables Back, which the designer
            // creates disabled. The grid has no rows yet, so any filter handler this triggers has
            // nothing to show or hide.
            controlInit();
            // Widths are measured here, before any rows exist. The rows themselves are filled
            // later, in the Shown handler, once ImportData has been set.
            InitializeColumnWidth();
            initializing = false;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 戻るボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // データをクリア
            dataCheckDataGridView.RowCount = 0;
            // The rows are cleared first, so the filter handlers that controlInit may trigger loop
            // over nothing. The button's DialogResult of Abort, set in the designer, is the result
            // returned to whatever opened this form.
            controlInit();
        }

        /// <summary>
        /// 取り込みボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportButton_Click(object sender, EventArgs e)
        {
            // The button carries DialogResult OK, so the form closes with OK unless a branch below
            // resets DialogResult to None or the catch sets Cancel.
            try
            {
                // The grid is disabled while rows are read and re-validated. The finally block
                // re-enables it whether or not this succeeds.
                dataCheckDataGridView.Enabled = false;

                // データ取得
                importData = new List<string[]>();
                int colIndex = 0;
                int listIndex = 0;
                int addIndex = 0;
                errorCount = 0;
                selectCount = 0;
                // Only rows whose check cell holds true are collected; a null check value counts
                // as unchecked. Hidden rows are included, because visibility is not tested here.
                for (int rowIndex = 0; rowIndex < dataCheckDataGridView.RowCount; rowIndex++)
                {
                    if (dataCheckDataGridView[checkedColumn.Index, rowIndex].Value != null && (bool)dataCheckDataGridView[checkedColumn.Index, rowIndex].Value)
                    {
                        selectCount++;
                        listIndex = 0;
                        addIndex = 0;
                        // One slot per header field. Grid columns hold the file fields with the
                        // check column inserted at index 1: field 0 comes from column 0 and field
                        // i from column i + 1. For example, field 2 is read from column 3, the
                        // company name column. listIndex always equals i in this loop.
                        string[] row = new string[NameCardImportFileConstants.HeaderText.Length];
                        for (int i = 0; i < row.Length; i++)
                        {
                            if (i > 0)
                            {
                                addIndex = i + 1;
                            }
                            if (dataCheckDataGridView[addIndex, rowIndex].Value != null)
                            {
                                // A null cell leaves the slot null rather than an empty string.
                                row[listIndex] = dataCheckDataGridView[addIndex, rowIndex].Value.ToString();
                            }
                            listIndex = listIndex + 1;
                        }

                        importData.Add(row);
                        colIndex++;

                        // Every column but the last, which in the designer order is the hidden
                        // error column, is re-validated. The error flag read just below therefore
                        // reflects the current cell contents.
                        for (int i = 0; i < dataCheckDataGridView.ColumnCount - 1; i++)
                        {
                            // 更新したら取り込めるかバリデートチェック
                            inputValueCheck(i, rowIndex, dataCheckDataGridView[i, rowIndex].Value);
                        }

                        // Rows still flagged after re-validation add to errorCount, which was set
                        // to zero before the loop.
                        if (dataCheckDataGridView[errorColumn.Index, rowIndex].Value != null && (bool)dataCheckDataGridView[errorColumn.Index, rowIndex].Value)
                        {
                            errorCount++;
                        }
                    }
                }

                // Refreshes the status area from the recounted totals before deciding whether the
                // form may close.
                messageSet();

                // The checks run in this order. With no row checked, only the not-selected message
                // appears. A selection that has errors and also exceeds the limit reports only the
                // errors. Setting DialogResult to None keeps the form open.
                if (selectCount == 0)
                {
                    UI02_MessagePopup.ShowMI05_ImportDataNotSelect(this);

                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
                else if (errorCount > 0)
                {
                    UI02_MessagePopup.ShowMW43_ImportDataHasError(this);

                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
                else if (selectCount > CommonConstants.ImportDataMaxCount)
                {
                    UI02_MessagePopup.ShowMW44_ImportDataLimitOver(this);

                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
            catch (Exception)
            {
                // Any failure shows the generic error and closes the form with Cancel.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            finally
            {
                dataCheckDataGridView.Enabled = true;
            }
        }

        /// <summary>
        /// 初期表示時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI34_SelectImportWiz4Popup_Shown(object sender, EventArgs e)
        {
            // The grid is filled only once the form is shown, after the caller has had the chance
            // to set ImportData. If the fill throws, the grid stays disabled and the form closes
            // with Cancel.
            try
            {
                dataCheckDataGridView.Enabled = false;

                dataCheckDataGridViewInit();

                dataCheckDataGridView.Enabled = true;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Header cells have a negative row index. Repainting the check column header on every
        /// mouse move over it lets DrawCheckedColumnHeader switch between its hot and normal
        /// states.
        /// </summary>
        private void dataCheckDataGridView_CellMouseMove(
            object sender, DataGridViewCellMouseEventArgs e)
        {
            // ヘッダーのチェックボックスセル上でマウスを動かしたとき
            if (e.ColumnIndex == checkedColumn.Index && e.RowIndex < 0)
            {
                //再描画
                dataCheckDataGridView.InvalidateCell(checkedColumn.HeaderCell);
            }
        }

        /// <summary>
        /// Takes over painting only for the check column's header cell. Exceptions are swallowed
        /// here. Because e.Handled is set at the very end of DrawCheckedColumnHeader, a failure
        /// part-way leaves the grid's default header painting in place.
        /// </summary>
        private void dataCheckDataGridView_CellPainting(
            object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // ヘッダーの追加チェックフィールドを描画時のとき
                if (e.ColumnIndex == checkedColumn.Index && e.RowIndex < 0)
                {
                    // ヘッダー背景を描く
                    DrawCheckedColumnHeader(e);
                }
            }
            catch (Exception)
            {
            }
        }

        private void dataCheckDataGridView_CellClick(
            object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row. With no rows there is nothing to toggle.
            try
            {
                // ヘッダーの追加チェックフィールドをクリックしたとき
                if (e.ColumnIndex == checkedColumn.Index &&
                    e.RowIndex == -1 &&
                    dataCheckDataGridView.RowCount > 0)
                {
                    //全行の表示セルの値を調べ、
                    //FALSEが一つでもあれば、TRUE
                    //すべてTRUEならFALSE
                    bool anyChecked = false;
                    bool anyUnchecked = false;
                    // Only visible rows are scanned, so with a filter active the header acts only
                    // on the filtered rows. The scan stops as soon as both states have been seen.
                    foreach (DataGridViewRow r in
                        dataCheckDataGridView.Rows)
                    {
                        if (r.Visible)
                        {
                            object cellValue = r.Cells[checkedColumn.Index].Value;
                            if (cellValue != null && cellValue is System.Boolean)
                            {
                                if ((bool)cellValue)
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

                    //調べた結果の値をすべての表示行のセルに設定
                    foreach (DataGridViewRow r in
                        dataCheckDataGridView.Rows)
                    {
                        //表示行のセルに値を設定
                        if (r.Visible)
                        {
                            // Every visible row gets anyUnchecked. If at least one visible row was
                            // unchecked, all become checked; otherwise all become unchecked. For
                            // example, visible rows true, false, true become all true; true, true
                            // become all false; and if no visible row holds a bool, they are all
                            // set to false. Each assignment raises CellValueChanged, which updates
                            // the counters and, with the checked-only filter on, hides rows that
                            // were just unchecked.
                            r.Cells[checkedColumn.Index].Value = anyUnchecked;
                            //編集モードの場合は、入力中の値も操作する
                            if (r.Cells[checkedColumn.Index].IsInEditMode)
                            {
                                // For a check cell still in edit mode, the selection is moved to
                                // the next column and then back onto the check cell.
                                r.Cells[checkedColumn.Index + 1].Selected = true;
                                r.Cells[checkedColumn.Index].Selected = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Errors while toggling show the generic message and close the form with Cancel.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// チェック列ヘッダーの描画
        /// </summary>
        /// <param name="e"></param>
        private void DrawCheckedColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            //ヘッダー背景を描画
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            //ボタンの表示サイズを取得
            Size glyphSize = CheckBoxRenderer.GetGlyphSize(
                e.Graphics, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal);
            //ボタンの描画位置を計算
            Point location = new Point(
                e.CellBounds.X + (e.CellBounds.Width - glyphSize.Width) / 2,
                e.CellBounds.Y + (e.CellBounds.Height - glyphSize.Height) / 2);
            //マウスが現在、ヘッダーのボタン上にあるか調べる
            bool hover = false;
            // The glyph is centred in the header cell using integer division. For example, a
            // 24-pixel-wide cell and a 13-pixel glyph give an X offset of (24 - 13) / 2 = 5.
            Point mousePosition = Control.MousePosition;
            // Control.MousePosition is in screen coordinates. It is converted to grid client
            // coordinates before being tested against the glyph rectangle, which is also in grid
            // coordinates.
            mousePosition = this.dataCheckDataGridView.PointToClient(mousePosition);
            hover = new Rectangle(location, glyphSize).Contains(mousePosition);
            //左ボタンが押されているか調べる
            bool pushed = false;
            // Pressed means the left button is down at the moment of painting. Combined with
            // hover, this selects the Pressed variant of the state.
            if ((Control.MouseButtons &
                MouseButtons.Left) == MouseButtons.Left)
            {
                pushed = true;
            }
            //ボタンの状態を取得
            bool anyChecked = false;
            bool anyUnchecked = false;
            // This is the same visible-row scan as the header click handler, so the drawn state
            // matches the set of rows a click would act on.
            foreach (DataGridViewRow r in dataCheckDataGridView.Rows)
            {
                if (r.Visible)
                {
                    object cellValue = r.Cells[checkedColumn.Index].Value;
                    if (cellValue != null && cellValue is System.Boolean)
                    {
                        if ((bool)cellValue)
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
            // If anyChecked is false, the state is Unchecked; this also covers no visible rows and
            // no bool values. Otherwise, if anyUnchecked is false, it is Checked; otherwise it is
            // Mixed. Hover and the left button then choose among Pressed, Hot and Normal. Example:
            // visible rows true and false, with the mouse over the glyph and no button down, give
            // MixedHot.
            System.Windows.Forms.VisualStyles.CheckBoxState state;
            if (hover && pushed!= false)
            {
                if (anyChecked == false)
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedPressed;
                }
                else if (anyUnchecked == false)
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedPressed;
                }
                else
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.MixedPressed;
                }
            }
            else if (hover)
            {
                if (anyChecked == false)
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedHot;
                }
                else if (anyUnchecked == false)
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedHot;
                }
                else
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.MixedHot;
                }
            }
            else
            {
                if (anyChecked == false)
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
                }
                else if (anyUnchecked == false)
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
                }
                else
                {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal;
                }
            }
            //ボタンを描画
            CheckBoxRenderer.DrawCheckBox(e.Graphics, location, state);
            //描画が完了したことを知らせる
            e.Handled = true;
        }

        /// <summary>
        /// 現在のセルの変更状態が変わったときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckDataGridView_CurrentCellDirtyStateChanged(
            object sender, EventArgs e)
        {
            try
            {
                // A check-box cell stays dirty until its edit is committed. Committing here as
                // soon as it becomes dirty makes CellValueChanged fire right after each click
                // instead of when the cell is left, so the counters, the header box and the
                // filters keep in step.
                int currentColIndex, currentRowIndex;
                Point cell = dataCheckDataGridView.CurrentCellAddress;
                currentColIndex = cell.X;
                currentRowIndex =
               dataCheckDataGridView.CurrentCellAddress.Y;
                //編集のコミット
                if (currentColIndex == checkedColumn.Index &&
                    dataCheckDataGridView.IsCurrentCellDirty)
                {
                    // DataGridView の変更をコミット
                    dataCheckDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    // 取り込めるかバリデートチェック
                    inputValueCheck(currentColIndex, currentRowIndex, dataCheckDataGridView[currentColIndex, currentRowIndex].Value);

                    messageSet();
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 列ヘッダーの追加チェックフィールドの値の変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Ignored only while the constructor runs. The check cells set during the Shown fill
            // do pass through this handler.
            if (initializing) { return; }

            try
            {
                // 列ヘッダーの追加チェックフィールドの値を変更したとき
                if (e.ColumnIndex == checkedColumn.Index)
                {
                    // チェックデータのみ表示
                    if (onlyCheckedDataCheckBox.Checked)
                    {
                        // チェックonにしたデータ以外は消す
                        if (dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value == null ||
                            !(bool)dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value)
                        {
                            // With the checked-only filter on, a row that has just been unchecked
                            // disappears at once. Its current cell is not moved first, unlike the
                            // error-filter path below.
                            dataCheckDataGridView.Rows[e.RowIndex].Visible = false;
                        }
                    }

                    // The header state depends on every visible check value, so its cell is
                    // repainted after any change.
                    dataCheckDataGridView.InvalidateCell(this.checkedColumn.HeaderCell);

                    // The counters move by one per change. Unchecking decrements selectCount and,
                    // if the row is flagged, errorCount, neither going below zero. Checking
                    // increments selectCount and, if the row is flagged, errorCount. Example:
                    // checking a flagged row when the counts are 2 and 0 gives 3 and 1.
                    if (dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value == null ||
                        !(bool)dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value)
                    {
                        if (selectCount > 0)
                        {
                            selectCount--;
                        }
                        if (errorCount > 0)
                        {
                            if (dataCheckDataGridView[errorColumn.Index, e.RowIndex].Value != null &&
                                (bool)dataCheckDataGridView[errorColumn.Index, e.RowIndex].Value)
                            {
                                errorCount--;
                            }
                        }
                    }
                    if (dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value != null &&
                        (bool)dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value)
                    {
                        selectCount++;
                        if (dataCheckDataGridView[errorColumn.Index, e.RowIndex].Value != null &&
                            (bool)dataCheckDataGridView[errorColumn.Index, e.RowIndex].Value)
                        {
                            errorCount++;
                        }
                    }

                    messageSet();
                }

                // エラーデータのみ表示
                if (e.ColumnIndex == errorColumn.Index && onlyErrorDataCheckBox.Checked)
                {
                    if (dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value == null ||
                        !(bool)dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Value)
                    {
                        // The error filter is on and this row's flag has just turned false, so the
                        // row will be hidden. If it holds the current cell, the current cell is
                        // first moved, in the same column, to the nearest visible row below, or,
                        // when none is below, to the nearest visible row above.
                        Point currentCell = dataCheckDataGridView.CurrentCellAddress;

                        // エラー判定がOFFになったときは、非表示になった時のフォーカス行を移動
                        if (currentCell.Y == e.RowIndex)
                        {
                            // 1行下へ
                            bool moved = false;
                            for (int i = currentCell.Y + 1; i < dataCheckDataGridView.RowCount; i++)
                            {
                                if (dataCheckDataGridView.Rows[i].Visible)
                                {
                                    dataCheckDataGridView.CurrentCell =
                                        dataCheckDataGridView[currentCell.X, i];
                                    moved = true;
                                    break;
                                }
                            }
                            // 1行上へ
                            if (!moved)
                            {
                                for (int i = currentCell.Y - 1; i >= 0; i--)
                                {
                                    if (dataCheckDataGridView.Rows[i].Visible)
                                    {
                                        dataCheckDataGridView.CurrentCell =
                                            dataCheckDataGridView[currentCell.X, i];
                                        break;
                                    }
                                }
                            }
                        }
                        // The row is hidden only when the error filter is on and the row's error
                        // flag is no longer true.
                        dataCheckDataGridView.Rows[e.RowIndex].Visible = false;
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// チェックデータのみCheckChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onlyCheckedDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The two filters exclude each other. Checking this one first unchecks the error
            // filter, whose handler makes all rows visible. This handler then hides every row
            // whose check value is not true, with null counting as unchecked. The header is
            // repainted afterwards because its state counts visible rows only.
            try
            {
                // チェックしたデータのみ表示
                if (onlyCheckedDataCheckBox.Checked)
                {
                    // エラーデータのみ表示のチェックを外す
                    onlyErrorDataCheckBox.Checked = false;

                    foreach (DataGridViewRow row in dataCheckDataGridView.Rows)
                    {
                        object cellValue = row.Cells[checkedColumn.Index].Value;
                        if (cellValue != null && (bool)cellValue)
                        {
                            row.Visible = true;
                        }
                        else
                        {
                            row.Visible = false;
                        }
                    }
                }
                else
                {
                    // すべて表示する
                    foreach (DataGridViewRow row in dataCheckDataGridView.Rows)
                    {
                        row.Visible = true;
                    }
                }

                // ヘッダーチェック
                dataCheckDataGridView.InvalidateCell(this.checkedColumn.HeaderCell);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// エラーデータのみCheckChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onlyErrorDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the checked-only filter, keyed on the hidden error column. Checking this
            // one first unchecks the other filter, whose handler makes every row visible again,
            // before the loop below hides rows without the error flag.
            try
            {
                // エラーデータのみ表示
                if (onlyErrorDataCheckBox.Checked)
                {
                    // チェックしたデータのみ表示のチェックを外す
                    onlyCheckedDataCheckBox.Checked = false;

                    foreach (DataGridViewRow row in dataCheckDataGridView.Rows)
                    {
                        object cellValue = row.Cells[errorColumn.Index].Value;
                        if (cellValue != null && (bool)cellValue)
                        {
                            row.Visible = true;
                        }
                        else
                        {
                            row.Visible = false;
                        }
                    }
                }
                else
                {
                    // すべて表示する
                    foreach (DataGridViewRow row in dataCheckDataGridView.Rows)
                    {
                        row.Visible = true;
                    }
                }

                dataCheckDataGridView.InvalidateCell(this.checkedColumn.HeaderCell);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// セルの入力開始イベント
        /// ・セルのBackGroundColor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // While a cell is being edited it is drawn in plain black on white, hiding any red or
            // pink error colour. CellEndEdit then runs inputValueCheck, which restores the colours
            // for the new value.
            try
            {
                // 色を通常の編集色にする
                dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                dataCheckDataGridView[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
            }
            catch (Exception)
            {
                // Unlike most handlers here, errors in this handler, in CellEndEdit and in KeyDown
                // only show the generic message and leave the form open.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// セルの編集終了イベント
        /// ・セルの入力判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Returns only when both indexes are negative. The FormattedValue is what gets
                // checked, while the date checks read and rewrite the cell's stored Value
                // directly.
                if (e.ColumnIndex < 0 && e.RowIndex < 0) { return; }

                // 取り込めるかバリデートチェック
                inputValueCheck(e.ColumnIndex, e.RowIndex, dataCheckDataGridView[e.ColumnIndex, e.RowIndex].FormattedValue);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// キー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //全体共通の操作：セルの中をDelete/BackSpaceで削除
                if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
                {
                    DataGridViewCell cell = this.dataCheckDataGridView.CurrentCell;
                    if (cell == null)
                    {
                        return;
                    }

                    // Only data columns are cleared; the check and error columns are left as they
                    // are. The cell enters edit mode and its editor text is blanked, so the
                    // cleared value is committed and validated through CellEndEdit, like typed
                    // text.
                    if (cell.ColumnIndex == numberColumn.Index ||
                        cell.ColumnIndex == starMarkColumn.Index ||
                        cell.ColumnIndex == companyNameColumn.Index ||
                        cell.ColumnIndex == companyNameKanaColumn.Index ||
                        cell.ColumnIndex == nameColumn.Index ||
                        cell.ColumnIndex == nameKanaColumn.Index ||
                        cell.ColumnIndex == bookingDateColumn.Index ||
                        cell.ColumnIndex == memoColumn.Index ||
                        cell.ColumnIndex == bookmarkColumn.Index ||
                        cell.ColumnIndex == warehouseMarkColumn.Index ||
                        cell.ColumnIndex == myListColumn.Index ||
                        cell.ColumnIndex == backImageMarkColumn.Index ||
                        cell.ColumnIndex == viewHistoryDateColumn.Index ||
                        cell.ColumnIndex == surfaceImageColumn.Index ||
                        cell.ColumnIndex == backImageColumn.Index)
                    {
                        dataCheckDataGridView.BeginEdit(true);
                        if (this.dataCheckDataGridView.EditingControl != null)
                        {
                            dataCheckDataGridView.EditingControl.Text = string.Empty;
                        }
                    }
                }
                //編集モードに入る：F2, Enter
                else if (e.KeyData == Keys.F2 || e.KeyCode == Keys.Return)
                {
                    DataGridViewCell cell = dataCheckDataGridView.CurrentCell;
                    if (cell == null)
                    {
                        return;
                    }

                    // Routes F2 and Enter through the shared helper, which also toggles the check
                    // column. KeyCode is compared for Return, so Enter with modifiers also lands
                    // here, while F2 must be pressed alone because KeyData is compared.
                    dataCheckDataGridViewBeginEdit(cell.ColumnIndex, cell.RowIndex);

                    // Marking the key handled stops the grid's own Enter behaviour of moving to
                    // the next row.
                    e.Handled = true;
                }
                else if (e.KeyData == Keys.Space)
                {
                    DataGridViewCell cell = dataCheckDataGridView.CurrentCell;
                    if (cell == null)
                    {
                        return;
                    }
                    // On the check column, Space toggles the cell through the helper, which
                    // commits at once. On other columns Space is left to the grid.
                    if (cell.ColumnIndex == checkedColumn.Index)
                    {
                        dataCheckDataGridViewBeginEdit(cell.ColumnIndex, cell.RowIndex);
                        e.Handled = true;
                    }
                }
                else if (
                    e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Up ||
                    e.KeyCode == Keys.PageUp ||
                    e.KeyCode == Keys.PageDown)
                {
                    // Arrow and page keys held with Shift are left entirely to the grid.
                    if (e.Shift)
                    {
                        return;
                    }

                    // 現在のセルでなければ何もしない
                    DataGridViewCell curCell = dataCheckDataGridView.CurrentCell;
                    if (curCell == null)
                    {
                        return;
                    }
                    // At the first row going up, or at the last row going down, nothing is
                    // changed. Row indexes count hidden rows too.
                    if (curCell.RowIndex <= 0 && (e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp))
                    {
                        return;
                    }
                    if (curCell.RowIndex >= dataCheckDataGridView.RowCount - 1 &&
                        (e.KeyCode == Keys.Down || e.KeyCode == Keys.PageDown))
                    {
                        return;
                    }

                    // Clears the selection before the grid handles the key; Handled stays false,
                    // so the grid still moves the current cell as usual.
                    dataCheckDataGridView.ClearSelection();

                }
                else if (e.KeyData == Keys.Apps)
                {
                    DataGridViewCell currCell = dataCheckDataGridView.CurrentCell;
                    if (currCell == null)
                    {
                        return;
                    }

                    DataGridView senderGrid = sender as DataGridView;
                    if (senderGrid == null)
                    {
                        return;
                    }

                    int numRowsSelected = SelectedRowCount;

                    Rectangle defaultMenuPosition =
                        senderGrid.GetCellDisplayRectangle(currCell.ColumnIndex, currCell.RowIndex, false);

                    if (!currCell.OwningColumn.Displayed)
                    {
                        if (senderGrid.FirstDisplayedScrollingColumnIndex > currCell.OwningColumn.Index)
                        {
                            defaultMenuPosition.X = senderGrid.RowHeadersWidth;
                        }
                        else
                        {
                            defaultMenuPosition.X = senderGrid.DisplayRectangle.Width;
                        }
                    }
                    if (!currCell.OwningRow.Displayed)
                    {
                        if (senderGrid.FirstDisplayedScrollingRowIndex > currCell.OwningRow.Index)
                        {
                            defaultMenuPosition.Y = senderGrid.ColumnHeadersHeight;
                        }
                        else
                        {
                            defaultMenuPosition.Y = senderGrid.DisplayRectangle.Height;
                        }
                    }

                    if (defaultMenuPosition.Right > senderGrid.DisplayRectangle.Width)
                    {
                        defaultMenuPosition.X = 0;
                        defaultMenuPosition.Width = senderGrid.DisplayRectangle.Width;
                    }
                    if (defaultMenuPosition.Bottom > senderGrid.DisplayRectangle.Height)
                    {
                        defaultMenuPosition.Y = 0;
                        defaultMenuPosition.Height = senderGrid.DisplayRectangle.Height;
                    }
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void controlInit()
        {
            // Setting a filter box to false raises its CheckedChanged handler only if it was
            // checked, and that handler then makes every row visible.
            MessageLabel.Text = string.Empty;

            onlyCheckedDataCheckBox.Checked = false;
            onlyErrorDataCheckBox.Checked = false;

            BackButton.Enabled = true;
        }

        /// <summary>
        /// 列幅の初期化
        /// </summary>
        private void InitializeColumnWidth()
        {
            try
            {
                // Rows are made as tall as the column header row. The minimum is set to the same
                // height, so rows cannot be made shorter than that.
                dataCheckDataGridView.RowTemplate.MinimumHeight = dataCheckDataGridView.RowTemplate.Height;
                dataCheckDataGridView.RowTemplate.Height = dataCheckDataGridView.ColumnHeadersHeight;
                dataCheckDataGridView.RowTemplate.MinimumHeight = dataCheckDataGridView.ColumnHeadersHeight;
                dataCheckDataGridView.RowHeadersVisible = false;
                // With row headers hidden and multi-select off, keyboard and mouse act on a single
                // current cell.
                dataCheckDataGridView.MultiSelect = false;

                // Text is measured with a Graphics from the form in the grid's default cell font.
                // It is disposed at the end of the try block.
                Graphics g = this.CreateGraphics();
                // 数列 幅
                Size size = TextRenderer.MeasureText(g, "00000", dataCheckDataGridView.DefaultCellStyle.Font);
                // The number column fits five digits plus 20 pixels of margin.
                numberColumn.Width = size.Width + 20;

                // スター 幅
                dataCheckDataGridView.AutoResizeColumn(starMarkColumn.Index, System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader);

                // 倉庫設定 ～ 裏面情報 幅
                dataCheckDataGridView.AutoResizeColumn(warehouseMarkColumn.Index, System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader);
                // ColumnHeader mode sizes these columns to their header text alone, ignoring cell
                // contents, which do not exist yet.
                dataCheckDataGridView.AutoResizeColumn(backImageMarkColumn.Index, System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader);

                // 名刺画像ファイル名(表面/裏面)
                dataCheckDataGridView.AutoResizeColumn(surfaceImageColumn.Index, System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader);
                dataCheckDataGridView.AutoResizeColumn(backImageColumn.Index, System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader);

                size = TextRenderer.MeasureText(g, "＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠＠", dataCheckDataGridView.DefaultCellStyle.Font);
                // The memo column fits twenty full-width characters. Longer memos are cut off in
                // the cell and can be read in the tooltip set by inputValueCheck, which is itself
                // cut at 100 characters.
                memoColumn.Width = size.Width + 2;

                // 登録日,閲覧履歴
                size = TextRenderer.MeasureText(g, "0000年00月00日　00：00：00", dataCheckDataGridView.DefaultCellStyle.Font);
                // Both date columns share the width of a sample date-time string plus 2 pixels.
                bookingDateColumn.Width = size.Width + 2;
                viewHistoryDateColumn.Width = size.Width + 2;

                g.Dispose();
            }
            catch (Exception)
            {
                // A failure shows the generic error and sets the result to Cancel.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// コントロールをリフレッシュ
        /// </summary>
        private void InvalidateDataGridView()
        {
            // When called from a thread other than the UI thread, the method re-runs itself on the
            // UI thread through Invoke, which waits until that run has finished, and then returns.
            // Only the UI-thread pass invalidates the grid.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InvalidateDataGridView));
                return;
            }
            this.dataCheckDataGridView.Invalidate();
        }

        /// <summary>
        /// 取り込みデータ画面表示初期化
        /// </summary>
        private void dataCheckDataGridViewInit()
        {
            // Validation stays off while a row's cells are written and is switched on only around
            // that row's own check loop.
            this.validateControl = false;

            // グリッドのヘッダを作成
            dataCheckDataGridView.ColumnCount = NameCardImportFileConstants.HeaderText.Length + 2;       // +2はチェック列とエラー列の分を加算しています
            // ColumnCount adds or removes columns at the end to reach this count, and RowCount
            // creates one empty row per record.
            dataCheckDataGridView.RowCount = importData.Count;
            int addIndex = 0;
            for (int i = 0; i < NameCardImportFileConstants.HeaderText.Length; i++)
            {
                // Same mapping as on Import: field 0 goes to column 0 and field i to column i + 1,
                // skipping the check column at index 1. Each data column gets the file's header
                // text and has sorting turned off.
                addIndex = i;
                if (i > 0)
                {
                    addIndex = i + 1;
                }
                dataCheckDataGridView.Columns[addIndex].HeaderText = NameCardImportFileConstants.HeaderText[i];
                dataCheckDataGridView.Columns[addIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // グリッドのボディを作成
            for (int i = 0; i < importData.Count; i++)
            {
                for (int j = 0; j < importData[i].Length; j++)
                {
                    addIndex = j;
                    if (j > 0)
                    {
                        addIndex = j + 1;
                    }
                    // When j reaches the check column's index, the row's check cell is set to
                    // true, so rows start selected. The field at that position is still written to
                    // column j + 1 on the next line.
                    if (j == checkedColumn.Index)
                    {
                        dataCheckDataGridView.Rows[i].Cells[j].Value = true;
                    }
                    dataCheckDataGridView.Rows[i].Cells[addIndex].Value = importData[i][j];
                }
                // 取り込めるかバリデートチェック
                validateControl = true;
                // Each column but the last is validated for this row, which sets the row's error
                // flag, its colours and errorCount for checked rows.
                for (int j = 0; j < dataCheckDataGridView.ColumnCount - 1; j++)
                {
                    inputValueCheck(j, i, dataCheckDataGridView[j, i].Value);
                }
                validateControl = false;
            }

            // selectCount is set to the full record count here, replacing whatever
            // CellValueChanged counted while the check cells were being set.
            selectCount = importData.Count;
            messageSet();

            // From here on, edits made in the grid are validated.
            this.validateControl = true;
        }

        /// <summary>
        /// 取り込めるかバリデートチェック
        /// </summary>
        /// <param name="ColumnIndex"></param>
        /// <param name="RowIndex"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        private string inputValueCheck(int ColumnIndex, int RowIndex, object Value)
        {
            // The default overload passes checkOther as true, so checking either back-side column
            // also re-checks its partner column.
            return inputValueCheck(ColumnIndex, RowIndex, Value, true);
        }

        /// <summary>
        /// 取り込めるかバリデートチェック
        /// </summary>
        /// <param name="ColumnIndex"></param>
        /// <param name="RowIndex"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        private string inputValueCheck(int ColumnIndex, int RowIndex, object Value, bool checkOther)
        {
            // Nothing is checked, coloured or counted until validateControl is true.
            if (!this.validateControl) { return string.Empty; }

            // curErrorString is a field, and a nested call for the paired back-side column resets
            // it too. The string returned is therefore the one left by the last check that ran.
            curErrorString = string.Empty;

            // リセット
            object tempError = dataCheckDataGridView[errorColumn.Index, RowIndex].Value;
            // Only this cell is reset: plain white if the row is not flagged, pink if it is. This
            // removes any earlier red mark on this cell, so a corrected cell stops counting in the
            // row scan at the end.
            if (tempError == null || !(bool)tempError)
            {
                // 取り込めるか判定：通常色
                dataCheckDataGridView[ColumnIndex, RowIndex].Style.BackColor = Color.White;
                dataCheckDataGridView[ColumnIndex, RowIndex].Style.ForeColor = Color.Black;
            }
            else
            {
                // 取り込めるか判定：エラー色
                dataCheckDataGridView[ColumnIndex, RowIndex].Style.BackColor = Color.LightPink;
                dataCheckDataGridView[ColumnIndex, RowIndex].Style.ForeColor = Color.Black;
            }

            // Status before this check. It is compared with the result at the end to move
            // errorCount by one. A null error or check cell counts as false.
            bool wasError = (bool)(dataCheckDataGridView[errorColumn.Index, RowIndex].Value ?? false);
            bool selectMode = (bool)(dataCheckDataGridView[checkedColumn.Index, RowIndex].Value ?? false);

            if (ColumnIndex != checkedColumn.Index)
            {
                if (dataCheckDataGridView[ColumnIndex, RowIndex].Value != null)
                {
                    // The tooltip shows the cell text, cut to the first 100 characters plus "..."
                    // when longer, so a 150-character memo shows 103 characters. If a check below
                    // fails, errorCellSet replaces it with the error text.
                    if (dataCheckDataGridView[ColumnIndex, RowIndex].Value.ToString().Length > 100)
                    {
                        dataCheckDataGridView[ColumnIndex, RowIndex].ToolTipText =
                            dataCheckDataGridView[ColumnIndex, RowIndex].Value.ToString().Substring(0, 100) + "...";
                    }
                    else
                    {
                        dataCheckDataGridView[ColumnIndex, RowIndex].ToolTipText =
                            dataCheckDataGridView[ColumnIndex, RowIndex].Value.ToString();
                    }
                }
            }

            // No.
            if (ColumnIndex == numberColumn.Index)
            {
                // Blank is allowed. Otherwise the trimmed text must parse as a long within
                // MinNumber to MaxNumver inclusive. For example, " 12 " parses to 12, while "12a"
                // fails and gets the same error as an out-of-range number.
                if (!nullStringCheck(Value))
                {
                    long result;
                    if (long.TryParse(Value.ToString().Trim(), out result))
                    {
                        if (result < NameCardImportFileConstants.MinNumber || result > NameCardImportFileConstants.MaxNumver)
                        {
                            curErrorString = NameCardImportFileConstants.errorNumber;
                            errorCellSet(ColumnIndex, RowIndex, curErrorString);
                        }
                    }
                    else
                    {
                        curErrorString = NameCardImportFileConstants.errorNumber;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                }
            }

            // スター
            if (ColumnIndex == starMarkColumn.Index)
            {
                // AllowableStringCheck treats blank as allowed, so an empty star cell passes. Any
                // other value must match an entry of checkStar exactly after trimming.
                string[] stringArray = NameCardImportFileConstants.checkStar;
                if (!AllowableStringCheck(Value, stringArray))
                {
                    curErrorString = NameCardImportFileConstants.errorStar;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
            }

            // 会社名
            if (ColumnIndex == companyNameColumn.Index)
            {
                // Required field. The checks run as blank, then disallowed characters, then
                // Shift_JIS byte length, so only the first failure is reported. The limit is
                // Length[column index - 1], because grid column c holds file field c - 1 for every
                // column after the check column.
                if (nullStringCheck(Value))
                {
                    curErrorString = NameCardImportFileConstants.errorRequired;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (!StringUtility.IsAcceptText(Value.ToString()))
                {
                    curErrorString = NameCardImportFileConstants.errorNotAvailable;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (LenB(Value.ToString().Trim()) > NameCardImportFileConstants.Length[companyNameColumn.Index - 1])
                {
                    curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
            }

            // 会社名読み
            if (ColumnIndex == companyNameKanaColumn.Index)
            {
                // Same order and rules as the company name, with the kana character test in place
                // of the general one.
                if (nullStringCheck(Value))
                {
                    curErrorString = NameCardImportFileConstants.errorRequired;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (!StringUtility.IsAcceptTextKana(Value.ToString()))
                {
                    curErrorString = NameCardImportFileConstants.errorNotAvailable;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (LenB(Value.ToString().Trim()) > NameCardImportFileConstants.Length[companyNameKanaColumn.Index - 1])
                {
                    curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
            }

            // 氏名
            if (ColumnIndex == nameColumn.Index)
            {
                // Same order and rules as the company name: required, then allowed characters,
                // then byte length.
                if (nullStringCheck(Value))
                {
                    curErrorString = NameCardImportFileConstants.errorRequired;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (!StringUtility.IsAcceptText(Value.ToString()))
                {
                    curErrorString = NameCardImportFileConstants.errorNotAvailable;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (LenB(Value.ToString().Trim()) > NameCardImportFileConstants.Length[nameColumn.Index - 1])
                {
                    curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
            }

            // 氏名読み
            if (ColumnIndex == nameKanaColumn.Index)
            {
                // Same order and rules as the company name reading: required, then kana
                // characters, then byte length.
                if (nullStringCheck(Value))
                {
                    curErrorString = NameCardImportFileConstants.errorRequired;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (!StringUtility.IsAcceptTextKana(Value.ToString()))
                {
                    curErrorString = NameCardImportFileConstants.errorNotAvailable;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
                else if (LenB(Value.ToString().Trim()) > NameCardImportFileConstants.Length[nameKanaColumn.Index - 1])
                {
                    curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                }
            }

            // 登録日
            if (ColumnIndex == bookingDateColumn.Index)
            {
                // Optional. Each format in AcceptDataFormats is tried in order, with white space
                // allowed around the text and the current culture used because the provider is
                // null; the first match wins.
                if (!nullStringCheck(Value))
                {
                    DateTime result = DateTime.MinValue;
                    bool parsed = false;
                    foreach (string dateFormat in NameCardImportFileConstants.AcceptDataFormats)
                    {
                        if (DateTime.TryParseExact(Value.ToString(), dateFormat, null, System.Globalization.DateTimeStyles.AllowLeadingWhite | System.Globalization.DateTimeStyles.AllowTrailingWhite, out result))
                        {
                            parsed = true;
                            break;
                        }
                    }
                    if (!parsed)
                    {
                        curErrorString = NameCardImportFileConstants.errorDateTimeFormat;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        // A date within MinDate to MaxDate inclusive is rewritten in
                        // CommonConstants.DateFormat. The write happens only when the text
                        // differs, so an already normalised value is left alone.
                        if (CommonConstants.MinDate.CompareTo(result) <= 0 &&
                            CommonConstants.MaxDate.CompareTo(result) >= 0)
                        {
                            string formatted = result.ToString(CommonConstants.DateFormat);
                            if (dataCheckDataGridView[ColumnIndex, RowIndex].Value.ToString() != formatted)
                            {
                                dataCheckDataGridView[ColumnIndex, RowIndex].Value = formatted;
                            }
                        }
                        else
                        {
                            // An out-of-range date gets a message that appends both bounds, joined
                            // by a wave dash.
                            curErrorString = NameCardImportFileConstants.errorDateTimeRange + "(" + CommonConstants.MinDate.ToString() + "～" + CommonConstants.MaxDate.ToString() + ")";
                            errorCellSet(ColumnIndex, RowIndex, curErrorString);
                        }
                    }
                }
            }

            // メモ
            if (ColumnIndex == memoColumn.Index)
            {
                // Optional. When given, characters are checked first and then the Shift_JIS byte
                // length.
                if (!nullStringCheck(Value))
                {
                    if (!StringUtility.IsAcceptText(Value.ToString()))
                    {
                        curErrorString = NameCardImportFileConstants.errorNotAvailable;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else if (LenB(Value.ToString().Trim()) > NameCardImportFileConstants.Length[memoColumn.Index - 1])
                    {
                        curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                }
            }

            // しおり
            if (ColumnIndex == bookmarkColumn.Index)
            {
                if (!nullStringCheck(Value))
                {
                    // Colons are the separator, so they are removed before the character test. The
                    // text is then split on ':' and the pieces counted, and each trimmed name is
                    // measured in characters, not Shift_JIS bytes. Example: "a:b:c" gives three
                    // names, and a trailing colon adds an empty fourth entry that counts toward
                    // the limit.
                    string tempString = Value.ToString().Replace(":", "");
                    if (!StringUtility.IsAcceptText(tempString))
                    {
                        curErrorString = NameCardImportFileConstants.errorNotAvailable;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        string[] bookmarkNames = Value.ToString().Split(':');

                        if (bookmarkNames.Length > CommonConstants.BookmarkSaveMaxCount)
                        {
                            curErrorString = NameCardImportFileConstants.errorBookMarkCount + "「:」区切りで最大" + CommonConstants.BookmarkSaveMaxCount + "件まで指定可能です。現在、" + bookmarkNames.Length.ToString() + "件指定されています。";
                            errorCellSet(ColumnIndex, RowIndex, curErrorString);
                        }
                        else
                        {
                            for (int i = 0; i < bookmarkNames.Length; i++)
                            {
                                if (bookmarkNames[i].ToString().Trim().Length > NameCardImportFileConstants.Length[bookmarkColumn.Index - 1])
                                {
                                    // Only the first name that is too long is reported, numbered
                                    // from 1.
                                    curErrorString = NameCardImportFileConstants.errorBookMarkExcesscharacters + "指定可能なしおり名は" + NameCardImportFileConstants.Length[bookmarkColumn.Index - 1].ToString() + "文字です。(「:」区切りの" + (i + 1).ToString() + "番目。)";
                                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // 倉庫設定
            if (ColumnIndex == warehouseMarkColumn.Index)
            {
                if (!nullStringCheck(Value))
                {
                    // Optional. When given, it must match an entry of checkWarehouse exactly after
                    // trimming.
                    string[] stringArray = NameCardImportFileConstants.checkWarehouse;
                    if (!AllowableStringCheck(Value, stringArray))
                    {
                        curErrorString = NameCardImportFileConstants.errorWarehouse;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                }
            }

            // マイリスト
            if (ColumnIndex == myListColumn.Index)
            {
                if (!nullStringCheck(Value))
                {
                    // Same rules as the bookmark column, using MyListSaveMaxCount and the my-list
                    // length limit.
                    string tempString = Value.ToString().Replace(":", "");
                    if (!StringUtility.IsAcceptText(tempString))
                    {
                        curErrorString = NameCardImportFileConstants.errorNotAvailable;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        string[] myListNames = Value.ToString().Split(':');
                        if (myListNames.Length > CommonConstants.MyListSaveMaxCount)
                        {
                            curErrorString = NameCardImportFileConstants.errorMyListCount + "「:」区切りで最大" + CommonConstants.MyListSaveMaxCount + "件まで指定可能です。現在、" + myListNames.Length.ToString() + "件指定されています。";
                            errorCellSet(ColumnIndex, RowIndex, curErrorString);
                        }
                        else
                        {
                            for (int i = 0; i < myListNames.Length; i++)
                            {
                                if (myListNames[i].ToString().Trim().Length > NameCardImportFileConstants.Length[myListColumn.Index - 1])
                                {
                                    curErrorString = NameCardImportFileConstants.errorMyListExcesscharacters + "指定可能なマイリスト名は" + NameCardImportFileConstants.Length[myListColumn.Index - 1].ToString() + "文字です。(「:」区切りの" + (i + 1).ToString() + "番目。)";
                                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // 裏面全体
            if (ColumnIndex == backImageMarkColumn.Index)
            {
                // The back-side flag and the back image file name must agree. Entries 0, 2 and 4
                // of checkBackImageMark require a back image name, entries 1, 3 and 5 require it
                // to be blank, and a blank flag also requires a blank name.
                if (!nullStringCheck(Value))
                {
                    string[] stringArray = NameCardImportFileConstants.checkBackImageMark;
                    if (!AllowableStringCheck(Value, stringArray))
                    {
                        curErrorString = NameCardImportFileConstants.errorBackImageMark;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        if (Value.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[0] ||
                            Value.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[2] ||
                            Value.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[4])
                        {
                            object backImageName = dataCheckDataGridView[backImageColumn.Index, RowIndex].Value;
                            if (nullStringCheck(backImageName))
                            {
                                curErrorString = NameCardImportFileConstants.errorBackImageNotGiven;
                                errorCellSet(ColumnIndex, RowIndex, curErrorString);
                            }
                        }
                        else if (
                            Value.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[1] ||
                            Value.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[3] ||
                            Value.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[5])
                        {
                            object backImageName = dataCheckDataGridView[backImageColumn.Index, RowIndex].Value;
                            if (!nullStringCheck(backImageName))
                            {
                                curErrorString = NameCardImportFileConstants.errorBackImageGiven;
                                errorCellSet(ColumnIndex, RowIndex, curErrorString);
                            }
                        }
                    }
                }
                else
                {
                    object backImageName = dataCheckDataGridView[backImageColumn.Index, RowIndex].Value;
                    if (!nullStringCheck(backImageName))
                    {
                        curErrorString = NameCardImportFileConstants.errorBackImageGiven;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                }

                // The paired back image column is re-checked with checkOther set to false. That
                // nested check therefore does not call back here, and the mutual checks stop after
                // one level.
                if (checkOther)
                {
                    inputValueCheck(backImageColumn.Index, RowIndex, dataCheckDataGridView[backImageColumn.Index, RowIndex].Value, false);
                }
            }

            // 閲覧履歴
            if (ColumnIndex == viewHistoryDateColumn.Index)
            {
                // Same parsing, range test and rewriting in DateFormat as the booking date.
                if (!nullStringCheck(Value))
                {
                    DateTime result = DateTime.MinValue;
                    bool parsed = false;
                    foreach (string dateFormat in NameCardImportFileConstants.AcceptDataFormats)
                    {
                        if (DateTime.TryParseExact(Value.ToString(), dateFormat, null, System.Globalization.DateTimeStyles.AllowLeadingWhite | System.Globalization.DateTimeStyles.AllowTrailingWhite, out result))
                        {
                            parsed = true;
                            break;
                        }
                    }
                    if (!parsed)
                    {
                        curErrorString = NameCardImportFileConstants.errorDateTimeFormat;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        if (CommonConstants.MinDate.CompareTo(result) <= 0 &&
                            CommonConstants.MaxDate.CompareTo(result) >= 0)
                        {
                            string formatted = result.ToString(CommonConstants.DateFormat);
                            if (dataCheckDataGridView[ColumnIndex, RowIndex].Value.ToString() != formatted)
                            {
                                dataCheckDataGridView[ColumnIndex, RowIndex].Value = formatted;
                            }
                        }
                        else
                        {
                            curErrorString = NameCardImportFileConstants.errorDateTimeRange + "(" + CommonConstants.MinDate.ToString() + "～" + CommonConstants.MaxDate.ToString() + ")";
                            errorCellSet(ColumnIndex, RowIndex, curErrorString);
                        }

                    }
                }
            }

            // 名刺画像ファイル名(表面)
            if (ColumnIndex == surfaceImageColumn.Index)
            {
                if (!nullStringCheck(Value))
                {
                    // The checks run as Shift_JIS byte length, then characters from
                    // Path.GetInvalidPathChars (the first one found is named in the message), then
                    // the extension.
                    string TempString = Value.ToString().Trim();

                    if (LenB(TempString) > NameCardImportFileConstants.Length[surfaceImageColumn.Index - 1])
                    {
                        curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        // ファイルパス
                        char[] invalidPathChars = Path.GetInvalidPathChars();

                        foreach (char invalidChar in invalidPathChars)
                        {
                            if (TempString.IndexOf(invalidChar) > -1)
                            {
                                curErrorString = NameCardImportFileConstants.errorFilePath + "「" + invalidChar.ToString() + "」";
                                errorCellSet(ColumnIndex, RowIndex, curErrorString);
                                break;
                            }
                        }

                        // 不正な文字列が無ければ、ファイル名をチェック
                        if (curErrorString == string.Empty)
                        {
                            // curErrorString was reset at the top, and only this column's block
                            // has run, so an empty value here means no invalid path character was
                            // found. The extension is upper-cased and compared exactly against
                            // checkExt. For example, "card.jpg" yields ".JPG", and a name without
                            // a dot yields an empty extension, which is an error.
                            string extension = Path.GetExtension(TempString).ToUpper();
                            string[] acceptExtensions = NameCardImportFileConstants.checkExt;
                            if (extension == string.Empty || !AllowableStringCheck(extension, acceptExtensions))
                            {
                                curErrorString = NameCardImportFileConstants.errorExt + "使用可能なファイルタイプは" + string.Join(" ", acceptExtensions, 0, acceptExtensions.Length) + "です。";
                                errorCellSet(ColumnIndex, RowIndex, curErrorString);
                            }
                        }
                    }
                }
            }

            // 名刺画像ファイル名(裏面)
            if (ColumnIndex == backImageColumn.Index)
            {
                if (!nullStringCheck(Value))
                {
                    // Same length, path-character and extension checks as the front image, plus
                    // the agreement rule with the back-side flag.
                    string TempString = Value.ToString().Trim();

                    if (LenB(Value.ToString().Trim()) > NameCardImportFileConstants.Length[backImageColumn.Index - 1])
                    {
                        curErrorString = NameCardImportFileConstants.errorExcesscharacters;
                        errorCellSet(ColumnIndex, RowIndex, curErrorString);
                    }
                    else
                    {
                        // ファイルパス
                        char[] invalidPathChars = Path.GetInvalidPathChars();

                        foreach (char invalidChar in invalidPathChars)
                        {
                            if (TempString.IndexOf(invalidChar) > -1)
                            {
                                curErrorString = NameCardImportFileConstants.errorFilePath + "「" + invalidChar.ToString() + "」";
                                errorCellSet(ColumnIndex, RowIndex, curErrorString);
                                break;
                            }
                        }

                        // 不正な文字列が無ければ、ファイル名をチェック
                        if (curErrorString == string.Empty)
                        {
                            string extension = Path.GetExtension(TempString).ToUpper();
                            string[] acceptExtensions = NameCardImportFileConstants.checkExt;
                            if (extension == string.Empty || !AllowableStringCheck(extension, acceptExtensions))
                            {
                                curErrorString = NameCardImportFileConstants.errorExt + "使用可能なファイルタイプは" + string.Join(" ", acceptExtensions, 0, acceptExtensions.Length) + "です。";
                                errorCellSet(ColumnIndex, RowIndex, curErrorString);
                            }
                            else
                            {
                                // A valid back image name needs a flag that is not blank and is
                                // not entry 1, 3 or 5 of checkBackImageMark.
                                object backMark = dataCheckDataGridView[backImageMarkColumn.Index, RowIndex].Value;
                                if (nullStringCheck(backMark) || (!nullStringCheck(backMark) && (backMark.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[1] ||
                                    backMark.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[3] ||
                                    backMark.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[5])))
                                {
                                    curErrorString = NameCardImportFileConstants.errorBackImageMarkNotGiven;
                                    errorCellSet(ColumnIndex, RowIndex, curErrorString);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A blank back image name is an error only when the flag is entry 0, 2 or 4.
                    object backMark = dataCheckDataGridView[backImageMarkColumn.Index, RowIndex].Value;
                    if (!nullStringCheck(backMark))
                    {
                        if (backMark.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[0] ||
                             backMark.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[2] ||
                             backMark.ToString().Trim() == NameCardImportFileConstants.checkBackImageMark[4])
                        {
                            curErrorString = NameCardImportFileConstants.errorBackImageMarkGiven;
                            errorCellSet(ColumnIndex, RowIndex, curErrorString);
                        }
                    }
                }
                if (checkOther)
                {
                    // Re-checks the flag column once, with checkOther set to false so the
                    // recursion stops there.
                    inputValueCheck(backImageMarkColumn.Index, RowIndex, dataCheckDataGridView[backImageMarkColumn.Index, RowIndex].Value, false);
                }
            }

            // The row's error state is decided by colour: any cell still Red means an error, and
            // errorCellSet is the only code here that paints Red. Example: when the only red cell
            // is fixed, it is reset to pink at the top of this call, the scan finds no Red, and
            // the whole row returns to white with its flag cleared.
            bool hasError = false;
            for (int i = 0; i < dataCheckDataGridView.ColumnCount; i++)
            {
                if (dataCheckDataGridView[i, RowIndex].Style.BackColor == Color.Red)
                {
                    hasError = true;
                    break;
                }
            }

            if (!hasError)
            {
                dataCheckDataGridView[errorColumn.Index, RowIndex].Value = false;
                for (int i = 0; i < dataCheckDataGridView.ColumnCount; i++)
                {
                    dataCheckDataGridView[i, RowIndex].Style.BackColor = Color.White;
                    dataCheckDataGridView[i, RowIndex].Style.ForeColor = Color.Black;
                }
            }
            else
            {
                dataCheckDataGridView[errorColumn.Index, RowIndex].Value = true;
            }

            // Only checked rows count toward errorCount, and only a change of state moves it. The
            // decrement never takes it below zero.
            if (selectMode)
            {
                if (wasError != hasError)
                {
                    if (hasError)
                    {
                        errorCount++;
                    }
                    else
                    {
                        if (errorCount > 0)
                        {
                            errorCount--;
                        }
                    }
                }
            }

            // The status text is refreshed after every check, including nested ones.
            messageSet();

            return curErrorString;
        }

        /// <summary>
        /// 文字列のバイト数を返します
        /// </summary>
        /// <param name="stringValue"></param>
        /// <returns></returns>
        private int LenB(string stringValue)
        {
            // Byte count in Shift_JIS: ASCII letters count 1 and full-width characters count 2, so
            // "AB" gives 2 and "あい" gives 4. The text and file-name limits are compared against
            // this value, while bookmark and my-list names are measured in characters.
            return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(stringValue);
        }

        /// <summary>
        /// 許可している値か取得
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="CheckString"></param>
        /// <returns></returns>
        private bool AllowableStringCheck(object Value, string[] CheckString)
        {
            bool returnValue = false;

            // Blank counts as allowed, so callers that need a value must test for blank
            // themselves. Otherwise the trimmed text must equal an entry exactly and
            // case-sensitively; image extensions are upper-cased before the call and so only match
            // upper-case entries.
            if (nullStringCheck(Value))
            {
                returnValue = true;
            }
            else
            {
                string setString = Value.ToString().Trim();
                for (int i = 0; i < CheckString.Length; i++)
                {
                    if (setString == CheckString[i])
                    {
                        returnValue = true;
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 文字列がブランクもしくはNULLかチェック
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool nullStringCheck(object Value)
        {
            bool returnValue = false;

            if (Value == null ||
                Value.ToString() == string.Empty ||
                Value.ToString().Replace("　", "").Replace(" ", "").Length == 0 ||
                Value.ToString().Replace(" ", "").Length == 0)
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// エラー箇所のセルに赤を付ける
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="errorDetail"></param>
        private void errorCellSet(int columnIndex, int rowIndex, string errorDetail)
        {
            // Sets the row's error flag. Every cell in the row that is not already Red is tinted
            // pink, so red marks from other columns survive. This cell is then painted Red with
            // white text and gets the error text as its tooltip.
            object tempError = dataCheckDataGridView[errorColumn.Index, rowIndex].Value;
            if (tempError == null || !(bool)tempError)
            {
                dataCheckDataGridView[errorColumn.Index, rowIndex].Value = true;
            }

            for (int i = 0; i < dataCheckDataGridView.ColumnCount; i++)
            {
                if (dataCheckDataGridView[i, rowIndex].Style.BackColor != Color.Red)
                {
                    dataCheckDataGridView[i, rowIndex].Style.BackColor = Color.LightPink;
                }
            }

            dataCheckDataGridView[columnIndex, rowIndex].Style.BackColor = Color.Red;
            dataCheckDataGridView[columnIndex, rowIndex].Style.ForeColor = Color.White;
            dataCheckDataGridView[columnIndex, rowIndex].ToolTipText = errorDetail;
        }

        /// <summary>
        /// 画面下部エリアにメッセージをセットします
        /// </summary>
        private void messageSet()
        {
            // No errors with some rows selected gives the OK message, or the limit warning when
            // selectCount exceeds ImportDataMaxCount. Errors with a selection give the error text
            // plus the count, so 2 errors end in "2件。". With nothing selected, the not-selected
            // text is shown.
            if (errorCount == 0 && selectCount > 0)
            {
                if (selectCount > CommonConstants.ImportDataMaxCount)
                {
                    // 最大取込件数超え
                    messageIconPictureBox.Image = Resources.icon_err;
                    MessageLabel.Text = NameCardImportFileConstants.importWarning;
                    MessageLabel.ForeColor = Color.DarkRed;
                }
                else
                {
                    // すべてOK
                    messageIconPictureBox.Image = Resources.icon_ok;
                    MessageLabel.Text = NameCardImportFileConstants.importOKMessage;
                    MessageLabel.ForeColor = Color.DarkBlue;
                }
            }
            else if (errorCount > 0 && selectCount > 0)
            {
                messageIconPictureBox.Image = Resources.icon_err;
                MessageLabel.Text = NameCardImportFileConstants.importNGMessage + errorCount.ToString() + "件。";
                MessageLabel.ForeColor = Color.DarkRed;
            }
            else if (selectCount == 0)
            {
                messageIconPictureBox.Image = Resources.icon_ng;
                MessageLabel.Text = NameCardImportFileConstants.importNotSelect;
                MessageLabel.ForeColor = Color.DarkRed;
            }
            else
            {
                messageIconPictureBox.Image = Resources.icon_ng;
                MessageLabel.Text = "";
                MessageLabel.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        ///　DataGridView上で現在選択されている行数を取得
        /// </summary>
        /// <returns></returns>
        public int SelectedRowCount
        {
            get
            {
                // Counts the rows whose Selected flag is set by scanning every row.
                int numRowsSelected = 0;
                foreach (DataGridViewRow curRow in this.dataCheckDataGridView.Rows)
                {
                    if (curRow.Selected)
                    {
                        numRowsSelected++;
                    }
                }
                return numRowsSelected;
            }
        }

        /// <summary>
        /// 入力モードを開始する
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        private void dataCheckDataGridViewBeginEdit(int columnIndex, int rowIndex)
        {
            // Data columns enter edit mode with their text selected. On the check column the value
            // is flipped (null counts as false, so it becomes true), then committed and the edit
            // ended, which raises CellValueChanged to update the counters and filters.
            DataGridViewCell cell = this.dataCheckDataGridView[columnIndex, rowIndex];

            //名刺情報の列のとき
            if (columnIndex == numberColumn.Index ||
                columnIndex == starMarkColumn.Index ||
                columnIndex == companyNameColumn.Index ||
                columnIndex == companyNameKanaColumn.Index ||
                columnIndex == nameColumn.Index ||
                columnIndex == nameKanaColumn.Index ||
                columnIndex == bookingDateColumn.Index ||
                columnIndex == memoColumn.Index ||
                columnIndex == bookmarkColumn.Index ||
                columnIndex == warehouseMarkColumn.Index ||
                columnIndex == myListColumn.Index ||
                columnIndex == backImageMarkColumn.Index ||
                columnIndex == viewHistoryDateColumn.Index ||
                columnIndex == surfaceImageColumn.Index ||
                columnIndex == backImageColumn.Index)
            {
                this.dataCheckDataGridView.BeginEdit(true);
            }
            else if (columnIndex == checkedColumn.Index)
            {
                this.dataCheckDataGridView.BeginEdit(true);

                if (cell.Value == null || !(bool)cell.Value)
                {
                    cell.Value = true;
                }
                else
                {
                    cell.Value = false;
                }
                this.dataCheckDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.dataCheckDataGridView.EndEdit();
            }
        }

        /// <summary>
        /// DataGridView でエラーが発生した際に呼び出される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // 仕様：何もしない
        }

        /// <summary>
        /// ファンクションキーの処理
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape on key-down clicks Cancel only when no cell is being edited; returning true
            // stops further processing of the key. During an edit it returns false, leaving Escape
            // to the grid to cancel the edit.
            if (msg.Msg == WindowsConstants.WM_KEYDOWN && keyData == Keys.Escape)
            {
                if (dataCheckDataGridView.CurrentCell == null || !dataCheckDataGridView.CurrentCell.IsInEditMode)
                {
                    this.cancelButton.PerformClick();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// セルの値が検証された際に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Ends any edit in progress while the cell is being validated. Exceptions from
                // EndEdit are ignored, and e.Cancel is never set, so validation never keeps the
                // user in the cell.
                dataCheckDataGridView.EndEdit();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
