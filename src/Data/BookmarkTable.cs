/*
 * Keeps the bookmark records and adds them one at a time or as an imported batch. Batch import and
 * its count preview walk two lists sorted by BookmarkData's own CompareTo in one forward pass,
 * while display order uses BookmarkDataComparer instead. ComputeCount repeats AddRange's matching
 * without changing anything, so the two must change together.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Data.Comparer;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// ブックマーク情報テーブルを扱うクラス
    /// EditTableBaseを継承し、編集テーブルの基本機能を実装する。
    /// 
    /// BookmarkdataのListに対してCRUD操作を行う
    /// </summary>
    public class BookmarkTable : EditTableBase<BookmarkData>
    {
        /// <summary>
        /// 使用中のデータをブックマーク順に並べて返す
        /// </summary>
        public override List<BookmarkData> UsingList
        {
            get
            {
                // The list from the base is sorted with BookmarkDataComparer before it is
                // returned; the methods below re-sort base.UsingList with the natural CompareTo
                // instead.
                List<BookmarkData> usingList = base.UsingList;
                usingList.Sort(new BookmarkDataComparer());
                return usingList;
            }
        }

        /// <summary>
        /// データ追加
        /// ブックマーク番号を割り当てて、リストに追加する
        /// </summary>
        /// <param name="data">追加するデータ</param>
        public override void Add(BookmarkData data)
        {
            base.Add(data);
            // DisplayOrder becomes the 1-based count after base.Add: if the list then holds four
            // items, it is 4. Records whose InternalId is zero or less keep their DisplayOrder.
            if (data.InternalId > 0)
            {
                data.DisplayOrder = list.Count;
            }
        }

        /// <summary>
        /// ブックマーク単位で、リストに追加する
        /// </summary>
        /// <param name="targetList">追加対象のブックマーク</param>
        public void AddRange(List<BookmarkData> targetList)
        {
            // Both lists must share one sort order for the single pass below; targetList is sorted
            // in place, so the caller's list is reordered and some of its elements are replaced
            // below.
            List<BookmarkData> checkList = base.UsingList;
            checkList.Sort();
            targetList.Sort();

            bool isChanged = false;
            int compareResult;

            //　比較リストのインデックス
            int checkIndex = 0;

            // Trace: stored [A, C], target [A, B, B, D]. A matches and becomes the stored A, B is
            // smaller than C and is added, the second B becomes the first B, and D runs past the
            // stored list and is added, so two records are added.
            for (int sourceIndex = 0; sourceIndex < targetList.Count; sourceIndex++)
            {
                // 直前と同じ名前は、直前と同じしおりに置き換えて追加しない
                if (sourceIndex > 0 && targetList[sourceIndex].CompareTo(targetList[sourceIndex - 1]) == 0)
                {
                    targetList[sourceIndex] = targetList[sourceIndex - 1];
                    continue;
                }
                bool isMatch = false;

                //　追加インポートリストと、比較リストの各要素を比較
                for (; checkIndex < checkList.Count; checkIndex++)
                {
                    // インポート元の要素が、比較対象のリストの比較中の要素より小さい場合は、インポート対象要素は追加可能と判断する
                    compareResult = targetList[sourceIndex].CompareTo(checkList[checkIndex]);
                    if (compareResult < 0)
                        break;
                    // インポート元の要素と比較対象リストの要素が同じ場合は、インポート対象要素は追加しない
                    if (compareResult == 0)
                    {
                        isMatch = true;
                        // 更新用にインポート対象リストの要素を比較対象リストの要素に置き換えておく
                        targetList[sourceIndex] = checkList[checkIndex];
                        break;
                    }
                }

                // インポート対象かと比較対象リストが一致していれば次の要素に進む
                if (isMatch == true)
                {
                    // The matched stored item is skipped, and checkIndex never moves back, so each
                    // stored item is passed over once per call.
                    checkIndex++;
                }
                else
                {
                    // ブックマーク番号を取得する。
                    DataManager.Instance.AssignInternalId(targetList[sourceIndex]);
                    list.Add(targetList[sourceIndex]);
                    targetList[sourceIndex].DisplayOrder = list.Count;
                    isChanged = true;
                }
            }
            // Listeners are notified once per batch, and not at all when every target was a
            // duplicate or already stored.
            if (isChanged == true)
                OnDataChanged();
        }

        /// <summary>
        /// ブックマーク単位での読込の際の登録件数を計算する。
        /// </summary>
        /// <param name="targetList">読込対象のデータ</param>
        /// <returns>登録件数</returns>
        public int ComputeCount(List<BookmarkData> targetList)
        {
            List<BookmarkData> checkList = base.UsingList;
            checkList.Sort();
            targetList.Sort();
            int checkCount = checkList.Count;

            // Within the limit, the raw sum is returned without removing duplicates or stored
            // matches, so it can be larger than the count after AddRange; the exact count below
            // runs only when the sum is over the limit.
            if ((checkCount + targetList.Count) <= CommonConstants.BookmarkMaxDisplayCount)
                return checkCount + targetList.Count;

            int compareResult;

            //　比較リストのインデックス
            int checkIndex = 0;

            for (int sourceIndex = 0; sourceIndex < targetList.Count; sourceIndex++)
            {
                // 直前と同じ名前は数えない
                if (sourceIndex > 0 && targetList[sourceIndex].CompareTo(targetList[sourceIndex - 1]) == 0)
                    continue;
                bool isMatch = false;

                //　追加インポートリストと、比較リストの各要素を比較
                for (; checkIndex < checkList.Count; checkIndex++)
                {
                    // インポート元の要素が、比較対象のリストの比較中の要素より小さい場合は、インポート対象要素は追加可能と判断する
                    compareResult = targetList[sourceIndex].CompareTo(checkList[checkIndex]);
                    if (compareResult < 0)
                        break;
                    // インポート元の要素と比較対象リストの要素が同じ場合は、インポート対象要素は追加しない
                    if (compareResult == 0)
                    {
                        isMatch = true;
                        break;
                    }
                }

                // インポート対象かと比較対象リストが一致していれば次の要素に進む
                if (isMatch == true)
                {
                    checkIndex++;
                }
                else
                {
                    checkCount++;
                }
            }

            // Existing records plus distinct new ones: for the trace in AddRange, 2 + 2 = 4.
            return checkCount;
        }
    }
}
