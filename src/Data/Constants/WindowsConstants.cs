using System;

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// Windowsメッセージに関する定数定義
    /// </summary>
    public static class WindowsConstants
    {
        /// <summary>
        /// キーダウンメッセージ
        /// </summary>
        public const Int32 WM_KEYDOWN = 0x0100;
    }
}
