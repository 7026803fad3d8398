/*
 * Excel save formats: 56 is legacy .xls and 51 is .xlsx.
 */
namespace LansaNo.AldaVik.Office.Excel
{
    /// <summary>
    /// ファイル形式
    /// </summary>
    public enum XlFileFormat
    {
        xlExcel8 = 56,

        xlOpenXMLWorkbook = 51
    }
}
