/*
 * Shows a folder picker whose prompt depends on the requested save-folder kind, and reopens it
 * while the chosen path is listed in the data manager's transaction folders, showing a cannot-save
 * message each time. When the owner is the main form, that form's dialog instance is reused;
 * otherwise a new one is created and disposed here. The selected path is returned through
 * folderName only when the result is OK.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 汎用化したフォルダ選択ダイアログ。
    /// 処理中のフォルダが選ばれた場合は保存不可のメッセージを表示し、
    /// 再度フォルダを選択させます。
    /// </summary>
    public static class UI05_SelectSaveFolderPopup
    {
        /// <summary>
        /// 汎用化したフォルダ選択ダイアログのライブラリです。
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="folderName"></param>
        /// <param name="saveFolderKind"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(IWin32Window owner, out string folderName, SaveFolderKind saveFolderKind)
        {
            DataManager dataManager = DataManager.Instance;

            // A null form means the owner is not the main form, and this decides both which dialog
            // is used and whether it is disposed at the end.
            UI01_MainForm form = owner as UI01_MainForm;
            folderName = string.Empty;

            FolderBrowserDialog folderBrowserDialog;

            // メインフォームが渡された場合は、
            // メインフォームのフォルダ選択ダイアログのインスタンスを使いまわす。
            if (form != null)
            {
                folderBrowserDialog = form.FolderBrowserDialog;
            }
            else
            {
                folderBrowserDialog = new FolderBrowserDialog();
            }

            switch (saveFolderKind)
            {
                // 名刺データを保存する場合のダイアログで出るメッセージ表示
                case SaveFolderKind.SaveAsOtherName:
                    folderBrowserDialog.Description = "名刺データを保存するフォルダを選択してください。" + Environment.NewLine + "注意！ PITRECで使用する場合には、保存するフォルダの名称をPITRECとする必要があります！";
                    break;
                // バックアップデータを展開する場合のダイアログで出るメッセージ表示
                case SaveFolderKind.ExpandBackupData:
                    folderBrowserDialog.Description = "バックアップデータを展開するフォルダを選択してください。";
                    break;
                // データをエクスポートする場合のダイアログで出るメッセージ表示
                case SaveFolderKind.ExportData:
                    folderBrowserDialog.Description = "データを出力するフォルダを選択してください。";
                    break;
                // 場合わけなし部分
                default:
                    folderBrowserDialog.Description = "フォルダを選択してください。";
                    break;
            }
            
            // These are set on every call, so a reused dialog also opens rooted at the desktop
            // with the new-folder button shown.
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog.ShowNewFolderButton = true;

            DialogResult resultDialog;

            while (true)
            {
                resultDialog = folderBrowserDialog.ShowDialog(owner);

                // ダイアログの結果がOK以外なら終了
                if (resultDialog != DialogResult.OK)
                {
                    break;
                }

                // 処理中のフォルダでなければ選択を確定
                if (!dataManager.TransactionFolderList.Contains(folderBrowserDialog.SelectedPath))
                {
                    // The check runs after every OK, so the loop ends only on a folder that is not
                    // in the list, or on any result other than OK.
                    break;
                }

                // 「フォルダ名の保存不可」のメッセージダイアログの呼び出し
                UI02_MessagePopup.ShowMW36_FolderNotSave(owner);
            }

            // On any other result, folderName keeps the empty string set at the start.
            if (resultDialog == DialogResult.OK)
            {
                folderName = folderBrowserDialog.SelectedPath;
            }

            if (form == null)
            {
                // A reused main-form dialog stays alive for later calls; only a dialog created
                // here is disposed.
                folderBrowserDialog.Dispose();
            }
            return resultDialog;
        }
    }
}
