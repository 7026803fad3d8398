/*
 * Runs the first step of an import wizard, where the user picks a CSV or Excel file and, for
 * Excel, one sheet. Every change of the file name text, whether typed or filled in from the browse
 * dialog, goes through BranchingExtension. That method checks the file and its extension, stores
 * the name in the shared ImportFileData, and enables Next only for a usable file. For Excel files,
 * the sheet names fill a grid, and the checked row sets ImportFileData.ExcelSheetNumber. The
 * caller must assign ImportFileData before a name is entered; otherwise the accesses throw, and
 * the catch shows the unknown-error message and cancels the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Office.Excel;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// Step1 取り込みファイルを選択
    /// </summary>
    public class UI31_SelectImportWiz1Popup : UI00_PopupBase
    {
        /// <summary>
        /// Starts out null and is written by BranchingExtension and the grid handler, so after the
        /// dialog closes it holds the chosen file name and, for Excel, the sheet number.
        /// </summary>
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
        /// データ取り込み[Step1 取り込みファイルを選択]ウィンドウを初期化します。
        /// </summary>
        public UI31_SelectImportWiz1Popup()
        {
            // 初期化
            InitializeComponent();

            // The grid stays empty and disabled until an Excel file with at least one sheet is
            // loaded. Grid-level ReadOnly is set to false here, overriding the designer's true, so
            // single cells can be opened; SheetSelectdataGridViewInit then opens only the check
            // cell of each row.
            importFileData = null;
            SheetSelectdataGridView.RowCount = 0;
            SheetSelectdataGridView.Enabled = false;
            SheetSelectdataGridView.RowHeadersVisible = false;
            SheetSelectdataGridView.ReadOnly = false;
            SheetSelectdataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            SheetSelectdataGridView.AllowUserToResizeRows = false;
            SheetSelectdataGridView.MultiSelect = false;

            // Next is enabled only by BranchingExtension or by a checked grid row, so the wizard
            // cannot advance before a usable file is chosen.
            NextButton.Enabled = false;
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
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.BackButton = new System.Windows.Forms.Button();
            this.SelectPopupButton = new System.Windows.Forms.Button();
            this.SheetSelectdataGridView = new System.Windows.Forms.DataGridView();
            this.selectColumn = new LansaNo.AldaVik.Forms.Controls.DataGridViewRadioButtonColumn();
            this.sheetNameColumn = new LansaNo.AldaVik.Forms.Controls.ShiftJisTextBoxColumn();
            this.importTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.noticeLabel1 = new System.Windows.Forms.Label();
            this.noticePanel = new System.Windows.Forms.Panel();
            this.noticeLabel5 = new System.Windows.Forms.Label();
            this.noticeLabel4 = new System.Windows.Forms.Label();
            this.noticeLabel3 = new System.Windows.Forms.Label();
            this.noticeLabel2 = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SheetSelectdataGridView)).BeginInit();
            this.noticePanel.SuspendLayout();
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
            this.centerPanel.Controls.Add(this.importTextBox);
            this.centerPanel.Controls.Add(this.SheetSelectdataGridView);
            this.centerPanel.Controls.Add(this.SelectPopupButton);
            this.centerPanel.Controls.Add(this.fileNameLabel);
            this.centerPanel.Controls.Add(this.noticePanel);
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
            this.NextButton.Enabled = false;
            this.NextButton.Location = new System.Drawing.Point(540, 19);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(100, 23);
            this.NextButton.TabIndex = 4;
            this.NextButton.Text = "次へ(&N)";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(754, 40);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = " [ Step 1 / 4 ]　データを取り込むファイルを選択して下さい。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Location = new System.Drawing.Point(71, 19);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(77, 12);
            this.fileNameLabel.TabIndex = 0;
            this.fileNameLabel.Text = "ファイル名：";
            // 
            // BackButton
            // 
            this.BackButton.Enabled = false;
            this.BackButton.Location = new System.Drawing.Point(420, 19);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 23);
            this.BackButton.TabIndex = 3;
            this.BackButton.Text = "戻る(&B)";
            this.BackButton.UseVisualStyleBackColor = true;
            // 
            // SelectPopupButton
            // 
            this.SelectPopupButton.Location = new System.Drawing.Point(481, 14);
            this.SelectPopupButton.Name = "SelectPopupButton";
            this.SelectPopupButton.Size = new System.Drawing.Size(100, 23);
            this.SelectPopupButton.TabIndex = 1;
            this.SelectPopupButton.Text = "参照(&R)";
            this.SelectPopupButton.UseVisualStyleBackColor = true;
            this.SelectPopupButton.Click += new System.EventHandler(this.SelectPopupButton_Click);
            // 
            // SheetSelectdataGridView
            // 
            this.SheetSelectdataGridView.AllowUserToAddRows = false;
            this.SheetSelectdataGridView.AllowUserToDeleteRows = false;
            this.SheetSelectdataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SheetSelectdataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SheetSelectdataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selectColumn,
            this.sheetNameColumn});
            this.SheetSelectdataGridView.Location = new System.Drawing.Point(73, 229);
            this.SheetSelectdataGridView.Name = "SheetSelectdataGridView";
            this.SheetSelectdataGridView.ReadOnly = true;
            this.SheetSelectdataGridView.RowTemplate.Height = 21;
            this.SheetSelectdataGridView.Size = new System.Drawing.Size(643, 212);
            this.SheetSelectdataGridView.TabIndex = 2;
            this.SheetSelectdataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.SheetSelectdataGridView_CellValueChanged);
            this.SheetSelectdataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.SheetSelectdataGridView_CurrentCellDirtyStateChanged);
            // 
            // selectColumn
            // 
            this.selectColumn.HeaderText = "";
            this.selectColumn.Name = "selectColumn";
            this.selectColumn.ReadOnly = true;
            this.selectColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.selectColumn.Width = 40;
            // 
            // sheetNameColumn
            // 
            this.sheetNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sheetNameColumn.HeaderText = "シート名";
            this.sheetNameColumn.Name = "sheetNameColumn";
            this.sheetNameColumn.ReadOnly = true;
            this.sheetNameColumn.ShowScrollBar = true;
            // 
            // importTextBox
            // 
            this.importTextBox.Location = new System.Drawing.Point(154, 16);
            this.importTextBox.Name = "importTextBox";
            this.importTextBox.Size = new System.Drawing.Size(321, 19);
            this.importTextBox.TabIndex = 0;
            this.importTextBox.TextChanged += new System.EventHandler(this.importTextBox_TextChanged);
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
            // noticeLabel1
            // 
            this.noticeLabel1.Location = new System.Drawing.Point(10, 5);
            this.noticeLabel1.Name = "noticeLabel1";
            this.noticeLabel1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.noticeLabel1.Size = new System.Drawing.Size(730, 24);
            this.noticeLabel1.TabIndex = 3;
            this.noticeLabel1.Text = "名刺画像を同時に取り込む場合は、以下のどれかの状態でおこないます。";
            this.noticeLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noticePanel
            // 
            this.noticePanel.Controls.Add(this.noticeLabel5);
            this.noticePanel.Controls.Add(this.noticeLabel4);
            this.noticePanel.Controls.Add(this.noticeLabel3);
            this.noticePanel.Controls.Add(this.noticeLabel2);
            this.noticePanel.Controls.Add(this.noticeLabel1);
            this.noticePanel.Location = new System.Drawing.Point(24, 54);
            this.noticePanel.Name = "noticePanel";
            this.noticePanel.Size = new System.Drawing.Size(750, 154);
            this.noticePanel.TabIndex = 4;
            this.noticePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.noticePanel_Paint);
            // 
            // noticeLabel5
            // 
            this.noticeLabel5.Location = new System.Drawing.Point(10, 125);
            this.noticeLabel5.Name = "noticeLabel5";
            this.noticeLabel5.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.noticeLabel5.Size = new System.Drawing.Size(730, 24);
            this.noticeLabel5.TabIndex = 3;
            this.noticeLabel5.Text = "　※取り込める名刺画像ファイルの形式は、BMP、JPG、JPEG、GIF、PNG、TIF、TIFFです。";
            this.noticeLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noticeLabel4
            // 
            this.noticeLabel4.Location = new System.Drawing.Point(10, 101);
            this.noticeLabel4.Name = "noticeLabel4";
            this.noticeLabel4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.noticeLabel4.Size = new System.Drawing.Size(730, 24);
            this.noticeLabel4.TabIndex = 3;
            this.noticeLabel4.Text = "３．参照するファイル内に、取り込む名刺画像ファイルのフルパスを入力した項目をつくる。";
            this.noticeLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noticeLabel3
            // 
            this.noticeLabel3.Location = new System.Drawing.Point(10, 65);
            this.noticeLabel3.Name = "noticeLabel3";
            this.noticeLabel3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.noticeLabel3.Size = new System.Drawing.Size(730, 36);
            this.noticeLabel3.TabIndex = 3;
            this.noticeLabel3.Text = "２．参照するファイル内に、取り込む名刺画像ファイル名称をただしく入力した項目をつ" +
    "くり、参照するファイルと同じ階層に、\r\n　　参照するファイル名と同じ名称のフォルダを作成し、そのな" +
    "かに名刺画像ファイルを保存する。";
            this.noticeLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noticeLabel2
            // 
            this.noticeLabel2.Location = new System.Drawing.Point(10, 29);
            this.noticeLabel2.Name = "noticeLabel2";
            this.noticeLabel2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.noticeLabel2.Size = new System.Drawing.Size(730, 36);
            this.noticeLabel2.TabIndex = 3;
            this.noticeLabel2.Text = "１．参照するファイル内に、取り込む名刺画像ファイル名称をただしく入力した項目をつ" +
    "くり、参照するファイルと同じ階層に、\r\n　　取り込む名刺画像ファイルを保存する。";
            this.noticeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UI31_SelectImportWiz1Popup
            // 
            this.AcceptButton = this.NextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(794, 573);
            this.Name = "UI31_SelectImportWiz1Popup";
            this.Text = "データ取り込み：取り込みファイル選択";
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SheetSelectdataGridView)).EndInit();
            this.noticePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Label topMessageLabel;
        private Label fileNameLabel;
        private Button cancelButton;
        private Button NextButton;
        private Button BackButton;
        private Button SelectPopupButton;
        private DataGridView SheetSelectdataGridView;
        private TextBox importTextBox;
        private Controls.DataGridViewRadioButtonColumn selectColumn;
        private Controls.ShiftJisTextBoxColumn sheetNameColumn;
        private Label label1;
        private Label label2;
        private Label noticeLabel1;
        private Panel noticePanel;
        private Label noticeLabel3;
        private Label noticeLabel2;
        private Label noticeLabel5;
        private Label noticeLabel4;
        #endregion
        #endregion

        #region イベント

        /// <summary>
        /// [参照]ボタンを押下した時の動作
        /// </summary>
        /// <行番号>1_1</行番号>
        private void SelectPopupButton_Click(object sender, EventArgs e)
        {
            string selectFileName;

            try
            {
                if (UI37_SelectImportFilePopup.ShowDialog(this, out selectFileName) == DialogResult.OK)
                {
                    // Setting the text raises TextChanged, so the chosen file is checked and
                    // loaded through BranchingExtension straight away.
                    this.importTextBox.Text = selectFileName;
                }
            }
            catch (Exception)
            {
                // As in every handler here, any failure shows the generic error message and ends
                // the step with Cancel.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// [次へ]ボタンを押下した時の動作
        /// </summary>
        /// <行番号>4</行番号>
        private void NextButton_Click(object sender, EventArgs e)
        {
            try
            {
                // 参照先のファイルの存在を確認
                if (!File.Exists(importTextBox.Text))
                {
                    UI02_MessagePopup.ShowME16_OpenImportFileFailed(this, importTextBox.Text);
                    this.NextButton.Enabled = false;
                    // The button's DialogResult of OK is applied to the form before its Click
                    // handlers run, so setting None here keeps the dialog open when the file no
                    // longer exists. If the file exists, OK stays in place and the step closes.
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// ファイル名が変更された時の動作
        /// </summary>
        private void importTextBox_TextChanged(object sender, EventArgs e)
        {
            // Trimmed so that blanks around a pasted path do not make File.Exists fail.
            BranchingExtension(this.importTextBox.Text.Trim());
        }

        /// <summary>
        ///[SheetSelectdataGridViewコントロール]<br/>
        ///変更事象の発生時の動作。
        /// </summary>
        private void SheetSelectdataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Next is disabled first and enabled again only if some row is checked, so
                // clearing every check blocks the step.
                this.NextButton.Enabled = false;

                // セルの背景色リセット
                cellBackColorSet();

                // The first checked row wins, and the stored sheet number is one-based: checking
                // the third row (index 2) sets ExcelSheetNumber to 3. Value changes made in
                // SheetSelectdataGridViewInit also raise this event, which is how the default
                // first row sets the number to 1.
                for (int rowIndex = 0; rowIndex < this.SheetSelectdataGridView.RowCount; rowIndex++)
                {
                    if ((Boolean)this.SheetSelectdataGridView.Rows[rowIndex].Cells[0].Value)
                    {
                        ImportFileData.ExcelSheetNumber = rowIndex + 1;
                        this.NextButton.Enabled = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        ///[SheetSelectdataGridViewコントロール]<br/>
        ///CurrentCellがDirty(編集された)状態になったときの動作。
        /// </summary>
        private void SheetSelectdataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // コミットされていない変更が存在する場合
                if (SheetSelectdataGridView.IsCurrentCellDirty)
                {
                    // A check cell stays dirty until focus leaves it; committing here makes
                    // CellValueChanged fire on the click itself, so the highlight and the Next
                    // button follow the click at once.
                    SheetSelectdataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }
        #endregion

        #region メソッド
        ///<history>
        /// 拡張子がXLSについては、Excel2007がインストールされているかどうかにかかわらず、CSVと接続または、Excelファイルとして接続。
        /// 逆に2007のXLSXのみ、インストールされていない場合は、取込不可とする。
        ///</history>
        private void BranchingExtension(string importFileName)
        {
            try
            {
                // The previous file's sheet list is cleared before any check, so an invalid new
                // name leaves an empty, disabled grid.
                this.SheetSelectdataGridView.RowCount = 0;
                this.SheetSelectdataGridView.Enabled = false;
                // 取り込めるファイルと分かるまで、前に選んだファイルで次へ進めないようにする
                this.NextButton.Enabled = false;

                // 参照先のファイルの存在を確認
                if (!File.Exists(importFileName))
                {
                    this.NextButton.Enabled = false;
                    return;
                }

                // 拡張子の取得（拡張子は大文字小文字を判定しない）
                string extension = Path.GetExtension(importFileName).ToUpper();

                // 拡張子がCSVの場合
                if (extension == ".CSV")
                {
                    // CSV files need no sheet choice, so the grid stays disabled and Next is
                    // enabled at once.
                    ImportFileData.FileName = importFileName;
                    this.NextButton.Enabled = true;
                }
                // 拡張子がXLSor XLSXの場合
                else if (extension == ".XLS" || extension == ".XLSX")
                {
                    // Excelがインストールされている
                    if (ExcelApplication.IsInstalled)
                    {
                        // .XLS is accepted with any installed Excel, but .XLSX only when
                        // ExcelApplication reports support for it. Without Excel, or for any other
                        // extension, no file name is stored and Next stays disabled.
                        if (extension == ".XLS" ||
                           (extension == ".XLSX" && ExcelApplication.IsSupportXlsx))
                        {
                            // Excelファイル
                            ImportFileData.FileName = importFileName;
                            // Sheet一覧を，DataGridViewにセットする。
                            if (SheetSelectdataGridViewInit(importFileName) > 0)
                            {
                                // Reached only when at least one sheet row was added; a workbook
                                // with no sheets leaves both the grid and Next disabled.
                                this.SheetSelectdataGridView.Enabled = true;
                                this.NextButton.Enabled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// <b>Excel</b>Sheetの一覧を作成する
        /// </summary>
        /// <returns>Sheet数</returns>
        private int SheetSelectdataGridViewInit(string importFileName)
        {
            this.SheetSelectdataGridView.RowCount = 0;

            try
            {
                // Sheet一覧を，DataGridViewにセットする。
                // Sheet一覧取得
                List<string> excelSheetNameList = importFileData.ExcelSheetNameList;

                int rowIndex;
                foreach (string excelSheetName in excelSheetNameList)
                {
                    this.SheetSelectdataGridView.Rows.Add();
                    rowIndex = this.SheetSelectdataGridView.Rows.Count - 1;
                    // Each check cell starts as false, so the bool casts in CellValueChanged and
                    // cellBackColorSet never meet an unset value in a populated row.
                    this.SheetSelectdataGridView.Rows[rowIndex].Cells[0].Value = false;

                    // The first sheet is checked and highlighted by default, so Next can be used
                    // without touching the grid. At this point cellBackColorSet sees only the rows
                    // added so far, which is just this one.
                    if (rowIndex == 0)
                    {
                        this.SheetSelectdataGridView.Rows[rowIndex].Cells[0].Value = true;
                        cellBackColorSet();
                    }

                    // Only the check cell is opened for editing; the sheet name cell stays
                    // read-only like its column.
                    this.SheetSelectdataGridView.Rows[rowIndex].Cells[0].ReadOnly = false;
                    this.SheetSelectdataGridView.Rows[rowIndex].Cells[1].Value = excelSheetName;
                    this.SheetSelectdataGridView.Rows[rowIndex].Cells[1].ReadOnly = true;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }

            // The row count is returned even when filling stops part-way, so rows added before an
            // error still count as sheets.
            return this.SheetSelectdataGridView.RowCount;
        }

        /// <summary>
        /// セルの背景色をセットします
        /// </summary>
        private void cellBackColorSet()
        {
            // Matches the grid's two columns: the check column and the sheet name column.
            const int COLUMN_COUNT = 2;

            try
            {
                // Every row is first reset to the normal colours, and checked rows are then
                // repainted with the system highlight colours. The selection colours equal the
                // normal ones, so the grid's own current-row selection does not change how a row
                // looks; only the check does.
                for (int i = 0; i < this.SheetSelectdataGridView.RowCount; i++)
                {
                    // 色無
                    Color darkColor = SystemColors.ControlText;
                    Color lightColor = SystemColors.Window;

                    for (int column = 0; column < COLUMN_COUNT; column++)
                    {
                        this.SheetSelectdataGridView.Rows[i].Cells[column].Style.ForeColor = darkColor;
                        this.SheetSelectdataGridView.Rows[i].Cells[column].Style.BackColor = lightColor;
                        this.SheetSelectdataGridView.Rows[i].Cells[column].Style.SelectionForeColor = darkColor;
                        this.SheetSelectdataGridView.Rows[i].Cells[column].Style.SelectionBackColor = lightColor;
                    }

                    if ((Boolean)this.SheetSelectdataGridView.Rows[i].Cells[0].Value)
                    {
                        // 色有
                        darkColor = SystemColors.HighlightText;    //highlightのテキスト色
                        lightColor = SystemColors.Highlight;       //反転表示されたテキストの背景色

                        for (int column = 0; column < COLUMN_COUNT; column++)
                        {
                            this.SheetSelectdataGridView.Rows[i].Cells[column].Style.ForeColor = darkColor;
                            this.SheetSelectdataGridView.Rows[i].Cells[column].Style.BackColor = lightColor;
                            this.SheetSelectdataGridView.Rows[i].Cells[column].Style.SelectionForeColor = darkColor;
                            this.SheetSelectdataGridView.Rows[i].Cells[column].Style.SelectionBackColor = lightColor;
                        }
                    }
                }

                // Repaints at once so the new colours show without waiting for the next paint.
                this.SheetSelectdataGridView.Refresh();

            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        /// <summary>
        /// パネル装飾用 角丸の1px枠線
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void noticePanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Panel p = sender as Panel;
                // Only noticePanel is wired to this handler; any other sender draws nothing.
                if (p == null)
                {
                    return;
                }

                int width = 0, height = 0;
                Size size = p.ClientSize;
                // One is subtracted because the last drawable pixel lies at Width-1 and Height-1.
                // For the 750x154 panel this gives 749 and 153, so the top line runs from x 10 to
                // 739.
                width = size.Width - 1;
                height = p.ClientSize.Height - 1;

                // The four straight edges stop 10 pixels short of each corner, where the arcs take
                // over.
                e.Graphics.DrawLine(SystemPens.ControlDark, 10, 0, width - 10, 0);
                e.Graphics.DrawLine(SystemPens.ControlDark, 10, height, width - 10, height);
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 10, 0, height - 10);
                e.Graphics.DrawLine(SystemPens.ControlDark, width, 10, width, height - 10);

                // Each corner arc uses a 20x20 box (radius 10) and a 90-degree sweep, so it meets
                // the straight edges at their 10-pixel insets. GDI+ measures angles clockwise from
                // the positive x axis, so the negative sweeps reach their quarter by turning the
                // other way.
                e.Graphics.DrawArc(SystemPens.ControlDark,               0,           0, 20, 20, 180, 90);
                e.Graphics.DrawArc(SystemPens.ControlDark, width - 20,           0, 20, 20,   0, -90);
                e.Graphics.DrawArc(SystemPens.ControlDark,               0, height - 20, 20, 20, 180, -90);
                e.Graphics.DrawArc(SystemPens.ControlDark, width - 20, height - 20, 20, 20,   0, 90);
            }
            catch (Exception)
            {
                // Drawing errors are swallowed, so a failed paint never shows a message or closes
                // the dialog.
                return;
            }
        }
        #endregion

    }
}
