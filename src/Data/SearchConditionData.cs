/*
 * Holds the list of search conditions that have been added, ignoring duplicates. It raises
 * OnDataChanged only when the list actually changes. Callers read a copy of the list, and Clone
 * gives the clone its own list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 検索条件データクラス
    /// </summary>
    public class SearchConditionData : DataBase
    {
        /// <summary>
        /// 追加されていた検索条件リスト
        /// </summary>
        private List<string> list;

        /// <summary>
        /// 追加されていた検索条件リスト
        /// </summary>
        public List<string> List
        {
            get
            {
                // A new list is returned on each call, so callers can change it freely without
                // touching the stored conditions or skipping the change notification.
                List<string> l = new List<string>();
                l.AddRange(this.list);
                return l;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchConditionData()
            : base()
        {
            list = new List<string>();
        }

        /// <summary>
        /// 検索条件を追加します
        /// </summary>
        /// <param name="searchCondition"></param>
        public void Add(string searchCondition)
        {
            // Duplicates are ignored by string equality, and no change event is raised for them.
            // For example, adding "A" twice stores "A" once and notifies once.
            if (!list.Contains(searchCondition))
            {
                list.Add(searchCondition);
                this.OnDataChanged();
            }
        }

        /// <summary>
        /// 通知済みの検索条件リストをクリアします
        /// </summary>
        public void Clear()
        {
            // Clearing an empty list raises no change event, so listeners only hear about real
            // removals.
            if (list.Count > 0)
            {
                list.Clear();
                this.OnDataChanged();
            }
        }

        /// <summary>
        /// 検索条件の比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // 何もしません
            return 0;
        }

        /// <summary>
        /// コピーの作成
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // 検索条件リストは複製して、コピー側の変更が元に及ばないようにする
            SearchConditionData data = this.MemberwiseClone() as SearchConditionData;
            data.list = new List<string>(this.list);
            return data;
        }
    }
}
