/*
 * Holds the card list's English column identifiers and their Japanese display names as constants,
 * and converts between them with two switch statements. Only eleven columns have Japanese names;
 * Number, BackImageMark, ViewHistoryDate, Visible, IsDeleted and BoundItem map to nothing. Both
 * conversions return an empty string instead of throwing when nothing matches, so callers must
 * test for it. A new translated column needs a Jpn constant and a case in each switch, or the
 * round trip breaks.
 */
namespace LansaNo.AldaVik.Data.View
{
    /// <summary>
    /// 名刺データのカラムの英語名/日本語名。
    /// </summary>
    public static class NameCardDataColumnNames
    {
        // 英語名

        /// <summary>
        /// NO.
        /// </summary>
        public const string Number = "Number";
        /// <summary>
        /// チェック
        /// </summary>
        public const string Checked = "Checked";
        /// <summary>
        /// スター
        /// </summary>
        public const string StarMark = "StarMark";
        /// <summary>
        /// 会社名
        /// </summary>
        public const string CompanyName = "CompanyName";
        /// <summary>
        /// 会社名読み
        /// </summary>
        public const string CompanyNameKana = "CompanyNameKana";
        /// <summary>
        /// 氏名
        /// </summary>
        public const string Name = "Name";
        /// <summary>
        /// 氏名読み
        /// </summary>
        public const string NameKana = "NameKana";
        /// <summary>
        /// 登録日
        /// </summary>
        public const string BookingDate = "BookingDate";
        /// <summary>
        /// メモ
        /// </summary>
        public const string Memo = "Memo";
        /// <summary>
        /// しおり
        /// </summary>
        public const string Bookmark = "Bookmark";
        /// <summary>
        /// 倉庫設定
        /// </summary>
        public const string WarehouseMark = "WarehouseMark";
        /// <summary>
        /// マイリスト
        /// </summary>
        public const string MyList = "MyList";
        /// <summary>
        /// 裏面あり
        /// </summary>
        public const string BackImageMark = "BackImageMark";
        /// <summary>
        /// 最終閲覧日時
        /// </summary>
        public const string ViewHistoryDate = "ViewHistoryDate";
        /// <summary>
        /// 表示/非表示
        /// </summary>
        public const string Visible = "Visible";
        /// <summary>
        /// 削除済み
        /// </summary>
        public const string IsDeleted = "IsDeleted";
        /// <summary>
        /// バインドされたレコード(公開プロパティではない)
        /// </summary>
        public const string BoundItem = "BoundItem";
        
        // 日本語名

        /// <summary>
        /// チェック
        /// </summary>
        public const string CheckedJpn = "チェック";
        /// <summary>
        /// スター
        /// </summary>
        public const string StarMarkJpn = "スター";
        /// <summary>
        /// 会社名
        /// </summary>
        public const string CompanyNameJpn = "会社名";
        /// <summary>
        /// 会社名読み
        /// </summary>
        public const string CompanyNameKanaJpn = "会社名読み";
        /// <summary>
        /// 氏名
        /// </summary>
        public const string NameJpn = "氏名";
        /// <summary>
        /// 氏名読み
        /// </summary>
        public const string NameKanaJpn = "氏名読み";
        /// <summary>
        /// 登録日
        /// </summary>
        public const string BookingDateJpn = "登録日";
        /// <summary>
        /// メモ
        /// </summary>
        public const string MemoJpn = "メモ";
        /// <summary>
        /// しおり
        /// </summary>
        public const string BookmarkJpn = "しおり";
        /// <summary>
        /// 倉庫設定
        /// </summary>
        public const string WarehouseMarkJpn = "倉庫設定";
        /// <summary>
        /// マイリスト
        /// </summary>
        public const string MyListJpn = "マイリスト";

        // 日本語名と英語名の変換

        /// <summary>
        /// 英語の列名から日本語の列名を取得する
        /// </summary>
        /// <param name="columnNameEng">英語の列名</param>
        /// <returns>日本語の列名</returns>
        public static string ToColumnNameJpn(string columnNameEng)
        {
            // Stays empty for any name without a case below, including null, since a switch on a
            // null string matches no case.
            string columnNameJpn = string.Empty;

            // Matching is exact and case-sensitive: "companyName" returns an empty string, not
            // "会社名".
            switch (columnNameEng)
            {
                // Case labels must be distinct constants, so two columns sharing one English value
                // would not compile; the order of the cases does not affect the result.
                case NameCardDataColumnNames.BookingDate:
                    columnNameJpn = BookingDateJpn;
                    break;
                case NameCardDataColumnNames.Bookmark:
                    columnNameJpn = BookmarkJpn;
                    break;
                case NameCardDataColumnNames.Checked:
                    columnNameJpn = CheckedJpn;
                    break;
                // Example: ToColumnNameJpn("CompanyName") returns "会社名", and
                // ToColumnNameEng("会社名") returns "CompanyName".
                case NameCardDataColumnNames.CompanyName:
                    columnNameJpn = CompanyNameJpn;
                    break;
                case NameCardDataColumnNames.CompanyNameKana:
                    columnNameJpn = CompanyNameKanaJpn;
                    break;
                case NameCardDataColumnNames.Memo:
                    columnNameJpn = MemoJpn;
                    break;
                case NameCardDataColumnNames.MyList:
                    columnNameJpn = MyListJpn;
                    break;
                case NameCardDataColumnNames.Name:
                    columnNameJpn = NameJpn;
                    break;
                case NameCardDataColumnNames.NameKana:
                    columnNameJpn = NameKanaJpn;
                    break;
                case NameCardDataColumnNames.StarMark:
                    columnNameJpn = StarMarkJpn;
                    break;
                // Each of these eleven cases needs a matching case in ToColumnNameEng, so that
                // converting to Japanese and back returns the original name.
                case NameCardDataColumnNames.WarehouseMark:
                    columnNameJpn = WarehouseMarkJpn;
                    break;
            }

            // An empty result means the column has no Japanese name, as for "Number" or "Visible".
            return columnNameJpn;
        }

        /// <summary>
        /// 日本語の列名から英語の列名を取得する
        /// </summary>
        /// <param name="columnNameJpn">日本語の列名</param>
        /// <returns>英語の列名</returns>
        public static string ToColumnNameEng(string columnNameJpn)
        {
            // Stays empty for null, for an English name passed by mistake, and for any text that
            // differs from a Jpn constant by even one character.
            string columnNameEng = string.Empty;

            // Each case is the exact inverse of one case in ToColumnNameJpn, and the eleven
            // Japanese names are distinct, so each input has at most one answer.
            switch (columnNameJpn)
            {
                // Labels are matched as whole strings, so "登録日 " with a trailing space returns an
                // empty string.
                case NameCardDataColumnNames.BookingDateJpn:
                    columnNameEng = NameCardDataColumnNames.BookingDate;
                    break;
                case NameCardDataColumnNames.BookmarkJpn:
                    columnNameEng = NameCardDataColumnNames.Bookmark;
                    break;
                case NameCardDataColumnNames.CheckedJpn:
                    columnNameEng = NameCardDataColumnNames.Checked;
                    break;
                case NameCardDataColumnNames.CompanyNameJpn:
                    columnNameEng = NameCardDataColumnNames.CompanyName;
                    break;
                case NameCardDataColumnNames.CompanyNameKanaJpn:
                    columnNameEng = NameCardDataColumnNames.CompanyNameKana;
                    break;
                case NameCardDataColumnNames.MemoJpn:
                    columnNameEng = NameCardDataColumnNames.Memo;
                    break;
                case NameCardDataColumnNames.MyListJpn:
                    columnNameEng = NameCardDataColumnNames.MyList;
                    break;
                // Example: "氏名" gives "Name", while the reading column "氏名読み" is a different label
                // and gives "NameKana".
                case NameCardDataColumnNames.NameJpn:
                    columnNameEng = NameCardDataColumnNames.Name;
                    break;
                case NameCardDataColumnNames.NameKanaJpn:
                    columnNameEng = NameCardDataColumnNames.NameKana;
                    break;
                case NameCardDataColumnNames.StarMarkJpn:
                    columnNameEng = NameCardDataColumnNames.StarMark;
                    break;
                case NameCardDataColumnNames.WarehouseMarkJpn:
                    columnNameEng = NameCardDataColumnNames.WarehouseMark;
                    break;
            }

            // An empty result means the display name is not one of the eleven translated columns.
            return columnNameEng;
        }
    }
}
