namespace LansaNo.AldaVik.Forms
{
    partial class UI24_ProgressPopup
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.message1Label = new System.Windows.Forms.Label();
            this.message2Label = new System.Windows.Forms.Label();
            this.message3Label = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.topPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.message1Label);
            this.topPanel.Size = new System.Drawing.Size(429, 30);
            this.topPanel.UseWaitCursor = true;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 108);
            this.bottomPanel.Size = new System.Drawing.Size(429, 5);
            this.bottomPanel.TabIndex = 2;
            this.bottomPanel.UseWaitCursor = true;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.progressBar);
            this.centerPanel.Controls.Add(this.message3Label);
            this.centerPanel.Controls.Add(this.message2Label);
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Size = new System.Drawing.Size(429, 78);
            this.centerPanel.TabIndex = 1;
            this.centerPanel.UseWaitCursor = true;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(40, 45);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(349, 23);
            this.progressBar.TabIndex = 2;
            this.progressBar.UseWaitCursor = true;
            // 
            // message1Label
            // 
            this.message1Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.message1Label.Location = new System.Drawing.Point(20, 5);
            this.message1Label.Name = "message1Label";
            this.message1Label.Size = new System.Drawing.Size(389, 20);
            this.message1Label.TabIndex = 0;
            this.message1Label.Text = "要求された処理を実行中です。";
            this.message1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message1Label.UseWaitCursor = true;
            // 
            // message2Label
            // 
            this.message2Label.Dock = System.Windows.Forms.DockStyle.Top;
            this.message2Label.Location = new System.Drawing.Point(40, 5);
            this.message2Label.Name = "message2Label";
            this.message2Label.Size = new System.Drawing.Size(349, 20);
            this.message2Label.TabIndex = 0;
            this.message2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message2Label.UseWaitCursor = true;
            // 
            // message3Label
            // 
            this.message3Label.Dock = System.Windows.Forms.DockStyle.Top;
            this.message3Label.Location = new System.Drawing.Point(40, 25);
            this.message3Label.Name = "message3Label";
            this.message3Label.Size = new System.Drawing.Size(349, 20);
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
            // UI24_ProgressPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(429, 113);
            this.Name = "UI24_ProgressPopup";
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.UI24_ProgressPopup_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UI24_ProgressPopup_FormClosing);
            this.topPanel.ResumeLayout(false);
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
    }
}
