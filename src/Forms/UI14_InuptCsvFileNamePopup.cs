/*
 * Shows a dialog that proposes a CSV export file name and returns it. The caller sets
 * SerialNumber, and optionally FolderName, before showing the dialog, because Load reads them. On
 * Load, the text box gets a fixed full-width prefix plus the serial converted to full width. The
 * OK button stays enabled only while the box is non-empty. An OK click turns the typed text into
 * CsvFileName, appending ".csv" when needed, and the caller reads CsvFileName after the dialog
 * closes with OK.
 */
using System;
using System.Windows.Forms;
using System.IO;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    public partial class UI14_InuptCsvFileNamePopup : UI00_PopupBase
    {
        /// <summary>
        /// CSVファイル名
        /// </summary>
        private string csvFileName;
        /// <summary>
        /// CSV出力フォルダ名
        /// </summary>
        private string folderName;
        /// <summary>
        /// シリアル番号
        /// </summary>
        private string serialNumber;

        #region プロパティ

        /// <summary>
        /// CSVファイル名を取得する
        /// </summary>
        public string CsvFileName
        {
            // Null until Load runs. After Load it holds the proposed name without an extension,
            // and only an OK click replaces it with the final name, so read it only when the
            // dialog returned OK.
            get { return this.csvFileName; }
        }

        /// <summary>
        /// CSV出力フォルダ名
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }
        
        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public UI14_InuptCsvFileNamePopup()
        {
            // These defaults let Load and OK work when the caller sets nothing: an empty serial
            // leaves just the prefix, and "." makes Path.Combine build a relative path.
            InitializeComponent();

            //出力先フォルダ名を初期化する
            this.folderName = ".";
            //シリアル番号を初期化する
            this.serialNumber = string.Empty;
        }

        #endregion

        /// <summary>
        /// CSVファイル名を取得する
        /// </summary>
        /// <param name="folderName">出力先フォルダパス</param>
        /// <param name="fileName">CSVファイル名</param>
        /// <returns>CSVファイル名</returns>
        private string SetCsvFileName(string folderName, string fileName)
        {
            // The folder only feeds Path.Combine, so the extension found always comes from
            // fileName, and the method returns the bare file name, not the combined path.
            string path = Path.Combine(folderName, fileName);
            string extension = Path.GetExtension(path);
            if (string.IsNullOrEmpty(extension))
            {
                fileName = fileName + CommonConstants.CsvFileExtension;
            }
            else
            {
                // The check ignores case, e.g. "list" becomes "list.csv", "list.CSV" stays as it
                // is, and "list.txt" becomes "list.txt.csv".
                if (extension.ToLower() != CommonConstants.CsvFileExtension) fileName = fileName + CommonConstants.CsvFileExtension;
            }
            
            return fileName;
        }

        #region イベント処理

        /// <summary>
        /// フォームを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI14_InuptCsvFileNamePopup_Load(object sender, EventArgs e)
        {
            try
            {
                //シリアル番号を全角に変換する
                string strSerialNumber = StringUtility.ConvertToFullWidth(this.serialNumber);

                //所定の部分までを固定する
                this.csvFileName = "ＰＩＴＲＥＣ＿" + strSerialNumber;

                // Setting Text raises TextChanged, which enables OK because the prefix always
                // makes the text non-empty.
                this.csvFileNameTextBox.Text = this.csvFileName;
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Closes the dialog as cancelled when the default name could not be built.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Enables OK only for non-empty text, so OK never builds a name from an empty box.
        /// </summary>
        private void csvFileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                //CSVファイル名が入力されているか
                if (this.csvFileNameTextBox.Text.Length > 0)
                {
                    //ＯＫボタンを有効する
                    this.okButton.Enabled = true;
                }
                else
                {
                    //ＯＫボタンを無効する
                    this.okButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// ＯＫボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs in the OK button's Click, after the button has already set the form's
                // DialogResult to OK.
                this.csvFileName = this.SetCsvFileName(this.folderName, this.csvFileNameTextBox.Text);
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Replaces the OK result set by the button, so the caller sees Cancel and must not
                // use CsvFileName.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion
    }
}
