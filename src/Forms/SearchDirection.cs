namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 名刺を検索する方向
    /// </summary>
    public enum SearchDirection
    {
        /// <summary>
        /// 上方向
        /// </summary>
        Up,
        /// <summary>
        /// 下方向
        /// </summary>
        Down
    }
}
