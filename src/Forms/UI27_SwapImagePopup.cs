/*
 * Shows one row per given image file so the user can pick, for each file, a name card and its
 * front or back face, then replaces those cards' images when OK is pressed. Load fills the card
 * combo column from the DataManager's UsingList sorted by Number, with an empty first item, so
 * combo item index i maps to nameCardList[i - 1]. Each row's Tag keeps the full path, which both
 * the preview and the swap read. OK may first ask for confirmation, then SwapImages swaps row by
 * row with DataManager events suspended and records all successful swaps as a single history
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.Function.Common;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 名刺画像の一括変更のポップアップクラス。
    /// 画像ファイルごとに差し替える名刺と表面・裏面を選ばせ、OKでまとめて差し替える。
    /// </summary>
    public class UI27_SwapImagePopup : UI00_PopupBase
    {
        #region フィールド

        /// <summary>
        /// 表面の選択肢の文字列。
        /// </summary>
        private const string SurfaceText = "表面";

        /// <summary>
        /// 裏面の選択肢の文字列。
        /// </summary>
        private const string BackText = "裏面";

        /// <summary>
        /// 差し替える画像ファイル（各行のTagにも持たせる）。
        /// </summary>
        private string[] imageFiles;

        /// <summary>
        /// 選択できる名刺（名刺欄の選択肢の2番目以降と同じ順）。
        /// </summary>
        private List<NameCardData> nameCardList;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// UI27_SwapImagePopupの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="imageFiles">差し替える画像ファイル。</param>
        public UI27_SwapImagePopup(string[] imageFiles)
        {
            InitializeComponent();

            // The array is kept as given and only read when Load builds the rows.
            this.imageFiles = imageFiles;
            // Starts empty and is replaced on Load, so SwapImages only finds cards that Load
            // listed.
            this.nameCardList = new List<NameCardData>();
        }

        #endregion

        #region イベント

        /// <summary>
        /// Loadイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void UI27_SwapImagePopup_Load(object sender, EventArgs e)
        {
            try
            {
                // 開いているフォルダの名刺をNo.順に選択肢にする（先頭は「選択しない」）
                this.nameCardList = DataManager.Instance.NameCardTable.UsingList;
                // The sort order must match the order of the combo items added below, because
                // SwapImages maps a chosen item back to a card by position. Example: cards No.3
                // and No.1 give items "", "No.1 …", "No.3 …"; choosing item 2 yields
                // nameCardList[1], which is No.3.
                this.nameCardList.Sort(delegate(NameCardData x, NameCardData y) { return x.Number.CompareTo(y.Number); });

                this.nameCardColumn.Items.Clear();
                // Index 0 is the empty entry that means no card; new rows start on it, so
                // SwapImages skips them unless the user picks a card.
                this.nameCardColumn.Items.Add(string.Empty);
                foreach (NameCardData data in this.nameCardList)
                {
                    // The cell value is this display text, and SwapImages finds the card again
                    // with IndexOf on it. Two cards with identical number, company and name would
                    // give equal texts, and the first one would match.
                    this.nameCardColumn.Items.Add(string.Format("No.{0}　{1}　{2}", data.Number, data.CompanyName, data.Name));
                }

                // 画像ファイルごとに1行
                this.swapImageDataGridView.Rows.Clear();
                foreach (string imageFile in this.imageFiles)
                {
                    // Only the file name is shown; the card cell starts empty and the face cell
                    // starts on SurfaceText, so an untouched face means the front.
                    int rowIndex = this.swapImageDataGridView.Rows.Add(Path.GetFileName(imageFile), string.Empty, SurfaceText);
                    // The full path is stored on the row, separate from the shown name, for the
                    // preview and for FN27_SwapImageFunction.
                    this.swapImageDataGridView.Rows[rowIndex].Tag = imageFile;
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);

                // 閉じる
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// OKボタンクリックイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any combo edit still open so that SwapImages reads the user's latest
                // choices from the cells.
                this.swapImageDataGridView.EndEdit();

                //作成前の確認メッセージを表示しないようにチェックが入っていなければ確認メッセージを表示する
                if (!global::LansaNo.AldaVik.Properties.Settings.Default.DisplayCreateImageMessage)
                {
                    using (UI29_ConfirmCreateImagePopup frmConfirmCreateImage = new UI29_ConfirmCreateImagePopup())
                    {
                        DialogResult dialogResult = frmConfirmCreateImage.ShowDialog(this);
                        if (dialogResult == DialogResult.No || dialogResult == DialogResult.Cancel)
                        {
                            // okButton has DialogResult OK, so without resetting to None the form
                            // would close even though the user declined.
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }

                // Once this returns, the button's OK result closes the form, even when some rows
                // failed and the failure message was shown.
                this.SwapImages();
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);

                // 閉じる
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// swapImageDataGridViewのSelectionChangedイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void swapImageDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // 選択中の行の画像を表示する
            this.ClearPreviewImage();
            try
            {
                // CurrentCell is null when there is no current cell, for example with no rows, and
                // the preview then stays empty.
                DataGridViewCell cell = this.swapImageDataGridView.CurrentCell;
                if (cell != null)
                {
                    // A file that cannot be read throws and is ignored below; the old preview was
                    // already disposed, so the box simply stays blank.
                    this.previewPictureBox.Image = ImageUtility.FromFile(this.swapImageDataGridView.Rows[cell.RowIndex].Tag as string);
                }
            }
            catch (Exception)
            {
                // 読めない画像は表示しない
            }
        }

        /// <summary>
        /// swapImageDataGridViewのCurrentCellDirtyStateChangedイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void swapImageDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // With EditOnEnter, a combo choice otherwise stays uncommitted until the cell is
                // left; committing on each dirty change stores the pick at once.
                if (this.swapImageDataGridView.IsCurrentCellDirty)
                {
                    // 選択の変更を確定させる。
                    this.swapImageDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// swapImageDataGridViewのDataErrorイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void swapImageDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // DataErrorが発生したときは何もしない。
        }

        /// <summary>
        /// FormClosedイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void UI27_SwapImagePopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Frees the last preview image, which the form created itself through
            // ImageUtility.FromFile.
            this.ClearPreviewImage();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 名刺が選ばれた行の画像を差し替え、操作履歴を1件登録する。
        /// </summary>
        private void SwapImages()
        {
            DataManager dataManager = DataManager.Instance;
            // One function instance serves every row; each row still gets its own history object
            // below.
            FN27_SwapImageFunction function = new FN27_SwapImageFunction();
            OperationsHistoryData operations = new OperationsHistoryData();
            // Collects whether any row failed, so that one message is shown after all rows, not
            // one per row.
            bool failed = false;

            //内部イベント抑制
            dataManager.SuspendEvent();
            // The finally block resumes DataManager events even if a swap throws; the exception
            // then reaches the catch in okButton_Click.
            try
            {
                foreach (DataGridViewRow row in this.swapImageDataGridView.Rows)
                {
                    // IndexOf gives 0 for the empty entry and -1 for a value that is not in the
                    // list, such as null; both mean this row is skipped.
                    int index = this.nameCardColumn.Items.IndexOf(row.Cells[this.nameCardColumn.Index].Value);
                    if (index <= 0)
                    {
                        continue;
                    }
                    // Subtracts one to skip the empty entry at item 0.
                    NameCardData data = this.nameCardList[index - 1];
                    // Only an exact match with BackText selects the back; any other value,
                    // including null, swaps the front.
                    bool isBack = (row.Cells[this.faceColumn.Index].Value as string) == BackText;

                    // 1枚ずつ差し替え、成功したものだけ履歴に加える
                    OperationsHistoryData swapOperations = new OperationsHistoryData();
                    // Each swap fills its own history object, so a row that fails adds nothing to
                    // the combined entry, and the remaining rows are still processed.
                    if (function.SwapImage(this.Owner as UI01_MainForm, data, row.Tag as string, isBack, swapOperations) != FunctionResult.Success)
                    {
                        failed = true;
                        continue;
                    }

                    // Before and after states from all successful rows are merged, in row order,
                    // into the single history entry.
                    operations.BeforeList.AddRange(swapOperations.BeforeList);
                    operations.AfterList.AddRange(swapOperations.AfterList);
                }

                //履歴追加
                if (operations.AfterList.Count > 0)
                {
                    // Only added when at least one row succeeded, so pressing OK with no card
                    // chosen, or with every row failing, adds no history.
                    dataManager.OperationsHistoryTable.Add(operations);
                }
            }
            finally
            {
                //イベント抑制解除
                dataManager.ResumeEvent();
            }

            if (failed)
            {
                // Shown after events have resumed, so the DataManager is back to normal while the
                // message is open.
                UI02_MessagePopup.ShowME11_SwapImageFailed(this);
            }
        }

        /// <summary>
        /// 表示中の画像を破棄する。
        /// </summary>
        private void ClearPreviewImage()
        {
            Image image = this.previewPictureBox.Image;
            // The PictureBox is detached before disposing so it never holds or paints a disposed
            // image.
            this.previewPictureBox.Image = null;
            if (image != null)
            {
                image.Dispose();
            }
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.swapImageDataGridView = new System.Windows.Forms.DataGridView();
            this.imageFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameCardColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.faceColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.swapImageDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topMessageLabel);
            this.topPanel.Size = new System.Drawing.Size(714, 30);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 371);
            this.bottomPanel.Size = new System.Drawing.Size(714, 40);
            this.bottomPanel.TabIndex = 2;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.swapImageDataGridView);
            this.centerPanel.Controls.Add(this.previewPictureBox);
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Size = new System.Drawing.Size(714, 341);
            this.centerPanel.TabIndex = 1;
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(674, 20);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = "画像ファイルごとに、差し替える名刺と面を選んでください。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // swapImageDataGridView
            // 
            this.swapImageDataGridView.AllowUserToAddRows = false;
            this.swapImageDataGridView.AllowUserToDeleteRows = false;
            this.swapImageDataGridView.AllowUserToResizeRows = false;
            this.swapImageDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.swapImageDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.swapImageDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageFileColumn,
            this.nameCardColumn,
            this.faceColumn});
            this.swapImageDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.swapImageDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.swapImageDataGridView.Location = new System.Drawing.Point(40, 5);
            this.swapImageDataGridView.MultiSelect = false;
            this.swapImageDataGridView.Name = "swapImageDataGridView";
            this.swapImageDataGridView.RowHeadersVisible = false;
            this.swapImageDataGridView.RowTemplate.Height = 21;
            this.swapImageDataGridView.Size = new System.Drawing.Size(424, 331);
            this.swapImageDataGridView.TabIndex = 0;
            this.swapImageDataGridView.SelectionChanged += new System.EventHandler(this.swapImageDataGridView_SelectionChanged);
            this.swapImageDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.swapImageDataGridView_CurrentCellDirtyStateChanged);
            this.swapImageDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.swapImageDataGridView_DataError);
            // 
            // imageFileColumn
            // 
            this.imageFileColumn.HeaderText = "画像ファイル";
            this.imageFileColumn.Name = "imageFileColumn";
            this.imageFileColumn.ReadOnly = true;
            this.imageFileColumn.Width = 120;
            // 
            // nameCardColumn
            // 
            this.nameCardColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameCardColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.nameCardColumn.HeaderText = "名刺";
            this.nameCardColumn.Name = "nameCardColumn";
            // 
            // faceColumn
            // 
            this.faceColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.faceColumn.HeaderText = "面";
            this.faceColumn.Items.AddRange(new object[] {
            "表面",
            "裏面"});
            this.faceColumn.Name = "faceColumn";
            this.faceColumn.Width = 60;
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.previewPictureBox.Location = new System.Drawing.Point(474, 5);
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.Size = new System.Drawing.Size(200, 331);
            this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.previewPictureBox.TabIndex = 1;
            this.previewPictureBox.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(247, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(367, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // UI27_SwapImagePopup
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(714, 411);
            this.Name = "UI27_SwapImagePopup";
            this.Text = "名刺画像の一括変更";
            this.Load += new System.EventHandler(this.UI27_SwapImagePopup_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UI27_SwapImagePopup_FormClosed);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.swapImageDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.DataGridView swapImageDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn imageFileColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn nameCardColumn;
        /// <summary>
        /// These designer items must equal SurfaceText and BackText, because Load writes
        /// SurfaceText into this cell and SwapImages compares the cell with BackText.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn faceColumn;
        private System.Windows.Forms.PictureBox previewPictureBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        #endregion
    }
}
