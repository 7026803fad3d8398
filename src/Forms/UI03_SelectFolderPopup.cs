/*
 * Shows a folder picker whose prompt text depends on the kind of folder being opened, and hands
 * back the chosen path. When the owner is the main form, the form's own FolderBrowserDialog is
 * borrowed and left alive. Any other owner, null included, gets a temporary dialog that is
 * disposed before returning. The prompt, root folder and new-folder button are set on every call,
 * so a borrowed instance never keeps settings from an earlier call.
 */
using System;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 汎用化したフォルダを開くダイアログ。
    /// 開くフォルダの種類に応じたメッセージを表示します。
    /// </summary>
    public static class UI03_SelectFolderPopup
    {
        /// <summary>
        /// 汎用化したフォルダを開くダイアログのライブラリです。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="openType">開くフォルダの種類</param>
        /// <param name="folderName">選択されたフォルダ名</param>
        /// <returns>フォルダ選択結果</returns>
        public static DialogResult ShowDialog(IWin32Window owner, FolderOpenType openType, out string folderName)
        {
            // `as` gives null for any owner that is not UI01_MainForm, including a null owner, and
            // that selects the temporary-dialog path.
            UI01_MainForm form = owner as UI01_MainForm;
            // The out parameter must be assigned on every path, so it starts empty and is only
            // overwritten when the result is OK.
            folderName = string.Empty;

            FolderBrowserDialog folderBrowserDialog;

            // メインフォームが渡された場合は、
            // メインフォームのフォルダ選択ダイアログのインスタンスを使いまわす。
            if (form != null)
            {
                // The main form owns this instance, so this method only reconfigures it and must
                // not dispose it.
                folderBrowserDialog = form.FolderBrowserDialog;
            }
            else
            {
                folderBrowserDialog = new FolderBrowserDialog();
            }

            // Any FolderOpenType value other than Card or Image falls to the generic prompt.
            switch (openType)
            {
                // 名刺データのフォルダを開く場合のダイアログで出るメッセージ表示
                case FolderOpenType.Card:
                    folderBrowserDialog.Description = "名刺データが保存されているフォルダを選択してください。";
                    break;
                // 画像ファイルのフォルダを開く場合のダイアログで出るメッセージ表示
                case FolderOpenType.Image:
                    folderBrowserDialog.Description = "画像ファイルが保存されているフォルダを選択してください。";
                    break;
                // 場合わけなし部分
                default:
                    folderBrowserDialog.Description = "フォルダを選択してください。";
                    break;
            }

            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog.ShowNewFolderButton = false;

            DialogResult resultDialog = folderBrowserDialog.ShowDialog(owner);
            if (resultDialog == DialogResult.OK)
            {
                folderName = folderBrowserDialog.SelectedPath;
            }

            // Only the instance created here is disposed, because disposing the main form's dialog
            // would break later calls that borrow it.
            if (form == null)
            {
                folderBrowserDialog.Dispose();
            }
            return resultDialog;
        }
    }
}
