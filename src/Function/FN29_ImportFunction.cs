/*
 * Runs a four-step import wizard. It reads rows from a file the user chooses, normalizes them, and
 * turns each row into a name card file stored in a new per-import folder inside the data folder.
 * Execute drives the wizard dialogs and snapshots the name card, bookmark and MyList tables. It
 * then hands the rows to a progress dialog whose background worker calls ImportDataProc once per
 * row. In replace mode, existing entries are first flagged deleted and recorded with the added
 * entries as one operations-history entry. On cancel or exception, RollBack restores the
 * snapshots. On success, TerminateOnSuccess sets up the serial/password data and folder if needed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;

using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.Function.Common;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 取り込み機能
    /// </summary>
    public class FN29_ImportFunction : FN00_FunctionBase
    {
        #region フィールド
        /// <summary>
        /// 画像の読み込みに成功したかどうか
        /// </summary>
        private bool imageLoadSuccess = true;
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 機能を実行します。
        /// </summary>
        /// <returns>処理結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // result stays Unknown while the wizard runs. Only the OK of step 4 sets it to
            // Success, which ends the loop. Every other way out of the wizard returns directly.
            FunctionResult result = FunctionResult.Unknown;
            DataManager dm = DataManager.Instance;
            string folderName = dm.FolderName;
            List<string[]> importData = null;

            // ロールバック用のデータ
            List<NameCardData> usingNameCardList = dm.NameCardTable.UsingList;
            List<BookmarkData> usingBookmarkList = dm.BookmarkTable.UsingList;
            List<MyListData> usingMyListList = dm.MyListTable.UsingList;
            // The all* lists are new lists holding the same object references as the tables at
            // this moment, including entries already flagged deleted. Because the objects are
            // shared, RollBack undoes changes to existing entries only by resetting their delete
            // flags before refilling the tables from these lists.
            List<NameCardData> allNameCardList = new List<NameCardData>();
            List<BookmarkData> allBookmarkList = new List<BookmarkData>();
            List<MyListData> allMyListList = new List<MyListData>();
            allNameCardList.AddRange(dm.NameCardTable.List);
            allBookmarkList.AddRange(dm.BookmarkTable.List);
            allMyListList.AddRange(dm.MyListTable.List);

            // Table events stay suspended for the whole import. The finally block resumes them on
            // every exit path, including the early Cancel returns from the wizard.
            dm.SuspendEvent();

            OperationsHistoryData ophData = null;
            try
            {
                // phase moves forward on OK and back one step on any result other than OK or
                // Cancel. The first three popups are created once outside the loop and reused, so
                // going back reopens the same instances.
                int phase = 1;  // 画面遷移段階（1～4）

                // インポートファイルデータを作成
                using (ImportFileData importFileData = new ImportFileData())
                {
                    // 画面遷移ループ
                    using (UI31_SelectImportWiz1Popup selectFilePopup = new UI31_SelectImportWiz1Popup())
                    {
                        using (UI32_SelectImportWiz2Popup selectMethodPopup = new UI32_SelectImportWiz2Popup())
                        {
                            using (UI33_SelectImportWiz3Popup selectItemsPopup = new UI33_SelectImportWiz3Popup())
                            {
                                // All three wizard popups share one ImportFileData. Values one
                                // popup stores there are seen by the others and by the import code
                                // below, which reads FileName and IsAdd from it.
                                selectFilePopup.ImportFileData = importFileData;
                                selectMethodPopup.ImportFileData = importFileData;
                                selectItemsPopup.ImportFileData = importFileData;

                                while (result == FunctionResult.Unknown)
                                {
                                    // ----------------------------
                                    // 段階１（取り込みファイルの選択）
                                    // ----------------------------
                                    if (phase == 1)
                                    {
                                        DialogResult dr = selectFilePopup.ShowDialog(mainForm);
                                        if (dr == DialogResult.Cancel)
                                        {
                                            // Cancelling inside the wizard returns before any
                                            // table was changed, so no rollback is needed; the
                                            // finally block still resumes events.
                                            return FunctionResult.Cancel;
                                        }
                                        else if (dr == DialogResult.OK)
                                        {
                                            phase++;
                                        }
                                        else
                                        {
                                            // Step 1 has no earlier step, so any result other than
                                            // OK or Cancel simply reopens the file selection.
                                            continue;
                                        }
                                    }
                                    // ----------------------------
                                    // 段階２（取り込みファイルの種類選択）
                                    // ----------------------------
                                    if (phase == 2)
                                    {
                                        DialogResult dr = selectMethodPopup.ShowDialog(mainForm);

                                        if (dr == DialogResult.Cancel)
                                        {
                                            return FunctionResult.Cancel;
                                        }
                                        else if (dr == DialogResult.OK)
                                        {
                                            phase++;
                                        }
                                        else
                                        {
                                            phase--;
                                            continue;
                                        }
                                    }
                                    // ----------------------------
                                    // 段階３（取り込みファイルの設定）
                                    // ----------------------------
                                    if (phase == 3)
                                    {
                                        selectItemsPopup.ImportFileData = importFileData;
                                        DialogResult dr = selectItemsPopup.ShowDialog(mainForm);

                                        if (dr == DialogResult.Cancel)
                                        {
                                            return FunctionResult.Cancel;
                                        }
                                        else if (dr == DialogResult.OK)
                                        {
                                            // インポートファイルのロード
                                            importData = selectItemsPopup.ImportData;

                                            // The rows taken from step 3 are the string arrays
                                            // every later step works on. The code below reads
                                            // column indices up to 14, so each row needs at least
                                            // 15 cells.
                                            phase++;
                                        }
                                        else
                                        {
                                            phase--;
                                            continue;
                                        }
                                    }
                                    // ----------------------------
                                    // 段階４（取り込みファイルの変更）
                                    // ----------------------------
                                    if (phase == 4)
                                    {
                                        // The step-4 popup is created anew each time this step is
                                        // reached, and its row list is rebuilt from importData on
                                        // every visit.
                                        using (UI34_SelectImportWiz4Popup ui = new UI34_SelectImportWiz4Popup())
                                        {
                                            // A row is dropped only when every cell has zero
                                            // length; a row holding only spaces is kept. items
                                            // holds the same array objects as importData, so the
                                            // normalization below changes those arrays in place.
                                            List<string[]> items = new List<string[]>();
                                            for (int i = 0; i < importData.Count; i++)
                                            {
                                                bool hasValue = false;
                                                for (int j = 0; j < importData[i].Length; j++)
                                                {
                                                    if (importData[i][j].Length != 0)
                                                    {
                                                        hasValue = true;
                                                        break;
                                                    }
                                                }

                                                if (hasValue)
                                                {
                                                    items.Add(importData[i]);
                                                }
                                            }
                                            foreach (string[] str in items)
                                            {
                                                // Each text column is converted to full width, and
                                                // characters outside the accepted set become '？'.
                                                // Kana columns 3 and 5 are also converted to
                                                // katakana before the kana-only check.
                                                str[2] = StringUtility.ConvertToFullWidth(str[2]);
                                                str[2] = StringUtility.ReplaceAcceptTextOnly(str[2], '？');

                                                str[3] = StringUtility.ConvertToFullWidth(str[3]);
                                                str[3] = StringUtility.ConvertToKatakana(str[3]);
                                                str[3] = StringUtility.ReplaceAcceptTextKanaOnly(str[3], '？');

                                                str[4] = StringUtility.ConvertToFullWidth(str[4]);
                                                str[4] = StringUtility.ReplaceAcceptTextOnly(str[4], '？');

                                                str[5] = StringUtility.ConvertToFullWidth(str[5]);
                                                str[5] = StringUtility.ConvertToKatakana(str[5]);
                                                str[5] = StringUtility.ReplaceAcceptTextKanaOnly(str[5], '？');

                                                str[7] = StringUtility.ConvertToFullWidth(str[7]);
                                                str[7] = StringUtility.ReplaceAcceptTextOnly(str[7], '？');

                                                // Column 8 holds colon-separated bookmark names.
                                                // Each name is normalized on its own and the parts
                                                // are rejoined with ':', so the separators never
                                                // pass through the conversion. For example, "a:b"
                                                // becomes full-width a, ':', full-width b.
                                                string[] bookmarkArray = str[8].Split(':');
                                                StringBuilder bookmarksb = new StringBuilder();
                                                for(int i = 0; i < bookmarkArray.Length; i++) {
                                                    if (i > 0)
                                                    {
                                                        bookmarksb.Append(":");
                                                    }
                                                    bookmarkArray[i] = StringUtility.ConvertToFullWidth(bookmarkArray[i]);
                                                    bookmarkArray[i] = StringUtility.ReplaceAcceptTextOnly(bookmarkArray[i], '？');
                                                    bookmarksb.Append(bookmarkArray[i]);
                                                }
                                                str[8] = bookmarksb.ToString();

                                                // Column 10 holds MyList names in the same
                                                // colon-separated form and gets the same per-name
                                                // treatment.
                                                string[] mylistArray = str[10].Split(':');
                                                StringBuilder mylistsb = new StringBuilder();
                                                for (int i = 0; i < mylistArray.Length; i++)
                                                {
                                                    if (i > 0)
                                                    {
                                                        mylistsb.Append(":");
                                                    }
                                                    mylistArray[i] = StringUtility.ConvertToFullWidth(mylistArray[i]);
                                                    mylistArray[i] = StringUtility.ReplaceAcceptTextOnly(mylistArray[i], '？');
                                                    mylistsb.Append(mylistArray[i]);
                                                }

                                                str[10] = mylistsb.ToString();
                                                
                                                // A blank back-image mark in column 11 is filled
                                                // from column 14. It gets the on constant when a
                                                // back image file name is given and the off constant
                                                // otherwise, so step 4 always shows an explicit
                                                // value.
                                                if (str[11] == "")
                                                {
                                                    if (str[14] == "")
                                                    {
                                                        str[11] = CommonConstants.BackImageMarkOffString;
                                                    }
                                                    else
                                                    {
                                                        str[11] = CommonConstants.BackImageMarkOnString;
                                                    }
                                                }
                                            }
                                            // The popup receives the filtered list. On OK, its
                                            // ImportData becomes the final row set and replaces
                                            // the step-3 rows.
                                            ui.ImportData = items;
                                            DialogResult dr = ui.ShowDialog(mainForm);

                                            if (dr == DialogResult.Cancel)
                                            {
                                                return FunctionResult.Cancel;
                                            }
                                            else if (dr == DialogResult.OK)
                                            {
                                                importData = ui.ImportData;
                                                // 取り込み処理
                                                result = FunctionResult.Success;
                                                // break leaves the while loop with result Success.
                                                // This is the only way to reach the code after the
                                                // using blocks, so importData is set there.
                                                break;
                                            }
                                            else
                                            {
                                                // Going back returns to step 3, and on the next pass
                                                // importData is taken again from the step-3 popup.
                                                phase--;
                                            }
                                        }        
                                    }
                                }
                            }
                        }
                    }
                    // imageLoadSuccess starts false and turns true only if some row names a front
                    // (column 13) or back (column 14) image. Row processing can set it back to
                    // false when an image is not found or a card file reports failure. With no
                    // image names at all, the final dialog is told false.
                    imageLoadSuccess = false;
                    foreach (string[] str in importData)
                    {                        
                        if (!(String.IsNullOrEmpty(str[13]) && String.IsNullOrEmpty(str[14])))
                        {
                            imageLoadSuccess = true;
                            break;
                        }
                    }
                    
                    if (result == FunctionResult.Success)
                    {
                        // Rows are sorted with comparison before the import, so memo numbers and
                        // background colors follow the sorted order, not the file order.
                        importData.Sort(comparison);

                        ophData = new OperationsHistoryData();

                        // In replace mode (IsAdd false), every entry in use is cloned into
                        // BeforeList, flagged deleted, and cloned again into AfterList. Both lists
                        // line up index by index, so entry k of each describes the same item.
                        if (!importFileData.IsAdd)
                        {
                            foreach (NameCardData data in usingNameCardList)
                            {
                                ophData.BeforeList.Add(data.Clone() as EditDataBase);
                            }
                            foreach (BookmarkData data in usingBookmarkList)
                            {
                                ophData.BeforeList.Add(data.Clone() as EditDataBase);
                            }
                            foreach (MyListData data in usingMyListList)
                            {
                                ophData.BeforeList.Add(data.Clone() as EditDataBase);
                            }
                            // The flags are set only after the before-clones were taken, so
                            // BeforeList keeps the undeleted state.
                            UpdateAllDeleteFlag(usingNameCardList, usingBookmarkList, usingMyListList, true);
                            foreach (NameCardData data in usingNameCardList)
                            {
                                ophData.AfterList.Add(data.Clone() as EditDataBase);
                            }
                            foreach (BookmarkData data in usingBookmarkList)
                            {
                                ophData.AfterList.Add(data.Clone() as EditDataBase);
                            }
                            foreach (MyListData data in usingMyListList)
                            {
                                ophData.AfterList.Add(data.Clone() as EditDataBase);
                            }
                        }

                        // 画像作成用
                        dm.NameCardTable.UpdateCache();

                        // トランザクションフォルダ名取得
                        string transactionFolderName;
                        // The transaction folder is named after the import file without its
                        // extension, inside the data folder. ReadOnBackground writes every card
                        // file into it.
                        CreateTransactionFolder(mainForm, folderName, Path.GetFileName(importFileData.FileName), out transactionFolderName);

                        // 取り込み処理
                        bool cancelled;
                        // Blocks until the progress dialog closes. A worker error is rethrown and
                        // reaches the catch block below.
                        ReadOnBackground(mainForm, importData, transactionFolderName, out cancelled, importFileData.FileName);

                        if (cancelled)
                        {
                            // A cancelled import restores the snapshots. This drops rows already
                            // stored before the cancel and clears the deleted flags set in replace
                            // mode.
                            RollBack(allNameCardList, allBookmarkList, allMyListList, usingNameCardList, usingBookmarkList, usingMyListList);
                            return FunctionResult.Cancel;
                        }

                        // 正常終了処理
                        if (ophData != null)
                        {
                            // Entries at indices from the snapshot count upward are treated as
                            // added by this import and recorded with a null before-state. For
                            // example, 40 cards before and 55 after give 15 pairs. Bookmarks and
                            // MyLists created during the import are recorded the same way below.
                            for (int i = allNameCardList.Count; i < dm.NameCardTable.Count; i++)
                            {
                                NameCardData after = dm.NameCardTable.List[i].Clone() as NameCardData;

                                ophData.BeforeList.Add(null);
                                ophData.AfterList.Add(after);

                            }
                            for (int i = allBookmarkList.Count; i < dm.BookmarkTable.Count; i++)
                            {
                                BookmarkData after = dm.BookmarkTable.List[i].Clone() as BookmarkData;

                                ophData.BeforeList.Add(null);
                                ophData.AfterList.Add(after);

                            }
                            for (int i = allMyListList.Count; i < dm.MyListTable.Count; i++)
                            {
                                MyListData after = dm.MyListTable.List[i].Clone() as MyListData;

                                ophData.BeforeList.Add(null);
                                ophData.AfterList.Add(after);
                            }
                            // The history entry is added only after the import finished, so a
                            // cancelled or failed import leaves no history.
                            dm.OperationsHistoryTable.Add(ophData);
                        }
                        TerminateOnSuccess(mainForm, folderName, importFileData.IsAdd);
                        
                        // Events are resumed here so the main form reflects the new data before
                        // the result dialog opens. The finally block calls ResumeEvent again when
                        // the method returns.
                        dm.ResumeEvent();

                        result = FunctionResult.Unknown;
                        
                        using (UI36_SelectImportWiz6Popup ui = new UI36_SelectImportWiz6Popup())
                        {
                            ui.ImageLoadSuccess = imageLoadSuccess;
                            ui.ShowDialog(mainForm);

                            // If the user clicked the image link in the result dialog, the main
                            // form's batch image swap command is started as if chosen from its
                            // menu.
                            if (ui.intakeImageLinkLabel.LinkVisited)
                            {
                                mainForm.batchSwapImageToolStripMenuItem.PerformClick();
                            }
                        }
                        return FunctionResult.Success;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the wizard, the folder creation, the row processing or the
                // final steps ends here. The user sees the import-failed message and the tables go
                // back to their snapshots.
                UI02_MessagePopup.ShowME10_ImportFileFailed(mainForm);
                // 取り込み前のデータに戻す（削除フラグと途中まで取り込んだデータ）
                RollBack(allNameCardList, allBookmarkList, allMyListList, usingNameCardList, usingBookmarkList, usingMyListList);
                return FunctionResult.Fail;
            }
            finally
            {
                dm.ResumeEvent();
            }

            return FunctionResult.Unknown;
        }
        #endregion

        #region 内部処理用メソッド
        /// <summary>
        /// 名刺データの削除フラグを一律で変更する
        /// </summary>
        /// <param name="usingNameCardList">未削除名刺データのコピー</param>
        /// <param name="usingBookmarkList">未削除ブックマークデータのコピー</param>
        /// <param name="usingMyListList">未削除MyListデータのコピー</param>
        /// <param name="isDelete">削除フラグの値</param>
        private void UpdateAllDeleteFlag(List<NameCardData> usingNameCardList, List<BookmarkData> usingBookmarkList, List<MyListData> usingMyListList, bool isDelete)
        {
            // Sets IsDeleted directly on each object in the three lists, so any table holding
            // those objects sees the change. It is called with true to hide existing data in
            // replace mode, and with false by RollBack.
            try
            {
                foreach (NameCardData data in usingNameCardList)
                {
                    data.IsDeleted = isDelete;
                }
                foreach (BookmarkData data in usingBookmarkList)
                {
                    data.IsDeleted = isDelete;
                }
                foreach (MyListData data in usingMyListList)
                {
                    data.IsDeleted = isDelete;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// ロールバック
        /// </summary>
        /// <param name="allNameCardList">名刺データの復元用リスト</param>
        /// <param name="allBookmarkList">ブックマークデータの復元用リスト</param>
        /// <param name="allMyListList">MyListデータの復元用リスト</param>
        /// <param name="usingNameCardList">復元された名刺データ</param>
        /// <param name="usingBookmarkList">復元されたブックマークデータ</param>
        /// <param name="usingMyListList">復元されたMyListデータ</param>
        private void RollBack(List<NameCardData> allNameCardList, List<BookmarkData> allBookmarkList, List<MyListData> allMyListList, List<NameCardData> usingNameCardList, List<BookmarkData> usingBookmarkList, List<MyListData> usingMyListList)
        {
            DataManager dm = DataManager.Instance;

            try
            {
                // Delete flags are reset first on the objects still referenced from the snapshots.
                // Then each table is emptied and refilled with its snapshot, which removes
                // anything added during the import and restores the snapshot order.
                UpdateAllDeleteFlag(usingNameCardList, usingBookmarkList, usingMyListList, false);

                dm.NameCardTable.Clear();
                dm.BookmarkTable.Clear();
                dm.MyListTable.Clear();
                dm.NameCardTable.List.AddRange(allNameCardList);
                dm.BookmarkTable.List.AddRange(allBookmarkList);
                dm.MyListTable.List.AddRange(allMyListList);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        /// <summary>
        /// バックグラウンドで取込処理を行います。
        /// </summary>
        private void ReadOnBackground(UI01_MainForm mainForm, List<string[]> importData, string transactionFolderName, out bool cancelled, string filename)
        {
            try
            {
                using (UI35_SelectImportWiz5Popup ui = new UI35_SelectImportWiz5Popup())
                {
                    // The argument order must match what BackgroundWorker_DoWork unpacks from
                    // e.Argument: main form, rows, transaction folder, import file name.
                    ui.Argument = new object[] { mainForm, importData, transactionFolderName, filename };
                    ui.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                    ui.DisplayMessage = "データ取り込み中";
                    ui.ShowDialog(mainForm);
                    // An exception thrown in DoWork is reported through Error after the dialog
                    // closes and is rethrown here. cancelled is assigned only when no error
                    // occurred.
                    if (ui.Error != null)
                    {
                        throw ui.Error;
                    }
                    cancelled = ui.Cancelled;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// バックグラウンドで取込処理を行います。
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker's thread. It imports the rows in order, reporting
            // progress before each one, and stops early only on a cancellation request.
            BackgroundWorker worker = sender as BackgroundWorker;
            object[] args = e.Argument as object[];
            UI01_MainForm mainForm = args[0] as UI01_MainForm;
            List<string[]> importData = args[1] as List<string[]>;
            string transactionFolderName = args[2] as string;

            string filename = args[3] as string;

            DateTime start = DateTime.Now;
            int max = importData.Count;

            //メモ番号自動生成用の背景色
            Color[] bgColor = new Color[] { CommonConstants.DummyImageBackgroundRed, CommonConstants.DummyImageBackgroundGreen, CommonConstants.DummyImageBackgroundBlue };
            // Memo numbers start at 10000 and rise by one per row, whether or not the row is
            // finally stored, so skipped rows leave gaps.
            int memoNumber = 10000;

            for (int i = 0; i < importData.Count; i++)
            {

                // percent is the share of rows finished before this one; row index 25 of 100 gives
                // 25. remainTime, in seconds, is the average time per finished row times the rows
                // left. For example, 10 rows done in 5000 ms with 100 rows gives 500 ms each and
                // 90 left, so 45 seconds. For the first row it stays -1 because nothing has been
                // timed yet.
                int percent = (int)((float)i / max * 100);
                int remainTime = -1;
                if (i > 0)
                {
                    TimeSpan diff = DateTime.Now - start;
                    double remain = max - i;
                    double average = diff.TotalMilliseconds / i;
                    remainTime = (int)(remain * average / 1000);
                }

                // The user state carries the 1-based row number, the row total and the remaining
                // seconds for the progress dialog.
                worker.ReportProgress(percent, new int[] { i + 1, max, remainTime });

                // Background colors cycle by row index: rows 0, 1, 2 and 3 get red, green, blue
                // and red.
                Color imageBg = bgColor[i % bgColor.Length];
                ImportDataProc(mainForm, importData[i], transactionFolderName, memoNumber, imageBg, filename);
                memoNumber++;

                // Cancellation is checked only after a row is done, so the row in progress is
                // always completed and stored first.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 実際にインポートする処理を実行する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="importData">インポートデータ</param>
        /// <param name="transactionFolderName">トランザクションフォルダ名</param>
        /// <param name="memoNumber">メモ番号</param>
        /// <param name="imageBackground">画像の背景色</param>
        private void ImportDataProc(UI01_MainForm mainForm, string[] importData, string transactionFolderName, int memoNumber, Color imageBackground, string filename)
        {
            try
            {
                DataManager dm = DataManager.Instance;

                DateTime date;

                // Fields not set below keep the defaults of a new NameCardData.
                NameCardData data = new NameCardData();

                SerialPasswordData serialPasswordData = new SerialPasswordData();
                if (dm.SerialPasswordData != null)
                {
                    // シリアル・パスワードがない初回取込時は、空のシリアル番号のまま（TerminateOnSuccess で作成する）
                    serialPasswordData = dm.SerialPasswordData;
                }

                // Every card of one import gets the same serial, which also becomes part of its
                // file name.
                data.SerialNumber = serialPasswordData.SerialNumber;

                //メモ番号
                if (importData[0] != null && importData[0].Trim() != "")
                {
                    data.MemoNumber = memoNumber;
                }
                //スターマーク
                if (importData[1] != null && importData[1].Trim() != "")
                {
                    // Any non-blank value in column 1 counts as a star.
                    data.StarMark = 1;
                }
                else
                {
                    data.StarMark = 0;
                }
                //活／情
                if (importData[9] != null && importData[9].Trim() != "")
                {
                    // Column 9 gives 0 only when it equals the off constant exactly. Any other
                    // non-blank text gives 1, and a blank column leaves the default.
                    if (importData[9] == CommonConstants.WarehouseMarkOffString)
                    {
                        data.WarehouseMark = 0;
                    }
                    else
                    {
                        data.WarehouseMark = 1;
                    }
                }
                //直近の閲覧
                if (importData[12] != null && importData[12].Trim() != "")
                {
                    // The parse result is not checked. If the text does not match DateFormat, date
                    // is DateTime.MinValue and the year field becomes 1 minus BaseYear.
                    DateTime.TryParseExact(importData[12], CommonConstants.DateFormat, null, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite, out date);
                    data.ViewHistoryYear = date.Year - CommonConstants.BaseYear;
                    data.ViewHistoryMonth = date.Month;
                    data.ViewHistoryDay = date.Day;
                    data.ViewHistoryHour = date.Hour;
                    data.ViewHistoryMinute = date.Minute;
                    data.ViewHistorySecond = date.Second;
                }
                //登録日時
                if (importData[6] != null && importData[6].Trim() != "")
                {
                    DateTime.TryParseExact(importData[6], CommonConstants.DateFormat, null, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite, out date);
                }
                else
                {
                    DateTime nowTime = DateTime.Now;
                    // Formatting the current time and parsing it back trims it to the precision of
                    // DateFormat. A blank registration date is therefore stored the same way as a
                    // parsed one.
                    DateTime.TryParseExact(nowTime.ToString(CommonConstants.DateFormat), CommonConstants.DateFormat, null, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite, out date);
                }
                // Years are stored as an offset from BaseYear, for both the viewing and the
                // registration date.
                data.BookingYear = date.Year - CommonConstants.BaseYear;
                data.BookingMonth = date.Month;
                data.BookingDay = date.Day;
                data.BookingHour = date.Hour;
                data.BookingMinute = date.Minute;
                data.BookingSecond = date.Second;
                //会社名称
                data.CompanyName = importData[2];
                //会社名称かな
                data.CompanyNameKana = importData[3];
                //氏名
                data.Name = importData[4];
                //フリガナ
                data.NameKana = importData[5];
                //サムネイル
                data.SmallImageMark = 1;
                //中画像
                data.MiddleImageMark = 1;
                //背面画像マーク
                data.BackImageMark = 0;
                if (importData[11] != null && importData[11].Trim() != "")
                {
                    // Only the three texts 有り, 有 and あり set the back image mark; any other
                    // non-blank text leaves it 0.
                    if (importData[11] == "有り" || importData[11] == "有" || importData[11] == "あり")
                    {
                        data.BackImageMark = 1;
                    }
                }
                // The back image file is looked up only when the mark is set. A name that cannot
                // be resolved stores an empty path and marks the import as having image problems.
                if (data.BackImageMark == 1 && importData[14] != null && importData[14].Trim() != "")
                {                    
                    string fullPath = Path.GetFullPath(filename);
                    string imageName = importData[14].Trim();
                    string newPath = imageExistCheck(fullPath, imageName);
                    data.BackImageFileName = newPath;
                    if (String.IsNullOrEmpty(newPath))
                    {
                        imageLoadSuccess = false;
                    }
                }

                // LargeImageMark is always 1 here, so the front image lookup depends only on
                // column 13 being non-blank.
                data.LargeImageMark = 1;

                //正面画像マーク
                if (data.LargeImageMark == 1 && importData[13] != null && importData[13].Trim() != "")
                {
                    string fullPath = Path.GetFullPath(filename);
                    string imageName = importData[13].Trim();
                    string newPath = imageExistCheck(fullPath, imageName);
                    data.FrontImageFileName = newPath;
                    if (String.IsNullOrEmpty(newPath))
                    {
                        imageLoadSuccess = false;
                    }

                }
                //マイリスト
                if (importData[10] != null && importData[10].Trim() != "")
                {
                    // Each colon-separated name becomes a new MyListData with only its name set.
                    // Empty segments, such as the middle of "a::b", also yield an entry with an
                    // empty name.
                    string[] mylistName = importData[10].Split(':');
                    for (int i = 0; i < mylistName.Length; i++)
                    {
                        MyListData mydata = new MyListData();
                        mydata.Name = mylistName[i];
                        data.MyList.Add(mydata);
                    }

                }
                //ブックマーク
                if (importData[8] != null && importData[8].Trim() != "")
                {
                    // Bookmarks are split the same way, giving one BookmarkData per
                    // colon-separated name.
                    string[] markName = importData[8].Split(':');
                    for (int i = 0; i < markName.Length; i++)
                    {
                        BookmarkData bmdata = new BookmarkData();
                        bmdata.Name = markName[i];
                        data.Bookmark.Add(bmdata);
                    }
                }
                //メモ
                if (importData[7] != null && importData[7].Trim() != "")
                {
                    data.Memo = importData[7];
                }

                FN00_FunctionBase function = new FN07_CheckValidNameCardFileFunction();
                // When the validity check fails, the row is dropped without a message: no card
                // file is written and nothing is stored.
                if (function.Execute(mainForm, new object[] { data, true }) == FunctionResult.Fail)
                {
                    return;
                }
                // The memo number is assigned here for every stored card. The earlier column-0
                // check only affects the data passed to the validity check.
                data.MemoNumber = memoNumber;
                // The file name is the memo number formatted with at least four digits, an
                // underscore, the serial and ".nc". For example, memo 10003 gives "10003_" plus
                // the serial plus ".nc" inside the transaction folder.
                data.FileName = Path.Combine(transactionFolderName, data.MemoNumber.ToString("0000") + "_" + data.SerialNumber + ".nc");
                using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(data.FileName))
                {
                    writer.ImageBackground = imageBackground;
                    // A false result from CreateFile does not stop the row; the card is still
                    // stored, and only imageLoadSuccess is set to false.
                    if(!writer.CreateFile(data))
                    {
                        imageLoadSuccess = false;
                    }
                }
                function = new FN10_StoreNameCardFileFunction();
                function.Execute(mainForm, new object[] { data });
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Resolves an image name from an import row to an existing file path, or returns an empty
        /// string when none is found. A bare name is looked for first in a folder named after the
        /// import file, then beside the import file. For example, with C:\data\cards.csv and a.jpg,
        /// it tries C:\data\cards\a.jpg, then C:\data\a.jpg. A name with a folder part is resolved
        /// against the import file's folder, so img\a.jpg gives C:\data\img\a.jpg.
        /// </summary>
        private string imageExistCheck(string fullPath, string imageName)
        {
            string newPath = "";
            string dirName = Path.GetDirectoryName(fullPath);
            string xmlDirName = Path.GetDirectoryName(imageName);
            string xmlFileName = Path.GetFileName(imageName);
            string ncFileName = Path.GetFileNameWithoutExtension(fullPath);
            try
            {                                                                
                if (xmlDirName == null || xmlDirName == "")
                {
                    //フォルダ指定がない場合、取込ファイルと同名のフォルダを参照
                    // Mono では "\\" が区切りにならないので Path.Combine でつなぐ
                    newPath = Path.Combine(Path.Combine(dirName, ncFileName), imageName);
                    if (!File.Exists(newPath))
                    {
                        //フォルダ指定がない場合、元ファイルのフォルダに画像があるパターン
                        newPath = Path.Combine(dirName, imageName);
                        if (!File.Exists(newPath))
                        {
                            newPath = "";
                        }
                    }                    
                }            
                else
                {
                    // The trailing backslash makes the Uri treat dirName as a folder. Without it,
                    // combining would replace the last folder name instead of appending to it.
                    System.Uri baseUri = new Uri(dirName + "\\");
                    System.Uri relativeUri = new Uri(baseUri, imageName);                                    
                    newPath = relativeUri.LocalPath;
                    if (!File.Exists(newPath))
                    {
                        newPath = "";
                    }                    
                }                
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return newPath;
        }

        /// <summary>
        /// トランザクションフォルダ名を作成する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="folderName">データフォルダ名</param>
        /// <param name="fileName">取込データファイル名</param>
        /// <param name="transactionFolderName">トランザクションフォルダ名</param>
        private void CreateTransactionFolder(UI01_MainForm mainForm, string folderName, string fileName, out string transactionFolderName)
        {
            try
            {
                // Example: importing cards.csv into data folder D while D\cards exists tries
                // D\cards (2), D\cards (3) and so on, and takes the first free name. If every name
                // up to (999) exists, an exception ends the import.
                transactionFolderName = Path.Combine(folderName, Path.GetFileNameWithoutExtension(fileName));
                if (!Directory.Exists(transactionFolderName))
                {
                    Directory.CreateDirectory(transactionFolderName);
                }
                else
                {
                    for (int i = 2; i <= 999; i++)
                    {
                        string tmp = transactionFolderName + " (" + i.ToString() + ")";
                        if (!Directory.Exists(tmp))
                        {
                            transactionFolderName = tmp;
                            Directory.CreateDirectory(transactionFolderName);
                            break;
                        }
                        if (i == 999)
                        {
                            throw new Exception("同一取り込みデータファイル展開上限");
                        }
                    }
                }

                // Each folder created this way is recorded in the data manager's
                // TransactionFolderList.
                DataManager.Instance.TransactionFolderList.Add(transactionFolderName);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// 名刺データの比較メソッド
        /// </summary>
        /// <param name="x">比較するデータ</param>
        /// <param name="y">比較するデータ</param>
        /// <returns>0:等しい、0より大きい:xがyより大きい、0より小さい:xがyより小さい</returns>
        private int comparison(string[] x, string[] y)
        {
            // Rows are ordered by company kana, name kana, company name, name, registration date
            // text, memo, bookmarks and MyLists, each compared with string.CompareTo, which uses
            // the current culture. The date is compared as text, so its order follows the
            // characters produced by DateFormat.
            int ret = 0;

            //会社名称かな
            ret = x[3].CompareTo(y[3]);
            if (ret != 0)
            {
                return ret;
            }
            //フリガナ
            ret = x[5].CompareTo(y[5]);
            if (ret != 0)
            {
                return ret;
            }
            //会社名称
            ret = x[2].CompareTo(y[2]);
            if (ret != 0)
            {
                return ret;
            }
            //氏名
            ret = x[4].CompareTo(y[4]);
            if (ret != 0)
            {
                return ret;
            }
            //登録日時
            ret = x[6].CompareTo(y[6]);
            if (ret != 0)
            {
                return ret;
            }
            //メモ
            ret = x[7].CompareTo(y[7]);
            if (ret != 0)
            {
                return ret;
            }
            //ブックマーク
            ret = x[8].CompareTo(y[8]);
            if (ret != 0)
            {
                return ret;
            }
            //マイリスト
            ret = x[10].CompareTo(y[10]);
            if (ret != 0)
            {
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// 取り込みが正常終了した場合の終了処理
        /// </summary>
        /// <param name="folderName">データフォルダ名</param>
        /// <param name="isAdd">追加取込フラグ</param>
        private void TerminateOnSuccess(UI01_MainForm mainForm, string folderName, bool isAdd)
        {
            DataManager dm = DataManager.Instance;

            try
            {
                // Nothing here runs unless at least one card exists after the import.
                if (dm.NameCardTable.Count > 0)
                {
                    if (dm.SerialPasswordData == null)
                    {
                        // When no serial/password data exists yet, the first card's serial is
                        // proposed and the user may replace it. A password file is then written
                        // with an empty password and mark 0, and that data becomes the data
                        // manager's current serial/password data.
                        string serialNumber = dm.NameCardTable.List[0].SerialNumber;
                        //シリアル番号変更確認ダイアログの表示
                        if (UI02_MessagePopup.ShowMQ13_ChangeSerialNumber(mainForm) == DialogResult.Yes)
                        {
                            using (UI26_InputSerialNumberPopup ui = new UI26_InputSerialNumberPopup())
                            {
                                ui.BeforeSerialNumber = serialNumber;
                                if (ui.ShowDialog() == DialogResult.OK)
                                {
                                    //シリアル番号を入力に変更する
                                    serialNumber = ui.AfterSerialNumber;
                                }
                            }
                        }
                        //パスワード空文字で作成
                        string fileName = Path.Combine(folderName, PasswordFileConstants.FileName);
                        using (IO06_PasswordFileWriter writer = new IO06_PasswordFileWriter(fileName))
                        {
                            //passwordオブジェクトの生成
                            SerialPasswordData pwData = new SerialPasswordData();
                            pwData.SerialNumber = serialNumber;
                            pwData.Password = String.Empty;
                            pwData.PasswordMark = 0;
                            writer.Write(pwData);
                            dm.SerialPasswordData = pwData;
                        }
                    }

                    // When the data manager has no folder yet, this import's data folder becomes
                    // its folder, and Backup is called right after.
                    if (string.IsNullOrEmpty(dm.FolderName))
                    {
                        dm.FolderName = folderName;

                        // 初回取込時は、取込終了時にデータを更新
                        dm.Backup();
                    }
                }

                // 新規取込時は情報の表示フィルタとMyListの検索条件を解除
                if (!isAdd)
                {
                    dm.FilterConditionData.Clear();
                    dm.SearchConditionData.Clear();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
        #endregion
    }
}
