/*
 * Lets a DataGridView cell be edited with the Shift-JIS text box by implementing the grid's
 * editing-control interface. The grid assigns the grid reference and row index, then applies the
 * cell style before editing. While editing, every text change marks the control as changed and
 * tells the grid the current cell is dirty. The grid reads the finished text back through the
 * formatted-value members.
 */
using System;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// Shift-JIS文字列用テキストボックス表編集コントロールクラス
    /// </summary>
    public class ShiftJisTextBoxEditingControl : ShiftJisTextBox, IDataGridViewEditingControl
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
        /// フォーマット済みの値
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                // The getter goes through GetEditingControlFormattedValue, so both paths return
                // the same raw Text.
                return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // The value is cast directly, so it must be a string or null. Any other type
                // throws InvalidCastException.
                this.Text = (string)value;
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
                // False means the grid does not move or resize the editing control when its value
                // changes.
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
                return this.Cursor;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShiftJisTextBoxEditingControl() : base()
        {
            // TabStop is off so the control is not a separate tab stop while it is hosted inside
            // the grid.
            this.TabStop = false;
        }

        /// <summary>
        /// フォーマット済みの値を取得します
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The context is ignored. The text is handed back unchanged for both formatting and
            // parsing.
            return Text;
        }

        /// <summary>
        /// 指定したDataGridViewCellStyleと一致するように編集用コントロールのプロパティを変更します。
        /// </summary>
        /// <param name="dataGridViewCellStyle"></param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // セルのスタイルを適用
            this.Font = dataGridViewCellStyle.Font;
            // Only the font and the text colour are taken from the cell style. The back colour is
            // left as it is.
            this.ForeColor = dataGridViewCellStyle.ForeColor;

            // テキストの配置をセルのスタイルから設定
            switch (dataGridViewCellStyle.Alignment)
            {
                // The vertical part of the cell alignment is dropped. Top, Middle and Bottom all
                // map to the same horizontal alignment.
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    this.TextAlign = HorizontalAlignment.Center;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    this.TextAlign = HorizontalAlignment.Right;
                    break;
                // Every left alignment and NotSet fall through here to left alignment.
                default:
                    this.TextAlign = HorizontalAlignment.Left;
                    break;
            }
        }

        /// <summary>
        /// 指定したキーが編集コントロールに必要なキーかどうかを判断する。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the DataGridView know about the keys it doesn't need to know about.
            switch (key & Keys.KeyCode)
            {
                // Modifiers are masked off first, so Shift+Left and Ctrl+End also match. Returning
                // true keeps these caret and page keys in the text box instead of moving to
                // another cell.
                case Keys.Right:
                case Keys.Left:
                case Keys.Down:
                case Keys.Up:
                case Keys.Home:
                case Keys.End:
                case Keys.Next:
                case Keys.Prior:
                case Keys.Decimal:
                case Keys.Delete:
                    return true;
                default:
                    // The grid's own preference, dataGridViewWantsInputKey, is not consulted.
                    // Every other key is left for the grid to handle.
                    return false;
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
        /// テキストが変更されたときのイベント
        /// </summary>
        /// <param name="eventargs"></param>
        protected override void OnTextChanged(EventArgs eventargs)
        {
            // セルの値が変更された
            this.valueChanged = true;
            // The grid must already be assigned before any text change, because it is dereferenced
            // here. Marking the cell dirty is what makes the grid commit the edited text.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);

            // The base handler runs after the dirty flag is set, so TextChanged subscribers
            // already see the cell marked as changed.
            base.OnTextChanged(eventargs);
        }
    }
}
