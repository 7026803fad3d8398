/*
 * Dialog that asks for a company name and its reading for bulk editing. OK stays disabled until
 * both boxes contain more than full-width spaces. Clicking OK builds a CompanyData from both
 * texts, which InputCompanyData returns after the dialog closes. It stays null if the dialog was
 * cancelled or building it failed.
 */
namespace LansaNo.AldaVik.Forms
{
    using LansaNo.AldaVik.Data;
    using LansaNo.AldaVik.Forms.Controls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class UI19_EditCompanyNamePopup : UI00_PopupBase
    {
        private CompanyData inputCompanyData;
        private IContainer components;
        private Label topMessageLabel1;
        private Label companyNameKanaLabel;
        private Label companyNameLabel;
        private Button cancelButton;
        private Button okButton;
        private ShiftJisTextBox companyNameKanaTextBox;
        private ShiftJisTextBox companyNameTextBox;

        public UI19_EditCompanyNamePopup()
        {
            this.InitializeComponent();
            this.inputCompanyData = null;
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes with OK unless the catch overrides
        /// it with Cancel.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.inputCompanyData = new CompanyData
                {
                    CompanyName = this.companyNameTextBox.Text,
                    CompanyNameKana = this.companyNameKanaTextBox.Text
                };
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                base.DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK starts disabled, and both text boxes share one TextChanged handler that re-enables
        /// it. Enter and Esc map to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.topMessageLabel1 = new Label();
            this.companyNameKanaLabel = new Label();
            this.companyNameLabel = new Label();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.companyNameTextBox = new ShiftJisTextBox();
            this.companyNameKanaTextBox = new ShiftJisTextBox();
            base.topPanel.SuspendLayout();
            base.bottomPanel.SuspendLayout();
            base.centerPanel.SuspendLayout();
            base.SuspendLayout();
            base.topPanel.Controls.Add(this.topMessageLabel1);
            base.topPanel.Size = new System.Drawing.Size(0x18a, 30);
            base.bottomPanel.Controls.Add(this.cancelButton);
            base.bottomPanel.Controls.Add(this.okButton);
            base.bottomPanel.Location = new System.Drawing.Point(0, 0x5f);
            base.bottomPanel.Size = new System.Drawing.Size(0x18a, 40);
            base.bottomPanel.TabIndex = 2;
            base.centerPanel.Controls.Add(this.companyNameKanaTextBox);
            base.centerPanel.Controls.Add(this.companyNameTextBox);
            base.centerPanel.Controls.Add(this.companyNameKanaLabel);
            base.centerPanel.Controls.Add(this.companyNameLabel);
            base.centerPanel.Location = new System.Drawing.Point(0, 30);
            base.centerPanel.Size = new System.Drawing.Size(0x18a, 0x41);
            base.centerPanel.TabIndex = 1;
            this.topMessageLabel1.Dock = DockStyle.Top;
            this.topMessageLabel1.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel1.Name = "topMessageLabel1";
            this.topMessageLabel1.Size = new System.Drawing.Size(0x162, 20);
            this.topMessageLabel1.TabIndex = 0;
            this.topMessageLabel1.Text = "会社名を入力してください。";
            this.topMessageLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.companyNameKanaLabel.AutoSize = true;
            this.companyNameKanaLabel.Location = new System.Drawing.Point(0x2b, 0x29);
            this.companyNameKanaLabel.Name = "companyNameKanaLabel";
            this.companyNameKanaLabel.Size = new System.Drawing.Size(0x29, 12);
            this.companyNameKanaLabel.TabIndex = 2;
            this.companyNameKanaLabel.Text = "読み：";
            this.companyNameLabel.AutoSize = true;
            this.companyNameLabel.Location = new System.Drawing.Point(0x2b, 11);
            this.companyNameLabel.Name = "companyNameLabel";
            this.companyNameLabel.Size = new System.Drawing.Size(0x35, 12);
            this.companyNameLabel.TabIndex = 0;
            this.companyNameLabel.Text = "会社名：";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(0xcf, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 0x17);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(0x57, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 0x17);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.companyNameTextBox.AcceptKeys = AcceptKeys.Pitrec;
            this.companyNameTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.companyNameTextBox.Location = new System.Drawing.Point(0x66, 8);
            this.companyNameTextBox.MaxLength = 0x61;
            this.companyNameTextBox.Name = "companyNameTextBox";
            this.companyNameTextBox.ShiftJisMaxLength = 0x30;
            this.companyNameTextBox.Size = new System.Drawing.Size(0xf9, 0x13);
            this.companyNameTextBox.TabIndex = 3;
            this.companyNameTextBox.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.companyNameKanaTextBox.AcceptKeys = AcceptKeys.PitrecKana;
            this.companyNameKanaTextBox.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.companyNameKanaTextBox.Location = new System.Drawing.Point(0x66, 0x26);
            this.companyNameKanaTextBox.MaxLength = 0x61;
            this.companyNameKanaTextBox.Name = "companyNameKanaTextBox";
            this.companyNameKanaTextBox.ShiftJisMaxLength = 0x30;
            this.companyNameKanaTextBox.Size = new System.Drawing.Size(0xf9, 0x13);
            this.companyNameKanaTextBox.TabIndex = 4;
            this.companyNameKanaTextBox.TextChanged += new EventHandler(this.TextBox_TextChanged);
            base.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(0x18a, 0x87);
            base.Name = "UI19_EditCompanyNamePopup";
            this.Text = "会社名の一括編集";
            base.topPanel.ResumeLayout(false);
            base.bottomPanel.ResumeLayout(false);
            base.centerPanel.ResumeLayout(false);
            base.centerPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only full-width spaces are removed, so a box holding only half-width spaces
                // still counts as filled.
                string companyName = this.companyNameTextBox.Text.Replace("　", "");
                string companyNameKana = this.companyNameKanaTextBox.Text.Replace("　", "");
                this.okButton.Enabled = (companyName.Length > 0) && (companyNameKana.Length > 0);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        public CompanyData InputCompanyData
        {
            get
            {
                return this.inputCompanyData;
            }
        }

    }
}
