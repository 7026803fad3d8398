/*
 * Shows a save dialog for exporting data and returns the chosen path through an out parameter. The
 * offered file types depend on ExcelApplication: CSV only when Excel is not installed, CSV and
 * .xls when it is installed without xlsx support, and CSV, .xls and .xlsx otherwise. A FileOk
 * handler repeats the same check on the typed extension and keeps the dialog open when that
 * extension is not allowed in the current environment.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.AldaVik.Office.Excel;
using System.IO;
using LansaNo.AldaVik.Properties;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// Excelファイルの保存を行う名刺取り込みポップアップです。
    /// </summary>
    public static class UI30_SaveExcelFilePopup
    {
        /// <summary>
        /// 指定したウィンドウをオーナーとして指定した取り込みポップアップをモーダル ダイアログで表示します。
        /// </summary>
        /// <param name="owner">モーダル ダイアログの権限を与えるウィンドウ</param>
        /// <exception cref="System.ArgumentNullException">引数 owner が null Reference です。</exception>
        /// <returns>メッセージ ボックスで、ユーザーが クリックしたボタンの値</returns>
        public static DialogResult ShowDialog(IWin32Window owner, string defaultFileName, out string fileName)
        {
            DialogResult result = DialogResult.None;
            // Stays empty unless the user confirms with OK; the returned DialogResult tells the
            // caller which case applies.
            fileName = string.Empty;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.AddExtension = true;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.DefaultExt = "csv";
                dialog.DereferenceLinks = true;
                dialog.FileName = defaultFileName;

                if ((ExcelApplication.IsInstalled) && (ExcelApplication.IsSupportXlsx))
                {
                    dialog.Filter = "CSVファイル(*.csv)|*.csv|Microsoft Office Excelブック(*.xls;*.xlsx)|*.xls;*.xlsx";
                }
                else if ((ExcelApplication.IsInstalled) && (!ExcelApplication.IsSupportXlsx))
                {
                    dialog.Filter = "CSVファイル(*.csv)|*.csv|Microsoft Office Excelブック(*.xls)|*.xls";
                }
                else
                {
                    dialog.Filter = "CSVファイル(*.csv)|*.csv";
                }

                // The index is one-based, so the CSV entry, which is listed first in every filter,
                // is preselected.
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = false;
                dialog.ShowHelp = false;
                dialog.SupportMultiDottedExtensions = false;
                dialog.Title = "データ書き出し";
                dialog.ValidateNames = true;

                // Subscribed before ShowDialog so that the check runs each time the user presses
                // OK.
                dialog.FileOk += new CancelEventHandler(dialog_FileOk);

                result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                }
            }

            return result;
        }

        /// <summary>
        /// Excelファイルの種類を特定する判定を行います。
        /// </summary>
        /// <remarks>
        /// Excelがインストールされていない環境でxlsを選択すると、FileNameにpassが入るバグがあると居るので、それを防止します
        /// </remarks>
        private static void dialog_FileOk(object sender, CancelEventArgs e)
        {
            SaveFileDialog dialog = sender as SaveFileDialog;
            if (dialog != null)
            {
                string ext = Path.GetExtension(dialog.FileName);
                // A name without an extension passes without being checked.
                if (!String.IsNullOrEmpty(ext))
                {
                    // Upper-casing makes the comparison case-insensitive, so .Xlsx and .xlsx both
                    // match.
                    ext = ext.ToUpper();
                    if (!ExcelApplication.IsInstalled)
                    {
                        if (ext != ".CSV")
                        {
                            // Cancelling keeps the dialog open for another choice instead of
                            // returning OK.
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (!ExcelApplication.IsSupportXlsx)
                    {
                        if ((ext != ".CSV") && (ext != ".XLS"))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (ext != ".CSV" && ext != ".XLS" && ext != ".XLSX")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
