namespace LansaNo.AldaVik.Forms
{
    partial class UI35_SelectImportWiz5Popup
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.message1Label = new System.Windows.Forms.Label();
            this.message2Label = new System.Windows.Forms.Label();
            this.message3Label = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.label1);
            this.topPanel.Controls.Add(this.message1Label);
            this.topPanel.Size = new System.Drawing.Size(794, 50);
            this.topPanel.UseWaitCursor = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.label3);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.BackButton);
            this.bottomPanel.Controls.Add(this.NextButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 513);
            this.bottomPanel.Size = new System.Drawing.Size(794, 60);
            this.bottomPanel.TabIndex = 2;
            this.bottomPanel.UseWaitCursor = true;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.progressBar);
            this.centerPanel.Controls.Add(this.message3Label);
            this.centerPanel.Controls.Add(this.message2Label);
            this.centerPanel.Size = new System.Drawing.Size(794, 463);
            this.centerPanel.TabIndex = 1;
            this.centerPanel.UseWaitCursor = true;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(40, 45);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(714, 23);
            this.progressBar.TabIndex = 2;
            this.progressBar.UseWaitCursor = true;
            // 
            // message1Label
            // 
            this.message1Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.message1Label.Location = new System.Drawing.Point(20, 5);
            this.message1Label.Name = "message1Label";
            this.message1Label.Size = new System.Drawing.Size(754, 40);
            this.message1Label.TabIndex = 0;
            this.message1Label.Text = "データ取り込み中...";
            this.message1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message1Label.UseWaitCursor = true;
            // 
            // message2Label
            // 
            this.message2Label.Dock = System.Windows.Forms.DockStyle.Top;
            this.message2Label.Location = new System.Drawing.Point(40, 5);
            this.message2Label.Name = "message2Label";
            this.message2Label.Size = new System.Drawing.Size(714, 20);
            this.message2Label.TabIndex = 0;
            this.message2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message2Label.UseWaitCursor = true;
            // 
            // message3Label
            // 
            this.message3Label.Dock = System.Windows.Forms.DockStyle.Top;
            this.message3Label.Location = new System.Drawing.Point(40, 25);
            this.message3Label.Name = "message3Label";
            this.message3Label.Size = new System.Drawing.Size(714, 20);
            this.message3Label.TabIndex = 1;
            this.message3Label.Text = "残り時間を計算中．．．";
            this.message3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message3Label.UseWaitCursor = true;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(660, 19);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "キャンセル(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.UseWaitCursor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.BackButton.Enabled = false;
            this.BackButton.Location = new System.Drawing.Point(420, 19);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 23);
            this.BackButton.TabIndex = 8;
            this.BackButton.Text = "戻る(&B)";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.UseWaitCursor = true;
            // 
            // NextButton
            // 
            this.NextButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.NextButton.Enabled = false;
            this.NextButton.Location = new System.Drawing.Point(540, 19);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(100, 23);
            this.NextButton.TabIndex = 9;
            this.NextButton.Text = "次へ(&N)";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(20, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(754, 1);
            this.label1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(20, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(754, 1);
            this.label3.TabIndex = 11;
            // 
            // UI35_SelectImportWiz5Popup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(794, 573);
            this.Name = "UI35_SelectImportWiz5Popup";
            this.Text = "データ取り込み：取り込み中...";
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.UI35_SelectImportWiz5Popup_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UI35_SelectImportWiz5Popup_FormClosing);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label message1Label;
        private System.Windows.Forms.Label message3Label;
        private System.Windows.Forms.Label message2Label;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;

    }
}
