/*
 * Orders MyListData by DisplayOrder and, when two orders are equal, by Name: entries with orders 1
 * and 2 sort by number, while two entries with order 3 sort by name.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Data.Comparer
{
    /// <summary>
    /// リストデータの標準Compareクラス
    /// </summary>
    public class MyListDataComparer : IComparer<MyListData>
    {
        public int Compare(MyListData x, MyListData y)
        {
            //DisplayOrder順に比較
            int cmp = x.DisplayOrder.CompareTo(y.DisplayOrder);
            if (cmp != 0)
            {
                return cmp;
            }
            //Name順に比較
            cmp = x.Name.CompareTo(y.Name);
            if (cmp != 0)
            {
                return cmp;
            }

            return 0;
        }
    }
}
