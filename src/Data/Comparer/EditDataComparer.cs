/*
 * Orders edit data in ascending order of InternalId only, ignoring deleted state; a null argument
 * throws NullReferenceException.
 */
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data.Comparer
{
    /// <summary>
    /// リスト並び替え(内部ID順)
    /// </summary>
    /// <typeparam name="T">編集データの型</typeparam>
    public class EditDataComparer<T> : IComparer<T> where T : EditDataBase
    {
        /// <summary>
        /// ソート比較
        /// </summary>
        public int Compare(T x, T y)
        {
            return x.InternalId.CompareTo(y.InternalId);
        }
    }
}
