/*
 * Shows a save-file dialog for a backup data file, limited to the .pbu filter, and checks the
 * chosen name before the dialog accepts it. ShowDialog sets up the dialog, attaches dialog_FileOk
 * to FileOk and returns the dialog result, handing back the path only on OK. dialog_FileOk looks
 * at the name without its extension. On the first rule it breaks (full-width form, maximum length,
 * accepted characters), it shows a warning and cancels, which keeps the dialog open for another
 * try.
 */
using System;
using System.IO;
using WinForm = System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// バックアップデータファイル保存ポップアップ
    /// </summary>
    public static class UI12_SaveBackupDataFilePopup
    {
        public static WinForm.DialogResult ShowDialog(WinForm.IWin32Window owner, out string fileName, string defaultFileName)
        {
            WinForm.DialogResult res = WinForm.DialogResult.None;
            // fileName stays empty unless the user confirms, so callers must check the returned
            // result before using it.
            fileName = string.Empty;

            using (WinForm.SaveFileDialog dialog = new WinForm.SaveFileDialog())
            {
                dialog.AddExtension = true;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                // With AddExtension on, a name typed without an extension gets ".pbu" added, e.g.
                // "Backup" is returned as "Backup.pbu".
                dialog.DefaultExt = "pbu";
                dialog.DereferenceLinks = true;
                dialog.FileName = defaultFileName;
                dialog.Filter = "バックアップデータファイル (*.pbu)|*.pbu";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = false;
                dialog.ShowHelp = false;
                dialog.SupportMultiDottedExtensions = false;
                dialog.Title = "バックアップデータを保存する";
                dialog.ValidateNames = true;

                // The handler runs when the user confirms a name; if it sets Cancel, ShowDialog
                // does not return and the user stays in the dialog to choose again.
                dialog.FileOk += dialog_FileOk;
                
                res = dialog.ShowDialog(owner);
                if (res == WinForm.DialogResult.OK)
                {
                    fileName = dialog.FileName;
                }
            }

            return res;
        }

        /// <summary>
        /// ファイル指定時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void dialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var dialog = sender as WinForm.SaveFileDialog;
            if (dialog != null)
            {
                // 入力ファイル名
                string fileName = dialog.FileName;
                // 拡張子を除いたファイル名
                string fileTrimExtension = Path.GetFileNameWithoutExtension(fileName);
                // The name passes only when ConvertToFullWidth returns it unchanged; any character
                // the conversion alters makes the two strings differ and rejects the name.
                string fullWidthName = LansaNo.AldaVik.Function.Common.StringUtility.ConvertToFullWidth(fileTrimExtension);
                if (fileTrimExtension != fullWidthName)
                {
                    UI02_MessagePopup.ShowMW35_FileNameIncorrect(null);
                    e.Cancel = true;
                    return;
                }
                // ファイル名自体の長さが62文字を超えた場合
                if (fileTrimExtension.Length > BackupDataFileConstants.FileNameMaxLength)
                {
                    UI02_MessagePopup.ShowMW40_FileNameMaxLengthOver(null);
                    e.Cancel = true;
                    return;
                }
                // Each rejected character is kept once, in the order first met, so a name holding
                // the same rejected character twice reports it a single time.
                var disableChars = new System.Collections.Generic.List<char>();
                foreach (char c in fileTrimExtension)
                {
                    // 文字が無効かつ格納されていない場合
                    if (!LansaNo.AldaVik.Function.Common.StringUtility.IsAcceptChar(c)
                        && !disableChars.Contains(c))
                    {
                        disableChars.Add(c);
                    }
                }
                // 無効な文字がある場合
                if (disableChars.Count > 0)
                {
                    // The characters are joined with " , ", e.g. two rejected characters a and b
                    // give "a , b" in the warning.
                    var sb = new System.Text.StringBuilder();
                    sb.Append(disableChars[0]);
                    for (int i = 1; i < disableChars.Count; i++)
                    {
                        sb.Append(" , ");
                        sb.Append(disableChars[i]);
                    }
                    UI02_MessagePopup.ShowMW41_PitrecUnsupportedChars(null, sb.ToString());
                    e.Cancel = true;
                }
            }
        }
    }
}
