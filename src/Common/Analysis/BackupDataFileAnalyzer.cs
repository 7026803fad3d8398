using System;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Common.Analysis
{
    /// <summary>
    /// バックアップデータファイルの解析に関する値を提供するクラス。
    /// </summary>
    public static class BackupDataFileAnalyzer
    {
        /// <summary>
        /// パスワード未設定のバックアップデータファイルに書き込まれているパスワード。
        /// </summary>
        public const String DefaultPassword = BackupDataFileConstants.InitialPassword;
    }
}
