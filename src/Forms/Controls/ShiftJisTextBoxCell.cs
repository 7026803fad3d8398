/*
 * A grid cell that makes the DataGridView edit with a ShiftJisTextBoxEditingControl. When editing
 * starts it copies the input rules of its owning ShiftJisTextBoxColumn onto that control, and
 * under Mono it first puts its own control back in place through RestoreEditingControl. For
 * wrapped cells it also makes the editing panel tall enough for the column's line count.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// Shift-JIS文字列用テキストボックスで編集するセルクラス
    /// </summary>
    public class ShiftJisTextBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// グリッドビューが入力コントロールを作成するときに使用する入力コントロールの型を取得します。
        /// </summary>
        public override Type EditType
        {
            get
            {
                // The grid creates an editing control of this type when the cell enters edit mode.
                return typeof(ShiftJisTextBoxEditingControl);
            }
        }

        /// <summary>
        /// 任意のセル スタイルを適用し、入力コントロールで編集するためにセルを初期化します。
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base call must run first because it prepares the grid's editing control, which
            // is fetched just below.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            ShiftJisTextBoxEditingControl control = this.DataGridView.EditingControl as ShiftJisTextBoxEditingControl;
            if (control == null)
            {
                // Mono では基底クラスが編集コントロールを標準のテキストボックスに差し替えるため、設定し直す
                control = RestoreEditingControl<ShiftJisTextBoxEditingControl>(this.DataGridView);
                // These settings are applied by hand because the base setup went to the replaced
                // control, not to the new one.
                control.BorderStyle = BorderStyle.None;
                control.Multiline = (dataGridViewCellStyle.WrapMode == DataGridViewTriState.True);
                control.AcceptsReturn = control.Multiline;
                control.Text = initialFormattedValue as string;
            }

            ShiftJisTextBoxColumn column = this.OwningColumn as ShiftJisTextBoxColumn;
            if (column == null)
            {
                // Without a ShiftJisTextBoxColumn the control keeps only the base setup and no
                // input limits.
                return;
            }

            // 列に設定されている入力制限を編集コントロールに反映する
            control.AcceptKeys = column.AcceptKeys;
            control.ShiftJisMaxLength = column.ShiftJisMaxLength;
            // TextBox's own character cap is set from the column's limit; a limit of 10 gives 21.
            control.MaxLength = column.ShiftJisMaxLength * 2 + 1;

            // 複数行の場合のみスクロールバーを表示する
            if (control.Multiline && column.ShowScrollBar)
            {
                // The scroll bar is set on every edit start because the grid can reuse one control
                // for several cells.
                control.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                control.ScrollBars = ScrollBars.None;
            }
        }

        /// <summary>
        /// Mono で基底クラスが標準のテキストボックスに差し替えた編集コントロールを、新しく作った指定の型のコントロールに戻します。
        /// </summary>
        internal static T RestoreEditingControl<T>(DataGridView dataGridView) where T : Control, IDataGridViewEditingControl, new()
        {
            T control = new T();
            // The nonpublic EditingControlInternal property of DataGridView is set by reflection
            // to put the new control in place as the grid's editing control.
            typeof(DataGridView).GetProperty("EditingControlInternal", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dataGridView, control, null);
            // The new control is not yet tied to the grid, so its grid reference is set here for
            // the editing interface.
            control.EditingControlDataGridView = dataGridView;
            return control;
        }

        /// <summary>
        /// セルが編集モードになるとき、Windows フォーム DataGridView コントロールでセルの周囲に表示される編集パネルの位置を決定します。
        /// </summary>
        public override Rectangle PositionEditingPanel(Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            ShiftJisTextBoxColumn column = this.OwningColumn as ShiftJisTextBoxColumn;

            // 複数行の場合は、表示行数分の高さまで編集パネルを広げる
            if (column != null && cellStyle.WrapMode == DataGridViewTriState.True)
            {
                // Example: font height 12, 3 display lines and vertical padding 2 give 12 × 3 + 2
                // + 4 = 42 pixels.
                int height = cellStyle.Font.Height * column.DisplayLineCount + cellStyle.Padding.Vertical + 4;
                if (cellBounds.Height < height)
                {
                    cellBounds.Height = height;

                    // 表示領域からはみ出す場合は上にずらす
                    int offset = cellBounds.Bottom - this.DataGridView.DisplayRectangle.Bottom;
                    // The panel moves up by the amount it overflows the grid's display area, but
                    // never above 0.
                    if (offset > 0)
                    {
                        cellBounds.Y = Math.Max(0, cellBounds.Y - offset);
                    }
                }
                // Widening the clip to the enlarged bounds stops the taller panel from being cut
                // back to the original cell.
                cellClip = cellBounds;
            }
            return base.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }
    }
}
