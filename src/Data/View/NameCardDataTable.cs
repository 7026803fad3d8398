/*
 * Sets up the columns of the name-card list table: seventeen typed columns. They cover numbering,
 * the check and mark flags, company and person names with their kana, dates, memo, bookmark and
 * my-list text, visibility, deletion and the bound NameCardData object. Both constructors add the
 * same columns in the same order and differ only in whether the table is given a name. So column
 * positions are the same whichever constructor built the table.
 */
using System;
using System.Data;

namespace LansaNo.AldaVik.Data.View
{
    /// <summary>
    /// 名刺一覧データテーブルクラス
    /// </summary>
    public class NameCardDataTable : DataTable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NameCardDataTable()
            : base()
        {
            // The order of these Add calls sets each column's index; a change here must be
            // repeated in the named constructor so both layouts stay the same.
            this.Columns.Add("Number", typeof(int));
            this.Columns.Add("Checked", typeof(bool));
            this.Columns.Add("StarMark", typeof(int));
            this.Columns.Add("CompanyName", typeof(string));
            this.Columns.Add("CompanyNameKana", typeof(string));
            this.Columns.Add("Name", typeof(string));
            this.Columns.Add("NameKana", typeof(string));
            // BookingDate is typed as DateTime, while ViewHistoryDate below holds text, so the two
            // dates sort differently when the table is ordered by column.
            this.Columns.Add("BookingDate", typeof(DateTime));
            this.Columns.Add("Memo", typeof(string));
            this.Columns.Add("Bookmark", typeof(string));
            this.Columns.Add("WarehouseMark", typeof(int));
            this.Columns.Add("MyList", typeof(string));
            this.Columns.Add("BackImageMark", typeof(int));
            this.Columns.Add("ViewHistoryDate", typeof(string));
            this.Columns.Add("Visible", typeof(bool));
            this.Columns.Add("IsDeleted", typeof(bool));
            // BoundItem holds a reference to the source NameCardData, so a row can be traced back
            // to the object it was filled from.
            this.Columns.Add("BoundItem", typeof(NameCardData));
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NameCardDataTable(string tableName)
            : base(tableName)
        {
            // The same seventeen columns as the parameterless constructor, in the same order; only
            // the table name passed to the base differs.
            this.Columns.Add("Number", typeof(int));
            this.Columns.Add("Checked", typeof(bool));
            this.Columns.Add("StarMark", typeof(int));
            this.Columns.Add("CompanyName", typeof(string));
            this.Columns.Add("CompanyNameKana", typeof(string));
            this.Columns.Add("Name", typeof(string));
            this.Columns.Add("NameKana", typeof(string));
            this.Columns.Add("BookingDate", typeof(DateTime));
            this.Columns.Add("Memo", typeof(string));
            this.Columns.Add("Bookmark", typeof(string));
            this.Columns.Add("WarehouseMark", typeof(int));
            this.Columns.Add("MyList", typeof(string));
            this.Columns.Add("BackImageMark", typeof(int));
            this.Columns.Add("ViewHistoryDate", typeof(string));
            this.Columns.Add("Visible", typeof(bool));
            this.Columns.Add("IsDeleted", typeof(bool));
            this.Columns.Add("BoundItem", typeof(NameCardData));
        }

        #endregion
    }
}
