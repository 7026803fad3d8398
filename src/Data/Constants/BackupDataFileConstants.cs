#region Imports

using System;

#endregion

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// バックアップファイルに関する定数定義
    /// </summary>
    public static class BackupDataFileConstants
    {
        /// <summary>
        /// ファイル名最大文字数
        /// </summary>
        public const Int32 FileNameMaxLength = 62;

        /// <summary>
        /// エンコーディングの種類
        /// </summary>
        public const String Encoding = "Shift_JIS";

        /// <summary>
        /// 識別子
        /// </summary>
        public const String Identify = "COPYRIGHT (C) 2010 Group Sense Ltd.";

        /// <summary>
        /// 固定パスワード
        /// </summary>
        public const String InitialPassword = "\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n";

        /// <summary>
        /// すべてのデータのバックアップの種類
        /// </summary>
        public const String BackupTypeNameAll = "すべてのデータ";

        /// <summary>
        /// 活用名刺だけのバックアップの種類
        /// </summary>
        public const String BackupTypeNameUsing = "活用名刺";

        /// <summary>
        /// 倉庫名刺だけのバックアップの種類
        /// </summary>
        public const String BackupTypeNameWarehouse = "倉庫名刺";

        /// <summary>
        /// 会社名選択でのバックアップの種類
        /// </summary>
        public const String BackupTypeNameCompany = "会社名選択";

        /// <summary>
        /// マイリスト選択でのバックアップの種類
        /// </summary>
        public const String BackupTypeNameMyList = "マイリスト選択";

        /// <summary>
        /// 名刺選択でのバックアップの種類
        /// </summary>
        public const String BackupTypeNameSelect = "選択名刺";

        /// <summary>
        /// すべてのデータでのユーザが指定したバックアップ名の接頭辞
        /// </summary>
        public const String BackupTypePrefixAll = "全データ";

        /// <summary>
        /// 活用のユーザが指定したバックアップ名の接頭辞
        /// </summary>
        public const String BackupTypePrefixUsing = "活用";

        /// <summary>
        /// 倉庫でのユーザが指定したバックアップ名の接頭辞
        /// </summary>
        public const String BackupTypePrefixWarehouse = "倉庫";

        /// <summary>
        /// 会社名複数選択でのユーザが指定したバックアップ名の接頭辞
        /// </summary>
        public const String BackupTypePrefixCompanyMulti = "会社";

        /// <summary>
        /// 選択でのユーザが指定したバックアップ名の接頭辞
        /// </summary>
        public const String BackupTypePrefixSelect = "選択";

        /// <summary>
        /// 作成日時の書式
        /// </summary>
        public const String MakingDateFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// 作成日時のファイル名用の書式
        /// </summary>
        public const String FileNameDateFormat = "‘yy年MM月dd日HH：mm：ss";

        /// <summary>
        /// 識別子格納添字
        /// </summary>
        public const Int32 IdentifyIndex = 0;

        /// <summary>
        /// 識別子格納バイト長
        /// </summary>
        public const Int32 IdentifyLength = 50;

        /// <summary>
        /// パスワード格納添字
        /// </summary>
        public const Int32 PasswordIndex = 50;

        /// <summary>
        /// パスワード格納バイト長
        /// </summary>
        public const Int32 PasswordLength = 17;

        /// <summary>
        /// 種類格納添字
        /// </summary>
        public const Int32 TypeIndex = 67;

        /// <summary>
        /// 種類格納バイト長
        /// </summary>
        public const Int32 TypeLength = 20;

        /// <summary>
        /// バックアップ名の接頭辞格納添字
        /// </summary>
        public const Int32 PrefixIndex = 87;

        /// <summary>
        /// バックアップ名の接頭辞格納バイト長
        /// </summary>
        public const Int32 PrefixLength = 150;

        /// <summary>
        /// 作成日時格納添字
        /// </summary>
        public const Int32 MakingDateIndex = 237;

        /// <summary>
        /// 作成日時格納バイト長
        /// </summary>
        public const Int32 MakingDateLength = 31;

        /// <summary>
        /// 展開時のデータサイズ格納添字
        /// </summary>
        public const Int32 OriginalSizeIndex = 268;

        /// <summary>
        /// 展開時のデータサイズ格納バイト長
        /// </summary>
        public const Int32 OriginalSizeLength = sizeof(Int32);

        /// <summary>
        /// 圧縮時のデータサイズ格納添字
        /// </summary>
        public const Int32 CompressedSizeIndex = 272;

        /// <summary>
        /// 圧縮時のデータサイズ格納バイト長
        /// </summary>
        public const Int32 CompressedSizeLength = sizeof(Int32);

        /// <summary>
        /// バックアップデータ＜名刺＞の名刺数格納添字
        /// </summary>
        public const Int32 TotalCardCountIndex = 276;

        /// <summary>
        /// バックアップデータ＜名刺＞の名刺数格納バイト長
        /// </summary>
        public const Int32 TotalCardCountLength = sizeof(Int32);

        /// <summary>
        /// 圧縮データ容量テーブル格納添字
        /// </summary>
        public const Int32 SizeTableIndex = 280;

        /// <summary>
        /// 圧縮データ容量テーブル要素のバイト長
        /// </summary>
        public const Int32 SizeTableElementLength = sizeof(Int32);

        /// <summary>
        /// バックアッファイルを開くことができるファイル一時保存最大数
        /// </summary>
        public const Int32 sameBackupDataFileOpenMaxCount = 999;
    }

    /// <summary>
    /// データ
    /// </summary>
    public enum DataKind
    {
        /// <summary>
        /// 名刺
        /// </summary>
        NameCard,
        /// <summary>
        /// 自動集計
        /// </summary>
        Bookmark,
        /// <summary>
        /// マイリスト
        /// </summary>
        MyList
    }
}
