/*
 * Shows a modal question popup saying the chosen folder's name cannot be used and asking whether
 * to browse for a folder again, with Yes, No and Cancel buttons. The caller sets FolderName before
 * showing the form and reads DialogResult afterward. A checkbox is bound to the
 * DisplayNotUsableFolderMessage setting, which is saved only when the user answers Yes or No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using LansaNo.AldaVik.Properties;

namespace LansaNo.AldaVik.Forms
{
    public class UI21_ConfirmNotUsableFolderPopup : UI00_PopupBase
    {
        private IContainer components;
        private Label topMessageLabel;
        private CheckBox notDisplayCheckBox;
        private Button cancelButton;
        private Button noButton;
        private Button yesButton;
        private PictureBox iconPictureBox;
        private Panel iconPanel;

        public UI21_ConfirmNotUsableFolderPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Until this is set, the label still shows the raw {0} placeholder from
        /// InitializeComponent, so set it before showing the form. The name is passed as a format
        /// argument, so braces in it are not parsed.
        /// </summary>
        public string FolderName
        {
            set
            {
                string message = "選択したフォルダの名称“ {0} ”では、\r\n" + "\r\n" + "ピットレックでは使用できません。\r\n" + "\r\n"
                    + "ピットレックで使用する場合は、フォルダ名称を“ PITREC ”とする必要があります。\r\n" + "\r\n"
                    + "フォルダの参照を再度実行しますか？";
                message = string.Format(message, value);
                topMessageLabel.Text = message;
            }
        }

        /// <summary>
        /// Any failure to get the icon is ignored, so the popup still opens without an image.
        /// </summary>
        private void ConfirmNotUsableFolderPopup_Load(object sender, EventArgs e)
        {
            try
            {
                iconPictureBox.Image = SystemIcons.Question.ToBitmap();
            }
            catch (Exception)
            {
            }
        }

        private void UI21_ConfirmNotUsableFolderPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Because the binding uses OnPropertyChanged, unchecking here also writes false to the
            // in-memory setting but does not save it. Esc counts as Cancel, since CancelButton is
            // cancelButton.
            try
            {
                // 接続先フォルダの確認ポップアップ
                //   「キャンセル」および未選択時：キャンセル動作
                //   それ以外                    ：決定動作
                if ((DialogResult == DialogResult.Cancel) ||
                    (DialogResult == DialogResult.None))
                {
                    // 次回表示しないチェックボックスにチェックを付けない
                    notDisplayCheckBox.Checked = false;
                }
                else
                {
                    Settings.Default.Save();
                }
            }
            catch (Exception)
            {
                // On error the caller sees Cancel instead of Yes or No.
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = DialogResult.Cancel;
            }
        }

        private void UI21_ConfirmNotUsableFolderPopup_Shown(object sender, System.EventArgs e)
        {
            try
            {
                System.Media.SystemSounds.Question.Play();
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Child indexes are reset at the end so that docking lays out the icon panel, checkbox and
        /// label in a fixed order.
        /// </summary>
        private void InitializeComponent()
        {
            topMessageLabel = new Label();
            notDisplayCheckBox = new CheckBox();
            yesButton = new Button();
            noButton = new Button();
            cancelButton = new Button();
            iconPictureBox = new PictureBox();
            iconPanel = new Panel();
            bottomPanel.SuspendLayout();
            ((ISupportInitialize)iconPictureBox).BeginInit();
            iconPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.AutoSize = true;
            topPanel.Size = new Size(567, 10);
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(cancelButton);
            bottomPanel.Controls.Add(noButton);
            bottomPanel.Controls.Add(yesButton);
            bottomPanel.Location = new Point(0, 143);
            bottomPanel.Size = new Size(567, 40);
            bottomPanel.TabIndex = 0;
            // 
            // centerPanel
            // 
            centerPanel.AutoSize = true;
            centerPanel.Dock = DockStyle.None;
            centerPanel.Location = new Point(0, 0);
            centerPanel.Size = new Size(523, 10);
            centerPanel.TabIndex = 5;
            centerPanel.Visible = false;
            // 
            // topMessageLabel
            // 
            topMessageLabel.AutoSize = true;
            topMessageLabel.Location = new Point(67, 12);
            topMessageLabel.Name = "topMessageLabel";
            topMessageLabel.Size = new Size(473, 84);
            topMessageLabel.TabIndex = 3;
            topMessageLabel.Text = "選択したフォルダの名称“ {0} ”では、\r\n\r\nピットレックでは使用できません。\r\n\r\nピットレックで使用する場合は、フォルダ名称を“ PITREC ”とする必要があります。\r\n\r\nフォルダの参照を再度実行しますか？";
            topMessageLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // notDisplayCheckBox
            // 
            notDisplayCheckBox.AutoSize = true;
            notDisplayCheckBox.Checked = Settings.Default.DisplayNotUsableFolderMessage;
            notDisplayCheckBox.DataBindings.Add(new Binding("Checked", Settings.Default, "DisplayNotUsableFolderMessage", true, DataSourceUpdateMode.OnPropertyChanged));
            notDisplayCheckBox.Dock = DockStyle.Bottom;
            notDisplayCheckBox.Location = new Point(0, 127);
            notDisplayCheckBox.Name = "notDisplayCheckBox";
            notDisplayCheckBox.Padding = new Padding(40, 0, 0, 0);
            notDisplayCheckBox.Size = new Size(567, 16);
            notDisplayCheckBox.TabIndex = 1;
            notDisplayCheckBox.Text = "今後このメッセージを表示しない(&D)";
            notDisplayCheckBox.UseVisualStyleBackColor = true;
            // 
            // yesButton
            // 
            yesButton.Anchor = AnchorStyles.Bottom;
            yesButton.DialogResult = DialogResult.Yes;
            yesButton.Location = new Point(113, 9);
            yesButton.Name = "yesButton";
            yesButton.Size = new Size(100, 23);
            yesButton.TabIndex = 0;
            yesButton.Text = "はい(&Y)";
            yesButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            noButton.Anchor = AnchorStyles.Bottom;
            noButton.DialogResult = DialogResult.No;
            noButton.Location = new Point(233, 9);
            noButton.Name = "noButton";
            noButton.Size = new Size(100, 23);
            noButton.TabIndex = 1;
            noButton.Text = "いいえ(&N)";
            noButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(353, 9);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(100, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "キャンセル";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // iconPictureBox
            // 
            iconPictureBox.Location = new Point(20, 15);
            iconPictureBox.MaximumSize = new Size(32, 32);
            iconPictureBox.MinimumSize = new Size(32, 32);
            iconPictureBox.Name = "iconPictureBox";
            iconPictureBox.Size = new Size(32, 32);
            iconPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            iconPictureBox.TabIndex = 8;
            iconPictureBox.TabStop = false;
            // 
            // iconPanel
            // 
            iconPanel.AutoSize = true;
            iconPanel.Controls.Add(iconPictureBox);
            iconPanel.Dock = DockStyle.Left;
            iconPanel.Location = new Point(0, 10);
            iconPanel.Name = "iconPanel";
            iconPanel.Padding = new Padding(20, 20, 10, 20);
            iconPanel.Size = new Size(65, 117);
            iconPanel.TabIndex = 4;
            // 
            // UI21_ConfirmNotUsableFolderPopup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoSize = true;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(567, 183);
            this.Controls.Add(iconPanel);
            this.Controls.Add(notDisplayCheckBox);
            this.Controls.Add(topMessageLabel);
            this.Name = "UI21_ConfirmNotUsableFolderPopup";
            this.Load += new EventHandler(ConfirmNotUsableFolderPopup_Load);
            this.Shown += new EventHandler(UI21_ConfirmNotUsableFolderPopup_Shown);
            this.FormClosed += new FormClosedEventHandler(UI21_ConfirmNotUsableFolderPopup_FormClosed);
            this.Controls.SetChildIndex(topPanel, 0);
            this.Controls.SetChildIndex(bottomPanel, 0);
            this.Controls.SetChildIndex(centerPanel, 0);
            this.Controls.SetChildIndex(topMessageLabel, 0);
            this.Controls.SetChildIndex(notDisplayCheckBox, 0);
            this.Controls.SetChildIndex(iconPanel, 0);
            bottomPanel.ResumeLayout(false);
            ((ISupportInitialize)iconPictureBox).EndInit();
            iconPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
