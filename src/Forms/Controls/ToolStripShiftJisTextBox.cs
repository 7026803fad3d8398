/*
 * Hosts a ShiftJisTextBox in a tool strip, set up for Pitrec keys and a ShiftJisMaxLength of 400.
 */
using System.Windows.Forms;

using LansaNo.AldaVik.Forms.Controls;
namespace LansaNo.AldaVik.Forms.Controls
{
    public class ToolStripShiftJisTextBox : ToolStripControlHost
    {
        public ShiftJisTextBox ShiftJisTextBox
        {
            get
            {
                // The cast always succeeds, because the constructor hands a new ShiftJisTextBox to
                // the base host.
                return (ShiftJisTextBox)Control;
            }
        }

        public ToolStripShiftJisTextBox()
            : base(new ShiftJisTextBox())
        {
            ShiftJisTextBox.AcceptKeys = AcceptKeys.Pitrec;
            ShiftJisTextBox.ShiftJisMaxLength = 400;
        }

        public void Clear()
        {
            ShiftJisTextBox.Clear();
        }
    }
}
