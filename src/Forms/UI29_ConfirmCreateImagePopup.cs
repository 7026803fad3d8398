/*
 * A modal Yes/No popup, built on UI00_PopupBase, warns that changing an image deletes the original
 * for good. Its checkbox is bound two-way to the DisplayCreateImageMessage setting. Load sets the
 * system question icon and Shown plays the question sound. FormClosed then either saves the
 * settings or resets the checkbox, depending on DialogResult.
 */
using System;
using System.Media;
using System.Windows.Forms;
using System.Drawing;
using Dlg = System.Windows.Forms;
using Rs = LansaNo.AldaVik.Properties.Resources;


namespace LansaNo.AldaVik.Forms
{
    public class UI29_ConfirmCreateImagePopup : UI00_PopupBase
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label topMessageLabel;
        private System.Windows.Forms.CheckBox notDisplayCheckBox;
        private System.Windows.Forms.Button noButton;
        private System.Windows.Forms.Button yesButton;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Panel iconPanel;
        #endregion

        #region Constructor
        public UI29_ConfirmCreateImagePopup()
        {
            InitializeComponent();
        }
        #endregion

        #region EventHandler
        #region Frame
        #region Load
        /// <summary>
        /// Handles the Load event of the ConfirmCreateImagePopup control.
        /// </summary>
        private void ConfirmCreateImagePopup_Load(object sender, EventArgs e)
        {
            // The icon is only decoration, so a failure here is ignored and the popup still opens
            // without it.
            try
            {
                // アイコンを表示
                this.iconPictureBox.Image = SystemIcons.Question.ToBitmap();
            }
            catch (Exception) { }
        }
        #endregion

        #region FormClosed
        /// <summary>
        /// Handles the FormClosed event of the UI29_ConfirmCreateImagePopup control.
        /// </summary>
        private void UI29_ConfirmCreateImagePopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Yes and No results both save, keeping whatever the OnPropertyChanged binding already
            // wrote. A Cancel or None result clears the checkbox, which the binding writes back to
            // the setting without saving it.
            try
            {
                // メッセージの表示/非表示の設定
                if (this.DialogResult == Dlg.DialogResult.Cancel || this.DialogResult == Dlg.DialogResult.None)
                {
                    // キャンセルの場合は、設定変更を元に戻す
                    this.notDisplayCheckBox.Checked = false;

                }
                else
                {
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception)
            {
                // After the error message, the result becomes Cancel, so the caller does not see a
                // confirmation.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        #region Shown
        /// <summary>
        /// Handles the Shown event of the ConfirmCreateImagePopup control.
        /// </summary>
        private void UI29_ConfirmCreateImagePopup_Shown(object sender, EventArgs e)
        {
            try
            {
                // メッセージ音を鳴らす
                SystemSounds.Question.Play();
            }
            catch (Exception) { }
        }
        #endregion
        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The Yes and No buttons go into the inherited bottomPanel, and the inherited centerPanel
        /// is hidden. Enter maps to Yes and Escape to No, because noButton is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.topMessageLabel = new System.Windows.Forms.Label();
            this.notDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.yesButton = new System.Windows.Forms.Button();
            this.noButton = new System.Windows.Forms.Button();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.iconPanel = new System.Windows.Forms.Panel();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.iconPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.Size = new System.Drawing.Size(465, 10);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.noButton);
            this.bottomPanel.Controls.Add(this.yesButton);
            this.bottomPanel.Location = new System.Drawing.Point(0, 96);
            this.bottomPanel.Size = new System.Drawing.Size(465, 40);
            this.bottomPanel.TabIndex = 0;
            // 
            // centerPanel
            // 
            this.centerPanel.AutoSize = true;
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.centerPanel.Location = new System.Drawing.Point(0, 0);
            this.centerPanel.Size = new System.Drawing.Size(523, 10);
            this.centerPanel.TabIndex = 5;
            this.centerPanel.Visible = false;
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.AutoSize = true;
            this.topMessageLabel.Location = new System.Drawing.Point(67, 12);
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.Size = new System.Drawing.Size(353, 36);
            this.topMessageLabel.TabIndex = 3;
            this.topMessageLabel.Text = "注意\u3000画像の変更を行うと、もとの画像は削除されます。\r\n\r\n削除された画像は、復元することはできません。変更しますか？";
            this.topMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // notDisplayCheckBox
            // 
            this.notDisplayCheckBox.AutoSize = true;
            this.notDisplayCheckBox.Checked = global::LansaNo.AldaVik.Properties.Settings.Default.DisplayCreateImageMessage;
            this.notDisplayCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LansaNo.AldaVik.Properties.Settings.Default, "DisplayCreateImageMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.notDisplayCheckBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.notDisplayCheckBox.Location = new System.Drawing.Point(0, 80);
            this.notDisplayCheckBox.Name = "notDisplayCheckBox";
            this.notDisplayCheckBox.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.notDisplayCheckBox.Size = new System.Drawing.Size(465, 16);
            this.notDisplayCheckBox.TabIndex = 1;
            this.notDisplayCheckBox.Text = "今後このメッセージを表示しない(&D)";
            this.notDisplayCheckBox.UseVisualStyleBackColor = true;
            // 
            // yesButton
            // 
            this.yesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.yesButton.Location = new System.Drawing.Point(118, 9);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new System.Drawing.Size(100, 23);
            this.yesButton.TabIndex = 0;
            this.yesButton.Text = "はい(&Y)";
            this.yesButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            this.noButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.noButton.Location = new System.Drawing.Point(238, 9);
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(100, 23);
            this.noButton.TabIndex = 1;
            this.noButton.Text = "いいえ(&N)";
            this.noButton.UseVisualStyleBackColor = true;
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Location = new System.Drawing.Point(20, 15);
            this.iconPictureBox.MaximumSize = new System.Drawing.Size(32, 32);
            this.iconPictureBox.MinimumSize = new System.Drawing.Size(32, 32);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.iconPictureBox.TabIndex = 8;
            this.iconPictureBox.TabStop = false;
            // 
            // iconPanel
            // 
            this.iconPanel.AutoSize = true;
            this.iconPanel.Controls.Add(this.iconPictureBox);
            this.iconPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconPanel.Location = new System.Drawing.Point(0, 10);
            this.iconPanel.Name = "iconPanel";
            this.iconPanel.Padding = new System.Windows.Forms.Padding(20, 20, 10, 20);
            this.iconPanel.Size = new System.Drawing.Size(65, 70);
            this.iconPanel.TabIndex = 4;
            // 
            // UI29_ConfirmCreateImagePopup
            // 
            this.AcceptButton = this.yesButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoSize = true;
            this.CancelButton = this.noButton;
            this.ClientSize = new System.Drawing.Size(465, 136);
            this.Controls.Add(this.iconPanel);
            this.Controls.Add(this.notDisplayCheckBox);
            this.Controls.Add(this.topMessageLabel);
            this.Name = "UI29_ConfirmCreateImagePopup";
            this.Load += new System.EventHandler(this.ConfirmCreateImagePopup_Load);
            this.Shown += new System.EventHandler(this.UI29_ConfirmCreateImagePopup_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UI29_ConfirmCreateImagePopup_FormClosed);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.centerPanel, 0);
            this.Controls.SetChildIndex(this.topMessageLabel, 0);
            this.Controls.SetChildIndex(this.notDisplayCheckBox, 0);
            this.Controls.SetChildIndex(this.iconPanel, 0);
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.iconPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
