/*
 * Password prompt dialog: the OK button is enabled only while the text box holds at least
 * CommonConstants.PasswordMinLength characters. Clicking OK copies the text into InputPassword,
 * which starts empty.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// UI06：パスワード確認画面
    /// </summary>
    public partial class UI06_ConfirmPasswordPopup : UI00_PopupBase
    {
        #region フィールド

        /// <summary>パスワード</summary>
        private string inputPassword;

        #endregion

        #region プロパティ

        /// <summary>
        /// パスワード
        /// </summary>
        public string InputPassword
        {
            get { return this.inputPassword; }
            set { this.inputPassword = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI06_ConfirmPasswordPopup()
        {
            this.InitializeComponent();

            inputPassword = string.Empty;
        }


        /// <summary>
        /// パスワードテキストボックスでの文字変更イベント<br></br>
        /// 文字数を確認してOKボタンの状態を変更する
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the length is checked; the designer starts okButton disabled and caps the
                // box at 33 characters.
                if (passwordTextBox.Text.Length >= CommonConstants.PasswordMinLength)
                {
                    okButton.Enabled = true;
                }
                else
                {
                    okButton.Enabled = false;
                }

            }
            catch (Exception)
            {
                // 予期せぬ異常発生
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }
        
        /// <summary>
        /// OKボタンのクリックイベント<br></br>
        /// 内部パスワードに入力値を設定する
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs after the button has set the form's DialogResult to OK, so the caller reads
                // InputPassword once ShowDialog returns OK.
                inputPassword = passwordTextBox.Text;
            }
            catch (Exception)
            {
                // 予期せぬ異常発生
                UI02_MessagePopup.ShowMEXX_UnknownError(this);

                // Overrides the OK result set by the button, so a failed copy reaches the caller
                // as a cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
