/*
 * Opens a backup file and unpacks its name cards, bookmarks and my lists into the shared
 * DataManager tables. Execute snapshots the current tables, then stops events and walks through
 * these steps: choose a file, read it, check the password, and then either choose add or replace
 * or choose a new home folder. After that it creates a transaction folder and decompresses each
 * card on a BackgroundWorker inside a modal progress popup. On cancel or on any exception it
 * restores the snapshot through RollBack. On success it records an undo/redo history entry and
 * finishes in TerminateOnSuccess. Events are resumed on every exit path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SystemIO = System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// バックアップデータファイルを開く機能クラス
    /// </summary>
    public class FN11_OpenBackupDataFileFunction : FN00_FunctionBase
    {
        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // 管理情報
            DataManager dm = DataManager.Instance;

            // 開始時のパスを保存しておきます（引数が指定されていたかをここで判定しておいて下さい）
            string currentFolderName = dm.FolderName;

            // 選択されたバックアップデータファイル名
            string fileName = string.Empty;

            // バックアップデータファイルが持つ展開方式
            bool isAdd = true;

            // 現在の名刺データ一覧を保存しておきます
            List<NameCardData> beforeNameCardList = dm.NameCardTable.UsingList;
            List<BookmarkData> beforeBookmarkList = dm.BookmarkTable.UsingList;
            List<MyListData> beforeMyListList = dm.MyListTable.UsingList;

            // すべての名刺データ一覧を保存しておきます
            List<NameCardData> allNameCardList = new List<NameCardData>();
            List<BookmarkData> allBookmarkList = new List<BookmarkData>();
            List<MyListData> allMyListList = new List<MyListData>();
            // These are full copies of each table taken before any change. RollBack restores them,
            // and their counts later mark where the newly expanded entries begin.
            allNameCardList.AddRange(dm.NameCardTable.List);
            allBookmarkList.AddRange(dm.BookmarkTable.List);
            allMyListList.AddRange(dm.MyListTable.List);

            // 操作履歴追加を止めます
            dm.SuspendEvent();
            // This stays null when no home folder was open at the start, so a first-time expand
            // records no history entry.
            OperationsHistoryData resultOperationsHistoryData = null;

            // Every early Cancel return below still passes through the finally block, so events
            // are always resumed.
            try
            {
                // バックアップデータファイルを選択させます
                if (this.SelectBackupDataFile(mainForm, out fileName) == FunctionResult.Cancel) return FunctionResult.Cancel;

                // 選択されたバックアップデータファイルを読み込みます
                // バックアップファイル全体を読み込んでおかないとパスワードチェックに影響を及ぼす配置なので
                using (IO02_BackupDataFileReader reader = new IO02_BackupDataFileReader(fileName))
                {
                    // バックアップデータを読み込みます
                    BackupData backupData = reader.Read();

                    // 読んだパスワードが一致するか
                    if (this.CheckPassword(mainForm, backupData.Password) == FunctionResult.Cancel) return FunctionResult.Cancel;

                    // An empty folder name means no data is open, so the add-or-replace choice is
                    // skipped and a destination folder is chosen instead.
                    if (!string.IsNullOrEmpty(currentFolderName))
                    {
                        // 展開方式を選択させます
                        if (this.SelectBackupDataExpandMethod(mainForm, backupData, ref isAdd) == FunctionResult.Cancel) return FunctionResult.Cancel;

                        // 操作履歴
                        resultOperationsHistoryData = new OperationsHistoryData();

                        // 「置き換える」場合は、現在のデータを削除してから始まりますので
                        if (!isAdd)
                        {
                            // 操作履歴データに削除データを追加
                            foreach (NameCardData ncd in beforeNameCardList)
                            {
                                // Clones are taken before the delete flags are set, so BeforeList
                                // holds each live item in its undeleted state.
                                resultOperationsHistoryData.BeforeList.Add(ncd.Clone() as EditDataBase);
                            }
                            foreach (BookmarkData bookmarkData in beforeBookmarkList)
                            {
                                resultOperationsHistoryData.BeforeList.Add(bookmarkData.Clone() as EditDataBase);
                            }
                            foreach (MyListData myListData in beforeMyListList)
                            {
                                resultOperationsHistoryData.BeforeList.Add(myListData.Clone() as EditDataBase);
                            }

                            // いったん現在の生きているデータを一括削除します
                            this.UpdateAllDeleteFlag(beforeNameCardList, beforeBookmarkList, beforeMyListList, true);

                            // 操作履歴データに削除予定のデータを追加
                            foreach (NameCardData ncd in beforeNameCardList)
                            {
                                // These AfterList clones are taken after the flags are set. They
                                // are appended in the same order as the BeforeList clones, so
                                // index i pairs the before and after state of the same item.
                                resultOperationsHistoryData.AfterList.Add(ncd.Clone() as EditDataBase);
                            }
                            foreach (BookmarkData bookmarkData in beforeBookmarkList)
                            {
                                resultOperationsHistoryData.AfterList.Add(bookmarkData.Clone() as EditDataBase);
                            }
                            foreach (MyListData myListData in beforeMyListList)
                            {
                                resultOperationsHistoryData.AfterList.Add(myListData.Clone() as EditDataBase);
                            }
                        }
                    }
                    else
                    {
                        // 展開先アプリケーションホームフォルダを選択させます
                        if (this.SelectBackupDataExpandFolder(mainForm, out currentFolderName) == FunctionResult.Cancel) return FunctionResult.Cancel;

                        // 展開前の空の状態を保存時点とします（展開した名刺は未保存として扱い、閉じる時に保存を確認させるため）
                        dm.Backup();
                    }

                    // この時点ではデータがないのと全部の名刺読み込みがあるので・・・
                    dm.NameCardTable.UpdateCache();

                    // 先に位置情報と備忘録情報を登録しておきます
                    foreach (BookmarkData data in backupData.Bookmark) dm.BookmarkTable.Add(data);
                    // Bookmarks and my lists from the backup go straight into the tables before
                    // any name card is read. A later rollback removes them again by restoring the
                    // snapshot.
                    foreach (MyListData data in backupData.MyList) dm.MyListTable.Add(data);

                    // 展開のトランザクションフォルダを作る
                    string transactionFolderName;
                    // The folder name comes back through the out parameter. It may carry a numeric
                    // suffix if a folder with the plain name already exists.
                    this.CreateTransactionFolder(mainForm, currentFolderName, fileName, out transactionFolderName);

                    // データ累積読み込みをバックグラウンドで行います
                    bool cancelled;
                    // This blocks until the progress popup closes. A worker exception is rethrown
                    // here and ends up in the catch block below.
                    this.ReadOnBackground(mainForm, backupData, reader, transactionFolderName, out cancelled);
                    if (cancelled)
                    {
                        // A user cancel discards everything expanded so far, including the items
                        // already stored, by restoring the snapshot.
                        this.RollBack(allNameCardList, allBookmarkList, allMyListList, beforeNameCardList, beforeBookmarkList, beforeMyListList);
                        return FunctionResult.Cancel;
                    }
                }

                // 展開直後のデータ状態を操作履歴データに保存しておきます・・・自分で追加したときはそれが入っているはずですが
                if (resultOperationsHistoryData != null)
                {
                    // この展開で追加されたデータ
                    for (int i = allNameCardList.Count; i < dm.NameCardTable.Count; i++)
                    {
                        // Entries at or after the old count are the ones appended by this expand.
                        // For example, an old count of 5 and a new table of 8 records indices 5, 6
                        // and 7.
                        EditDataBase ed = dm.NameCardTable.List[i].Clone() as EditDataBase;
                        // A null before-entry marks the item as newly added. The redo function
                        // re-adds such items by looking them up through their InternalId.
                        resultOperationsHistoryData.BeforeList.Add(null);
                        resultOperationsHistoryData.AfterList.Add(ed);
                    }
                    for (int i = allBookmarkList.Count; i < dm.BookmarkTable.Count; i++)
                    {
                        EditDataBase ed = dm.BookmarkTable.List[i].Clone() as EditDataBase;
                        resultOperationsHistoryData.BeforeList.Add(null);
                        resultOperationsHistoryData.AfterList.Add(ed);
                    }
                    for (int i = allMyListList.Count; i < dm.MyListTable.Count; i++)
                    {
                        EditDataBase ed = dm.MyListTable.List[i].Clone() as EditDataBase;
                        resultOperationsHistoryData.BeforeList.Add(null);
                        resultOperationsHistoryData.AfterList.Add(ed);
                    }

                    // 操作履歴データを操作履歴テーブルに登録
                    dm.OperationsHistoryTable.Add(resultOperationsHistoryData);
                }

                // 正常に読み込めたときの終了処理
                this.TerminateOnSuccess(mainForm, currentFolderName, isAdd);

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // The failure message is shown before the rollback, and both run for every
                // exception from the steps above.
                UI02_MessagePopup.ShowME04_ExpandBackupFailed(mainForm);
                this.RollBack(allNameCardList, allBookmarkList, allMyListList, beforeNameCardList, beforeBookmarkList, beforeMyListList);

                return FunctionResult.Fail;
            }
            finally
            {
                // Events are resumed after either the success path or the rollback has left the
                // tables in their final state.
                dm.ResumeEvent();
            }
        }

        /// <summary>
        /// バックアップデータファイルを選択させます
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="backupDataFileName">選択されたバックアップファイル名が入ります</param>
        /// <returns></returns>
        private FunctionResult SelectBackupDataFile(UI01_MainForm mainForm, out string backupDataFileName)
        {
            // The chosen file name comes back through the out parameter even when the dialog is
            // cancelled.
            if (UI07_SelectBackupDataFilePopup.ShowDialog(mainForm, out backupDataFileName) == DialogResult.Cancel)
            {
                return FunctionResult.Cancel;
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// パスワードをチェックをさせます
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private FunctionResult CheckPassword(UI01_MainForm mainForm, string password)
        {
            FN00_FunctionBase fn;

            fn = new FN12_CheckPasswordBackupDataFileFunction();
            // Only a Cancel result from the password function stops the expand. Any other result
            // counts as passed.
            if (fn.Execute(mainForm, password) == FunctionResult.Cancel) return FunctionResult.Cancel;

            return FunctionResult.Success;
        }

        /// <summary>
        /// バックアップデータ展開方式を選択させます
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="backupData"></param>
        /// <param name="isAdd">（出力）true=追加, false=置き換え</param>
        /// <returns></returns>
        private FunctionResult SelectBackupDataExpandMethod(UI01_MainForm mainForm, BackupData backupData, ref bool isAdd)
        {
            using (UI08_SelectBackupExpandMethodPopup form = new UI08_SelectBackupExpandMethodPopup())
            {
                if (form.ShowDialog(mainForm) == DialogResult.Cancel)
                {
                    return FunctionResult.Cancel;
                }
                // IsAdd is read inside the using block, before the popup is disposed.
                isAdd = form.IsAdd;
            }

            // 追加で制限オーバー判定
            if (isAdd)
            {
                // The limit check runs only when adding. Replace mode goes ahead without it.
                FN09_CheckLimitNameCardFileFunction fn = new FN09_CheckLimitNameCardFileFunction();
                if (fn.Execute(mainForm, backupData.TotalNameCardCount, backupData.Bookmark, backupData.MyList) == FunctionResult.Fail)
                {
                    // Any limit-over item other than NameCard or Bookmark shows the my-list
                    // message.
                    DataKind dk = fn.LimitOverItem;
                    if (dk == DataKind.NameCard) UI02_MessagePopup.ShowMW03_NameCardDisplayLimitOver(mainForm);
                    else if (dk == DataKind.Bookmark) UI02_MessagePopup.ShowMW04_BookmarkDisplayLimitOver(mainForm);
                    else UI02_MessagePopup.ShowMW05_MyListDisplayLimitOver(mainForm);

                    // Cancel is returned rather than Fail, so Execute stops quietly after the
                    // warning without the failure message.
                    return FunctionResult.Cancel;
                }
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// 指定したリストの削除フラグを一括で変更します
        /// </summary>
        /// <param name="usingNameCardList"></param>
        /// <param name="usingBookmarkList"></param>
        /// <param name="usingMyListList"></param>
        /// <param name="isDelete"></param>
        private void UpdateAllDeleteFlag(List<NameCardData> usingNameCardList, List<BookmarkData> usingBookmarkList, List<MyListData> usingMyListList, bool isDelete)
        {
            // The flags are set on the data objects themselves, with nothing cloned, so the
            // caller's lists see the change.
            foreach (NameCardData ncd in usingNameCardList)
            {
                ncd.IsDeleted = isDelete;
            }
            foreach (BookmarkData bmd in usingBookmarkList)
            {
                bmd.IsDeleted = isDelete;
            }
            foreach (MyListData mdl in usingMyListList)
            {
                mdl.IsDeleted = isDelete;
            }
        }

        /// <summary>
        /// バックアップデータ展開フォルダを選択させます
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="folderName"></param>
        /// <returns></returns>
        private FunctionResult SelectBackupDataExpandFolder(UI01_MainForm mainForm, out string folderName)
        {
            // The dialog is opened in the mode for expanding backup data, and the chosen folder
            // comes back through the out parameter.
            if (UI05_SelectSaveFolderPopup.ShowDialog(mainForm, out folderName, SaveFolderKind.ExpandBackupData) == DialogResult.Cancel) return FunctionResult.Cancel;

            return FunctionResult.Success;
        }

        /// <summary>
        /// バックアップファイル名から展開トランザクションフォルダを探して作る
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="folderName"></param>
        /// <param name="fileName"></param>
        /// <param name="transactionFolderName"></param>
        private void CreateTransactionFolder(UI01_MainForm mainForm, string folderName, string fileName, out string transactionFolderName)
        {
            // 作るフォルダ名（フルパス）を決める
            transactionFolderName = Path.Combine(folderName, Path.GetFileNameWithoutExtension(fileName));

            // フォルダ生成
            if (!SystemIO.Directory.Exists(transactionFolderName))
            {
                // The first expand of a backup file uses a folder named after the file without its
                // extension. For example, card.bak in F becomes F\card.
                SystemIO.Directory.CreateDirectory(transactionFolderName);
            }
            else
            {
                // Numbering starts at 2. For example, if F\card and F\card (2) both exist, F\card
                // (3) is created.
                for (int n = 2; n <= BackupDataFileConstants.sameBackupDataFileOpenMaxCount; n++)
                {
                    string newFolderName = transactionFolderName + " (" + n + ")";
                    if (!SystemIO.Directory.Exists(newFolderName))
                    {
                        transactionFolderName = newFolderName;
                        SystemIO.Directory.CreateDirectory(transactionFolderName);
                        break;
                    }
                    else if (n == BackupDataFileConstants.sameBackupDataFileOpenMaxCount)
                    {
                        // This exception reaches Execute's catch block, which shows the
                        // expand-failed message and rolls back.
                        throw new Exception("同一バックアップデータファイル展開上限");
                    }
                }
            }

            // 展開したすべてのトランザクションフォルダのリストを保存しておく
            DataManager.Instance.TransactionFolderList.Add(transactionFolderName);
        }

        /// <summary>
        /// 圧縮データを読んで名刺データットを展開する
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="fileReader"></param>
        /// <param name="compressedSize"></param>
        /// <param name="transactionFolderName"></param>
        /// <param name="memoNumber"></param>
        /// <returns></returns>
        private void ReadCompressedData(UI01_MainForm mainForm, IO02_BackupDataFileReader fileReader, int compressedSize, string transactionFolderName, int memoNumber)
        {
            // 指定サイズのファイルを圧縮読み込み
            byte[] compressedData = fileReader.ReadBytes(compressedSize);

            // 名刺データファイルを展開
            FN13_DecompressBackupDataFileFunction fn13 = new FN13_DecompressBackupDataFileFunction();
            // A failed decompression throws, which stops the worker and fails the whole expand.
            if (fn13.Execute(mainForm, compressedData) == FunctionResult.Fail) throw new Exception();

            // 展開したデータを名刺データに変換
            NameCardData ncd = NameCardDataConverter.FromByteArray(fn13.DecompressedData);

            // ファイル整合性チェック
            FN00_FunctionBase fn07 = new FN07_CheckValidNameCardFileFunction();
            // A card that fails the integrity check is skipped without being stored or written.
            // The caller still uses up its memo number.
            if (fn07.Execute(mainForm, ncd, true) == FunctionResult.Fail) return;

            // 管理台帳上限ではなく呼び出し元で獲得した連番を使います
            ncd.MemoNumber = memoNumber;

            // 情報
            ncd.FileName = Path.Combine(transactionFolderName, ncd.MemoNumber.ToString("0000") + "_" + ncd.SerialNumber + ".nc");

            // 書き出し先が展開トランザクションフォルダ直下であることを確認します
            string fullFolderName = Path.GetFullPath(transactionFolderName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The file is named from the memo number, padded to at least four digits, plus the
            // card's serial number. For example, memo 10003 and serial AB12 give 10003_AB12.nc.
            // The resolved directory must equal the transaction folder, compared
            // case-insensitively with trailing separators trimmed. A serial number containing path
            // parts that move the file elsewhere therefore throws.
            string fullFileFolderName = Path.GetDirectoryName(Path.GetFullPath(ncd.FileName));
            if (fullFileFolderName == null || !string.Equals(fullFileFolderName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), fullFolderName, StringComparison.OrdinalIgnoreCase))
            {
                // This throw aborts the worker, and Execute then rolls back.
                throw new Exception();
            }

            // 展開したデータをそのまま名刺データファイルに書き出します
            using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(ncd.FileName))
            {
                // The decompressed bytes are written exactly as they came out of the backup, not
                // re-serialised from the converted card.
                writer.CreateFile(fn13.DecompressedData);
            }

            // データをプールに格納
            FN00_FunctionBase fn10 = new FN10_StoreNameCardFileFunction();
            // The store function's result is not checked.
            fn10.Execute(mainForm, ncd);
        }

        /// <summary>
        /// 正常に展開できたときの確認設定と仕上げ
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="folderName"></param>
        /// <param name="isAdd"></param>
        /// <returns></returns>
        private void TerminateOnSuccess(UI01_MainForm mainForm, string folderName, bool isAdd)
        {
            DataManager dm = DataManager.Instance;

            // The serial and home-folder setup runs only when at least one card is loaded.
            if (dm.NameCardTable.Count > 0)
            {
                // シリアル・パスワードが未登録なら強制的に作ります
                if (dm.SerialPasswordData == null)
                {
                    // The first card's serial number is the default. It stays unless the user
                    // agrees to change it and confirms the input dialog with OK.
                    string newSerialNumber = dm.NameCardTable.List[0].SerialNumber;

                    DialogResult result = UI02_MessagePopup.ShowMQ13_ChangeSerialNumber(mainForm);
                    if (result == DialogResult.Yes)
                    {
                        using (UI26_InputSerialNumberPopup form = new UI26_InputSerialNumberPopup())
                        {
                            form.BeforeSerialNumber = newSerialNumber;
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                newSerialNumber = form.AfterSerialNumber;
                            }
                        }
                    }

                    // シリアルパスワードファイルを作る
                    string fileName;
                    fileName = Path.Combine(folderName, PasswordFileConstants.FileName);
                    using (IO06_PasswordFileWriter writer = new IO06_PasswordFileWriter(fileName))
                    {
                        SerialPasswordData spd;

                        spd = new SerialPasswordData();
                        spd.SerialNumber = newSerialNumber;
                        // The new password file starts with an empty password and a mark of 0.
                        spd.Password = string.Empty;
                        spd.PasswordMark = 0;
                        writer.Write(spd);

                        // The data manager takes the new serial and password data only after it
                        // has been written to the password file.
                        dm.SerialPasswordData = spd;
                    }
                }

                // アプリケーションホームが指定されていなければ指定します
                // （着信時はこの処理は行われないようになります。以前は行われていました。データ破壊防止のため）
                if (string.IsNullOrEmpty(dm.FolderName))
                {
                    // This is the case where no folder was open at the start, so the chosen expand
                    // folder becomes the home folder.
                    dm.FolderName = folderName;
                }
            }

            // 置き換え時はデータ振り分け条件をクリアしておきます
            // 物理データを削除した場合は現在参照している名刺条件リスト側で空の場合は全件表示に
            // するのと同じような方法などで対処の必要があります。
            if (!isAdd)
            {
                // Replace mode clears both the filter and the search conditions.
                dm.FilterConditionData.Clear();
                dm.SearchConditionData.Clear();
            }
        }

        /// <summary>
        /// 全削除して、操作開始前のデータに戻す
        /// </summary>
        /// <param name="allNameCardList"></param>
        /// <param name="allBookmarkList"></param>
        /// <param name="allMyListList"></param>
        /// <param name="usingNameCardList"></param>
        /// <param name="usingBookmarkList"></param>
        /// <param name="usingMyListList"></param>
        private void RollBack(List<NameCardData> allNameCardList, List<BookmarkData> allBookmarkList, List<MyListData> allMyListList, List<NameCardData> usingNameCardList, List<BookmarkData> usingBookmarkList, List<MyListData> usingMyListList)
        {
            // 管理情報
            DataManager dm = DataManager.Instance;

            // いったん展開したデータを削除
            this.UpdateAllDeleteFlag(usingNameCardList, usingBookmarkList, usingMyListList, false);

            // データをクリアして
            dm.NameCardTable.Clear();
            // The tables are emptied and then refilled from the snapshot, so everything appended
            // by the expand drops out. Before this, the pre-expand live items get their delete
            // flags reset to false, which undoes replace mode and changes nothing in add mode.
            dm.BookmarkTable.Clear();
            dm.MyListTable.Clear();

            // 残していた名刺で再構築
            dm.NameCardTable.List.AddRange(allNameCardList);
            // The snapshots are added back in their original order, so every index matches its
            // position before the expand.
            dm.BookmarkTable.List.AddRange(allBookmarkList);
            dm.MyListTable.List.AddRange(allMyListList);
        }

        /// <summary>
        /// バックグラウンドでのファイル読み込み
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="backupData"></param>
        /// <param name="fileReader"></param>
        /// <param name="transactionFolderName"></param>
        /// <param name="cancelled"></param>
        private void ReadOnBackground(UI01_MainForm mainForm, BackupData backupData, IO02_BackupDataFileReader fileReader, string transactionFolderName, out bool cancelled)
        {
            using (UI24_ProgressPopup form = new UI24_ProgressPopup())
            {
                // The array order must match the indices 0 to 3 that BackgroundWorker_DoWork
                // unpacks.
                form.Argument = new object[] { mainForm, fileReader, backupData, transactionFolderName };
                form.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
                form.DisplayMessage = "バックアップデータを展開しています。";
                // The modal popup runs the worker and stays open until the worker completes or is
                // cancelled.
                form.ShowDialog(mainForm);

                if (form.Error != null)
                {
                    // An exception raised on the worker thread is rethrown here on the UI thread.
                    throw form.Error;
                }
                cancelled = form.Cancelled;
            }
        }

        /// <summary>
        /// バックグラウンドで実行する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // パラメータからバックグラウンドで実行するのに必要なものを取り出す
            System.ComponentModel.BackgroundWorker bw = sender as System.ComponentModel.BackgroundWorker;
            // Each array element is read with as, so a wrong type becomes null rather than
            // throwing here.
            object[] param = e.Argument as object[];
            UI01_MainForm mainForm = param[0] as UI01_MainForm;
            IO02_BackupDataFileReader fileReader = param[1] as IO02_BackupDataFileReader;
            BackupData backupData = param[2] as BackupData;
            string transactionFolderName = param[3] as string;

            // 進捗表示時間
            DateTime startTime = DateTime.Now;

            // 総数
            int count = backupData.SizeList.Count;

            // メモ番号
            int memoNumber = 10000;

            // ファイルを一定個数ずつ読み込む
            for (int i = 0; i < backupData.SizeList.Count; i++)
            {
                // 進捗計算
                int progressPercentage = (int)(((float)i / (float)count) * 100);
                // The percentage counts the items finished before this one. For example, with 200
                // items and i = 50 it is 25. The remaining time is -1 on the first item because
                // there is no elapsed time to average yet.
                int leftSecond = -1;
                if (i > 0)
                {
                    TimeSpan ts = (DateTime.Now - startTime);
                    double leftCount = (double)(count - i);
                    double leftMilliSecondForDataCount = ts.TotalMilliseconds / i;
                    // The average time per finished item is multiplied by the items left. For
                    // example, 50 items done in 10 seconds is 200 ms each, so 150 items left give
                    // 30 seconds.
                    leftSecond = (int)(leftCount * leftMilliSecondForDataCount / 1000);
                }

                // 進捗率を
                bw.ReportProgress(
                    progressPercentage,
                    new int[] { i + 1, count, leftSecond });

                // The sizes are used in order because the reader's position advances through the
                // file one compressed block after another.
                int size = backupData.SizeList[i];
                this.ReadCompressedData(mainForm, fileReader, size, transactionFolderName, memoNumber);
                // The memo number goes up even when a card is skipped, so numbers stay unique and
                // start at 10000.
                memoNumber++;

                // キャンセル要求されていたら読み込み処理から抜ける
                if (bw.CancellationPending)
                {
                    // Cancellation is checked only after an item is finished, so the current card
                    // is always completely written and stored first.
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
