/*
 * Holds one bookmark entry, with a name, a display position and an export check flag, on top of
 * the deletion flag and internal id it inherits from EditDataBase. Ordering compares names only,
 * but Equals also requires the same IsDeleted and InternalId. So two bookmarks with the same name
 * sort as equal yet are not Equal. CopyFrom carries over the name, deletion flag, display order
 * and id, and leaves Checked as it was.
 */
using System;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// ブックマークデータクラス
    /// </summary>
    public class BookmarkData : EditDataBase
    {
        #region 公開プロパティの定義

        /// <summary>
        /// 表示順序
        /// </summary>
        public int DisplayOrder { get { return this.displayOrder; } set { this.displayOrder = value; } }

        /// <summary>
        /// ブックマーク名を
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }

        /// <summary>
        /// エクスポートの選択状態
        /// </summary>
        public bool Checked { get { return this.@checked; } set { this.@checked = value; } }

        #endregion

        #region フィールド

        private int displayOrder;
        private string name;
        private bool @checked;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BookmarkData()
        {
            // Name starts as an empty string rather than null, so a fresh instance can go straight
            // into CompareTo and Equals, which call Name.CompareTo.
            this.name = string.Empty;
            this.displayOrder = 0;
            this.@checked = false;
        }
        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// データの比較を行なう
        /// </summary>
        public override int CompareTo(object obj)
        {
            BookmarkData data = obj as BookmarkData;
            // Any argument that is not a BookmarkData, including null, gives -1, which places this
            // instance first.
            if (data == null) { return -1; }

            // String.CompareTo uses the current culture's rules, so the result follows culture
            // ordering rather than raw character codes.
            int compareResult = this.Name.CompareTo(data.Name);
            if (compareResult != 0) { return compareResult; }

            return 0;
        }

        /// <summary>
        /// データの比較を行なう
        /// </summary>
        public bool Equals(BookmarkData obj)
        {
            if (obj == null) { return false; }
            if (this.CompareTo(obj) != 0) { return false; }
            if (this.IsDeleted != obj.IsDeleted) { return false; }
            if (this.InternalId != obj.InternalId) { return false; }
            return true;
        }

        /// <summary>
        /// ディープコピーを行なう
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies fields one by one; the fields declared here are value types
            // or strings, so changing the clone's properties does not affect the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 指定したデータのデータベース項目をコピーする
        /// </summary>
        /// <param name="data">コピー元データ</param>
        public override void CopyFrom(EditDataBase data)
        {
            BookmarkData bookmarkData = data as BookmarkData;
            // Only another BookmarkData can be copied from; null or any other type throws
            // ArgumentException before any field changes.
            if (bookmarkData == null) { throw new ArgumentException(); }

            this.Name = bookmarkData.Name;
            this.IsDeleted = bookmarkData.IsDeleted;
            this.DisplayOrder = bookmarkData.DisplayOrder;
            this.InternalId = bookmarkData.InternalId;
        }
        #endregion
    }
}
