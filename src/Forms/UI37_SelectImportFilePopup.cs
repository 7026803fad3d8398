/*
 * Shows a single-file open dialog for choosing an import file and passes the chosen path back
 * through an out parameter. The file types offered depend on ExcelApplication: reading IsInstalled
 * or IsSupportXlsx the first time may start and quit spreadsheet automation once, and the result
 * is cached after that.
 */
using System.Windows.Forms;

using LansaNo.AldaVik.Office.Excel;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 取り込みファイル選択画面処理クラス
    /// </summary>
    public static class UI37_SelectImportFilePopup
    {
        /// <summary>
        /// ファイル選択ダイアログ表示処理
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="fileName">選択されたファイル名</param>
        /// <returns>ファイル選択結果</returns>
        public static DialogResult ShowDialog(IWin32Window owner, out string fileName)
        {
            // Until the user confirms a choice, fileName stays empty and ret keeps the dialog's
            // result, so a cancel returns Cancel with an empty name.
            DialogResult ret = DialogResult.None;
            fileName = string.Empty;

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.AddExtension = true;
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.DefaultExt = "";
                dlg.DereferenceLinks = true;
                dlg.FileName = "";

                // Excel関連フィルター
                if (ExcelApplication.IsInstalled && ExcelApplication.IsSupportXlsx)
                {
                    // エクセルインストール済み、2007以上
                    dlg.Filter = "取り込みファイル (*.csv;*.xls;*.xlsx)|*.csv;*.xls;*.xlsx";
                }
                else if (ExcelApplication.IsInstalled && !ExcelApplication.IsSupportXlsx)
                {
                    // エクセルインストール済み、2000～2003
                    dlg.Filter = "取り込みファイル (*.csv;*.xls)|*.csv;*.xls";
                }
                else
                {
                    // エクセルなし（CSVのみ）
                    dlg.Filter = "取り込みファイル (*.csv)|*.csv";
                }

                // FilterIndex is 1-based, and each branch above defines exactly one filter entry.
                dlg.FilterIndex = 1;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = false;
                dlg.ShowHelp = false;
                dlg.ShowReadOnly = false;
                dlg.SupportMultiDottedExtensions = false;
                dlg.Title = "取り込みファイルを選択する";
                dlg.ValidateNames = true;

                // ダイアログ表示
                ret = dlg.ShowDialog(owner);
                // Only OK copies the path, and CheckFileExists has already made sure that the file
                // exists.
                if (ret == DialogResult.OK)
                {
                    fileName = dlg.FileName;
                }
            }

            return ret;
        }
    }
}
