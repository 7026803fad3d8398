/*
 * Final page of the import wizard. It reports that the data import finished and, through
 * ImageLoadSuccess, either confirms the business-card images were loaded or shows a link to start
 * loading them. Clicking the link marks it visited and closes the dialog with OK, the same result
 * as the finish button.
 */
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// データ取り込みの完了
    /// </summary>
    public class UI36_SelectImportWiz6Popup : UI00_PopupBase
    {
        #region プロパティ

        /// <summary>
        /// 名刺画像の取り込みに成功したかどうか
        /// （失敗または画像の指定がないときは、名刺画像の一括変更へのリンクを表示する）
        /// </summary>
        public bool ImageLoadSuccess
        {
            // Write-only: the caller sets it once before showing, and it updates the label text
            // and the link's visibility together.
            set
            {
                if (value)
                {
                    this.imageMessageLabel.Text = "名刺画像の取り込みに成功しました。";
                }
                else
                {
                    this.imageMessageLabel.Text = "名刺画像を取り込む場合は、「名刺画像を取り込む」をクリックして下さい。";
                }
                // The link is hidden exactly when the images were loaded, so it cannot be visited
                // in the success case.
                this.intakeImageLinkLabel.Visible = !value;
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// データ取り込み[完了]ウィンドウを初期化します。
        /// </summary>
        public UI36_SelectImportWiz6Popup()
        {
            // 初期化
            InitializeComponent();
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
        /// Both AcceptButton and CancelButton are finishButton, so Enter and Esc also close the
        /// dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.finishButton = new System.Windows.Forms.Button();
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.imageMessageLabel = new System.Windows.Forms.Label();
            this.intakeImageLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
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
            this.bottomPanel.Controls.Add(this.finishButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 513);
            this.bottomPanel.Size = new System.Drawing.Size(794, 60);
            this.bottomPanel.TabIndex = 2;
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.intakeImageLinkLabel);
            this.centerPanel.Controls.Add(this.imageMessageLabel);
            this.centerPanel.Padding = new System.Windows.Forms.Padding(70, 19, 75, 19);
            this.centerPanel.Size = new System.Drawing.Size(794, 463);
            this.centerPanel.TabIndex = 1;
            // 
            // finishButton
            // 
            this.finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.finishButton.Location = new System.Drawing.Point(660, 19);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(100, 23);
            this.finishButton.TabIndex = 2;
            this.finishButton.Text = "完了(&F)";
            this.finishButton.UseVisualStyleBackColor = true;
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topMessageLabel.Location = new System.Drawing.Point(20, 5);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(754, 40);
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.Text = " データの取り込みが完了しました。";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageMessageLabel
            // 
            this.imageMessageLabel.AutoSize = true;
            this.imageMessageLabel.Location = new System.Drawing.Point(71, 19);
            this.imageMessageLabel.Name = "imageMessageLabel";
            this.imageMessageLabel.Size = new System.Drawing.Size(0, 12);
            this.imageMessageLabel.TabIndex = 0;
            // 
            // intakeImageLinkLabel
            // 
            this.intakeImageLinkLabel.AutoSize = true;
            this.intakeImageLinkLabel.Location = new System.Drawing.Point(71, 47);
            this.intakeImageLinkLabel.Name = "intakeImageLinkLabel";
            this.intakeImageLinkLabel.Size = new System.Drawing.Size(101, 12);
            this.intakeImageLinkLabel.TabIndex = 1;
            this.intakeImageLinkLabel.TabStop = true;
            this.intakeImageLinkLabel.Text = "名刺画像を取り込む";
            this.intakeImageLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.intakeImageLinkLabel_LinkClicked);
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
            this.label2.TabIndex = 3;
            // 
            // UI36_SelectImportWiz6Popup
            // 
            this.AcceptButton = this.finishButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.finishButton;
            this.ClientSize = new System.Drawing.Size(794, 573);
            this.Name = "UI36_SelectImportWiz6Popup";
            this.Text = "データ取り込み：完了";
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.Button finishButton;
        private System.Windows.Forms.Label imageMessageLabel;
        /// <summary>
        /// 名刺画像の一括変更へのリンク（クリックされたかを FN29_ImportFunction が LinkVisited で見る）
        /// </summary>
        internal System.Windows.Forms.LinkLabel intakeImageLinkLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        #endregion
        #endregion

        #region イベント

        /// <summary>
        /// [名刺画像を取り込む]リンクを押下した時の動作
        /// </summary>
        private void intakeImageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 閉じたあとで名刺画像の一括変更を始めさせる
            this.intakeImageLinkLabel.LinkVisited = true;
            // Closes the modal dialog; LinkVisited is set first so it is already true when the
            // dialog returns.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
