using System;
using System.Drawing;

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// 共通定義
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>最小日付</summary>
        public static readonly DateTime MinDate = new DateTime(1975, 1, 1, 0, 0, 0);

        /// <summary>最大日付</summary>
        public static readonly DateTime MaxDate = new DateTime(2050, 12, 31, 23, 59, 59);

        /// <summary>シリアル番号の正規表現</summary>
        public const string SerialNumberPattern = @"^N10[A-M][0-9]{7}$";

        /// <summary>製品名名称</summary>
        public const string ApplicationName = "PITREC on PC";

        /// <summary>入力日時表示書式</summary>
        public const string DateFormat = "yyyy年MM月dd日\u3000HH：mm：ss";
        /// <summary>シリアル番号桁数</summary>
        public const int SerialNumberLength = 11;

        /// <summary>CSVファイルの拡張子</summary>
        public const string CsvFileExtension = ".csv";

        /// <summary>Excelファイルの拡張子</summary>
        public const string ExcelFileExtension = ".xls";

        /// <summary>パスワード最小桁数</summary>
        public const int PasswordMinLength = 4;

        /// <summary>パスワード最大桁数</summary>
        public const int PasswordMaxLength = 16;

        /// <summary>パスワードの正規表現</summary>
        public const string RegexPatternPassword = @"^[0-9]{4,16}$";

        /// <summary>名刺最大保存件数</summary>
        public const int NameCardSaveMaxCount = 9999;

        /// <summary>マイリスト最大保存件数</summary>
        public const int MyListSaveMaxCount = 120;

        /// <summary>しおり最大保存件数</summary>
        public const int BookmarkSaveMaxCount = 120;

        /// <summary>操作履歴保存件数</summary>
        public const int OperationsHistoryMaxCount = 90;

        /// <summary>名刺最大表示件数</summary>
        public const int NameCardMaxDisplayCount = 32768;

        /// <summary>しおり最大表示件数</summary>
        public const int BookmarkMaxDisplayCount = 9999;

        /// <summary>マイリスト最大表示件数</summary>
        public const int MyListMaxDisplayCount = 9999;

        /// <summary>会社名文字数</summary>
        public const int CompanyNameLength = 48;

        /// <summary>会社名ふりがな文字数</summary>
        public const int CompanyNameKanaLength = 48;

        /// <summary>氏名文字数</summary>
        public const int NameLength = 48;

        /// <summary>氏名ふりがな文字数</summary>
        public const int NameKanaLength = 48;

        /// <summary>マイリストー文字数</summary>
        public const int MyListLength = 48;

        /// <summary>しおり文字数</summary>
        public const int BookmarkLength = 48;

        /// <summary>メモ文字数</summary>
        public const int MemoLength = 400;

        /// <summary>基準年</summary>
        public const int BaseYear = 1900;

        /// <summary>有効フラグオン</summary>
        public const int OnMark = 1;

        /// <summary>有効フラグオフ</summary>
        public const int OffMark = 0;

        /// <summary>スターマークオン</summary>
        public const string StarMarkOnString = "★";

        /// <summary>スターマークオフ</summary>
        public const string StarMarkOffString = "";

        /// <summary>倉庫フラグオン</summary>
        public const string WarehouseMarkOnString = "倉庫";

        /// <summary>倉庫フラグオフ</summary>
        public const string WarehouseMarkOffString = "活用";

        /// <summary>背景画像フラグオン</summary>
        public const string BackImageMarkOnString = "有り";

        /// <summary>背景画像フラグオフ</summary>
        public const string BackImageMarkOffString = "無し";

        /// <summary>背景画像赤</summary>
        public static readonly Color DummyImageBackgroundRed = Color.FromArgb(231, 000, 000);

        /// <summary>背景画像緑</summary>
        public static readonly Color DummyImageBackgroundGreen = Color.FromArgb(000, 191, 000);

        /// <summary>背景画像青</summary>
        public static readonly Color DummyImageBackgroundBlue = Color.FromArgb(000, 000, 191);

        /// <summary>取込データ最大数</summary>
        public const int ImportDataMaxCount = 9999;        
    }
}
