namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// フィルターの種類
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// ブックマーク
        /// </summary>
        Bookmark,
        /// <summary>
        /// ブックマーククリア
        /// </summary>
        BookmarkClear,
        /// <summary>
        /// マイリスト
        /// </summary>
        MyList,
        /// <summary>
        /// マイリストクリア
        /// </summary>
        MyListClear,
        /// <summary>
        /// スターマーク
        /// </summary>
        StarMark
    }
}
