#region Imports

using System;

#endregion

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// 自動集計ファイルに関する定数定義
    /// </summary>
    public static class BookmarkFileConstants
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String FileName = "bookmark.nc";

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
