using System.Collections.Generic;

namespace LansaNo.AldaVik.Data.Comparer
{
    /// <summary>
    /// バックアップファイル解凍比較クラスの比較方式
    /// </summary>
    public enum HuffmanCanonicalDataComparerType
    {
        /// <summary>
        /// 値による比較
        /// </summary>
        Value,
        /// <summary>
        /// 符号長＋値による比較
        /// </summary>
        CodeLen,
        /// <summary>
        /// 値＋符号長による比較
        /// </summary>
        FrequencyOfOccurrence
    }
}
