namespace LansaNo.AldaVik.Forms
{
	partial class UI16_SelectFilteringMyListPopup
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label topMessageLabel;

		private System.Windows.Forms.DataGridView myListDataGridView;

		private System.Windows.Forms.Button decisionButton;

		private System.Windows.Forms.BindingSource myListDataBindingSource;

		private LansaNo.AldaVik.Forms.Controls.DataGridViewRadioButtonColumn checkedColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn displayOrderDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewCheckBoxColumn checkedDataGridViewCheckBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn referenceCountDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn internalIdDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewCheckBoxColumn isDeletedDataGridViewCheckBoxColumn;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.topMessageLabel = new System.Windows.Forms.Label();
			this.myListDataGridView = new System.Windows.Forms.DataGridView();
			this.checkedColumn = new LansaNo.AldaVik.Forms.Controls.DataGridViewRadioButtonColumn();
			this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.displayOrderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.checkedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.referenceCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.internalIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.isDeletedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.myListDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.decisionButton = new System.Windows.Forms.Button();
			this.topPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.centerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myListDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myListDataBindingSource)).BeginInit();
			base.SuspendLayout();
			this.topPanel.Controls.Add(this.topMessageLabel);
			this.topPanel.Size = new System.Drawing.Size(414, 30);
			this.bottomPanel.Controls.Add(this.decisionButton);
			this.bottomPanel.Location = new System.Drawing.Point(0, 211);
			this.bottomPanel.Size = new System.Drawing.Size(414, 40);
			this.bottomPanel.TabIndex = 2;
			this.centerPanel.Controls.Add(this.myListDataGridView);
			this.centerPanel.Location = new System.Drawing.Point(0, 30);
			this.centerPanel.Size = new System.Drawing.Size(414, 181);
			this.centerPanel.TabIndex = 1;
			this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
			this.topMessageLabel.Name = "topMessageLabel";
			this.topMessageLabel.Size = new System.Drawing.Size(374, 20);
			this.topMessageLabel.TabIndex = 0;
			this.topMessageLabel.Text = "表示するマイリストを選んでください。";
			this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myListDataGridView.AllowUserToAddRows = false;
			this.myListDataGridView.AllowUserToDeleteRows = false;
			this.myListDataGridView.AllowUserToResizeColumns = false;
			this.myListDataGridView.AllowUserToResizeRows = false;
			this.myListDataGridView.AutoGenerateColumns = false;
			this.myListDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.myListDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.myListDataGridView.ColumnHeadersVisible = false;
			this.myListDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.checkedColumn, this.nameColumn, this.displayOrderDataGridViewTextBoxColumn, this.nameDataGridViewTextBoxColumn, this.checkedDataGridViewCheckBoxColumn, this.referenceCountDataGridViewTextBoxColumn, this.internalIdDataGridViewTextBoxColumn, this.isDeletedDataGridViewCheckBoxColumn });
			this.myListDataGridView.DataSource = this.myListDataBindingSource;
			this.myListDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myListDataGridView.Location = new System.Drawing.Point(40, 5);
			this.myListDataGridView.Name = "myListDataGridView";
			this.myListDataGridView.RowHeadersVisible = false;
			this.myListDataGridView.RowTemplate.Height = 21;
			this.myListDataGridView.Size = new System.Drawing.Size(334, 171);
			this.myListDataGridView.TabIndex = 0;
			this.myListDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.myListDataGridView_CurrentCellDirtyStateChanged);
			this.myListDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.myListDataGridView_DataError);
			this.checkedColumn.DataPropertyName = "Checked";
			this.checkedColumn.HeaderText = "";
			this.checkedColumn.Name = "checkedColumn";
			this.checkedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.checkedColumn.Width = 24;
			this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.nameColumn.DataPropertyName = "Name";
			this.nameColumn.HeaderText = "";
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.ReadOnly = true;
			this.displayOrderDataGridViewTextBoxColumn.DataPropertyName = "DisplayOrder";
			this.displayOrderDataGridViewTextBoxColumn.HeaderText = "DisplayOrder";
			this.displayOrderDataGridViewTextBoxColumn.Name = "displayOrderDataGridViewTextBoxColumn";
			this.displayOrderDataGridViewTextBoxColumn.Visible = false;
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			this.nameDataGridViewTextBoxColumn.Visible = false;
			this.checkedDataGridViewCheckBoxColumn.DataPropertyName = "Checked";
			this.checkedDataGridViewCheckBoxColumn.HeaderText = "Checked";
			this.checkedDataGridViewCheckBoxColumn.Name = "checkedDataGridViewCheckBoxColumn";
			this.checkedDataGridViewCheckBoxColumn.Visible = false;
			this.referenceCountDataGridViewTextBoxColumn.DataPropertyName = "ReferenceCount";
			this.referenceCountDataGridViewTextBoxColumn.HeaderText = "ReferenceCount";
			this.referenceCountDataGridViewTextBoxColumn.Name = "referenceCountDataGridViewTextBoxColumn";
			this.referenceCountDataGridViewTextBoxColumn.Visible = false;
			this.internalIdDataGridViewTextBoxColumn.DataPropertyName = "InternalId";
			this.internalIdDataGridViewTextBoxColumn.HeaderText = "InternalId";
			this.internalIdDataGridViewTextBoxColumn.Name = "internalIdDataGridViewTextBoxColumn";
			this.internalIdDataGridViewTextBoxColumn.Visible = false;
			this.isDeletedDataGridViewCheckBoxColumn.DataPropertyName = "IsDeleted";
			this.isDeletedDataGridViewCheckBoxColumn.HeaderText = "IsDeleted";
			this.isDeletedDataGridViewCheckBoxColumn.Name = "isDeletedDataGridViewCheckBoxColumn";
			this.isDeletedDataGridViewCheckBoxColumn.Visible = false;
			this.myListDataBindingSource.DataSource = typeof(LansaNo.AldaVik.Data.MyListData);
			this.decisionButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.decisionButton.Location = new System.Drawing.Point(157, 9);
			this.decisionButton.Name = "decisionButton";
			this.decisionButton.Size = new System.Drawing.Size(100, 23);
			this.decisionButton.TabIndex = 0;
			this.decisionButton.Text = "決　定(&O)";
			this.decisionButton.UseVisualStyleBackColor = true;
			base.AcceptButton = this.decisionButton;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.ClientSize = new System.Drawing.Size(414, 251);
			base.KeyPreview = true;
			base.Name = "UI16_SelectFilteringMyListPopup";
			this.Text = "マイリスト表示";
			base.Load += new System.EventHandler(this.UI16_SelectFilteringMyListPopup_Load);
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UI16_SelectFilteringMyListPopup_FormClosed);
			this.topPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.centerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myListDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myListDataBindingSource)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
