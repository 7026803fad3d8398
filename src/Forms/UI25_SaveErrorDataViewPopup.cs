/*
 * Lists the card data that could not be written to file after a save. The caller assigns ErrorList
 * before showing the form, and Load then adds one read-only grid row per card: number, company
 * name, person name and file name without its directory. The constructor assigns an empty list, so
 * a popup shown without ErrorList, or with ErrorList set to null, shows an empty grid. OK, Enter
 * and Esc all close it with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Forms
{
    #region UI25_SaveErrorDataViewPopupクラス
    /// <summary>
    /// 保存できなかった名刺データの一覧を表示する画面クラス
    /// </summary>
    public class UI25_SaveErrorDataViewPopup : UI00_PopupBase
    {
        #region フィールド

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label topMessageLabel1;
        private System.Windows.Forms.Label topMessageLabel2;
        private System.Windows.Forms.DataGridView errorDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileNameColumn;
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// Only written through ErrorList and only read in Load, so assignments made after the form
        /// has loaded do not reach the grid.
        /// </summary>
        private List<NameCardData> errorList;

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
        /// The grid is read-only with no row adding, deleting or resizing, and uses full-row
        /// selection. The file-name column fills whatever width the three fixed-width columns
        /// leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.topMessageLabel1 = new System.Windows.Forms.Label();
            this.topMessageLabel2 = new System.Windows.Forms.Label();
            this.errorDataGridView = new System.Windows.Forms.DataGridView();
            this.numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorDataGridView)).BeginInit();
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
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 271);
            this.bottomPanel.Size = new System.Drawing.Size(494, 40);
            this.bottomPanel.TabIndex = 2;
            //
            // centerPanel
            //
            this.centerPanel.Controls.Add(this.errorDataGridView);
            this.centerPanel.Size = new System.Drawing.Size(494, 221);
            this.centerPanel.TabIndex = 1;
            //
            // topMessageLabel1
            //
            this.topMessageLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.topMessageLabel1.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel1.Name = "topMessageLabel1";
            this.topMessageLabel1.Size = new System.Drawing.Size(454, 20);
            this.topMessageLabel1.TabIndex = 0;
            this.topMessageLabel1.Text = "保存しました。";
            this.topMessageLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // topMessageLabel2
            //
            this.topMessageLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.topMessageLabel2.Location = new System.Drawing.Point(20, 25);
            this.topMessageLabel2.Name = "topMessageLabel2";
            this.topMessageLabel2.Size = new System.Drawing.Size(454, 20);
            this.topMessageLabel2.TabIndex = 1;
            this.topMessageLabel2.Text = "ただし、以下の名刺データはファイルに書き込めなかったため、保存されていません。";
            this.topMessageLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // errorDataGridView
            //
            this.errorDataGridView.AllowUserToAddRows = false;
            this.errorDataGridView.AllowUserToDeleteRows = false;
            this.errorDataGridView.AllowUserToResizeRows = false;
            this.errorDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.errorDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.numberColumn,
            this.companyNameColumn,
            this.nameColumn,
            this.fileNameColumn});
            this.errorDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorDataGridView.Location = new System.Drawing.Point(40, 5);
            this.errorDataGridView.Name = "errorDataGridView";
            this.errorDataGridView.ReadOnly = true;
            this.errorDataGridView.RowHeadersVisible = false;
            this.errorDataGridView.RowTemplate.Height = 21;
            this.errorDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.errorDataGridView.ShowCellErrors = false;
            this.errorDataGridView.ShowEditingIcon = false;
            this.errorDataGridView.ShowRowErrors = false;
            this.errorDataGridView.Size = new System.Drawing.Size(414, 211);
            this.errorDataGridView.TabIndex = 0;
            this.errorDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.errorDataGridView_DataError);
            //
            // numberColumn
            //
            this.numberColumn.HeaderText = "No.";
            this.numberColumn.Name = "numberColumn";
            this.numberColumn.ReadOnly = true;
            this.numberColumn.Width = 50;
            //
            // companyNameColumn
            //
            this.companyNameColumn.HeaderText = "会社名";
            this.companyNameColumn.Name = "companyNameColumn";
            this.companyNameColumn.ReadOnly = true;
            this.companyNameColumn.Width = 130;
            //
            // nameColumn
            //
            this.nameColumn.HeaderText = "氏名";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            //
            // fileNameColumn
            //
            this.fileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fileNameColumn.HeaderText = "ファイル名";
            this.fileNameColumn.Name = "fileNameColumn";
            this.fileNameColumn.ReadOnly = true;
            //
            // okButton
            //
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(197, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            //
            // UI25_SaveErrorDataViewPopup
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(494, 311);
            this.Name = "UI25_SaveErrorDataViewPopup";
            this.Load += new System.EventHandler(this.UI25_SaveErrorDataViewPopup_Load);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 保存できなかった名刺データの一覧を設定します
        /// </summary>
        public List<NameCardData> ErrorList
        {
            set
            {
                // Only the reference is stored, so changes the caller makes to the same list
                // before Load are still reflected in the rows.
                this.errorList = value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// UI25_SaveErrorDataViewPopupオブジェクトのデフォルトインスタンスを初期化します。
        /// </summary>
        public UI25_SaveErrorDataViewPopup()
        {
            InitializeComponent();
            // An empty default lets Load run without ErrorList ever being set.
            this.errorList = new List<NameCardData>();
        }
        #endregion

        #region イベント

        /// <summary>
        /// ロードイベント
        /// </summary>
        private void UI25_SaveErrorDataViewPopup_Load(object sender, EventArgs e)
        {
            try
            {
                // Guards against ErrorList being assigned null.
                if (this.errorList != null)
                {
                    // 保存できなかった名刺データの一覧を作成
                    foreach (NameCardData data in this.errorList)
                    {
                        // Rows follow the list's order. Path.GetFileName drops the directory, so
                        // "C:\data\card01.xml" appears as "card01.xml", and a null FileName gives
                        // an empty cell.
                        this.errorDataGridView.Rows.Add(new object[] {
                            data.Number,
                            data.CompanyName,
                            data.Name,
                            Path.GetFileName(data.FileName) });
                    }
                }
            }
            catch (Exception)
            {
                // Rows added before the failure stay in the grid, but the dialog then closes with
                // Cancel.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void errorDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because a handler is attached, the grid does not show its default error dialog; this
            // one simply ignores the error.
            return;
        }
        #endregion
    }
    #endregion
}
