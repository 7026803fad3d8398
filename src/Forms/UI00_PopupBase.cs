/*
 * Base popup that lays out a top, a fill center and a bottom panel, each with padding. Derived
 * dialogs put their controls on these protected panels. The window is a fixed dialog without
 * minimize or maximize boxes, kept out of the taskbar and centered on its parent.
 */
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// ポップアップ画面の基底クラスです。
    /// 上部・中央・下部の3つのパネルを持ちます。
    /// </summary>
    public class UI00_PopupBase : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 上部パネル
        /// </summary>
        protected System.Windows.Forms.Panel topPanel;

        /// <summary>
        /// 中央パネル
        /// </summary>
        protected System.Windows.Forms.Panel centerPanel;

        /// <summary>
        /// 下部パネル
        /// </summary>
        protected System.Windows.Forms.Panel bottomPanel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI00_PopupBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and it may be null
            // when no components were created.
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
            this.topPanel = new System.Windows.Forms.Panel();
            this.centerPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.topPanel.Size = new System.Drawing.Size(314, 30);
            this.topPanel.TabIndex = 0;
            // 
            // centerPanel
            // 
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.Location = new System.Drawing.Point(0, 30);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Padding = new System.Windows.Forms.Padding(40, 5, 40, 5);
            this.centerPanel.Size = new System.Drawing.Size(314, 106);
            this.centerPanel.TabIndex = 1;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 136);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.bottomPanel.Size = new System.Drawing.Size(314, 40);
            this.bottomPanel.TabIndex = 2;
            // 
            // UI00_PopupBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 176);
            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI00_PopupBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = CommonConstants.ApplicationName;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
