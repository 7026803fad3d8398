/*
 * Small in-place helpers for int arrays: filling the whole array or a leading part with one value,
 * comparing the leading elements of two arrays, and shifting elements right with a fill value.
 * None of them check for null, and a length or shift past the end throws IndexOutOfRangeException.
 */
namespace LansaNo.AldaVik.Function.Common
{
    /// <summary>
    /// 整数の 1 次元配列に対する便利な機能をメソッド化したもの．
    /// </summary>
    public static class IntArrayUtility
    {
        /// <summary>
        /// 指定の値で配列全体を埋める．
        /// </summary>
        /// <param name="array">埋める配列．</param>
        /// <param name="data">埋める値．</param>
        public static void Fill(int[] array, int data)
        {
            for (int index = 0; index < array.Length; index++)
            {
                array[index] = data;
            }
        }
        /// <summary>
        /// 指定の値で配列の指定の箇所から埋める．
        /// </summary>
        /// <param name="array">埋める配列．</param>
        /// <param name="length">埋める長さ．</param>
        /// <param name="data">埋める値．</param>
        public static void Fill(int[] array, int length, int data)
        {
            // Fills indexes 0 to length-1, always starting at the front; a length of 0 or less
            // changes nothing.
            for (int index = 0; index < length; index++)
            {
                array[index] = data;
            }
        }
        /// <summary>
        /// 整数配列を比較する．
        /// </summary>
        /// <param name="array1">比較する配列．</param>
        /// <param name="array2">比較する配列．</param>
        /// <param name="length">比較する長さ．</param>
        /// <returns>比較した結果が違っていたら 1 を返す．</returns>
        public static int Compare(int[] array1, int[] array2, int length)
        {
            // Returns 1 at the first differing index and 0 when the first length elements match.
            // It never returns a negative value, so it only reports equal or not equal.
            for (int index = 0; index < length; index++)
            {
                if (array1[index] != array2[index])
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// 配列を右にシフトさせる．
        /// </summary>
        /// <param name="src">シフトさせる配列．</param>
        /// <param name="shift">シフトビット数．</param>
        /// <param name="fill">あけた領域を埋める値．</param>
        public static void ShiftRight(int[] src, int shift, int fill)
        {
            // A zero or negative shift does nothing. The shift counts array positions.
            if (shift <= 0)
            {
                return;
            }

            int index;
            // Copies from the last index downward so each source is read before it is overwritten;
            // e.g. {1,2,3,4} with shift 1 and fill 0 becomes {0,1,2,3}. A shift equal to the
            // length skips this loop and fills everything, and a larger one throws in the fill
            // loop.
            for (index = src.Length - 1; (index - shift) >= 0; index--)
            {
                src[index] = src[index - shift];
            }

            for (index = 0; index < shift; index++)
            {
                src[index] = fill;
            }
        }
    }
}
