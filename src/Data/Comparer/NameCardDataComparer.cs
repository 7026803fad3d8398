/*
 * Orders name card records for sorting by one chosen column and direction, then breaks ties with a
 * fixed chain of further fields. The constructor stores the column name and direction. Compare
 * switches on the name to compare one field of the two records and negates a non-zero result only
 * for Descending. On a tie it walks company kana, name kana, company name, name, the booking
 * parts, memo, bookmark and my list in that order, always ascending. A column name that matches no
 * case is accepted and counts as a tie, so only the secondary chain orders the records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LansaNo.AldaVik.Data.Comparer {
    /// <summary>
    /// NameCardDataクラスを任意のフィールド値を基準にソートするための比較クラス
    /// </summary>
    public class NameCardDataComparer : IComparer<NameCardData> {
        /// <summary>
        /// 比較の基準にするフィールドの名前
        /// </summary>
        private string columnName;

        /// <summary>
        /// ソートの方向
        /// </summary>
        private SortOrder sortOrder;

        /// <summary>
        /// 比較のために必要なデータをセットしながらNameCardDataComparerのインスタンスを初期化する
        /// </summary>
        /// <param name="columnName">比較の基準にするフィールドの名前</param>
        /// <param name="sortOrder">ソートの方向</param>
        public NameCardDataComparer(string columnName, SortOrder sortOrder) {
            // 引数の値の有無を検査する
            if (columnName == null) {
                throw new ArgumentException();
            }
            // Compare negates only for Descending and treats every other value as ascending, so
            // rejecting None leaves exactly two meaningful directions.
            if (sortOrder == SortOrder.None) {
                throw new ArgumentException();
            }

            // 引数の値をフィールドにセットする
            this.columnName = columnName;
            this.sortOrder = sortOrder;
        }

        /// <summary>
        /// 任意の指定フィールド値を基準に２つの名刺データのソートを行い、比較結果を返す。
        /// </summary>
        /// <param name="x">比較する名刺データ１</param>
        /// <param name="y">比較する名刺データ２</param>
        /// <returns>Int型 : 0の場合：同じ１の場合：名刺データ１が大きい -1の場合：名刺データ２が大きい </returns>
        public int Compare(NameCardData x, NameCardData y) {
            // 比較の結果を代入する変数を宣言する
            int code;

            // 比較の基準にするフィールドの名前で分岐する
            switch (this.columnName) {
                // A string switch uses exact, case-sensitive equality, so the column name must
                // match these labels character for character.
                case "BackImageMark":
                    // 背景番号を比較する
                    code = x.BackImageMark.CompareTo(y.BackImageMark);
                    break;

                // The ordering here follows the characters of the date string, so it matches
                // chronological order only as far as that string's format does.
                case "BookingDate":
                    // 予定日付を比較する。日付は文字列として比較する
                    code = x.BookingDateString.CompareTo(y.BookingDateString);
                    break;

                case "Bookmark":
                    // 登録ブックを比較する。登録ブックは順番に関係なくソートするので、文字列として比較する
                    code = x.BookmarkStringCache.CompareTo(y.BookmarkStringCache);
                    break;

                case "CompanyNameKana":
                    // 会社名カナを比較する
                    code = x.CompanyNameKana.CompareTo(y.CompanyNameKana);
                    break;

                case "Memo":
                    // メモを比較する
                    code = x.Memo.CompareTo(y.Memo);
                    break;

                case "MyList":
                    // マイリストを比較する。マイリストは順番に関係なくソートするので、文字列として比較する
                    code = x.MyListStringCache.CompareTo(y.MyListStringCache);
                    break;

                case "NameKana":
                    // 氏名カナを比較する
                    code = x.NameKana.CompareTo(y.NameKana);
                    break;

                case "StarMark":
                    // スターマークを比較する
                    code = x.StarMark.CompareTo(y.StarMark);
                    break;

                case "ViewHistoryDate":
                    // 最終閲覧日を比較する。日付は文字列として比較する
                    code = x.ViewHistoryDateString.CompareTo(y.ViewHistoryDateString);
                    break;

                case "WarehouseMark":
                    // 倉庫マークを比較する
                    code = x.WarehouseMark.CompareTo(y.WarehouseMark);
                    break;

                // This case is reached for any name not listed above, and the constructor does not
                // reject such names, so the chosen direction is ignored and the records fall
                // through to the secondary keys.
                default:
                    // とりあえず同じとしておく
                    code = 0;
                    break;
            }

            // 基準にしたフィールドの値が同じでない場合は
            if (code != 0) {
                // 逆順でソートしている場合は、比較結果を逆にしなければならない
                if (this.sortOrder == SortOrder.Descending) {
                    // 比較結果が逆になるように
                    code *= -1;
                }

                // 基準にしたフィールドを比較した結果を返す
                return code;
            }

            // ここから先は、基準にしたフィールド値が同じだった場合の次の優先キーでの比較

            // 会社名カナを比較する
            code = x.CompanyNameKana.CompareTo(y.CompanyNameKana);
            // 会社名カナが違っていたらここで終わり
            if (code != 0) {
                // Secondary results are returned without negation, so ties are always broken
                // ascending. For example, sorting StarMark Descending with equal marks still puts
                // company kana A before B. When the primary column is CompanyNameKana, this step
                // repeats it and yields 0, so the next key decides.
                return code;
            }

            // 氏名カナを比較する
            code = x.NameKana.CompareTo(y.NameKana);
            // 氏名カナが違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 会社名を比較する
            code = x.CompanyName.CompareTo(y.CompanyName);
            // 会社名が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 氏名を比較する
            code = x.Name.CompareTo(y.Name);
            // 氏名が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 予定年を比較する
            code = x.BookingYear.CompareTo(y.BookingYear);
            // 予定年が違っていたらここで終わり
            if (code != 0) {
                // Booking parts are checked from year down to second, so a larger unit decides
                // before any smaller one. For example, with equal years and months 3 and 4, the
                // comparison returns at the month step without looking at the day.
                return code;
            }

            // 予定月を比較する
            code = x.BookingMonth.CompareTo(y.BookingMonth);
            // 予定月が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 予定日を比較する
            code = x.BookingDay.CompareTo(y.BookingDay);
            // 予定日が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 予定時を比較する
            code = x.BookingHour.CompareTo(y.BookingHour);
            // 予定時が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 予定分を比較する
            code = x.BookingMinute.CompareTo(y.BookingMinute);
            // 予定分が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 予定秒を比較する
            code = x.BookingSecond.CompareTo(y.BookingSecond);
            // 予定秒が違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // メモを比較する
            code = x.Memo.CompareTo(y.Memo);
            // メモが違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // 登録ブックを比較する
            code = x.BookmarkStringCache.CompareTo(y.BookmarkStringCache);
            // 登録ブックが違っていたらここで終わり
            if (code != 0) {
                // Bookmark and my list are compared through their cached strings, the same form
                // used when they are the primary column, so records whose cached strings are equal
                // count as equal here.
                return code;
            }

            // マイリストを比較する
            code = x.MyListStringCache.CompareTo(y.MyListStringCache);
            // マイリストが違っていたらここで終わり
            if (code != 0) {
                return code;
            }

            // ここまで来たらすべてが同じなので、同じとして返す
            return 0;
        }
    }
}
