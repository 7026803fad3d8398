/*
 * Keeps the table of named card lists and merges incoming lists into it without duplicates. Both
 * AddRange and ComputeCount sort the table's lists and the incoming list with the same CompareTo
 * ordering, then walk them together in one pass. AddRange reuses matching existing instances and
 * appends the rest. ComputeCount only counts what a merge would hold. UpdateReferenceCount
 * refreshes each list's count of cards that use it.
 */
namespace LansaNo.AldaVik.Data
{
    using LansaNo.AldaVik.Data.Comparer;
    using LansaNo.AldaVik.Data.Constants;
    using System;
    using System.Collections.Generic;

    public class MyListTable : EditTableBase<MyListData>
    {
        /// <summary>
        /// Sorted with MyListDataComparer, which is not the CompareTo ordering the merge methods
        /// use, so callers must not feed this list into them.
        /// </summary>
        public override List<MyListData> UsingList
        {
            get
            {
                List<MyListData> usingList = base.UsingList;
                usingList.Sort(new MyListDataComparer());
                return usingList;
            }
        }

        public override void Add(MyListData data)
        {
            base.Add(data);
            // Only items with a positive internal id get a display order, set to the table list's
            // count after the add so the new item sorts last.
            if (data.InternalId > 0L)
            {
                data.DisplayOrder = this.list.Count;
            }
        }

        /// <summary>
        /// Mutates the caller's list: it is sorted, and entries that match existing lists are
        /// replaced by the existing instances. Example: existing [A, C] and incoming [B, C]. B
        /// passes A, stops before C and is appended. C matches and is replaced by the stored C.
        /// </summary>
        public void AddRange(List<MyListData> targetList)
        {
            List<MyListData> usingList = base.UsingList;
            usingList.Sort();
            targetList.Sort();
            bool isChanged = false;
            int index = 0;
            for (int i = 0; i < targetList.Count; i++)
            {
                // 直前と同じ名前は、直前と同じリストに置き換えて追加しない
                if (i > 0 && targetList[i].CompareTo(targetList[i - 1]) == 0)
                {
                    targetList[i] = targetList[i - 1];
                    continue;
                }
                bool isMatch = false;
                // The index only moves forward, so each existing item is compared at most once per
                // pass; this needs both lists sorted by CompareTo.
                while (index < usingList.Count)
                {
                    int compareResult = targetList[i].CompareTo(usingList[index]);
                    if (compareResult < 0)
                    {
                        break;
                    }
                    if (compareResult == 0)
                    {
                        isMatch = true;
                        targetList[i] = usingList[index];
                        break;
                    }
                    index++;
                }
                if (isMatch)
                {
                    // Steps past the matched existing item; a duplicate in the incoming list was
                    // already replaced above.
                    index++;
                    continue;
                }
                // The id is assigned before the add, so every appended list carries an id and a
                // display order one past the previous last.
                DataManager.Instance.AssignInternalId(targetList[i]);
                this.list.Add(targetList[i]);
                targetList[i].DisplayOrder = this.list.Count;
                isChanged = true;
            }
            // Raises a single change notification for the whole batch, and none when every
            // incoming list already existed.
            if (isChanged)
            {
                this.OnDataChanged();
            }
        }

        public void UpdateReferenceCount()
        {
            List<MyListData> usingList = this.UsingList;
            List<NameCardData> nameCardList = DataManager.Instance.NameCardTable.UsingList;
            // Loops over every list and every card, so the cost grows with lists times cards.
            foreach (MyListData data in usingList)
            {
                data.ReferenceCount = 0;
                foreach (NameCardData nameCard in nameCardList)
                {
                    foreach (MyListData cardMyList in nameCard.UsingMyList)
                    {
                        if (data == cardMyList)
                        {
                            data.ReferenceCount++;
                            // Stops at the first match so a card that links the same list twice
                            // still counts once.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the list count a merge would produce. It sorts both lists like AddRange, including
        /// the caller's list, but changes nothing else.
        /// </summary>
        public int ComputeCount(List<MyListData> targetList)
        {
            List<MyListData> usingList = base.UsingList;
            usingList.Sort();
            targetList.Sort();
            int count = usingList.Count;
            // Up to 9999 the plain sum is returned and duplicates are not subtracted. Only above
            // it is the exact merged count computed.
            if ((count + targetList.Count) <= CommonConstants.MyListMaxDisplayCount)
            {
                return (count + targetList.Count);
            }
            int index = 0;
            for (int i = 0; i < targetList.Count; i++)
            {
                // 直前と同じ名前は数えない
                if (i > 0 && targetList[i].CompareTo(targetList[i - 1]) == 0)
                    continue;
                bool isMatch = false;
                while (index < usingList.Count)
                {
                    int compareResult = targetList[i].CompareTo(usingList[index]);
                    if (compareResult < 0)
                    {
                        break;
                    }
                    if (compareResult == 0)
                    {
                        isMatch = true;
                        break;
                    }
                    index++;
                }
                if (isMatch)
                {
                    index++;
                }
                else
                {
                    // An incoming list with no match counts as one more. Example: 9990 existing
                    // and 20 incoming with 5 matches gives 9990 + 15 = 10005.
                    count++;
                }
            }
            return count;
        }

    }
}
