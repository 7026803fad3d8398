/*
 * Orders bookmarks by DisplayOrder ascending, then by Name using culture-sensitive string
 * CompareTo. Bookmarks equal on both return 0, so their relative order is left to the sort that
 * uses this comparer.
 */
using System;
using System.Collections.Generic;


namespace LansaNo.AldaVik.Data.Comparer
{
	/// <summary>
	/// ==================================================
	/// リスト並び替え(ブックマークリスト用)
	/// ==================================================
	/// </summary>
	public class BookmarkDataComparer : IComparer<BookmarkData>
	{
		/// <summary>
		/// ソート比較
		/// </summary>
		public int Compare(BookmarkData x, BookmarkData y)
		{
			// 表示順
			int result = x.DisplayOrder.CompareTo(y.DisplayOrder);
			if (result != 0)
				return result;

			// 名前
			result = x.Name.CompareTo(y.Name);
			if (result != 0)
				return result;

			return 0;
		}
	}
}
