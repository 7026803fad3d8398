#region Imports

using System;

#endregion

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// パスワードファイルに関する定数定義
    /// </summary>
    public static class PasswordFileConstants
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        public const String FileName = "PITREC_password.nc";

        /// <summary>
        /// ファイル名
        /// </summary>
        public const String MasterFileName = "PITREC_Master_password.nc";

        /// <summary>
        /// エンコーディングの種類
        /// </summary>
        public const String Encoding = "Shift_JIS";

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public const Int32 FileSize = 1024;

        /// <summary>
        /// 起動パスワード書き込みデータ格納先開始添字
        /// </summary>
        public const Int32 DataPositionStartIndex = 16;
    }
}
