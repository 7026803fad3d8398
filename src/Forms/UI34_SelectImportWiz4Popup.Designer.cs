namespace LansaNo.AldaVik.Forms
{
    partial class UI34_SelectImportWiz4Popup
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cancelButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.BackButton = new System.Windows.Forms.Button();
            this.dataCheckDataGridView = new LansaNo.AldaVik.Forms.Controls.IgnoreEnterDataGridView();
            this.numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.starMarkColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.companyNameColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.companyNameKanaColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.nameColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.nameKanaColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.bookingDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memoColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.bookmarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.warehouseMarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myListColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backImageMarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.viewHistoryDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.surfaceImageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backImageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.errorColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.onlyCheckedDataCheckBox = new System.Windows.Forms.CheckBox();
            this.onlyErrorDataCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.messageIconPictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCheckDataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messageIconPictureBox)).BeginInit();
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
            this.bottomPanel.Controls.Add(this.label3);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.BackButton);
            this.bottomPanel.Controls.Add(this.ImportButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 513);
            this.bottomPanel.Size = new System.Drawing.Size(794, 60);
            this.bottomPanel.TabIndex = 2;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.panel1);
            this.centerPanel.Controls.Add(this.onlyErrorDataCheckBox);
            this.centerPanel.Controls.Add(this.onlyCheckedDataCheckBox);
            this.centerPanel.Controls.Add(this.dataCheckDataGridView);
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
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "キャンセル(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ImportButton
            // 
            this.ImportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ImportButton.Location = new System.Drawing.Point(540, 19);
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Size = new System.Drawing.Size(100, 23);
            this.ImportButton.TabIndex = 6;
            this.ImportButton.Text = "取り込み(&I)";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(754, 40);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = " [ Step 4 / 4 ]　取り込むデータを確認して下さい。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageLabel
            // 
            this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.MessageLabel.Location = new System.Drawing.Point(19, 0);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.MessageLabel.Size = new System.Drawing.Size(731, 19);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "メッセージ";
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BackButton
            // 
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.BackButton.Enabled = false;
            this.BackButton.Location = new System.Drawing.Point(420, 19);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 23);
            this.BackButton.TabIndex = 5;
            this.BackButton.Text = "戻る(&B)";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // dataCheckDataGridView
            // 
            this.dataCheckDataGridView.AllowUserToAddRows = false;
            this.dataCheckDataGridView.AllowUserToDeleteRows = false;
            this.dataCheckDataGridView.AllowUserToResizeColumns = false;
            this.dataCheckDataGridView.AllowUserToResizeRows = false;
            this.dataCheckDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataCheckDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataCheckDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataCheckDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataCheckDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.numberColumn,
            this.checkedColumn,
            this.starMarkColumn,
            this.companyNameColumn,
            this.companyNameKanaColumn,
            this.nameColumn,
            this.nameKanaColumn,
            this.bookingDateColumn,
            this.memoColumn,
            this.bookmarkColumn,
            this.warehouseMarkColumn,
            this.myListColumn,
            this.backImageMarkColumn,
            this.viewHistoryDateColumn,
            this.surfaceImageColumn,
            this.backImageColumn,
            this.errorColumn});
            this.dataCheckDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataCheckDataGridView.IgnoreMouseDownError = true;
            this.dataCheckDataGridView.Location = new System.Drawing.Point(12, 51);
            this.dataCheckDataGridView.Name = "dataCheckDataGridView";
            this.dataCheckDataGridView.RowHeadersWidth = 60;
            this.dataCheckDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataCheckDataGridView.RowTemplate.Height = 21;
            this.dataCheckDataGridView.ShowCellErrors = false;
            this.dataCheckDataGridView.ShowEditingIcon = false;
            this.dataCheckDataGridView.ShowRowErrors = false;
            this.dataCheckDataGridView.Size = new System.Drawing.Size(770, 390);
            this.dataCheckDataGridView.TabIndex = 4;
            this.dataCheckDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataCheckDataGridView_CellValueChanged);
            this.dataCheckDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataCheckDataGridView_CellBeginEdit);
            this.dataCheckDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataCheckDataGridView_CellMouseMove);
            this.dataCheckDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataCheckDataGridView_CellValidating);
            this.dataCheckDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataCheckDataGridView_CellEndEdit);
            this.dataCheckDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataCheckDataGridView_CellPainting);
            this.dataCheckDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataCheckDataGridView_CellClick);
            this.dataCheckDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataCheckDataGridView_CurrentCellDirtyStateChanged);
            this.dataCheckDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView_DataError);
            this.dataCheckDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataCheckDataGridView_KeyDown);
            // 
            // numberColumn
            // 
            this.numberColumn.HeaderText = "No.";
            this.numberColumn.Name = "numberColumn";
            // 
            // checkedColumn
            // 
            this.checkedColumn.HeaderText = "";
            this.checkedColumn.Name = "checkedColumn";
            this.checkedColumn.Width = 24;
            // 
            // starMarkColumn
            // 
            this.starMarkColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.starMarkColumn.HeaderText = "スター";
            this.starMarkColumn.Name = "starMarkColumn";
            this.starMarkColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.starMarkColumn.ShiftJisMaxLength = 6;
            this.starMarkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // companyNameColumn
            // 
            this.companyNameColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.companyNameColumn.HeaderText = "会社名";
            this.companyNameColumn.Name = "companyNameColumn";
            this.companyNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.companyNameColumn.ShiftJisMaxLength = 48;
            this.companyNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // companyNameKanaColumn
            // 
            this.companyNameKanaColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.PitrecKana;
            this.companyNameKanaColumn.HeaderText = "会社名読み";
            this.companyNameKanaColumn.Name = "companyNameKanaColumn";
            this.companyNameKanaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.companyNameKanaColumn.ShiftJisMaxLength = 48;
            this.companyNameKanaColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nameColumn
            // 
            this.nameColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.nameColumn.HeaderText = "氏名";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nameColumn.ShiftJisMaxLength = 48;
            this.nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nameKanaColumn
            // 
            this.nameKanaColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.PitrecKana;
            this.nameKanaColumn.HeaderText = "氏名読み";
            this.nameKanaColumn.Name = "nameKanaColumn";
            this.nameKanaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nameKanaColumn.ShiftJisMaxLength = 48;
            this.nameKanaColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // bookingDateColumn
            // 
            this.bookingDateColumn.HeaderText = "登録日";
            this.bookingDateColumn.Name = "bookingDateColumn";
            this.bookingDateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // memoColumn
            // 
            this.memoColumn.AcceptKeys = LansaNo.AldaVik.Forms.Controls.AcceptKeys.Pitrec;
            this.memoColumn.HeaderText = "メモ";
            this.memoColumn.Name = "memoColumn";
            this.memoColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.memoColumn.ShiftJisMaxLength = 400;
            this.memoColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // bookmarkColumn
            // 
            this.bookmarkColumn.HeaderText = "しおり";
            this.bookmarkColumn.Name = "bookmarkColumn";
            // 
            // warehouseMarkColumn
            // 
            this.warehouseMarkColumn.HeaderText = "倉庫設定";
            this.warehouseMarkColumn.Name = "warehouseMarkColumn";
            // 
            // myListColumn
            // 
            this.myListColumn.HeaderText = "マイリスト";
            this.myListColumn.Name = "myListColumn";
            // 
            // backImageMarkColumn
            // 
            this.backImageMarkColumn.HeaderText = "裏面";
            this.backImageMarkColumn.Name = "backImageMarkColumn";
            // 
            // viewHistoryDateColumn
            // 
            this.viewHistoryDateColumn.HeaderText = "閲覧履歴";
            this.viewHistoryDateColumn.Name = "viewHistoryDateColumn";
            this.viewHistoryDateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // surfaceImageColumn
            // 
            this.surfaceImageColumn.HeaderText = "名刺画像ファイル名（表面）";
            this.surfaceImageColumn.MaxInputLength = 255;
            this.surfaceImageColumn.Name = "surfaceImageColumn";
            this.surfaceImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // backImageColumn
            // 
            this.backImageColumn.HeaderText = "名刺画像ファイル名（裏面）";
            this.backImageColumn.MaxInputLength = 255;
            this.backImageColumn.Name = "backImageColumn";
            this.backImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // errorColumn
            // 
            this.errorColumn.HeaderText = "エラー";
            this.errorColumn.Name = "errorColumn";
            this.errorColumn.ReadOnly = true;
            this.errorColumn.Visible = false;
            // 
            // onlyCheckedDataCheckBox
            // 
            this.onlyCheckedDataCheckBox.AutoSize = true;
            this.onlyCheckedDataCheckBox.Location = new System.Drawing.Point(470, 29);
            this.onlyCheckedDataCheckBox.Name = "onlyCheckedDataCheckBox";
            this.onlyCheckedDataCheckBox.Size = new System.Drawing.Size(156, 16);
            this.onlyCheckedDataCheckBox.TabIndex = 2;
            this.onlyCheckedDataCheckBox.Text = "チェックデータのみ表示";
            this.onlyCheckedDataCheckBox.UseVisualStyleBackColor = true;
            this.onlyCheckedDataCheckBox.CheckedChanged += new System.EventHandler(this.onlyCheckedDataCheckBox_CheckedChanged);
            // 
            // onlyErrorDataCheckBox
            // 
            this.onlyErrorDataCheckBox.AutoSize = true;
            this.onlyErrorDataCheckBox.Location = new System.Drawing.Point(630, 29);
            this.onlyErrorDataCheckBox.Name = "onlyErrorDataCheckBox";
            this.onlyErrorDataCheckBox.Size = new System.Drawing.Size(144, 16);
            this.onlyErrorDataCheckBox.TabIndex = 3;
            this.onlyErrorDataCheckBox.Text = "エラーデータのみ表示";
            this.onlyErrorDataCheckBox.UseVisualStyleBackColor = true;
            this.onlyErrorDataCheckBox.CheckedChanged += new System.EventHandler(this.onlyErrorDataCheckBox_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MessageLabel);
            this.panel1.Controls.Add(this.messageIconPictureBox);
            this.panel1.Location = new System.Drawing.Point(22, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(750, 19);
            this.panel1.TabIndex = 5;
            // 
            // messageIconPictureBox
            // 
            this.messageIconPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.messageIconPictureBox.Image = global::LansaNo.AldaVik.Properties.Resources.icon_ok;
            this.messageIconPictureBox.Location = new System.Drawing.Point(0, 0);
            this.messageIconPictureBox.Name = "messageIconPictureBox";
            this.messageIconPictureBox.Size = new System.Drawing.Size(19, 19);
            this.messageIconPictureBox.TabIndex = 1;
            this.messageIconPictureBox.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(20, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(754, 1);
            this.label1.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(20, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(754, 1);
            this.label3.TabIndex = 9;
            // 
            // UI34_SelectImportWiz4Popup
            // 
            this.AcceptButton = this.ImportButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(794, 573);
            this.Name = "UI34_SelectImportWiz4Popup";
            this.Text = "データ取り込み：取り込み確認";
            this.Shown += new System.EventHandler(this.UI34_SelectImportWiz4Popup_Shown);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataCheckDataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.messageIconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.CheckBox onlyErrorDataCheckBox;
        private System.Windows.Forms.CheckBox onlyCheckedDataCheckBox;
        private LansaNo.AldaVik.Forms.Controls.IgnoreEnterDataGridView dataCheckDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkedColumn;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn starMarkColumn;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn companyNameColumn;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn companyNameKanaColumn;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn nameColumn;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn nameKanaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bookingDateColumn;
        private LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn memoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bookmarkColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn warehouseMarkColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn myListColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn backImageMarkColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn viewHistoryDateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn surfaceImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn backImageColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn errorColumn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox messageIconPictureBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
    }
}
