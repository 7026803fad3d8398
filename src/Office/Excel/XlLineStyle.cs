/*
 * Excel border line styles (XlLineStyle); xlContinuous is a solid line.
 */
namespace LansaNo.AldaVik.Office.Excel
{
    /// <summary>
    /// 罫線の種類
    /// </summary>
    public enum XlLineStyle
    {
        xlContinuous = 1
    }
}
