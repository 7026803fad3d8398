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
            bool flag = false;
            int index = 0;
            for (int i = 0; i < targetList.Count; i++)
            {
                // 直前と同じ名前は、直前と同じリストに置き換えて追加しない
                if (i > 0 && targetList[i].CompareTo(targetList[i - 1]) == 0)
                {
                    targetList[i] = targetList[i - 1];
                    continue;
                }
                bool flag2 = false;
                // The index only moves forward, so each existing item is compared at most once per
                // pass; this needs both lists sorted by CompareTo.
                while (index < usingList.Count)
                {
                    int num3 = targetList[i].CompareTo(usingList[index]);
                    if (num3 < 0)
                    {
                        break;
                    }
                    if (num3 == 0)
                    {
                        flag2 = true;
                        targetList[i] = usingList[index];
                        break;
                    }
                    index++;
                }
                if (flag2)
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
                flag = true;
            }
            // Raises a single change notification for the whole batch, and none when every
            // incoming list already existed.
            if (flag)
            {
                this.OnDataChanged();
            }
        }

        public void UpdateReferenceCount()
        {
            DataManager instance = DataManager.Instance;
            List<MyListData> usingList = this.UsingList;
            List<NameCardData> list2 = instance.NameCardTable.UsingList;
            // Loops over every list and every card, so the cost grows with lists times cards.
            foreach (MyListData data in usingList)
            {
                data.ReferenceCount = 0;
                foreach (NameCardData data2 in list2)
                {
                    foreach (MyListData data3 in data2.UsingMyList)
                    {
                        if (data == data3)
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
            int num = usingList.Count;
            // Up to 9999 the plain sum is returned and duplicates are not subtracted. Only above
            // it is the exact merged count computed.
            if ((num + targetList.Count) <= 0x270f)
            {
                return (num + targetList.Count);
            }
            int index = 0;
            for (int i = 0; i < targetList.Count; i++)
            {
                // 直前と同じ名前は数えない
                if (i > 0 && targetList[i].CompareTo(targetList[i - 1]) == 0)
                    continue;
                bool flag = false;
                while (index < usingList.Count)
                {
                    int num4 = targetList[i].CompareTo(usingList[index]);
                    if (num4 < 0)
                    {
                        break;
                    }
                    if (num4 == 0)
                    {
                        flag = true;
                        break;
                    }
                    index++;
                }
                if (flag)
                {
                    index++;
                }
                else
                {
                    // An incoming list with no match counts as one more. Example: 9990 existing
                    // and 20 incoming with 5 matches gives 9990 + 15 = 10005.
                    num++;
                }
            }
            return num;
        }

    }
}
