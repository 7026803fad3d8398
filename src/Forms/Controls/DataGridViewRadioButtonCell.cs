/*
 * Provides a DataGridView check-box cell that behaves and draws like a radio button within its
 * column. Setting the editing value to true clears the true value of every other row in the same
 * column, so choosing one row deselects the rest. New rows start unchecked. Paint fills the
 * background and border itself, then draws a centred radio glyph whose state follows the value,
 * the cell's ReadOnly flag, the live mouse position and the left button.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace LansaNo.AldaVik.Forms.Controls
{
    public class DataGridViewRadioButtonCell : DataGridViewCheckBoxCell
    {
        #region <<@プロパティ>>

        public override object DefaultNewRowValue
        {
            get
            {
                return false;
            }
        }

        public override object EditingCellFormattedValue
        {
            get
            {
                return base.EditingCellFormattedValue;
            }
            set
            {
                // The index checks skip the loop for a detached cell or one whose row or column is
                // outside the grid. A false or non-bool value also skips the loop and is stored as
                // it is.
                if ((value is bool) && (bool)value && (DataGridView != null) &&
                    (ColumnIndex >= 0) && (ColumnIndex < DataGridView.ColumnCount) &&
                    (RowIndex >= 0) && (RowIndex < DataGridView.RowCount))
                {
                    for (int _rowIndex = 0; _rowIndex < DataGridView.RowCount; _rowIndex++)
                    {
                        if (_rowIndex != RowIndex)
                        {
                            object _value = DataGridView[ColumnIndex, _rowIndex].Value;
                            // Only cells holding true are written, so rows that are already false
                            // or hold non-bool values are left untouched.
                            if ((_value is bool) && (bool)_value)
                            {
                                DataGridView[ColumnIndex, _rowIndex].Value = false;
                            }
                        }
                    }
                }

                // The base setter runs after the other rows are cleared, for true and false values
                // alike.
                base.EditingCellFormattedValue = value;
            }
        }
        #endregion <<プロパティ>>

        #region <<@メソッド>>

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                Color backColor = cellStyle.BackColor;
                // Selected cells are filled with the style's selection back colour instead of the
                // normal back colour.
                if ((elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    backColor = cellStyle.SelectionBackColor;
                }

                using (SolidBrush background = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(background, cellBounds);
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // The size is measured for the CheckedNormal state and used for every state. For
            // example, a 13x13 glyph in a 100x22 cell lands at X+43, Y+4, because of integer
            // division.
            Size radioButtonSize = RadioButtonRenderer.GetGlyphSize(graphics, RadioButtonState.CheckedNormal);
            Point location = new Point(
                cellBounds.X + ((cellBounds.Width - radioButtonSize.Width) / 2),
                cellBounds.Y + ((cellBounds.Height - radioButtonSize.Height) / 2));

            bool mouseOn = false;
            if (DataGridView != null)
            {
                // The screen mouse position is converted to grid client coordinates, the same
                // space as cellBounds, so hover is detected only over the glyph and not over the
                // whole cell.
                Point pos = Control.MousePosition;
                pos = DataGridView.PointToClient(pos);
                mouseOn = new Rectangle(location, radioButtonSize).Contains(pos);
            }

            bool mouseLeftDown = false;
            // The button state is global, so a left button held down anywhere counts as pressed
            // while the pointer is over the glyph.
            if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                mouseLeftDown = true;
            }

            RadioButtonState state;

            if ((formattedValue is bool) && (bool)formattedValue)
            {
                // Read-only cells always draw disabled and ignore the mouse.
                if (ReadOnly)
                {
                    state = RadioButtonState.CheckedDisabled;
                }
                else
                {
                    if (mouseOn)
                    {
                        if (mouseLeftDown)
                        {
                            state = RadioButtonState.CheckedPressed;
                        }
                        else
                        {
                            state = RadioButtonState.CheckedHot;
                        }
                    }
                    else
                    {
                        state = RadioButtonState.CheckedNormal;
                    }
                }
            }
            else
            {
                if (ReadOnly)
                {
                    state = RadioButtonState.UncheckedDisabled;
                }
                else
                {
                    if (mouseOn)
                    {
                        if (mouseLeftDown)
                        {
                            state = RadioButtonState.UncheckedPressed;
                        }
                        else
                        {
                            state = RadioButtonState.UncheckedHot;
                        }
                    }
                    else
                    {
                        state = RadioButtonState.UncheckedNormal;
                    }
                }
            }

            RadioButtonRenderer.DrawRadioButton(graphics, location, state);
        }
        #endregion <<メソッド>>
    }
}
