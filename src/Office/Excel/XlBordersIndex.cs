/*
 * Excel border positions of a range (XlBordersIndex).
 */
namespace LansaNo.AldaVik.Office.Excel
{
    /// <summary>
    /// 罫線の位置
    /// </summary>
    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,

        xlEdgeTop = 8,

        xlEdgeBottom = 9,

        xlEdgeRight = 10,

        xlInsideVertical = 11,

        xlInsideHorizontal = 12
    }
}
