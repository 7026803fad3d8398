/*
 * A modal popup that asks for a password twice and hands both entries back to the caller through
 * the Password and PasswordForConfirm properties. Both text boxes share one TextChanged handler,
 * which enables the OK button only when each box holds at least the minimum length. Clicking OK
 * copies the two texts into fields, and the dialog then closes with OK. When the form closes, its
 * dialog result is remapped so the caller can tell stopping the setting apart from stopping the
 * backup. The two entries are not compared with each other here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// パスワード入力
    /// </summary>
    public class UI13_InputPasswordPopup : UI00_PopupBase
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label topMessageLabel1;
        private System.Windows.Forms.Button abortButton;
        private System.Windows.Forms.Label passwordForConfirmLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label bottomLabel2;
        private System.Windows.Forms.Label bottomLabel1;
        private System.Windows.Forms.Label topMessageLabel2;
        private LansaNo.AldaVik.Forms.Controls.PasswordTextBox passwordTextBox;
        private LansaNo.AldaVik.Forms.Controls.PasswordTextBox passwordForConfirmTextBox;

        /// <summary>
        /// Null until OK is clicked, so it stays null after cancel or abort unless a caller uses
        /// the setter.
        /// </summary>
        private string password;
        private string passwordForConfirm;

        #region UW-Form
        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.topMessageLabel1 = new System.Windows.Forms.Label();
            this.abortButton = new System.Windows.Forms.Button();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordForConfirmLabel = new System.Windows.Forms.Label();
            this.bottomLabel1 = new System.Windows.Forms.Label();
            this.bottomLabel2 = new System.Windows.Forms.Label();
            this.topMessageLabel2 = new System.Windows.Forms.Label();
            this.passwordTextBox = new LansaNo.AldaVik.Forms.Controls.PasswordTextBox();
            this.passwordForConfirmTextBox = new LansaNo.AldaVik.Forms.Controls.PasswordTextBox();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topMessageLabel2);
            this.topPanel.Controls.Add(this.topMessageLabel1);
            this.topPanel.Size = new System.Drawing.Size(494, 50);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.bottomLabel2);
            this.bottomPanel.Controls.Add(this.bottomLabel1);
            this.bottomPanel.Controls.Add(this.abortButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 138);
            this.bottomPanel.Size = new System.Drawing.Size(494, 85);
            this.bottomPanel.TabIndex = 2;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.passwordForConfirmTextBox);
            this.centerPanel.Controls.Add(this.passwordTextBox);
            this.centerPanel.Controls.Add(this.passwordForConfirmLabel);
            this.centerPanel.Controls.Add(this.passwordLabel);
            this.centerPanel.Size = new System.Drawing.Size(494, 88);
            this.centerPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.cancelButton.Location = new System.Drawing.Point(177, 53);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(140, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "設定中止(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(17, 53);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(140, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "設　定(&O)";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(okButton_Click);
            // 
            // topMessageLabel1
            // 
            this.topMessageLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.topMessageLabel1.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel1.Name = "topMessageLabel1";
            this.topMessageLabel1.Size = new System.Drawing.Size(454, 20);
            this.topMessageLabel1.TabIndex = 0;
            this.topMessageLabel1.Text = "設定するパスワードを入力し、設定ボタンを押してください。";
            this.topMessageLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // abortButton
            // 
            this.abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.abortButton.Location = new System.Drawing.Point(337, 53);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(140, 23);
            this.abortButton.TabIndex = 4;
            this.abortButton.Text = "バックアップ中止(&A)";
            this.abortButton.UseVisualStyleBackColor = true;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(52, 23);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(83, 12);
            this.passwordLabel.TabIndex = 0;
            this.passwordLabel.Text = "パスワード ：";
            // 
            // passwordForConfirmLabel
            // 
            this.passwordForConfirmLabel.AutoSize = true;
            this.passwordForConfirmLabel.Location = new System.Drawing.Point(52, 51);
            this.passwordForConfirmLabel.Name = "passwordForConfirmLabel";
            this.passwordForConfirmLabel.Size = new System.Drawing.Size(143, 12);
            this.passwordForConfirmLabel.TabIndex = 2;
            this.passwordForConfirmLabel.Text = "パスワード（確認用） ：";
            // 
            // bottomLabel1
            // 
            this.bottomLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomLabel1.Location = new System.Drawing.Point(20, 5);
            this.bottomLabel1.Name = "bottomLabel1";
            this.bottomLabel1.Size = new System.Drawing.Size(454, 20);
            this.bottomLabel1.TabIndex = 0;
            this.bottomLabel1.Text = "パスワードの設定を中止する場合は、設定中止ボタンを押してください。";
            this.bottomLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bottomLabel2
            // 
            this.bottomLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomLabel2.Location = new System.Drawing.Point(20, 25);
            this.bottomLabel2.Name = "bottomLabel2";
            this.bottomLabel2.Size = new System.Drawing.Size(454, 20);
            this.bottomLabel2.TabIndex = 1;
            this.bottomLabel2.Text = "バックアップを中止する場合は、バックアップ中止ボタンを押してください。";
            this.bottomLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topMessageLabel2
            // 
            this.topMessageLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.topMessageLabel2.Location = new System.Drawing.Point(20, 25);
            this.topMessageLabel2.Name = "topMessageLabel2";
            this.topMessageLabel2.Size = new System.Drawing.Size(454, 20);
            this.topMessageLabel2.TabIndex = 1;
            this.topMessageLabel2.Text = "※ パスワードは、４桁以上１６桁以下の数字";
            this.topMessageLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(201, 20);
            this.passwordTextBox.MaxLength = 33;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(180, 19);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // passwordForConfirmTextBox
            // 
            this.passwordForConfirmTextBox.Location = new System.Drawing.Point(201, 48);
            this.passwordForConfirmTextBox.MaxLength = 33;
            this.passwordForConfirmTextBox.Name = "passwordForConfirmTextBox";
            this.passwordForConfirmTextBox.Size = new System.Drawing.Size(180, 19);
            this.passwordForConfirmTextBox.TabIndex = 3;
            this.passwordForConfirmTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // UI13_InputPasswordPopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.abortButton;
            this.ClientSize = new System.Drawing.Size(494, 223);
            this.Name = "UI13_InputPasswordPopup";
            this.Text = "パスワード設定";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UI13_InputPasswordPopup_FormClosed);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string PasswordForConfirm
        {
            get { return passwordForConfirm; }
            set { passwordForConfirm = value; }
        }

        public UI13_InputPasswordPopup()
        {
            InitializeComponent();
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Typing in either box rechecks both lengths. Only the length is tested, not
                // whether the text is digits or whether the two entries match.
                if (passwordTextBox.Text.Length >= CommonConstants.PasswordMinLength && passwordForConfirmTextBox.Text.Length >= CommonConstants.PasswordMinLength)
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
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs before the form closes, because the button's DialogResult is OK, so
                // the caller can read the properties after ShowDialog returns.
                password = passwordTextBox.Text;
                passwordForConfirm = passwordForConfirmTextBox.Text;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // A failure replaces the OK result with Abort, so the caller does not treat the
                // entry as accepted.
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// バックアップ中止が行われた場合は、DialogResultをAbortにする
        /// 操作パネルの値
        ///   Ignore：設定中止
        ///   Cancel: 初期設定中止
        ///   Abort： バックアップ中止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI13_InputPasswordPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The Escape key presses abortButton and gives Abort directly, so Cancel here comes
            // from another close, such as the title bar. It becomes Abort.
            if (this.DialogResult == DialogResult.Cancel)
            {
                this.DialogResult = DialogResult.Abort;
            }
            else if (this.DialogResult == DialogResult.Ignore)
            {
                // The cancel button sets Ignore, which the caller receives as Cancel. OK and Abort
                // pass through unchanged.
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
