/*
 * Defines a grid column whose cells are cloned from a DataGridViewChaosCell template, so each row
 * in this column gets that cell type.
 */
using System.Windows.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
    public class DataGridViewChaosColumn : DataGridViewColumn
    {
        /// <summary>
        /// DataGridViewChaosColumn クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DataGridViewChaosColumn()
        {
            // セルテンプレートとして DataGridViewChaosCell を設定する。
            this.CellTemplate = new DataGridViewChaosCell();
        }
    }
}
