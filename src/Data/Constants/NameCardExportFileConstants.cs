/*
 * Holds the text encoding and the column header rows used for name card export; the CSV header has
 * 15 columns, and the Excel header repeats them and adds two image columns at the end, making 17.
 */
using System.Text;

namespace LansaNo.AldaVik.Data.Constants
{
    /// <summary>
    /// Both header arrays are static readonly, so their elements can still be changed at run time
    /// by any code that uses them.
    /// </summary>
    public static class NameCardExportFileConstants
    {
        /// <summary>
        /// 書き込みエンコード文字列
        /// </summary>
        public const string Encoding = "Shift_JIS";
        /// <summary>
        /// CSVファイルのヘッダ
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
        /// Excelファイルのヘッダ
        /// </summary>
        public static readonly string[] XlsHeaderText =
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
            "名刺画像ファイル名（裏面）",
            "名刺画像イメージ（表面）",
            "名刺画像イメージ（裏面）"
        };
    }
}
