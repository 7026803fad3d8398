/*
 * Presents one field of a single NameCardData as a grid row. A row holds a column key, a line
 * number within that field and a reference to the card. Its properties switch on the key to choose
 * the header text and to read or write the matching card property. The card is referenced rather
 * than copied, so edits made through Value change the card directly.
 */
using System;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 個人情報グリッド(1枚の名刺の項目一覧)の行データクラス
    /// </summary>
    public class PersonalNameCardData
    {
        #region 公開プロパティの定義

        /// <summary>
        /// 項目の英語名(NameCardDataColumnNamesの値)
        /// </summary>
        public string ColumnName { get { return this.columnName; } }

        /// <summary>
        /// 行ヘッダに表示する項目名
        /// </summary>
        public string HeaderText
        {
            get
            {
                // Keys match case-sensitively. CompanyNameKana and NameKana share the same header,
                // and StarMark or any unlisted key gets an empty header.
                switch (this.columnName)
                {
                    case "CompanyName": return "会社名";
                    case "CompanyNameKana": return "読み";
                    case "Name": return "氏名";
                    case "NameKana": return "読み";
                    case "BookingDate": return "登録日";
                    case "Memo": return "メモ";
                    case "Bookmark": return "しおり";
                    case "WarehouseMark": return "倉庫設定";
                    case "MyList": return "マイリスト";
                    case "BackImageMark": return "裏面画像";
                    case "ViewHistoryDate": return "閲覧履歴";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// 項目内の行番号(1:項目の先頭行。行ヘッダを描画する)
        /// </summary>
        public int SubNumber { get { return this.subNumber; } }

        /// <summary>
        /// 表示対象の名刺データ
        /// </summary>
        public NameCardData BoundData { get { return this.boundData; } }

        /// <summary>
        /// 表示・編集する値
        /// スターはImage、登録日はDateTime、それ以外は文字列で扱い、
        /// 設定できるのは会社名・読み・氏名・読み・メモ・登録日のみ。
        /// </summary>
        public object Value
        {
            get
            {
                // Bookmark and MyList are read through the card's String getters, so reading those
                // rows also refreshes the card's string caches; an unlisted key returns null.
                switch (this.columnName)
                {
                    case "StarMark": return this.boundData.StarMarkImage;
                    case "CompanyName": return this.boundData.CompanyName;
                    case "CompanyNameKana": return this.boundData.CompanyNameKana;
                    case "Name": return this.boundData.Name;
                    case "NameKana": return this.boundData.NameKana;
                    case "BookingDate": return this.boundData.BookingDate;
                    case "Memo": return this.boundData.Memo;
                    case "Bookmark": return this.boundData.BookmarkString;
                    case "WarehouseMark": return this.boundData.WarehouseMarkString;
                    case "MyList": return this.boundData.MyListString;
                    case "BackImageMark": return this.boundData.BackImageMarkString;
                    case "ViewHistoryDate": return this.boundData.ViewHistoryDateString;
                    default: return null;
                }
            }
            set
            {
                // A value of the wrong type throws InvalidCastException, for example a string for
                // BookingDate. A null string is stored as an empty string, while null for
                // BookingDate throws NullReferenceException on unboxing. Keys not listed, such as
                // StarMark or Bookmark, are ignored without error.
                switch (this.columnName)
                {
                    case "CompanyName": this.boundData.CompanyName = (string)value ?? string.Empty; break;
                    case "CompanyNameKana": this.boundData.CompanyNameKana = (string)value ?? string.Empty; break;
                    case "Name": this.boundData.Name = (string)value ?? string.Empty; break;
                    case "NameKana": this.boundData.NameKana = (string)value ?? string.Empty; break;
                    case "BookingDate": this.boundData.BookingDate = (DateTime)value; break;
                    case "Memo": this.boundData.Memo = (string)value ?? string.Empty; break;
                    default: break;
                }
            }
        }

        #endregion

        #region フィールド

        private string columnName;
        private int subNumber;
        private NameCardData boundData;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="boundData">表示対象の名刺データ</param>
        /// <param name="columnName">項目の英語名</param>
        /// <param name="subNumber">項目内の行番号(1から)</param>
        public PersonalNameCardData(NameCardData boundData, string columnName, int subNumber)
        {
            // Nothing is checked; the key and line number are stored as given and cannot change
            // later, because their properties have no setters.
            this.boundData = boundData;
            this.columnName = columnName;
            this.subNumber = subNumber;
        }

        #endregion
    }
}
