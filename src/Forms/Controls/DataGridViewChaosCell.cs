/*
 * Provides a grid cell whose editor depends on its current value: Image values get no editor,
 * DateTime values get a CalendarEditingControl, and any other value gets a
 * ShiftJisTextBoxEditingControl. When editing starts, InitializeEditingControl reads the row's
 * bound PersonalNameCardData and uses its ColumnName to decide which field the row holds. From
 * that it sets the accepted characters, the Shift_JIS length limit and multiline mode.
 * PositionEditingPanel uses the same row lookup to enlarge the editing panel for the memo row.
 * Rows whose bound item is not a PersonalNameCardData get the date handling but no per-field
 * limits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Data.View;

namespace LansaNo.AldaVik.Forms.Controls
{
    public class DataGridViewChaosCell : DataGridViewTextBoxCell
    {
        #region プロパティ
        /// <summary>
        /// グリッドビューが入力コントロールを作成するときに使用する入力コントロールの型を取得します。
        /// </summary>
        public override Type EditType
        {
            get
            {
                // A negative RowIndex means the cell is not tied to one row, such as a shared
                // cell, so no editor type is offered.
                if(RowIndex < 0)
                {
                    return null;
                }
                // Returning null here means image values cannot be edited in place.
                if(Value is Image)
                {
                    return null;
                }
                if(Value is DateTime)
                {
                    return typeof(CalendarEditingControl);
                }
                return typeof(ShiftJisTextBoxEditingControl);
            }
        }

        /// <summary>
        /// セルの値の型を取得します。
        /// </summary>
        public override Type ValueType
        {
            get
            {
                // The reported type follows the runtime type of the value, so rows in the same
                // column can hold different types; Object is the fallback when there is no row or
                // no value.
                if(RowIndex < 0)
                {
                    return typeof(Object);
                }
                if(Value == null)
                {
                    return typeof(Object);
                }
                return Value.GetType();
            }
        }

        /// <summary>
        /// データソースオブジェクトを取得します。（名刺リスト）
        /// </summary>
        private PersonalNameCardData PersonalNameCardData
        {
            get
            {
                // Returns null when there is no row or grid, and also when the row's DataBoundItem
                // is another type; callers must check for null.
                if(RowIndex < 0)
                {
                    return null;
                }
                if(DataGridView == null)
                {
                    return null;
                }
                return DataGridView.Rows[RowIndex].DataBoundItem as PersonalNameCardData;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 任意のセル スタイルを適用し、入力コントロールで編集するためにセルを初期化します。
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base call runs first so that DataGridView.EditingControl exists before it is
            // inspected and adjusted below.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if(RowIndex < 0)
            {
                return;
            }

            // Mono では基底クラスが編集コントロールを標準のテキストボックスに差し替えるため、日付は設定し直す
            if(Value is DateTime && !(DataGridView.EditingControl is CalendarEditingControl))
            {
                ShiftJisTextBoxCell.RestoreEditingControl<CalendarEditingControl>(DataGridView);
            }

            // 編集を開始するコントロールに合わせた、初期化処理を行います
            if(DataGridView.EditingControl is CalendarEditingControl)
            {
                // 日付・時間入力フォームの初期化処理を行います
                var control = DataGridView.EditingControl as CalendarEditingControl;
                // The range starts at the common limits and is widened below only when the stored
                // date lies outside them.
                control.MaxDate = CommonConstants.MaxDate;
                control.MinDate = CommonConstants.MinDate;

                // セルに格納されている日付に合わせる為、最大値・最小値を調整します
                var value = (DateTime)Value;
                // For example, a stored date later than CommonConstants.MaxDate becomes the new
                // MaxDate, so the value assigned below stays within MinDate..MaxDate.
                if(value.CompareTo(control.MaxDate) > 0)
                {
                    control.MaxDate = value;
                }
                else if(value.CompareTo(control.MinDate) < 0)
                {
                    control.MinDate = value;
                }

                // The value is assigned only when it differs, and the changed flag is then cleared
                // so that loading the stored date does not count as a user edit.
                if(control.Value.Equals((DateTime)Value) == false)
                {
                    control.Value = (DateTime)Value;
                    control.EditingControlValueChanged = false;
                }
                // Returning here skips the text-box setup, which does not apply to the calendar
                // editor.
                return;
            }

            if(DataGridView.EditingControl is ShiftJisTextBoxEditingControl)
            {
                var control = DataGridView.EditingControl as ShiftJisTextBoxEditingControl;

                // 列によって入力できる文字を制御する
                var personalData = PersonalNameCardData;
                // With no PersonalNameCardData bound to the row, no field-specific limits are
                // applied.
                if(personalData != null)
                {
                    // Kana rows accept PitrecKana input and the other rows accept Pitrec input;
                    // single-line rows remove the panel border, while the memo row gets a bordered
                    // multiline editor.
                    switch(personalData.ColumnName)
                    {
                        case NameCardDataColumnNames.CompanyName:
                            control.AcceptKeys = AcceptKeys.Pitrec;
                            control.ShiftJisMaxLength = CommonConstants.CompanyNameLength;
                            control.Multiline = false;
                            DataGridView.EditingPanel.BorderStyle = BorderStyle.None;
                            break;

                        case NameCardDataColumnNames.CompanyNameKana:
                            control.AcceptKeys = AcceptKeys.PitrecKana;
                            control.ShiftJisMaxLength = CommonConstants.CompanyNameKanaLength;
                            control.Multiline = false;
                            DataGridView.EditingPanel.BorderStyle = BorderStyle.None;
                            break;

                        case NameCardDataColumnNames.Name:
                            control.AcceptKeys = AcceptKeys.Pitrec;
                            control.ShiftJisMaxLength = CommonConstants.NameLength;
                            control.Multiline = false;
                            DataGridView.EditingPanel.BorderStyle = BorderStyle.None;
                            break;

                        case NameCardDataColumnNames.NameKana:
                            control.AcceptKeys = AcceptKeys.PitrecKana;
                            control.ShiftJisMaxLength = CommonConstants.NameKanaLength;
                            control.Multiline = false;
                            DataGridView.EditingPanel.BorderStyle = BorderStyle.None;
                            break;

                        case NameCardDataColumnNames.Memo:
                            control.AcceptKeys = AcceptKeys.Pitrec;
                            control.ShiftJisMaxLength = CommonConstants.MemoLength;
                            control.Multiline = true;
                            DataGridView.EditingPanel.BorderStyle = BorderStyle.FixedSingle;
                            // Text is taken directly from BoundData.Memo, which replaces the text
                            // the base initialization placed in the control.
                            control.Text = personalData.BoundData.Memo;
                            break;

                        // Other row names leave the control as the base initialization configured
                        // it.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// セルが編集モードになるとき、Windows フォーム DataGridView コントロールでセルの周囲に表示される編集パネルの位置を決定します。
        /// </summary>
        public override Rectangle PositionEditingPanel(Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // The panel background is set for every row, not only the memo row.
            DataGridView.EditingPanel.BackColor = SystemColors.Window;

            var personalData = PersonalNameCardData;
            if(personalData != null && personalData.ColumnName == NameCardDataColumnNames.Memo)
            {
                // The memo panel is made five rows tall and then kept inside the grid. Example:
                // Y=10 and height 20 give height 100 and bottom 110. If the display bottom is 80,
                // the offset is 30, so Y becomes -20 and is clamped to 0. The bottom is then 100
                // and the new offset is 20, so the height becomes 80. The height is never cut
                // below the original 20.
                var oldHeight = cellBounds.Height;
                cellBounds.Height = cellBounds.Height * 5;
                var offset = cellBounds.Bottom - DataGridView.DisplayRectangle.Bottom;
                if(offset > 0)
                {
                    cellBounds.Y = cellBounds.Top - offset;
                    if(cellBounds.Top < 0)
                    {
                        cellBounds.Y = 0;
                        offset = cellBounds.Bottom - DataGridView.DisplayRectangle.Bottom;
                        if(offset > 0)
                        {
                            if((cellBounds.Height - offset) < oldHeight)
                            {
                                cellBounds.Height = oldHeight;
                            }
                            else
                            {
                                cellBounds.Height = cellBounds.Height - offset;
                            }
                        }
                    }
                }
                // Top-left alignment suits multiline text, and setting the clip to the enlarged
                // bounds lets the base method place the panel over the whole enlarged area.
                cellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                cellClip = cellBounds;
            }
            // Every row, memo or not, ends in the base positioning with the possibly adjusted
            // rectangles.
            return base.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }
        #endregion
    }
}
