#region Imports

using System;

#endregion

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// 名刺データファイルに関する定数定義
    /// </summary>
    public static class NameCardFileConstants
    {
        /// <summary>
        /// エンコーディングの種類
        /// </summary>
        public const String Encoding = "Shift_JIS";

        /// <summary>
        /// 通し番号 格納添字
        /// </summary>
        public const Int32 SerialNumberIndex = 0;

        /// <summary>
        /// メモ管理番号 格納添字
        /// </summary>
        public const Int32 MemoNumberIndex = 12;

        /// <summary>
        /// メモ管理番号 格納バイト長
        /// </summary>
        public const Int32 MemoNumberLength = 2;

        /// <summary>
        /// マイリスト数 格納添字
        /// </summary>
        public const Int32 MyListCountIndex = 14;

        /// <summary>
        /// マイリスト数 格納バイト長
        /// </summary>
        public const Int32 MyListCountLength = 1;

        /// <summary>
        /// 自動集計数 格納添字
        /// </summary>
        public const Int32 BookmarkCountIndex = 15;

        /// <summary>
        /// 自動集計数 格納バイト長
        /// </summary>
        public const Int32 BookmarkCountLength = 1;

        /// <summary>
        /// メモサイズ 格納添字
        /// </summary>
        public const Int32 MemoSizeIndex = 16;

        /// <summary>
        /// メモサイズ 格納バイト長
        /// </summary>
        public const Int32 MemoSizeLength = 2;
        
        /// <summary>
        /// 使用中フラグ格納添字
        /// </summary>
        public const Int32 StarMarkIndex = 18;

        /// <summary>
        /// 使用中フラグ格納バイト長
        /// </summary>
        public const Int32 StarMarkLength = 1;

        /// <summary>
        /// 保存フラグ格納添字
        /// </summary>
        public const Int32 WarehouseMarkIndex = 19;

        /// <summary>
        /// 保存フラグ格納バイト長
        /// </summary>
        public const Int32 WarehouseMarkLength = 1;

        /// <summary>
        /// 前回閲覧情報 年 格納添字
        /// </summary>
        public const Int32 ViewHistoryYearIndex = 20;

        /// <summary>
        /// 前回閲覧情報 年 格納バイト長
        /// </summary>
        public const Int32 ViewHistoryYearLength = 1;

        /// <summary>
        /// 前回閲覧情報 月 格納添字
        /// </summary>
        public const Int32 ViewHistoryMonthIndex = 21;

        /// <summary>
        /// 前回閲覧情報 月 格納バイト長
        /// </summary>
        public const Int32 ViewHistoryMonthLength = 1;

        /// <summary>
        /// 前回閲覧情報 日 格納添字
        /// </summary>
        public const Int32 ViewHistoryDayIndex = 22;

        /// <summary>
        /// 前回閲覧情報 日格納バイト長
        /// </summary>
        public const Int32 ViewHistoryDayLength = 1;

        /// <summary>
        /// 前回閲覧情報 時格納添字
        /// </summary>
        public const Int32 ViewHistoryHourIndex = 23;

        /// <summary>
        /// 前回閲覧情報 時格納バイト長
        /// </summary>
        public const Int32 ViewHistoryHourLength = 1;

        /// <summary>
        /// 前回閲覧情報 分 格納添字
        /// </summary>
        public const Int32 ViewHistoryMinuteIndex = 24;

        /// <summary>
        /// 前回閲覧情報 分 格納バイト長
        /// </summary>
        public const Int32 ViewHistoryMinuteLength = 1;

        /// <summary>
        /// 前回閲覧情報 秒 格納添字
        /// </summary>
        public const Int32 ViewHistorySecondIndex = 25;

        /// <summary>
        /// 前回閲覧情報 秒 格納バイト長
        /// </summary>
        public const Int32 ViewHistorySecondLength = 1;

        /// <summary>
        /// 予約日情報 年 格納添字
        /// </summary>
        public const Int32 BookingYearIndex = 26;

        /// <summary>
        /// 追加日情報 年 格納バイト長
        /// </summary>
        public const Int32 BookingYearLength = 1;

        /// <summary>
        /// 追加日情報 月 格納添字
        /// </summary>
        public const Int32 BookingMonthIndex = 27;

        /// <summary>
        /// 追加日情報 月 格納バイト長
        /// </summary>
        public const Int32 BookingMonthLength = 1;

        /// <summary>
        /// 追加日情報 日 格納添字
        /// </summary>
        public const Int32 BookingDayIndex = 28;

        /// <summary>
        /// 追加日情報 日格納バイト長
        /// </summary>
        public const Int32 BookingDayLength = 1;

        /// <summary>
        /// 追加日情報 時格納添字
        /// </summary>
        public const Int32 BookingHourIndex = 29;

        /// <summary>
        /// 追加日情報 時格納バイト長
        /// </summary>
        public const Int32 BookingHourLength = 1;

        /// <summary>
        /// 追加日情報 分 格納添字
        /// </summary>
        public const Int32 BookingMinuteIndex = 30;

        /// <summary>
        /// 追加日情報 分 格納バイト長
        /// </summary>
        public const Int32 BookingMinuteLength = 1;

        /// <summary>
        /// 追加日情報 秒 格納添字
        /// </summary>
        public const Int32 BookingSecondIndex = 31;

        /// <summary>
        /// 追加日情報 秒 格納バイト長
        /// </summary>
        public const Int32 BookingSecondLength = 1;

        /// <summary>
        /// 会社名 格納添字
        /// </summary>
        public const Int32 CompanyNameIndex = 32;

        /// <summary>
        /// 会社名カタカナ 格納添字
        /// </summary>
        public const Int32 CompanyNameKanaIndex = 82;

        /// <summary>
        /// 氏名 格納添字
        /// </summary>
        public const Int32 NameIndex = 132;

        /// <summary>
        /// 氏名カタカナ 格納添字
        /// </summary>
        public const Int32 NameKanaIndex = 182;

        /// <summary>
        /// 小画像有無フラグ格納添字
        /// </summary>
        public const Int32 SmallImageMarkIndex = 232;

        /// <summary>
        /// 小画像有無フラグ格納バイト長
        /// </summary>
        public const Int32 SmallImageMarkLength = 1;

        /// <summary>
        /// 中画像有無フラグ格納添字
        /// </summary>
        public const Int32 MiddleImageMarkIndex = 233;

        /// <summary>
        /// 中画像有無フラグ格納バイト長
        /// </summary>
        public const Int32 MiddleImageMarkLength = 1;

        /// <summary>
        /// 表面画像有無フラグ格納添字
        /// </summary>
        public const Int32 BackImageMarkIndex = 234;

        /// <summary>
        /// 表面画像有無フラグ格納バイト長
        /// </summary>
        public const Int32 BackImageMarkLength = 1;

        /// <summary>
        /// 大画像有無フラグ格納添字
        /// </summary>
        public const Int32 LargeImageMarkIndex = 235;

        /// <summary>
        /// 大画像有無フラグ格納バイト長
        /// </summary>
        public const Int32 LargeImageMarkLength = 1;

        /// <summary>
        /// マイリスト情報格納添字
        /// </summary>
        public const Int32 MyListIndex = 236;

        /// <summary>
        /// 自動集計情報格納添字
        /// </summary>
        public const Int32 BookmarkIndex = 6236;

        /// <summary>
        /// メモ格納添字
        /// </summary>
        public const Int32 MemoIndex = 12236;

        /// <summary>
        /// 小画像格納添字
        /// </summary>
        public const Int32 SmallImageIndex = 12638;

        /// <summary>
        /// 小画像横幅ピクセル数
        /// </summary>
        public const Int32 SmallImageWidth = 84;

        /// <summary>
        /// 小画像縦幅ピクセル数
        /// </summary>
        public const Int32 SmallImageHeight = 50;

        /// <summary>
        /// 小画像バイト長
        /// </summary>
        public const Int32 SmallImageLength = 8400;

        /// <summary>
        /// 中画像格納添字
        /// </summary>
        public const Int32 MiddleImageIndex = 21038;

        /// <summary>
        /// 中画像横幅ピクセル数
        /// </summary>
        public const Int32 MiddleImageWidth = 208;

        /// <summary>
        /// 中画像縦幅ピクセル数
        /// </summary>
        public const Int32 MiddleImageHeight = 125;

        /// <summary>
        /// 中画像バイト長
        /// </summary>
        public const Int32 MiddleImageLength = 52000;

        /// <summary>
        /// 大画像格納添字
        /// </summary>
        public const Int32 LargeImageIndex = 73038;

        /// <summary>
        /// 大画像横幅ピクセル数
        /// </summary>
        public const Int32 LargeImageWidth = 800;

        /// <summary>
        /// 大画像縦幅ピクセル数
        /// </summary>
        public const Int32 LargeImageHeight = 480;

        /// <summary>
        /// 大画像バイト長
        /// </summary>
        public const Int32 LargeImageLength = 768000;

        /// <summary>
        /// 表面画像格納添字
        /// </summary>
        public const Int32 BackImageIndex = 841038;

        /// <summary>
        /// 表面画像横幅ピクセル数
        /// </summary>
        public const Int32 BackImageWidth = 400;

        /// <summary>
        /// 表面画像縦幅ピクセル数
        /// </summary>
        public const Int32 BackImageHeight = 240;

        /// <summary>
        /// 表面画像格納バイト長
        /// </summary>
        public const Int32 BackImageLength = 192000;
    }
}
