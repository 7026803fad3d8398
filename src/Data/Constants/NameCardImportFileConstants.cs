namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// 名刺データ取り込みファイルの情報を保持します。
    /// </summary>
    public static class NameCardImportFileConstants
    {
        /// <summary>
        /// 名刺データ取り込みファイルのエンコーディングを表す文字列を取得します。
        /// </summary>
        public const string Encoding = "Shift_JIS";

        /// <summary>
        /// 取り込みに利用する名刺データの上限件数を取得します。
        /// </summary>
        public const int MaxImportCount = 9999;

        /// <summary>
        /// 連番のCSVインデックスを取得します。
        /// </summary>
        public const int NumberIndex = 0;

        /// <summary>
        /// スターのCSVインデックスを取得します。
        /// </summary>
        public const int StarMarkIndex = 1;

        /// <summary>
        /// 会社名のCSVインデックスを取得します。
        /// </summary>
        public const int CompanyNameIndex = 2;

        /// <summary>
        /// 会社名フリガナのCSVインデックスを取得します。
        /// </summary>
        public const int CompanyNameKanaIndex = 3;

        /// <summary>
        /// 氏名のCSVインデックスを取得します。
        /// </summary>
        public const int NameIndex = 4;

        /// <summary>
        /// 氏名フリガナのCSVインデックスを取得します。
        /// </summary>
        public const int NameKanaIndex = 5;

        /// <summary>
        /// 登録日時のCSVインデックスを取得します。
        /// </summary>
        public const int BookingDateIndex = 6;

        /// <summary>
        /// メモのCSVインデックスを取得します。
        /// </summary>
        public const int MemoIndex = 7;

        /// <summary>
        /// しおりのCSVインデックスを取得します。
        /// </summary>
        public const int BookmarkIndex = 8;

        /// <summary>
        /// 倉庫設定のCSVインデックスを取得します。
        /// </summary>
        public const int WarehouseMarkIndex = 9;

        /// <summary>
        /// マイリストのCSVインデックスを取得します。
        /// </summary>
        public const int MyListIndex = 10;

        /// <summary>
        /// 裏面情報のCSVインデックスを取得します。
        /// </summary>
        public const int BackImageMarkIndex = 11;

        /// <summary>
        /// 閲覧履歴のCSVインデックスを取得します。
        /// </summary>
        public const int ViewHistoryDateIndex = 12;

        /// <summary>
        /// 表面画像ファイル名のCSVインデックスを取得します。
        /// </summary>
        public const int SurfaceImageIndex = 13;

        /// <summary>
        /// 裏面画像ファイル名のCSVインデックスを取得します。
        /// </summary>
        public const int BackImageIndex = 14;

        /// <summary>
        /// 名刺データ取り込みファイルのヘッダーテキストを取得します。
        /// </summary>
        public static readonly string[] HeaderText =
        {
            "No.",
            "スター",
            "会社名",
            "会社名読み",
            "氏名",
            "氏名読み",
            "登録日",
            "メモ",
            "しおり",
            "倉庫設定",
            "マイリスト",
            "裏面",
            "閲覧履歴",
            "名刺画像ファイル名（表面）",
            "名刺画像ファイル名（裏面）"
        };

        /// <summary>
        /// 名刺データ取り込みファイルの各インデックス位置に存在する列が必須項目かどうかの情報を取得します。
        /// </summary>
        public static readonly bool[] RequiredField = { false, false, true, true, true, true, false, false, false, false, false, false, false, false, false };

        /// <summary>
        /// 名刺データ取り込みファイルの各インデックス位置に存在する列の文字列長を取得します。
        /// </summary>
        public static readonly int[] Length = { 5, 3, 48, 48, 48, 48, 0, 400, 24, 2, 24, 2, 0, 255, 255 };

        /// <summary>
        /// No.に入力できる最小値を表す整数値を取得します。
        /// </summary>
        public static readonly int MinNumber = 1;

        /// <summary>
        /// No.に入力できる最大値を表す整数値を取得します。
        /// </summary>
        public static readonly int MaxNumver = 32767;

        /// <summary>
        /// スターの値に指定可能な文字列を取得します。
        /// </summary>
        public static readonly string[] checkStar = { "ｽﾀｰ", "スター", "☆", "★" };

        /// <summary>
        /// 倉庫設定値に指定可能な文字列を取得します。
        /// </summary>
        public static readonly string[] checkWarehouse = { "活用", "倉庫" };

        /// <summary>
        /// 裏面に指定可能な文字列を取得します。
        /// </summary>
        public static readonly string[] checkBackImageMark = { "有", "無", "有り", "無し", "あり", "なし" };

        /// <summary>
        /// 名刺画像ファイルの拡張子を取得します。
        /// </summary>
        public static readonly string[] checkExt = { ".BMP", ".JPG", ".JPEG", ".PNG", ".GIF", ".TIF", ".TIFF" };

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorNumber = "No.の指定範囲は1～32767の間です。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorSameNumber = "No.が重複して指定されています。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorStar = "スターは、空白のままとするか、「ｽﾀｰ」「スター」「★」「☆」のいずれかを設定してください。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorWarehouse = "倉庫設定は、「活用」「倉庫」のいずれかを設定してください。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorBackImageMark = "裏面は「有」「無」「有り」「無し」「あり」「なし」のいずれかを設定してください。";

        /// <summary>
        /// バリデートに関する追加エラー文字列
        /// </summary>
        public static readonly string errorBackImageNotGiven = "裏面有無が「有り」に対して、裏面イメージ画像が指定されていません。";

        /// <summary>
        /// バリデートに関する追加エラー文字列
        /// </summary>
        public static readonly string errorBackImageGiven = "裏面有無が「無し」に対して、裏面イメージ画像が設定されています。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorRequired = "必須項目です。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorExcesscharacters = "文字数が超過しています。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorNotAvailable = "利用できない文字が含まれています。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorDateTimeFormat = "日時は「YYYY年MM月DD日 hh：mm：ss」の形式で設定してください。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorDateTimeRange = "日時は、1975年1月1日～2050年12月31日の範囲では設定してください。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorBookMarkCount = "登録可能なしおり数は120個までです。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorBookMarkExcesscharacters = "24文字を超過しているしおりがあります。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorMyListCount = "登録可能なマイリストは120個までです。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorMyListExcesscharacters = "24文字を超過しているマイリストがあります。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorExt = "使用できないファイルタイプです。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorFilePath = "ファイル名に使用できない文字が含まれています。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorBackImageMarkNotGiven = "裏面が未設定または「無し」が指定されています。";

        /// <summary>
        /// バリデートの種類に関するエラー定数を格納します。
        /// </summary>
        public static readonly string errorBackImageMarkGiven = "裏面に「有り」が指定されています。";

        /// <summary>
        /// 取り込みファイルパス入力欄の下に表示する文言を格納します。
        /// </summary>
        public static readonly string importOKMessage = "取り込み可能です。";

        /// <summary>
        /// 取り込みファイルパス入力欄の下に表示する文言を格納します。
        /// </summary>
        public static readonly string importNGMessage = "エラーデータがあります。エラーデータは取り込めません。";

        /// <summary>
        /// 取り込みファイルパス入力欄の下に表示する文言を格納します。
        /// </summary>
        public static readonly string importWarning = "取り込み可能なデータ件数は9999件までです。";

        /// <summary>
        /// 取り込みを実行時しようとしたがデータが選択されていませんでした。
        /// </summary>
        public static readonly string importNotSelect = "取り込みデータが選択されていません。";

        /// <summary>
        /// 取り込み可能な日付と時間フォーマットを格納します。
        /// </summary>
        public static readonly string[] AcceptDataFormats =
        {
            "yyyy年M月d日　H：m：s",
            "y年M月d日　H：m：s",
            "yyyy年M月d日　H:m:s",
            "y年M月d日　H:m:s",
            "yyyy年M月d日 H：m：s",
            "y年M月d日 H：m：s",
            "yyyy年M月d日 H:m:s",
            "y年M月d日 H:m:s",
            "yyyy/M/d　H：m：s",
            "y/M/d　H：m：s",
            "yyyy/M/d　H:m:s",
            "y/M/d　H:m:s",
            "yyyy/M/d H：m：s",
            "y/M/d H：m：s",
            "yyyy/M/d H:m:s",
            "y/M/d H:m:s",
            "yyyy-M-d　H：m：s",
            "y-M-d　H：m：s",
            "yyyy-M-d　H:m:s",
            "y-M-d　H:m:s",
            "yyyy-M-d H：m：s",
            "y-M-d H：m：s",
            "yyyy-M-d H:m:s",
            "y-M-d H:m:s",
            "yyyyMMdd　HHmmss",
            "yyMMdd　HHmmss",
            "yyyyMMdd HHmmss",
            "yyMMdd HHmmss",
            "yyyy年M月d日",
            "y年M月d日",
            "yyyy/M/d",
            "y/M/d",
            "yyyy-M-d",
            "y-M-d",
            "yyyyMMdd",
            "yyMMdd"
        };
    }
}
