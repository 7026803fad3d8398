/*
 * Excel vertical alignment values (XlVAlign); xlVAlignCenter is -4108.
 */
namespace LansaNo.AldaVik.Office.Excel
{
    /// <summary>
    /// セルの垂直方向の配置
    /// </summary>
    public enum VAlign
    {
        xlVAlignCenter = -4108
    }
}
