/*
 * A DateTimePicker that a DataGridView can host as a cell editor. The grid sets the row index and
 * its own reference through the interface properties, and pulls the value back as text.
 * OnValueChanged marks the control as changed and tells the grid the current cell is dirty, so an
 * edit in the picker reaches the cell.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// 日付・時刻をカレンダーで編集する表編集コントロールクラス
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        /// <summary>
        /// DataGridViewオブジェクト
        /// </summary>
        private DataGridView dataGridView;

        /// <summary>
        /// 値変更有無
        /// </summary>
        private bool valueChanged;

        /// <summary>
        /// 行インデックス
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalendarEditingControl()
        {
            // The Custom format with CommonConstants.DateFormat decides the text the picker shows.
            this.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = CommonConstants.DateFormat;
        }

        /// <summary>
        /// フォーマット済みの値
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                // The text comes from Value.ToString(), not from CustomFormat.
                return this.Value.ToString();
            }
            set
            {
                DateTime date;
                // A value that is not a string, or that does not parse as a date, is ignored and
                // leaves Value unchanged.
                if (value is string && DateTime.TryParse((string)value, out date))
                {
                    this.Value = date;
                }
            }
        }

        /// <summary>
        /// 行インデックス番号
        /// </summary>
        public int EditingControlRowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }

        /// <summary>
        /// 編集コントロールが表示された時点で表示位置を変更させるかどうか
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // Returning false means the grid does not move the editor when its value changes.
                return false;
            }
        }

        /// <summary>
        /// DataGridViewのオブジェクト
        /// </summary>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
            }
        }

        /// <summary>
        /// 値の変更に伴いマークを付ける
        /// </summary>
        public bool EditingControlValueChanged
        {
            get
            {
                return this.valueChanged;
            }
            set
            {
                this.valueChanged = value;
            }
        }

        /// <summary>
        /// 編集コントロールで使用するカーソル
        /// </summary>
        public Cursor EditingPanelCursor
        {
            get
            {
                // The grid uses the control's own cursor over the editing panel.
                return base.Cursor;
            }
        }

        /// <summary>
        /// フォーマット済みの値を取得します
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The context is ignored; every caller gets the same text as the property.
            return this.EditingControlFormattedValue;
        }

        /// <summary>
        /// 指定したDataGridViewCellStyleと一致するように編集用コントロールのプロパティを変更します。
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font and the drop-down calendar's colours follow the cell style.
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        /// <summary>
        /// 指定したキーが編集コントロールに必要なキーかどうかを判断する。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // The modifier bits are masked off so Shift or Ctrl with these keys are matched as
            // well.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // Navigation keys stay with the picker, so they change date fields instead of
                    // moving the grid's current cell.
                    return true;
                default:
                    // Any other key goes to the picker only when the grid does not claim it.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// 編集コントロールの使われている内部データを変更の準備をします。
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // 何もしない
        }

        /// <summary>
        /// 値が変更されたときのイベント
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            // セルの値が変更された
            this.valueChanged = true;
            // The grid reference is null until the grid assigns it, so changes made before that
            // only set the flag.
            if (this.EditingControlDataGridView != null)
            {
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }

            // The base call comes last, so ValueChanged handlers run after the grid already knows
            // the cell is dirty.
            base.OnValueChanged(eventargs);
        }
    }
}
