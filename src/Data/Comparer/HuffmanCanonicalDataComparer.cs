/*
 * Orders Huffman canonical table entries in one of two ways chosen at construction. The CodeLen
 * type compares code length, then value. The FrequencyOfOccurrence type compares value, with code
 * length as the tie-break. Any other type compares by value alone.
 */
using System;
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data.Comparer
{
    /// <summary>
    /// ハフマン符号の正規化データを比較を行うクラスです。
    /// </summary>
    public class HuffmanCanonicalDataComparer : System.Collections.Generic.IComparer<HuffmanCanonicalData>
    {
        /// <summary>
        /// 比較方法を表します。
        /// </summary>
        private HuffmanCanonicalDataComparerType compareType;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public HuffmanCanonicalDataComparer(HuffmanCanonicalDataComparerType compareType)
        {
            this.compareType = compareType;
        }

        /// <summary>
        /// オブジェクトを比較する
        /// </summary>
        /// <param name="x">比較対照のオブジェクト</param>
        /// <param name="y">比較対照のオブジェクト</param>
        /// <returns>負の数=xがyより小さい、0=等しい、正の数=xがyより大きい</returns>
        public int Compare(HuffmanCanonicalData x, HuffmanCanonicalData y)
        {
            int ret;
            if (this.compareType == HuffmanCanonicalDataComparerType.CodeLen)
            {
                // Example under CodeLen: (length 2, value 9) sorts before (length 3, value 5)
                // because the lengths differ first.
                ret = x.CodeLength.CompareTo(y.CodeLength);

                if (ret != 0)
                {
                    return ret;
                }
            }
            ret = x.Value.CompareTo(y.Value);

            if (ret != 0)
            {
                return ret;
            }
            // Reached only when the values are equal; under CodeLen the lengths are already known
            // to be equal here.
            if (this.compareType == HuffmanCanonicalDataComparerType.FrequencyOfOccurrence)
            {
                ret = x.CodeLength.CompareTo(y.CodeLength);

                if (ret != 0)
                {
                    return ret;
                }
            }
            // Zero means every key used by the chosen type matches, so a sort may place such
            // entries in either order.
            return 0;
        }
    }
}
