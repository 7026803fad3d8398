/*
 * Office tri-state flag values; msoTrue is -1, as in COM booleans, and msoCTrue is 1.
 */
namespace LansaNo.AldaVik.Office.Core
{
    /// <summary>
    /// オートシェイプの背景色の透明度の有無
    /// </summary>
    public enum MsoTriState
    {
        msoTriStateToggle = -3,

        msoTriStateMixed = -2,

        msoTrue = -1,

        msoFalse = 0,

        msoCTrue = 1
    }
}
