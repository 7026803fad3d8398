/*
 * Shows a borderless splash image and closes it once, about one second after it appears. The Shown
 * handler starts the timer, and the timer's tick sets acceptClose and closes the window. Until
 * then, FormClosing turns down user close requests.
 */
using System;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// スプラッシュ画面表示クラス
    /// </summary>
    public class UI23_SplashWindow : UI00_PopupBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer closeTimer;

        /// <summary>
        /// False until the timer fires; while it is false, closes the user asks for are cancelled.
        /// </summary>
        private bool acceptClose;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.closeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(450, 0);
            this.topPanel.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 299);
            this.bottomPanel.Size = new System.Drawing.Size(450, 0);
            this.bottomPanel.Visible = false;
            // 
            // centerPanel
            // 
            this.centerPanel.BackgroundImage = LansaNo.AldaVik.Properties.Resources._450_299_r1;
            this.centerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.centerPanel.Location = new System.Drawing.Point(0, 0);
            this.centerPanel.Size = new System.Drawing.Size(450, 299);
            // 
            // closeTimer
            // 
            this.closeTimer.Interval = 1000;
            this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
            // 
            // UI23_SplashWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(450, 299);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UI23_SplashWindow";
            this.Shown += new System.EventHandler(this.UI23_SplashWindow_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UI23_SplashWindow_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI23_SplashWindow()
        {
            InitializeComponent();
            acceptClose = false;
        }

        /// <summary>
        /// ロード完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI23_SplashWindow_Shown(object sender, EventArgs e)
        {
            // The timer starts on Shown rather than in the constructor, so the second is counted
            // from when the image is visible.
            try
            {
                // Splash表示タイマー開始
                closeTimer.Enabled = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 画面クローズは1秒後に行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped before Close so that the tick cannot run a second time
                // while the window is closing.
                closeTimer.Enabled = false;
                acceptClose = true;
                Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 画面クローズ時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI23_SplashWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only a user close (for example Alt+F4) is cancelled early; closes for other
                // reasons, such as a Windows shutdown, still go through.
                if (!acceptClose)
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
