/*
 * Asks the user for a new serial number while showing the current one read-only, and hands the
 * accepted value back through AfterSerialNumber. The caller sets BeforeSerialNumber before showing
 * the form, because Load copies it into the read-only box. The OK button starts disabled and is
 * enabled once text is typed. It closes the form with OK only when the text matches the serial
 * pattern; otherwise a warning is shown and the form stays open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.Forms.Controls;


namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// シリアル番号入力画面クラス
    /// </summary>
    public class UI26_InputSerialNumberPopup : UI00_PopupBase
    {
        #region フィールド
        /// <summary>
        /// Both values start as empty strings, so a cancelled dialog leaves AfterSerialNumber empty
        /// unless the caller set it beforehand.
        /// </summary>
        private string beforeSerialNumber;
        private string afterSerialNumber;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.Label beforeSerialNumberLabel;
        private System.Windows.Forms.Label afterSerialNumberLabel;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBox afterSerialNumberTextBox;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBox beforeSerialNumberTextBox;
        #endregion

        #region プロパティ
        /// <summary>
        /// 変更前シリアル番号
        /// </summary>
        public string BeforeSerialNumber
        {
            set { this.beforeSerialNumber = value; }
            get { return this.beforeSerialNumber; }
        }

        /// <summary>
        /// 変更後シリアル番号
        /// </summary>
        public string AfterSerialNumber
        {
            set { this.afterSerialNumber = value; }
            get { return this.afterSerialNumber; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// シリアル番号入力ポップアップのコンストラクタ。
        /// </summary>
        public UI26_InputSerialNumberPopup()
        {
            InitializeComponent();
            this.beforeSerialNumber = String.Empty;
            this.afterSerialNumber = String.Empty;
        }
        #endregion

        #region イベント

        #region ロードイベント
        /// <summary>
        /// ロードイベント
        /// </summary>
        private void UI26_InputSerialNumberPopup_Load(object sender, EventArgs e)
        {
            // Runs once, when the form loads; changing BeforeSerialNumber afterwards does not
            // update the box.
            this.beforeSerialNumberTextBox.Text = this.BeforeSerialNumber;
        }
        #endregion

        #region テキストボックスイベント

        #region テキスト変更イベント
        private void afterSerialNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                //シリアル番号が入力されているかチェック
                if (this.afterSerialNumberTextBox.Text.Length > 0)
                {
                    // Any non-empty text enables OK; the format is checked only when OK is
                    // clicked.
                    this.okButton.Enabled = true;
                }
                else
                {
                    this.okButton.Enabled = false;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }

        }
        #endregion

        #endregion

        #region ボタンイベント

        #region OKボタンイベント
        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                //シリアル番号チェック
                bool serialNumberIsNG = Regex.IsMatch(this.afterSerialNumberTextBox.Text, "^N10[A-M][0-9]{7}$");

                //シリアル番号に該当しない場合は、エラー表示
                if (serialNumberIsNG)
                {
                    // The pattern needs exactly 11 characters: "N10", one letter from A to M, then
                    // seven digits, as in "N10C0000001". The box upper-cases typed letters before
                    // the check. okButton has no DialogResult of its own, so setting DialogResult
                    // here is what closes the form with OK.
                    this.AfterSerialNumber = this.afterSerialNumberTextBox.Text;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // No DialogResult is set on this path, so the form stays open after the
                    // warning.
                    UI02_MessagePopup.ShowMW40_InputSerialNumberIncorrect(this);
                }



            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }
        #endregion

        #endregion

        #endregion

        #region デストラクタ
        /// <summary>
        /// 使用されている全てのリソースをクリーンアップします。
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
        #endregion

        #region InitializeComponent
        /// <summary>
        /// OK is created disabled, and only the after box raises TextChanged. The before box is
        /// read-only and skipped by Tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.afterSerialNumberLabel = new System.Windows.Forms.Label();
            this.beforeSerialNumberLabel = new System.Windows.Forms.Label();
            this.beforeSerialNumberTextBox = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBox();
            this.afterSerialNumberTextBox = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBox();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // topPanel
            //
            this.topPanel.Controls.Add(this.topMessageLabel);
            this.topPanel.Size = new System.Drawing.Size(334, 30);
            //
            // bottomPanel
            //
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 94);
            this.bottomPanel.Size = new System.Drawing.Size(334, 40);
            this.bottomPanel.TabIndex = 2;
            //
            // centerPanel
            //
            this.centerPanel.Controls.Add(this.afterSerialNumberTextBox);
            this.centerPanel.Controls.Add(this.beforeSerialNumberTextBox);
            this.centerPanel.Controls.Add(this.beforeSerialNumberLabel);
            this.centerPanel.Controls.Add(this.afterSerialNumberLabel);
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Size = new System.Drawing.Size(334, 64);
            this.centerPanel.TabIndex = 1;
            //
            // cancelButton
            //
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(177, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // okButton
            //
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(57, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // topMessageLabel
            //
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(294, 20);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = "シリアル番号を入力してください。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // afterSerialNumberLabel
            //
            this.afterSerialNumberLabel.AutoSize = true;
            this.afterSerialNumberLabel.Location = new System.Drawing.Point(41, 38);
            this.afterSerialNumberLabel.Name = "afterSerialNumberLabel";
            this.afterSerialNumberLabel.Size = new System.Drawing.Size(125, 12);
            this.afterSerialNumberLabel.TabIndex = 2;
            this.afterSerialNumberLabel.Text = "変更後シリアル番号：";
            //
            // beforeSerialNumberLabel
            //
            this.beforeSerialNumberLabel.AutoSize = true;
            this.beforeSerialNumberLabel.Location = new System.Drawing.Point(40, 13);
            this.beforeSerialNumberLabel.Name = "beforeSerialNumberLabel";
            this.beforeSerialNumberLabel.Size = new System.Drawing.Size(125, 12);
            this.beforeSerialNumberLabel.TabIndex = 0;
            this.beforeSerialNumberLabel.Text = "変更前シリアル番号：";
            //
            // beforeSerialNumberTextBox
            //
            this.beforeSerialNumberTextBox.Location = new System.Drawing.Point(171, 10);
            this.beforeSerialNumberTextBox.MaxLength = 131071;
            this.beforeSerialNumberTextBox.Name = "beforeSerialNumberTextBox";
            this.beforeSerialNumberTextBox.ReadOnly = true;
            this.beforeSerialNumberTextBox.Size = new System.Drawing.Size(120, 19);
            this.beforeSerialNumberTextBox.TabIndex = 1;
            this.beforeSerialNumberTextBox.TabStop = false;
            //
            // afterSerialNumberTextBox
            //
            this.afterSerialNumberTextBox.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.NumberAndAlphabet;
            this.afterSerialNumberTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.afterSerialNumberTextBox.Location = new System.Drawing.Point(171, 35);
            this.afterSerialNumberTextBox.MaxLength = 23;
            this.afterSerialNumberTextBox.Name = "afterSerialNumberTextBox";
            this.afterSerialNumberTextBox.ShiftJisMaxLength = 11;
            this.afterSerialNumberTextBox.Size = new System.Drawing.Size(120, 19);
            this.afterSerialNumberTextBox.TabIndex = 3;
            this.afterSerialNumberTextBox.TextChanged += new System.EventHandler(this.afterSerialNumberTextBox_TextChanged);
            //
            // UI26_InputSerialNumberPopup
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(334, 134);
            this.Name = "UI26_InputSerialNumberPopup";
            this.Load += new System.EventHandler(this.UI26_InputSerialNumberPopup_Load);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
