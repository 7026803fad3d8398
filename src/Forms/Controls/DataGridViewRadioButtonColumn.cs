/*
 * Defines a check box column whose cells are built from a DataGridViewRadioButtonCell template in
 * place of the inherited check box cell.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// Keeps all inherited check box column behavior except the cell template.
    /// </summary>
    public class DataGridViewRadioButtonColumn : DataGridViewCheckBoxColumn
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataGridViewRadioButtonColumn()
            : base()
        {
            //Cell Templateを作る（継承元のselfをいじる）
            CellTemplate = new DataGridViewRadioButtonCell();
        }
    }
}
