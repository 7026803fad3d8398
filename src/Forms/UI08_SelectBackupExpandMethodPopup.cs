/*
 * Modal popup that asks whether backup data is added to the current card data or replaces it.
 * Neither radio button starts checked and OK starts disabled, so the user must pick one before OK
 * can close the dialog. The caller reads IsAdd after the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms {
    /// <summary>
    /// バックアップデータの展開方法（追加／置き換え）を選択する画面クラス
    /// </summary>
    public class UI08_SelectBackupExpandMethodPopup : UI00_PopupBase {
        private System.ComponentModel.IContainer components;
        private Label topMessageLabel;
        private RadioButton replaceRadioButton;
        private RadioButton addRadioButton;
        private Button cancelButton;
        private Button okButton;

        /// <summary>
        /// 展開方法を取得します。（true=追加, false=置き換え）
        /// </summary>
        public bool IsAdd {
            get {
                // This is also false when nothing is checked, for example after Esc or Cancel, so
                // it only means "replace" after an OK result.
                return this.addRadioButton.Checked;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI08_SelectBackupExpandMethodPopup() {
            InitializeComponent();
        }

        private void RadioButton_CheckedChanged(object sender, System.EventArgs e) {
            try {
                // Both radio buttons share this handler. Once either one is checked, OK stays
                // enabled, because radio buttons in the same panel keep exactly one selected from
                // then on.
                this.okButton.Enabled = (this.addRadioButton.Checked || this.replaceRadioButton.Checked);
            } catch (Exception) {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// topPanel, centerPanel and bottomPanel come from UI00_PopupBase; this method only fills
        /// and resizes them.
        /// </summary>
        private void InitializeComponent() {
            this.topMessageLabel = new Label();
            this.addRadioButton = new RadioButton();
            this.replaceRadioButton = new RadioButton();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            this.topPanel.Controls.Add(this.topMessageLabel);
            this.topPanel.Size = new Size(314, 30);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new Point(0, 72);
            this.bottomPanel.Size = new Size(314, 40);
            this.bottomPanel.TabIndex = 2;
            this.centerPanel.Controls.Add(this.replaceRadioButton);
            this.centerPanel.Controls.Add(this.addRadioButton);
            this.centerPanel.Location = new Point(0, 30);
            this.centerPanel.Size = new Size(314, 42);
            this.centerPanel.TabIndex = 1;
            this.topMessageLabel.Dock = DockStyle.Fill;
            this.topMessageLabel.Location = new Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new Size(274, 20);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = "バックアップデータをどのように展開しますか？";
            this.topMessageLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.addRadioButton.AutoSize = true;
            this.addRadioButton.Dock = DockStyle.Top;
            this.addRadioButton.Location = new Point(40, 5);
            this.addRadioButton.Name = "addRadioButton";
            this.addRadioButton.Size = new Size(234, 16);
            this.addRadioButton.TabIndex = 0;
            this.addRadioButton.Text = "現在の名刺データに追加する";
            this.addRadioButton.UseVisualStyleBackColor = true;
            this.addRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.replaceRadioButton.AutoSize = true;
            this.replaceRadioButton.Dock = DockStyle.Fill;
            this.replaceRadioButton.Location = new Point(40, 21);
            this.replaceRadioButton.Name = "replaceRadioButton";
            this.replaceRadioButton.Size = new Size(234, 16);
            this.replaceRadioButton.TabIndex = 1;
            this.replaceRadioButton.Text = "現在の名刺データと置き換える";
            this.replaceRadioButton.UseVisualStyleBackColor = true;
            this.replaceRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(167, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(100, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new Point(47, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(100, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(314, 112);
            this.Name = "UI08_SelectBackupExpandMethodPopup";
            this.Text = "バックアップデータの展開";
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
