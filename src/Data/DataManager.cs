/*
 * Keeps the single shared store of the application's data: the name card, my list, bookmark and
 * operations history tables, the filter and search conditions, and the serial/password and folder
 * settings. Every child object's DataChanged event is routed through one forwarding handler into
 * this manager's own DataChanged, which SuspendEvent and ResumeEvent can hold back.
 * AssignInternalId numbers edit objects and records them so SearchEditData can find them by
 * number. Backup copies three of the tables into a separate manager, and IsEdited compares against
 * that copy, so Backup must run before IsEdited. UpdateRelation re-points each name card's
 * bookmark and my list references at the instances held in the tables.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Data.Comparer;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// データ管理基底クラス
    /// </summary>
    public class DataManager
    {
        #region [メンバ変数]
        /// <summary>シングルトンインスタンス</summary>
        private static DataManager instance = new DataManager();

        /// <summary>イベント抑止中フラグ</summary>
        private bool isSuspend;

        /// <summary>シリアル＆パスワードデータ</summary>
        private SerialPasswordData serialPasswordData;

        /// <summary>フォルダ</summary>
        private string folderName;

        /// <summary>現在のinternalId</summary>
        private long currentInternalId;

        /// <summary>
        /// internalId⇔EditDataBase実体参照マッピングテーブル
        /// </summary>
        private Dictionary<long, EditDataBase> internalIdMappingTable;

        /// <summary>バックアップデータ(編集確認用)</summary>
        private DataManager backupData;

        /// <summary>
        /// トランザションフォルダ
        /// </summary>
        private List<string> transactionFolderList;

        /// <summary>名刺テーブルデータ</summary>
        private NameCardTable nameCardTable;

        /// <summary>マイリストテーブルデータ</summary>
        private MyListTable myListTable;

        /// <summary>しおりテーブルデータ</summary>
        private BookmarkTable bookmarkTable;

        /// <summary>操作履歴テーブルデータ</summary>
        private OperationsHistoryTable operationsHistoryTable;

        /// <summary>抽出データ</summary>
        private FilterConditionData filterConditionData;

        /// <summary>検索データ</summary>
        private SearchConditionData searchConditionData;

        /// <summary>LockObject</summary>
        private object LockObject = new object();
        #endregion

        #region [イベント関連]
        /// <summary>データ変更イベント</summary>
        private event EventHandler dataChanged;

        /// <summary>データ変更イベント</summary>
        public event EventHandler DataChanged
        {
            // Subscriptions go straight to the private delegate with no lock, so adding or
            // removing handlers from several threads at once is not coordinated here.
            add
            {
                dataChanged += value;
            }
            remove
            {
                dataChanged -= value;
            }
        }

        /// <summary>
        /// Raises only when there is at least one subscriber and events are not suspended; a change
        /// made while suspended is dropped, not queued, and ResumeEvent(true) stands in for all of
        /// them with a single event.
        /// </summary>
        private void OnDataChanged()
        {
            if (null != dataChanged)
            {
                if (false == isSuspend)
                {
                    EventArgs e = new EventArgs();
                    dataChanged(this, e);
                }
            }
        }


        /// <summary>
        /// イベント抑止
        /// </summary>
        public void SuspendEvent()
        {
            // A plain flag rather than a counter: two nested SuspendEvent calls are both undone by
            // the first ResumeEvent.
            isSuspend = true;
        }

        /// <summary>
        /// イベント駆動復帰
        /// </summary>
        public void ResumeEvent()
        {
            // The parameterless form always asks for the catch-up event after resuming.
            ResumeEvent(true);
        }

        /// <summary>
        /// 駆動抑止状態から復帰(復帰後すぐにイベント発火)
        /// </summary>
        public void ResumeEvent(bool raiseEvent)
        {
            // When events were not suspended this does nothing at all, so ResumeEvent(true) raises
            // no event in that case.
            if (true == isSuspend)
            {
                isSuspend = false;
                if (true == raiseEvent)
                {
                    OnDataChanged();
                }
            }
        }
        #endregion

        #region [プロパティ定義]
        /// <summary>
        /// シリアル＆パスワードデータ
        /// </summary>
        public SerialPasswordData SerialPasswordData
        {
            get { return serialPasswordData; }
            set
            {
                // The event fires on every assignment, even when the same value is assigned again.
                serialPasswordData = value;
                OnDataChanged();
            }
        }

        /// <summary>
        /// フォルダ名
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set
            {
                // As with SerialPasswordData, assigning an unchanged folder name still raises
                // DataChanged.
                folderName = value;
                OnDataChanged();
            }
        }

        /// <summary>
        /// トランザションファイル名リスト
        /// </summary>
        public List<String> TransactionFolderList
        {
            get
            {
                // Returns the live list, so callers that add or remove entries change this
                // manager's state directly and no DataChanged is raised for it.
                return transactionFolderList;
            }
        }

        /// <summary>
        /// 名刺テーブルデータ
        /// </summary>
        public NameCardTable NameCardTable
        {
            // The table objects are created once in the constructor and only cleared by
            // Initialize, never replaced, so the DataChanged subscriptions made in the constructor
            // stay attached for the manager's whole lifetime.
            get { return nameCardTable; }
        }

        /// <summary>
        /// マイリストテーブルデータ
        /// </summary>
        public MyListTable MyListTable
        {
            get { return myListTable; }
        }

        /// <summary>
        /// しおりテーブルデータ
        /// </summary>
        public BookmarkTable BookmarkTable
        {
            get { return bookmarkTable; }
        }

        /// <summary>
        /// 操作履歴テーブルデータ
        /// </summary>
        public OperationsHistoryTable OperationsHistoryTable
        {
            get { return operationsHistoryTable; }
        }

        /// <summary>
        /// 抽出データ
        /// </summary>
        public FilterConditionData FilterConditionData
        {
            get { return filterConditionData; }
        }

        /// <summary>
        /// 検索データ
        /// </summary>
        public SearchConditionData SearchConditionData
        {
            get
            {
                return searchConditionData;
            }
        }
        #endregion

        #region [コンストラクタ，シングルトン]
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataManager()
        {
            // Private so that outside code goes through Instance; Backup still calls it to build a
            // separate manager with its own tables, counter and mapping.
            serialPasswordData = null;
            folderName = String.Empty;
            nameCardTable = new NameCardTable();
            myListTable = new MyListTable();
            bookmarkTable = new BookmarkTable();
            operationsHistoryTable = new OperationsHistoryTable();
            filterConditionData = new FilterConditionData();
            searchConditionData = new SearchConditionData();
            currentInternalId = 0;
            internalIdMappingTable = new Dictionary<long, EditDataBase>();
            backupData = null;
            transactionFolderList = new List<String>();

            // Each child's change event is forwarded through ChildData_DataChanged, so one
            // subscription on the manager covers edits to every table and condition object.
            nameCardTable.DataChanged += new EventHandler(ChildData_DataChanged);
            myListTable.DataChanged += new EventHandler(ChildData_DataChanged);
            bookmarkTable.DataChanged += new EventHandler(ChildData_DataChanged);
            operationsHistoryTable.DataChanged += new EventHandler(ChildData_DataChanged);
            searchConditionData.DataChanged += new EventHandler(ChildData_DataChanged);
            filterConditionData.DataChanged += new EventHandler(ChildData_DataChanged);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize()
        {
            // Fields are reset directly instead of through the property setters, so clearing the
            // serial/password data and folder name raises no event; the filter condition's Clear
            // can still raise DataChanged through the forwarding handler unless events are
            // suspended.
            serialPasswordData = null;
            folderName = String.Empty;
            nameCardTable.Clear();
            myListTable.Clear();
            bookmarkTable.Clear();
            operationsHistoryTable.Clear();
            filterConditionData.Clear();
            searchConditionData.Clear();
            // The counter and the mapping are reset together; resetting only the counter would
            // make the next AssignInternalId try to add an ID that is still in the mapping, and
            // Dictionary.Add throws on a duplicate key.
            currentInternalId = 0;
            internalIdMappingTable.Clear();
            backupData = null;
            transactionFolderList.Clear();
        }


        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        public static DataManager Instance
        {
            // The single instance is created when the type is first used, so the tables exist
            // before any caller can reach them.
            get { return instance; }
        }
        #endregion

        #region [内部ID採番]
        /// <summary>
        /// 内部IDを採番する
        /// </summary>
        /// <param name="data">EditDataBase</param>
        public void AssignInternalId(EditDataBase data)
        {
            // The lock keeps the increment and the mapping insert together, so two threads cannot
            // receive the same number. Numbering starts at 1: after Initialize the first call
            // gives ID 1 and the second gives 2. Numbering the same object twice gives it a new ID
            // while the old ID still maps to it, and every numbered object stays referenced by the
            // mapping until Initialize.
            lock (LockObject)
            {
                currentInternalId++;
                data.InternalId = currentInternalId;
                internalIdMappingTable.Add(currentInternalId, data);
            }
        }
        #endregion

        #region [バックアップ処理]
        /// <summary>
        /// バックアップインスタンス
        /// </summary>
        public DataManager BackupData
        {
            // Null until Backup has been called, and reset to null again by Initialize.
            get { return backupData; }
        }

        /// <summary>
        /// バックアップ データ作成
        /// </summary>
        public void Backup()
        {
            // Only the name card, my list and bookmark tables are copied, each element through its
            // own Clone(); the operations history, filter and search conditions, serial/password
            // data and folder name are left out of the backup and so are never seen by IsEdited.
            backupData = new DataManager();
            foreach (NameCardData nameCardData in this.NameCardTable.List)
            {
                backupData.NameCardTable.List.Add(nameCardData.Clone() as NameCardData);
            }
            foreach (MyListData myListData in this.MyListTable.List)
            {
                backupData.MyListTable.List.Add(myListData.Clone() as MyListData);
            }
            foreach (BookmarkData bookmarkData in this.BookmarkTable.List)
            {
                backupData.BookmarkTable.List.Add(bookmarkData.Clone() as BookmarkData);
            }
        }
        #endregion


        /// <summary>
        /// DataChangedイベント
        /// 
        /// Privateメンバのイベントをそのまま
        /// イベントチェーンする。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ChildData_DataChanged(Object sender, EventArgs e)
        {
            // Re-raises with this manager as the sender, so subscribers cannot tell from the
            // arguments which child changed.
            OnDataChanged();
        }

        /// <summary>
        /// DataManager内部の参照を更新する。
        /// </summary>
        public void UpdateRelation()
        {
            // For each name card, every entry in its Bookmark and MyList lists is replaced with
            // the first table entry whose CompareTo returns 0, so the card and the table then
            // share one object and later changes to that table entry show through the card. The
            // search is linear, costing cards × references × table size comparisons.
            List<NameCardData> nameCardDataList = nameCardTable.List;
            List<BookmarkData> bookmarkDataList = bookmarkTable.List;
            List<MyListData> myListDataList = myListTable.List;

            List<BookmarkData> nameCardBookmarkList;
            List<MyListData> nameCardMyListList;

            foreach (NameCardData nameCardData in nameCardDataList)
            {
                nameCardBookmarkList = nameCardData.Bookmark;
                nameCardMyListList = nameCardData.MyList;
                for (int i = 0; i < nameCardBookmarkList.Count; i++)
                {
                    BookmarkData updateObject = null;
                    foreach (BookmarkData bookmarkData in bookmarkDataList)
                    {
                        if (bookmarkData.CompareTo(nameCardBookmarkList[i]) == 0)
                        {
                            updateObject = bookmarkData;
                            break;
                        }
                    }
                    if (null == updateObject)
                    {
                        // A reference with no matching table entry stops the whole pass; cards
                        // handled before it keep their updated references, so a failure leaves the
                        // relations only partly updated.
                        throw new Exception("内部データ不整合");
                    }
                    // Writing back by index replaces the element in the card's own list in place
                    // rather than building a new list.
                    nameCardBookmarkList[i] = updateObject;
                }
                for (int i = 0; i < nameCardMyListList.Count; i++)
                {
                    MyListData updateObject = null;
                    foreach (MyListData myListData in myListDataList)
                    {
                        if (myListData.CompareTo(nameCardMyListList[i]) == 0)
                        {
                            updateObject = myListData;
                            break;
                        }
                    }
                    if (null == updateObject)
                    {
                        throw new Exception("内部データ不整合");
                    }
                    nameCardMyListList[i] = updateObject;
                }

            }

        }
        /// <summary>
        /// 変更されているか
        /// </summary>
        /// <returns>変更あり=true 変更無し=false</returns>
        public Boolean IsEdited()
        {
            // Requires a prior Backup: backupData is read without a null check, so calling this
            // first, or after Initialize, fails with a NullReferenceException.
            DataManager bk = backupData;
            DataManager crt = this;

            List<NameCardData> bkNameCardDataList = bk.nameCardTable.List;
            List<BookmarkData> bkbookmarkDataList = bk.bookmarkTable.List;
            List<MyListData> bkmyListDataList = bk.myListTable.List;

            List<NameCardData> crtNameCardDataList = crt.nameCardTable.List;
            List<BookmarkData> crtbookmarkDataList = crt.bookmarkTable.List;
            List<MyListData> crtmyListDataList = crt.myListTable.List;

            // A different count in any of the three tables means an edit without comparing any
            // elements.
            if (bkNameCardDataList.Count != crtNameCardDataList.Count)
            {
                return true;
            }
            if (bkbookmarkDataList.Count != crtbookmarkDataList.Count)
            {
                return true;
            }
            if (bkmyListDataList.Count != crtmyListDataList.Count)
            {
                return true;
            }

            // Both lists are sorted in place so matching elements line up by index; this also
            // reorders the live table lists, which keep the EditDataComparer order afterwards.
            // Example: backup cards [B, A] and current cards [A, B] with equal contents both
            // become [A, B], every pair is Equal, and the result is false.
            bkNameCardDataList.Sort(new EditDataComparer<NameCardData>());
            crtNameCardDataList.Sort(new EditDataComparer<NameCardData>());


            for (int i = 0; i < bkNameCardDataList.Count; i++)
            {
                // Element comparison relies on the data classes' Equals overrides; the first
                // differing pair ends the check with true.
                if (false == bkNameCardDataList[i].Equals(crtNameCardDataList[i]))
                {
                    return true;
                }
            }

            bkbookmarkDataList.Sort(new EditDataComparer<BookmarkData>());
            crtbookmarkDataList.Sort(new EditDataComparer<BookmarkData>());

            for (int i = 0; i < bkbookmarkDataList.Count; i++)
            {
                if (false == bkbookmarkDataList[i].Equals(crtbookmarkDataList[i]))
                {
                    return true;
                }
            }

            bkmyListDataList.Sort(new EditDataComparer<MyListData>());
            crtmyListDataList.Sort(new EditDataComparer<MyListData>());

            for (int i = 0; i < bkmyListDataList.Count; i++)
            {
                if (false == bkmyListDataList[i].Equals(crtmyListDataList[i]))
                {
                    return true;
                }
            }

            // Counts and every sorted pair matched in all three tables, so the data counts as
            // unedited.
            return false;
        }

        /// <summary>
        /// Returns null when the ID was never assigned or the mapping was cleared by Initialize,
        /// since TryGetValue leaves the out value at its default; IDs belonging to objects in the
        /// backup manager are not in this mapping.
        /// </summary>
        public EditDataBase SearchEditData(long internalId)
        {
            EditDataBase result;
            this.internalIdMappingTable.TryGetValue(internalId, out result);
            return result;
        }
    }
}
