#region Imports

using System;

#endregion

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// マイリストファイルに関する定数定義
    /// </summary>
    public static class MyListFileConstants
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String FileName = "mylist.nc";

        /// <summary>
        /// エンコーディングの種類
        /// </summary>
        public const String Encoding = "Shift_JIS";

        /// <summary>
        /// チェックサムのバイト長
        /// </summary>
        public const Int32 CheckSumLength = 2;
    }
}
