/*
 * A dialog that asks which set of name card data to back up. On load it scans the data manager's
 * in-use card list once and enables each radio button only when matching cards exist. Every radio
 * change re-evaluates whether OK may be pressed. Clicking OK maps the checked button to a backup
 * type name, which the caller reads from BackupType after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms {
    public class UI09_SelectBackupTypePopup : UI00_PopupBase {
        /// <summary>
        /// Stays null until OK is clicked, or until a caller sets BackupType.
        /// </summary>
        private string backupType;
        private System.ComponentModel.IContainer components;
        private Label topMessageLabel;
        private RadioButton checkedRadioButton;
        private RadioButton myListRadioButton;
        private RadioButton companyRadioButton;
        private RadioButton warehouseRadioButton;
        private RadioButton usingRadioButton;
        private RadioButton allRadioButton;
        private Button cancelButton;
        private Button okButton;

        public string BackupType {
            get {
                return this.backupType;
            }
            set {
                this.backupType = value;
            }
        }

        public UI09_SelectBackupTypePopup() {
            InitializeComponent();
        }

        private void SelectBackupDataTypePopup_Load(object sender, System.EventArgs e) {
            try {
                DataManager dataManager = DataManager.Instance;
                List<NameCardData> usingList = dataManager.NameCardTable.UsingList;
                // An empty list returns early and leaves every radio button disabled, as
                // InitializeComponent set them. OK therefore stays disabled and only cancel works.
                if (usingList.Count == 0) {
                    return;
                }
                int warehouseCount = 0;
                int usingCount = 0;
                int checkedCount = 0;
                bool hasMyList = false;
                foreach (NameCardData card in usingList) {
                    // Each card counts as either warehouse or using, never both. For example,
                    // three cards with one warehouse mark give warehouseCount 1 and usingCount 2.
                    if (card.WarehouseMark == CommonConstants.OnMark) {
                        warehouseCount++;
                    } else {
                        usingCount++;
                    }
                    if (card.Checked) {
                        checkedCount++;
                    }
                    // The flag check skips the list lookup once any card has a non-empty
                    // UsingMyList.
                    if (!hasMyList && card.UsingMyList.Count > 0) {
                        hasMyList = true;
                    }
                }
                this.allRadioButton.Enabled = true;
                this.usingRadioButton.Enabled = (usingCount > 0);
                this.warehouseRadioButton.Enabled = (warehouseCount > 0);
                this.companyRadioButton.Enabled = true;
                this.myListRadioButton.Enabled = hasMyList;
                this.checkedRadioButton.Enabled = (checkedCount > 0);
            } catch (Exception) {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Setting Cancel here makes the caller see a cancelled dialog instead of one with
                // only some buttons enabled.
                base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void RadioButton_CheckedChanged(object sender, System.EventArgs e) {
            try {
                // This runs on every check change, so OK is enabled only while some option is
                // selected.
                this.okButton.Enabled = (this.allRadioButton.Checked || this.usingRadioButton.Checked || this.warehouseRadioButton.Checked || this.companyRadioButton.Checked || this.myListRadioButton.Checked || this.checkedRadioButton.Checked);
            } catch (Exception) {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        private void okButton_Click(object sender, System.EventArgs e) {
            try {
                if (this.allRadioButton.Checked) {
                    this.backupType = BackupDataFileConstants.BackupTypeNameAll;
                } else if (this.usingRadioButton.Checked) {
                    this.backupType = BackupDataFileConstants.BackupTypeNameUsing;
                } else if (this.warehouseRadioButton.Checked) {
                    this.backupType = BackupDataFileConstants.BackupTypeNameWarehouse;
                } else if (this.companyRadioButton.Checked) {
                    this.backupType = BackupDataFileConstants.BackupTypeNameCompany;
                } else if (this.myListRadioButton.Checked) {
                    this.backupType = BackupDataFileConstants.BackupTypeNameMyList;
                } else {
                    this.backupType = BackupDataFileConstants.BackupTypeNameSelect;
                }
            } catch (Exception) {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // This replaces the OK result the button would return, so the caller does not act
                // on an unset BackupType.
                base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All six radio buttons start disabled and share one CheckedChanged handler. The Load
        /// handler enables them.
        /// </summary>
        private void InitializeComponent() {
            this.topMessageLabel = new Label();
            this.allRadioButton = new RadioButton();
            this.usingRadioButton = new RadioButton();
            this.warehouseRadioButton = new RadioButton();
            this.companyRadioButton = new RadioButton();
            this.myListRadioButton = new RadioButton();
            this.checkedRadioButton = new RadioButton();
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
            this.bottomPanel.Location = new Point(0, 136);
            this.bottomPanel.Size = new Size(314, 40);
            this.bottomPanel.TabIndex = 2;
            this.centerPanel.Controls.Add(this.checkedRadioButton);
            this.centerPanel.Controls.Add(this.myListRadioButton);
            this.centerPanel.Controls.Add(this.companyRadioButton);
            this.centerPanel.Controls.Add(this.warehouseRadioButton);
            this.centerPanel.Controls.Add(this.usingRadioButton);
            this.centerPanel.Controls.Add(this.allRadioButton);
            this.centerPanel.Location = new Point(0, 30);
            this.centerPanel.Size = new Size(314, 106);
            this.centerPanel.TabIndex = 1;
            this.topMessageLabel.Dock = DockStyle.Fill;
            this.topMessageLabel.Location = new Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new Size(274, 20);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = "どのデータのバックアップを作成しますか？";
            this.topMessageLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.allRadioButton.AutoSize = true;
            this.allRadioButton.Dock = DockStyle.Top;
            this.allRadioButton.Enabled = false;
            this.allRadioButton.Location = new Point(40, 5);
            this.allRadioButton.Name = "allRadioButton";
            this.allRadioButton.Size = new Size(234, 16);
            this.allRadioButton.TabIndex = 0;
            this.allRadioButton.Text = "すべてのデータのバックアップ";
            this.allRadioButton.UseVisualStyleBackColor = true;
            this.allRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.usingRadioButton.AutoSize = true;
            this.usingRadioButton.Dock = DockStyle.Top;
            this.usingRadioButton.Enabled = false;
            this.usingRadioButton.Location = new Point(40, 21);
            this.usingRadioButton.Name = "usingRadioButton";
            this.usingRadioButton.Size = new Size(234, 16);
            this.usingRadioButton.TabIndex = 1;
            this.usingRadioButton.Text = "活用名刺のバックアップ";
            this.usingRadioButton.UseVisualStyleBackColor = true;
            this.usingRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.warehouseRadioButton.AutoSize = true;
            this.warehouseRadioButton.Dock = DockStyle.Top;
            this.warehouseRadioButton.Enabled = false;
            this.warehouseRadioButton.Location = new Point(40, 37);
            this.warehouseRadioButton.Name = "warehouseRadioButton";
            this.warehouseRadioButton.Size = new Size(234, 16);
            this.warehouseRadioButton.TabIndex = 2;
            this.warehouseRadioButton.Text = "倉庫名刺のバックアップ";
            this.warehouseRadioButton.UseVisualStyleBackColor = true;
            this.warehouseRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.companyRadioButton.AutoSize = true;
            this.companyRadioButton.Dock = DockStyle.Top;
            this.companyRadioButton.Enabled = false;
            this.companyRadioButton.Location = new Point(40, 53);
            this.companyRadioButton.Name = "companyRadioButton";
            this.companyRadioButton.Size = new Size(234, 16);
            this.companyRadioButton.TabIndex = 3;
            this.companyRadioButton.Text = "会社を選択してバックアップ";
            this.companyRadioButton.UseVisualStyleBackColor = true;
            this.companyRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.myListRadioButton.AutoSize = true;
            this.myListRadioButton.Dock = DockStyle.Top;
            this.myListRadioButton.Enabled = false;
            this.myListRadioButton.Location = new Point(40, 69);
            this.myListRadioButton.Name = "myListRadioButton";
            this.myListRadioButton.Size = new Size(234, 16);
            this.myListRadioButton.TabIndex = 4;
            this.myListRadioButton.Text = "マイリストを選択してバックアップ";
            this.myListRadioButton.UseVisualStyleBackColor = true;
            this.myListRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.checkedRadioButton.AutoSize = true;
            this.checkedRadioButton.Dock = DockStyle.Fill;
            this.checkedRadioButton.Enabled = false;
            this.checkedRadioButton.Location = new Point(40, 85);
            this.checkedRadioButton.Name = "checkedRadioButton";
            this.checkedRadioButton.Size = new Size(234, 16);
            this.checkedRadioButton.TabIndex = 5;
            this.checkedRadioButton.Text = "チェック済み名刺をバックアップ";
            this.checkedRadioButton.UseVisualStyleBackColor = true;
            this.checkedRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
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
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(314, 176);
            this.Name = "UI09_SelectBackupTypePopup";
            this.Text = "バックアップデータの作成";
            this.Load += new System.EventHandler(this.SelectBackupDataTypePopup_Load);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
