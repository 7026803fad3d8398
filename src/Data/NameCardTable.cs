/*
 * Keeps the in-use name cards in sorted order, renumbers them from 1 in the order of a chosen
 * column and direction, and empties each card's cached bookmark and list text. Both UpdateNumber
 * and UpdateCache work through UsingList, so they see the default-sorted cards and change those
 * card objects directly.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Data.Comparer;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 名刺テーブルクラスです。
    /// </summary>
    public class NameCardTable : EditTableBase<NameCardData>
    {
        /// <summary>
        /// 使用中なデータを取得します。
        /// </summary>
        public override List<NameCardData> UsingList
        {
            get
            {
                List<NameCardData> retList = base.UsingList;
                retList.Sort(); // 念のためソートします。
                return retList;
            }
        }

        /// <summary>
        /// 並び替え順に応じて、連番の値を更新します。
        /// </summary>
        /// <param name="columnName">変更対象のカラム名</param>
        /// <param name="sortOrder">Numberカラムの並び替え順（昇順・降順）</param>
        public void UpdateNumber(string columnName, SortOrder sortOrder)
        {
            List<NameCardData> list = UsingList;

            // 並べ替え
            NameCardDataComparer NameCarddataComparer = new NameCardDataComparer(columnName, sortOrder);
            // Reorders by the given column and direction, replacing the default order that
            // UsingList applied.
            list.Sort(NameCarddataComparer);

            // リストの順番どおりに、Numberを割り当てます。
            for (int i = 0; i < list.Count; i++)
            {
                // With three cards this gives 1, 2 and 3 in the sorted order; an empty table
                // assigns nothing.
                list[i].Number = i + 1;
            }
        }

        /// <summary>
        /// 各行ごとのブックマーク文字列・名簿名文字列をクリアします。
        /// </summary>
        public void UpdateCache()
        {
            List<NameCardData> list = UsingList;

            // ブックマーク文字列・名簿名文字列をクリアします。
            for (int i = 0; i < list.Count; i++)
            {
                list[i].BookmarkStringCache = string.Empty;
                list[i].MyListStringCache = string.Empty;
            }
        }
    }
}
