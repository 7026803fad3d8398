/*
 * Applies a card filter chosen on the main form. Execute takes one FilterType, updates the shared
 * filter condition, which may show a selection popup, and then sets Visible on every card in use.
 * Change events are suspended during the pass and resumed in finally, even on an error. A card
 * stays visible only if it passes every active condition: star mark, the chosen card list and all
 * chosen bookmarks.
 */
namespace LansaNo.AldaVik.Function
{
    using LansaNo.AldaVik.Data;
    using LansaNo.AldaVik.Forms;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class FN23_FilteringNameCardFunction : FN00_FunctionBase
    {
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // A wrong argument count or type throws ArgumentException outside the try, so it is
            // not turned into an error popup.
            if ((args.Length == 0x1) && (args[0] is FilterType))
            {
                DataManager dataManager = DataManager.Instance;
                dataManager.SuspendEvent();
                try
                {
                    List<NameCardData> usingList = dataManager.NameCardTable.UsingList;
                    FilterConditionData filterConditionData = dataManager.FilterConditionData;
                    FilterType filterType = (FilterType)args[0];
                    // The returned result is ignored. A cancelled popup leaves the condition
                    // unchanged, but all cards are still re-evaluated against it.
                    this.UpdateFilterCondition(mainForm, filterType, filterConditionData);
                    using (List<NameCardData>.Enumerator enumerator = usingList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            NameCardData nameCardData = enumerator.Current;
                            nameCardData.Visible = this.IsMatchFilterCondition(nameCardData, filterConditionData);
                        }
                    }
                }
                catch (Exception)
                {
                    UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                    return FunctionResult.Fail;
                }
                finally
                {
                    dataManager.ResumeEvent();
                }
                return FunctionResult.Success;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Changes the condition in place and returns Cancel when there is nothing to pick or the
        /// popup is dismissed. The existing condition is then kept.
        /// </summary>
        private FunctionResult UpdateFilterCondition(UI01_MainForm mainForm, FilterType filterType, FilterConditionData filterConditionData)
        {
            switch (filterType)
            {
                case FilterType.Bookmark:
                    {
                        if (DataManager.Instance.BookmarkTable.UsingCount == 0)
                        {
                            UI02_MessagePopup.ShowMW32_BookmarkNoEntry(mainForm);
                            return FunctionResult.Cancel;
                        }
                        using (UI15_SelectFilteringBookmarkPopup popup = new UI15_SelectFilteringBookmarkPopup())
                        {
                            if (popup.ShowDialog(mainForm) != DialogResult.OK)
                            {
                                return FunctionResult.Cancel;
                            }
                            // Old bookmarks are cleared only after OK, so the chosen set replaces the
                            // previous one rather than adding to it.
                            filterConditionData.ClearBookmark();
                            using (List<BookmarkData>.Enumerator enumerator = popup.SelectedBookmark.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    BookmarkData data = enumerator.Current;
                                    filterConditionData.AddBookmark(data);
                                }
                                // Leaves the switch after the using block disposes the enumerator.
                                break;
                            }
                        }
                    }
                case FilterType.BookmarkClear:
                    filterConditionData.ClearBookmark();
                    break;

                case FilterType.MyList:
                    {
                        if (DataManager.Instance.MyListTable.UsingCount == 0)
                        {
                            UI02_MessagePopup.ShowMW33_MyListNoEntry(mainForm);
                            return FunctionResult.Cancel;
                        }
                        using (UI16_SelectFilteringMyListPopup myListPopup = new UI16_SelectFilteringMyListPopup())
                        {
                            if (myListPopup.ShowDialog(mainForm) != DialogResult.OK)
                            {
                                return FunctionResult.Cancel;
                            }
                            // Only one card list can be active; a new choice replaces the old one.
                            filterConditionData.MyList = myListPopup.SelectedMyList;
                        }
                        break;
                    }
                case FilterType.MyListClear:
                    filterConditionData.MyList = null;
                    break;

                case FilterType.StarMark:
                    // Toggles, so choosing star mark twice turns the condition off again.
                    filterConditionData.StarMarkFlag = !filterConditionData.StarMarkFlag;
                    break;
            }
            return FunctionResult.Success;
        }

        /// <summary>
        /// Returns false at the first failed condition. With no star flag, no list and an empty
        /// bookmark set, every card matches.
        /// </summary>
        public bool IsMatchFilterCondition(NameCardData nameCardData, FilterConditionData filterConditionData)
        {
            bool isFound;
            if (filterConditionData.StarMarkFlag && (nameCardData.StarMark == 0))
            {
                return false;
            }
            MyListData myList = filterConditionData.MyList;
            if (myList != null)
            {
                isFound = false;
                foreach (MyListData myListData in nameCardData.UsingMyList)
                {
                    // Lists are matched by name, not by instance.
                    if (myList.Name == myListData.Name)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    return false;
                }
            }
            List<BookmarkData> bookmarkList = filterConditionData.BookmarkList;
            List<BookmarkData> usingBookmark = nameCardData.UsingBookmark;
            // Every chosen bookmark must be on the card. Example: with [X, Y] chosen, a card with
            // only X is hidden.
            foreach (BookmarkData selectedBookmark in bookmarkList)
            {
                isFound = false;
                foreach (BookmarkData usingBookmarkData in usingBookmark)
                {
                    if (selectedBookmark.Name == usingBookmarkData.Name)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
