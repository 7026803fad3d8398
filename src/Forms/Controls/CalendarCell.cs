using System;
using System.Windows.Forms;
using System.Drawing;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms.Controls
{
   /// <summary>
    /// A custom cell that edits its date and time with a calendar control.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell()
            : base()
        {
            this.Style.Format = CommonConstants.DateFormat;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            CalendarEditingControl ctl = this.DataGridView.EditingControl as CalendarEditingControl;
            // Do nothing for the new row.
            if (this.RowIndex < 0) { return; }
            // Mono では基底クラスが編集コントロールを標準のテキストボックスに差し替えるため、設定し直す
            if (ctl == null) { ctl = ShiftJisTextBoxCell.RestoreEditingControl<CalendarEditingControl>(this.DataGridView); }
            // Mono の DataGridView は EditingPanel が未実装のため、Windows でのみ枠を消す
            if (Type.GetType("Mono.Runtime") == null) { this.DataGridView.EditingPanel.BorderStyle = BorderStyle.None; }

            //　列に設定されている上限・下限をカレンダーコントロールに反映する
            if (ctl != null)
            {
                CalendarColumn column = OwningColumn as CalendarColumn;
                if (column != null)
                {
                    ctl.MaxDate = column.MaxDate;
                    ctl.MinDate = column.MinDate;
                }
            }

            //　エディットセルに設定されている日付がカレンダーコントロールの上限より大きいか、あるいは下限より小さい場合
            //　値が空の場合は、新しい行と同じ既定の日付を使う
            DateTime d = this.Value is DateTime ? (DateTime)this.Value : (DateTime)this.DefaultNewRowValue;
            if (d.CompareTo(ctl.MaxDate) > 0)
            {
                ctl.MaxDate = d;
            }
            else if (d.CompareTo(ctl.MinDate) < 0)
            {
                ctl.MinDate = d;
            }

            if (!ctl.Value.Equals(d))
            {
                ctl.Value = d;
                ctl.EditingControlValueChanged = false;
            }
        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that CalendarCell uses.
                return typeof(CalendarEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that CalendarCell contains.
                return typeof(DateTime);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // このメソッドは、新しい行の事前に入力された値を提供します。  
                return DateTime.Now;
            }
        }

        public override Rectangle PositionEditingPanel(Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            this.DataGridView.EditingPanel.BackColor = SystemColors.Window;
            // Adjust the cell bounds to allow more room for the calendar control.
            if (cellBounds.Width < 200)
            {
                cellBounds.Width = 200;
            }
            cellClip = cellBounds;
            return base.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }
    }
}
