/*
 * Holds the current filter conditions: a list of bookmarks, a single my list and a star-mark flag.
 * Each change goes through OnDataChanged, and DataManager subscribes to that event and forwards it
 * as its own DataChanged. Bookmarks can only be added through AddBookmark, because BookmarkList
 * hands out a copy. Clear raises an event only for the parts that actually change, and Clone gives
 * the copy its own bookmark list.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 抽出データ
    /// </summary>
    public class FilterConditionData : DataBase
    {
        /// <summary>
        /// しおりリスト
        /// </summary>
        private List<BookmarkData> bookmarkList;
        /// <summary>
        /// マイリスト
        /// </summary>
        private MyListData myList;
        /// <summary>
        /// スターマーク
        /// </summary>
        private Boolean starMarkFlag;
        /// <summary>
        /// しおりリスト
        /// </summary>
        public List<BookmarkData> BookmarkList
        {
            get
            {
                // A new list on every read: adding to or removing from the returned list neither
                // alters the filter nor raises DataChanged.
                List<BookmarkData> ret = new List<BookmarkData>();
                ret.AddRange(bookmarkList);
                return ret;
            }
        }
        /// <summary>
        /// マイリスト
        /// </summary>
        public MyListData MyList
        {
            get { return myList; }
            set
            {
                myList = value;
                OnDataChanged();
            }
        }
        /// <summary>
        /// スターマーク
        /// </summary>
        public Boolean StarMarkFlag
        {
            get { return starMarkFlag; }
            set
            {
                starMarkFlag = value;
                OnDataChanged();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FilterConditionData()
        {
            bookmarkList = new List<BookmarkData>();

            // マイリストは1つのみ設定可能
            myList = new MyListData();
            // The my list starts as an empty MyListData object, but Clear sets it to null, so
            // readers of MyList see either form.
            starMarkFlag = false;
        }

        /// <summary>
        /// しおりリストにしおりを追加する
        /// </summary>
        public void AddBookmark(BookmarkData data)
        {
            // No duplicate check is made, so the same bookmark can appear more than once.
            bookmarkList.Add(data);

            OnDataChanged();
        }

        /// <summary>
        /// しおりリストクリア
        /// </summary>
        public void ClearBookmark()
        {
            // Raising only when something was removed avoids a change event when clearing an
            // already empty list.
            if (bookmarkList.Count > 0)
            {
                bookmarkList.Clear();
                OnDataChanged();
            }
        }


        /// <summary>
        /// クリア処理
        /// </summary>
        public void Clear()
        {
            // Each part raises its own event only if it changed, so one Clear can raise from zero
            // up to three DataChanged events.
            ClearBookmark();
            if (null != myList)
            {
                myList = null;
                OnDataChanged();
            }
            if (true == starMarkFlag)
            {
                starMarkFlag = false;
                OnDataChanged();
            }
        }


        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(Object obj)
        {
            // Every pair of filter conditions compares as equal.
            return 0;
        }

        public override object Clone()
        {
            // しおりリストは複製して、コピー側の変更が元に及ばないようにする
            FilterConditionData data = this.MemberwiseClone() as FilterConditionData;
            // MemberwiseClone is shallow, so without this line the copy would share the bookmark
            // list; the bookmark objects themselves and the MyList reference are still shared.
            data.bookmarkList = new List<BookmarkData>(this.bookmarkList);
            return data;
        }
    }
}
