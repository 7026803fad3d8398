/*
 * Base main window that sets the shared font, scaling and application title, with no controls of
 * its own, for derived forms.
 */
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// メイン画面の基底クラスです。
    /// </summary>
    public class UI00_FormBase : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI00_FormBase()
        {
            InitializeComponent();
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UI00_FormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "UI00_FormBase";
            this.Text = CommonConstants.ApplicationName;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
