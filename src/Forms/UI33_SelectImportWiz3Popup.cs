/*
 * Shows step 3 of the import wizard, where each import field is matched to a column of the
 * already-read file through a grid of combo boxes. Each time the form becomes visible with a
 * different AllData list, VisibleChanged rebuilds the column choices and pre-assigns columns whose
 * first-row value equals a field's header text. NextButton_Click reads those assignments back by
 * combo item position, validates them, and reorders every data row into field order for
 * ImportData. ImportFileData must be set before the form is shown. The DialogResult values OK,
 * Abort and Cancel tell the caller whether to go forward, go back or quit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// Step3 取り込み項目を設定
    /// </summary>
    public class UI33_SelectImportWiz3Popup : UI00_PopupBase
    {
        /// <summary>
        /// Set by the caller before showing; its AllData and FileName are read on every showing and
        /// on Next.
        /// </summary>
        private ImportFileData importFileData;

        /// <summary>
        /// 項目を割り当てたときのファイルの値（ファイルが変わったら割り当てをやり直す）
        /// </summary>
        private List<string[]> allData;

        /// <summary>
        /// 取り込むデータ
        /// </summary>
        private List<string[]> importData;

        #region プロパティ

        /// <summary>
        /// 取り込みファイル情報
        /// </summary>
        public ImportFileData ImportFileData
        {
            set { importFileData = value; }
            get { return importFileData; }
        }

        /// <summary>
        /// 取り込むデータ（1行ごとにNameCardImportFileConstantsの順の15項目）
        /// </summary>
        public List<string[]> ImportData
        {
            get { return importData; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// データ取り込み[Step3 取り込み項目を設定]ウィンドウを初期化します。
        /// </summary>
        public UI33_SelectImportWiz3Popup()
        {
            // 初期化
            InitializeComponent();

            // allData starts null so the first showing always builds the grid.
            importFileData = null;
            allData = null;
            importData = new List<string[]>();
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

        /// <summary>
        /// The Next, Back and Cancel buttons carry OK, Abort and Cancel, so a click closes the
        /// dialog with that result unless a handler resets DialogResult to None.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.headerCheckBox = new System.Windows.Forms.CheckBox();
            this.assignDataGridView = new System.Windows.Forms.DataGridView();
            this.fieldColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.noticeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assignDataGridView)).BeginInit();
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
            this.centerPanel.Controls.Add(this.noticeLabel);
            this.centerPanel.Controls.Add(this.assignDataGridView);
            this.centerPanel.Controls.Add(this.headerCheckBox);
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
            this.topMessageLabel.Text = " [ Step 3 / 4 ]　取り込む項目ごとに、ファイルの列を指定して下さい。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // headerCheckBox
            // 
            this.headerCheckBox.AutoSize = true;
            this.headerCheckBox.Location = new System.Drawing.Point(73, 19);
            this.headerCheckBox.Name = "headerCheckBox";
            this.headerCheckBox.Size = new System.Drawing.Size(253, 16);
            this.headerCheckBox.TabIndex = 0;
            this.headerCheckBox.Text = "1行目は項目名なので取り込まない(&H)";
            this.headerCheckBox.UseVisualStyleBackColor = true;
            // 
            // assignDataGridView
            // 
            this.assignDataGridView.AllowUserToAddRows = false;
            this.assignDataGridView.AllowUserToDeleteRows = false;
            this.assignDataGridView.AllowUserToResizeRows = false;
            this.assignDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.assignDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.assignDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fieldColumn,
            this.fileColumn});
            this.assignDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.assignDataGridView.Location = new System.Drawing.Point(73, 47);
            this.assignDataGridView.MultiSelect = false;
            this.assignDataGridView.Name = "assignDataGridView";
            this.assignDataGridView.RowHeadersVisible = false;
            this.assignDataGridView.RowTemplate.Height = 21;
            this.assignDataGridView.Size = new System.Drawing.Size(643, 344);
            this.assignDataGridView.TabIndex = 1;
            this.assignDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.assignDataGridView_CurrentCellDirtyStateChanged);
            this.assignDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.assignDataGridView_DataError);
            // 
            // fieldColumn
            // 
            this.fieldColumn.HeaderText = "取り込み項目";
            this.fieldColumn.Name = "fieldColumn";
            this.fieldColumn.ReadOnly = true;
            this.fieldColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.fieldColumn.Width = 220;
            // 
            // fileColumn
            // 
            this.fileColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fileColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.fileColumn.HeaderText = "指定欄（ファイルの列）";
            this.fileColumn.Name = "fileColumn";
            // 
            // noticeLabel
            // 
            this.noticeLabel.AutoSize = true;
            this.noticeLabel.Location = new System.Drawing.Point(71, 403);
            this.noticeLabel.Name = "noticeLabel";
            this.noticeLabel.Size = new System.Drawing.Size(425, 12);
            this.noticeLabel.TabIndex = 2;
            this.noticeLabel.Text = "※ 会社名、会社名読み、氏名、氏名読みは必須項目です。";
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
            // UI33_SelectImportWiz3Popup
            // 
            this.AcceptButton = this.NextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(794, 573);
            this.Name = "UI33_SelectImportWiz3Popup";
            this.Text = "データ取り込み：取り込み項目設定";
            this.VisibleChanged += new System.EventHandler(this.UI33_SelectImportWiz3Popup_VisibleChanged);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.assignDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.CheckBox headerCheckBox;
        private System.Windows.Forms.DataGridView assignDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn fieldColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn fileColumn;
        private System.Windows.Forms.Label noticeLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        #endregion
        #endregion

        #region イベント

        /// <summary>
        /// 表示されるたびに、ファイルが変わっていれば項目の割り当てをやり直す
        /// </summary>
        private void UI33_SelectImportWiz3Popup_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding also raises VisibleChanged, so only the showing case does any work.
            if (!this.Visible)
            {
                return;
            }

            try
            {
                List<string[]> data = ImportFileData.AllData;
                // The same list instance means the file was not reread, so the grid and checkbox
                // are left as the user set them.
                if (data == this.allData)
                {
                    return;
                }
                this.allData = data;

                // 列の選択肢（先頭は「指定しない」）。1行目の値を添えて表示する
                string[] firstRow = (data.Count > 0) ? data[0] : new string[0];
                // Rows can differ in length, so the choice list covers the widest row; rows of 3
                // and 5 values give 5 column choices plus the blank one.
                int columnCount = 0;
                foreach (string[] row in data)
                {
                    columnCount = Math.Max(columnCount, row.Length);
                }
                this.assignDataGridView.Rows.Clear();
                this.fileColumn.Items.Clear();
                // Item 0 is the blank "not assigned" choice, so file column n sits at item n + 1.
                this.fileColumn.Items.Add(string.Empty);
                for (int column = 0; column < columnCount; column++)
                {
                    // A first row shorter than the widest row gets an empty sample after the
                    // column label.
                    string value = (column < firstRow.Length) ? firstRow[column] : string.Empty;
                    this.fileColumn.Items.Add(string.Format("{0}列目：{1}", column + 1, value));
                }

                // 1行目が項目名（エクスポートのヘッダー）ならその列を割り当てる
                bool hasHeader = false;
                for (int field = 0; field < NameCardImportFileConstants.HeaderText.Length; field++)
                {
                    string headerText = NameCardImportFileConstants.HeaderText[field];
                    // Exact match against the bare header text, before any required suffix is
                    // appended; the first matching column wins, and -1 means no match.
                    int column = Array.IndexOf(firstRow, headerText);
                    if (column >= 0)
                    {
                        hasHeader = true;
                    }

                    if (NameCardImportFileConstants.RequiredField[field])
                    {
                        headerText += "（必須）";
                    }
                    // Items[column + 1] maps -1 to the blank item; a header found at column 2
                    // selects item 3, "3列目：…". Grid row i corresponds to field i, which Next
                    // relies on.
                    this.assignDataGridView.Rows.Add(headerText, this.fileColumn.Items[column + 1]);
                }
                // One matching header is enough to tick the skip-first-row box, and the user can
                // still change it.
                this.headerCheckBox.Checked = hasHeader;
            }
            catch (Exception)
            {
                // Clearing allData makes the next showing try again even if AllData returns the
                // same list.
                this.allData = null;
                UI02_MessagePopup.ShowME16_OpenImportFileFailed(this, ImportFileData.FileName);
                // Abort is the Back button's result, so a read failure sends the wizard back.
                this.DialogResult = DialogResult.Abort;
                return;
            }
        }

        /// <summary>
        /// [次へ]ボタンを押下した時の動作
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any open combo edit so its choice is in the cell Value before it is
                // read.
                this.assignDataGridView.EndEdit();

                // 項目ごとに割り当てた列（-1は指定なし）
                int fieldCount = NameCardImportFileConstants.HeaderText.Length;
                int[] columns = new int[fieldCount];
                List<string> missingFields = new List<string>();
                for (int field = 0; field < fieldCount; field++)
                {
                    // IndexOf finds the chosen item's position, and subtracting 1 gives the file
                    // column; the blank item gives -1, and a value not in the list gives -2, which
                    // is also treated as unassigned.
                    columns[field] = this.fileColumn.Items.IndexOf(this.assignDataGridView.Rows[field].Cells[this.fileColumn.Index].Value) - 1;
                    if (columns[field] < 0 && NameCardImportFileConstants.RequiredField[field])
                    {
                        missingFields.Add(NameCardImportFileConstants.HeaderText[field]);
                    }
                }

                // ファイルに取り込む行がない
                int firstRowIndex = this.headerCheckBox.Checked ? 1 : 0;
                // Runs before the required-field check, so a file with only a header row reports
                // no data even when assignments are missing.
                if (this.allData.Count <= firstRowIndex)
                {
                    UI02_MessagePopup.ShowME17_NoDataInImportFileFailed(this, ImportFileData.FileName);
                    // NextButton's own DialogResult is OK, so setting None keeps the dialog open
                    // for correction.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // 必須項目が指定されていない
                if (missingFields.Count > 0)
                {
                    // Lists every missing required field at once, joined with the Japanese comma.
                    UI02_MessagePopup.ShowMW42_Assignment(this, string.Join("、", missingFields.ToArray()) + "を指定してください。");
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // 1行ずつ、取り込み項目の順に並べ替える
                List<string[]> items = new List<string[]>();
                bool hasValue = false;
                for (int rowIndex = firstRowIndex; rowIndex < this.allData.Count; rowIndex++)
                {
                    string[] row = this.allData[rowIndex];
                    string[] item = new string[fieldCount];
                    for (int field = 0; field < fieldCount; field++)
                    {
                        int column = columns[field];
                        // An unassigned column, a row too short for the column, or a null value
                        // all become an empty string, so each item has exactly fieldCount entries.
                        item[field] = (column >= 0 && column < row.Length && row[column] != null) ? row[column] : string.Empty;
                        if (item[field].Length != 0)
                        {
                            // One non-empty value anywhere in the assigned columns is enough for
                            // the import to proceed.
                            hasValue = true;
                        }
                    }
                    items.Add(item);
                }

                // 取り込めるデータがない
                if (!hasValue)
                {
                    UI02_MessagePopup.ShowME17_NoDataInImportFileFailed(this, ImportFileData.FileName);
                    this.DialogResult = DialogResult.None;
                    return;
                }

                importData = items;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // An unexpected error closes the whole wizard as cancelled rather than going back.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// CurrentCellがDirty(編集された)状態になったときの動作。
        /// </summary>
        private void assignDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // コミットされていない変更が存在する場合
                if (assignDataGridView.IsCurrentCellDirty)
                {
                    // With EditOnEnter, a combo choice otherwise stays uncommitted until the cell
                    // loses focus; committing on the dirty event stores the choice right away.
                    assignDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// DataErrorが発生したときは何もしない。
        /// </summary>
        private void assignDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        #endregion
    }
}
