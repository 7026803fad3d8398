/*
 * Shows a modal open-file dialog limited to single .pbu backup files that must already exist. It
 * returns the dialog's result and passes back the chosen path, or an empty string when the result
 * is not OK.
 */
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms
{
	public static class UI07_SelectBackupDataFilePopup
	{
		public static DialogResult ShowDialog(IWin32Window owner, out string fileName)
		{
			DialogResult dialogResult = DialogResult.None;
			// The out parameter is set before the dialog opens, so callers get an empty string on
			// cancel.
			fileName = string.Empty;
			// The using block disposes the dialog once the result and path are read.
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.AddExtension = true;
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = "pbu";
				// A chosen shortcut resolves to its target path.
				openFileDialog.DereferenceLinks = true;
				openFileDialog.FileName = "";
				openFileDialog.Filter = "バックアップデータファイル (*.pbu)|*.pbu";
				openFileDialog.FilterIndex = 1;
				openFileDialog.Multiselect = false;
				openFileDialog.RestoreDirectory = false;
				openFileDialog.ShowHelp = false;
				openFileDialog.ShowReadOnly = false;
				openFileDialog.SupportMultiDottedExtensions = false;
				openFileDialog.Title = "バックアップデータを選択する";
				openFileDialog.ValidateNames = true;
				dialogResult = openFileDialog.ShowDialog(owner);
				if (dialogResult == DialogResult.OK)
				{
					fileName = openFileDialog.FileName;
				}
			}
			return dialogResult;
		}
	}
}
