/*
 * Shows a standard open-file dialog that selects one existing image file, returns the dialog
 * result and passes the chosen path out through fileName.
 */
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 画像ファイル選択画面処理クラス
    /// </summary>
    public static class UI28_SelectImageFilePopup
    {
        /// <summary>
        /// ファイル選択ダイアログ表示処理
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="fileName">選択されたファイル名</param>
        /// <returns>ファイル選択結果</returns>
        public static DialogResult ShowDialog(IWin32Window owner, out string fileName)
        {
            DialogResult dialogResult = DialogResult.None;
            // The out parameter is assigned first, so every path leaves it set; it stays empty
            // unless the user confirms with OK.
            fileName = string.Empty;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.AddExtension = true;
                // With this and CheckPathExists, the dialog only returns OK for a file that
                // exists.
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.DefaultExt = "jpg";
                // A selected shortcut resolves to its target, so the returned path is the image
                // file itself.
                openFileDialog.DereferenceLinks = true;
                openFileDialog.FileName = "";
                openFileDialog.Filter = "画像ファイル (*.jpg;*.jpeg;*.bmp;*.gif;*.png;*.tif;*.tiff)|*.jpg;*.jpeg;*.bmp;*.gif;*.png;*.tif;*.tiff";
                openFileDialog.FilterIndex = 1;
                openFileDialog.Multiselect = false;
                // False leaves the process's current directory as the dialog set it instead of
                // restoring it afterwards.
                openFileDialog.RestoreDirectory = false;
                openFileDialog.ShowHelp = false;
                openFileDialog.ShowReadOnly = false;
                openFileDialog.SupportMultiDottedExtensions = false;
                openFileDialog.Title = "画像ファイルを選択する";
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
