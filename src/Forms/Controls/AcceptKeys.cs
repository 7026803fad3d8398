namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// TextBox入力可能設定
    /// </summary>
    public enum AcceptKeys
    {
        /// <summary>
        /// 数字入力のみ
        /// </summary>
        NumberOnly,

        /// <summary>
        /// 半角英数字入力（英字小文字は大文字変換有り）
        /// </summary>
        NumberAndAlphabet,

        /// <summary>
        /// ファイル名入力
        /// </summary>
        FileName,

        /// <summary>
        /// PITREC入力
        /// </summary>
        Pitrec,

        /// <summary>
        /// PITRECカナ入力
        /// </summary>
        PitrecKana,
    }
}
