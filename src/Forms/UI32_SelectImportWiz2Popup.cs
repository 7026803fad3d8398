/*
 * Step two of the import wizard, where the user chooses whether imported name cards are added to
 * the open data or replace it. The caller assigns ImportFileData before showing the form; Next
 * writes the choice into its IsAdd flag. Next, Back and Cancel close the form with OK, Abort and
 * Cancel, and from that result the caller decides which wizard step comes next.
 */
using System;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// Step2 取り込み方法を選択
    /// </summary>
    public class UI32_SelectImportWiz2Popup : UI00_PopupBase
    {
        private ImportFileData importFileData;

        #region プロパティ

        /// <summary>
        /// 取り込みファイル情報
        /// </summary>
        public ImportFileData ImportFileData
        {
            set { importFileData = value; }
            get { return importFileData; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// データ取り込み[Step2 取り込み方法を選択]ウィンドウを初期化します。
        /// </summary>
        public UI32_SelectImportWiz2Popup()
        {
            // 初期化
            InitializeComponent();

            // Stays null until the caller assigns the property; if Next is pressed while it is
            // still null, setting IsAdd throws and the catch cancels the dialog.
            importFileData = null;
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// 資源を解放します。
        /// </summary>
        /// <param name="disposing">マネージリソースおよびアンマネージリソースの両方を破棄する場合は true。マネージリソースだけを破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region WindowsFormデザイナーで生成したコードの変更

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.addRadioButton = new System.Windows.Forms.RadioButton();
            this.replaceRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.label1);
            this.topPanel.Controls.Add(this.topMessageLabel);
            this.topPanel.Size = new System.Drawing.Size(794, 50);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.label2);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.BackButton);
            this.bottomPanel.Controls.Add(this.NextButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 513);
            this.bottomPanel.Size = new System.Drawing.Size(794, 60);
            this.bottomPanel.TabIndex = 2;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.replaceRadioButton);
            this.centerPanel.Controls.Add(this.addRadioButton);
            this.centerPanel.Padding = new System.Windows.Forms.Padding(70, 19, 75, 19);
            this.centerPanel.Size = new System.Drawing.Size(794, 463);
            this.centerPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(660, 19);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "キャンセル(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // NextButton
            // 
            this.NextButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.NextButton.Location = new System.Drawing.Point(540, 19);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(100, 23);
            this.NextButton.TabIndex = 4;
            this.NextButton.Text = "次へ(&N)";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.BackButton.Location = new System.Drawing.Point(420, 19);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 23);
            this.BackButton.TabIndex = 3;
            this.BackButton.Text = "戻る(&B)";
            this.BackButton.UseVisualStyleBackColor = true;
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(754, 40);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = " [ Step 2 / 4 ]　取り込んだ名刺データを、いま開いている名刺データにどう加えるかを選択して下さい。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addRadioButton
            // 
            this.addRadioButton.AutoSize = true;
            this.addRadioButton.Checked = true;
            this.addRadioButton.Location = new System.Drawing.Point(73, 19);
            this.addRadioButton.Name = "addRadioButton";
            this.addRadioButton.Size = new System.Drawing.Size(251, 16);
            this.addRadioButton.TabIndex = 0;
            this.addRadioButton.TabStop = true;
            this.addRadioButton.Text = "いま開いている名刺データに追加する(&A)";
            this.addRadioButton.UseVisualStyleBackColor = true;
            // 
            // replaceRadioButton
            // 
            this.replaceRadioButton.AutoSize = true;
            this.replaceRadioButton.Location = new System.Drawing.Point(73, 47);
            this.replaceRadioButton.Name = "replaceRadioButton";
            this.replaceRadioButton.Size = new System.Drawing.Size(383, 16);
            this.replaceRadioButton.TabIndex = 1;
            this.replaceRadioButton.Text = "いま開いている名刺データを、取り込む名刺データで置き換える(&R)";
            this.replaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(20, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(754, 1);
            this.label1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(20, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(754, 1);
            this.label2.TabIndex = 6;
            // 
            // UI32_SelectImportWiz2Popup
            // 
            this.AcceptButton = this.NextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(794, 573);
            this.Name = "UI32_SelectImportWiz2Popup";
            this.Text = "データ取り込み：取り込み方法選択";
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button NextButton;
        /// <summary>
        /// Back closes with Abort, which the caller must tell apart from OK for Next and Cancel for
        /// Cancel.
        /// </summary>
        private System.Windows.Forms.Button BackButton;
        /// <summary>
        /// Checked by default, so adding is the choice when the user changes nothing.
        /// </summary>
        private System.Windows.Forms.RadioButton addRadioButton;
        private System.Windows.Forms.RadioButton replaceRadioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        #endregion
        #endregion

        #region イベント

        /// <summary>
        /// [次へ]ボタンを押下した時の動作
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            try
            {
                // 追加か置き換えか
                ImportFileData.IsAdd = this.addRadioButton.Checked;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Overrides the OK result set by NextButton, so after an error the caller sees the
                // wizard as cancelled.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }
        #endregion
    }
}
