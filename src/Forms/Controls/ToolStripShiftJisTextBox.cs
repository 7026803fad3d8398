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
            // Mono の ToolStripControlHost は入力による TextChanged を伝えないので（検索キーワードが登録されない）、自分で伝える
            if (System.Type.GetType("Mono.Runtime") != null) ShiftJisTextBox.TextChanged += (sender, e) => OnTextChanged(e);
        }

        public void Clear()
        {
            ShiftJisTextBox.Clear();
        }
    }
}
