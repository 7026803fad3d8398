using LansaNo.AldaVik.Forms.Controls;
using System.Windows.Forms;
namespace LansaNo.AldaVik.Forms
{
    partial class UI20_SelectSerialNumberPopup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.serialNumberDataGridView = new System.Windows.Forms.DataGridView();
            this.isSelectedColumn = new LansaNo.AldaVik.Forms.Controls.DataGridViewRadioButtonColumn();
            this.serialNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serialNumberBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.borderPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberBindingSource)).BeginInit();
            this.borderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topMessageLabel);
            this.topPanel.Size = new System.Drawing.Size(354, 30);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 148);
            this.bottomPanel.Size = new System.Drawing.Size(354, 40);
            this.bottomPanel.TabIndex = 2;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.borderPanel);
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Size = new System.Drawing.Size(354, 118);
            this.centerPanel.TabIndex = 1;
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(314, 20);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = "シリアル番号を選択してください。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serialNumberDataGridView
            // 
            this.serialNumberDataGridView.AllowUserToAddRows = false;
            this.serialNumberDataGridView.AllowUserToDeleteRows = false;
            this.serialNumberDataGridView.AllowUserToResizeColumns = false;
            this.serialNumberDataGridView.AllowUserToResizeRows = false;
            this.serialNumberDataGridView.AutoGenerateColumns = false;
            this.serialNumberDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.serialNumberDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.serialNumberDataGridView.ColumnHeadersVisible = false;
            this.serialNumberDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedColumn,
            this.serialNumberColumn});
            this.serialNumberDataGridView.DataSource = this.serialNumberBindingSource;
            this.serialNumberDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialNumberDataGridView.Location = new System.Drawing.Point(0, 0);
            this.serialNumberDataGridView.Name = "serialNumberDataGridView";
            this.serialNumberDataGridView.RowHeadersVisible = false;
            this.serialNumberDataGridView.RowTemplate.Height = 21;
            this.serialNumberDataGridView.Size = new System.Drawing.Size(274, 108);
            this.serialNumberDataGridView.TabIndex = 0;
            this.serialNumberDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.serialNumberDataGridView_CellValueChanged);
            this.serialNumberDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.serialNumberDataGridView_CurrentCellDirtyStateChanged);
            this.serialNumberDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.serialNumberDataGridView_DataError);
            // 
            // isSelectedColumn
            // 
            this.isSelectedColumn.DataPropertyName = "IsSelected";
            this.isSelectedColumn.HeaderText = "選択";
            this.isSelectedColumn.Name = "isSelectedColumn";
            this.isSelectedColumn.Width = 24;
            // 
            // serialNumberColumn
            // 
            this.serialNumberColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.serialNumberColumn.DataPropertyName = "SerialNumber";
            this.serialNumberColumn.HeaderText = "シリアル番号";
            this.serialNumberColumn.Name = "serialNumberColumn";
            this.serialNumberColumn.ReadOnly = true;
            // 
            // serialNumberBindingSource
            // 
            this.serialNumberBindingSource.DataSource = typeof(LansaNo.AldaVik.Data.SerialPasswordData);
            // 
            // borderPanel
            // 
            this.borderPanel.Controls.Add(this.serialNumberDataGridView);
            this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderPanel.Location = new System.Drawing.Point(40, 5);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(274, 108);
            this.borderPanel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(67, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK(&O)";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(187, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // UI20_SelectSerialNumberPopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 188);
            this.KeyPreview = true;
            this.Name = "UI20_SelectSerialNumberPopup";
            this.Load += new System.EventHandler(this.SelectSerialNumberPopup_Load);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberBindingSource)).EndInit();
            this.borderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.DataGridView serialNumberDataGridView;
        private System.Windows.Forms.Panel borderPanel;
        private System.Windows.Forms.BindingSource serialNumberBindingSource;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private LansaNo.AldaVik.Forms.Controls.DataGridViewRadioButtonColumn isSelectedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serialNumberColumn;
    }
}
