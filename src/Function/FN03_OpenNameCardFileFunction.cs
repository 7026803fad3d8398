/*
 * Opens a name card folder by choosing it from the first argument or a folder dialog, closing any
 * folder already open, and running the password step. It then loads the my-list and bookmark files
 * and reads each matching .nc file on a background worker behind a progress popup. The DataManager
 * singleton is the shared state for all of this: its events are suspended while loading, and if
 * loading started but the folder was never registered, the finally block reinitialises it so
 * partial data is dropped. On success the folder is recorded, relations rebuilt, operation history
 * cleared, a backup taken and the folder moved to the end of the recent-folders setting. The
 * background handler validates, duplicate-checks and limit-checks each card before storing it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 名刺ファイルを開く機能クラスを表します。
    /// </summary>
    public class FN03_OpenNameCardFileFunction : FN00_FunctionBase
    {
        #region コンストラクタ

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FN03_OpenNameCardFileFunction()
            : base()
        {
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="args">引数（省略可）
        /// 要素1: 最近使ったフォルダのパス</param>
        /// <returns>処理結果を返却します。</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // Every table filled below belongs to this singleton, so a failed open has to reset it
            // in the finally block.
            DataManager dataManager = DataManager.Instance;

            // 読み込みを始めたかどうか（途中で終わった場合は初期状態に戻す）
            bool isReading = false;
            // Becomes true only after the folder is fully registered; together with isReading it
            // decides whether the finally block discards loaded data.
            bool isOpened = false;

            try
            {
                #region 開く名刺フォルダを決定する

                // A missing or non-string first argument gives null here, which leads to the
                // folder dialog below.
                string folderName = (args.Length > 0) ? args[0] as string : null;

                // 最近使ったフォルダが見つからない場合はフォルダを選択させる
                if (!string.IsNullOrEmpty(folderName) && !Directory.Exists(folderName))
                {
                    // A remembered folder that no longer exists is reported and then replaced by a
                    // dialog choice, not treated as a failure.
                    UI02_MessagePopup.ShowME14_RecentDirectoryNotFound(mainForm, Path.GetFileName(folderName));
                    // Clearing the name makes the next condition show the folder selection dialog.
                    folderName = null;
                }
                // Because of the short-circuit, the dialog appears only when no usable folder came
                // in, and its out parameter overwrites folderName.
                if (string.IsNullOrEmpty(folderName)
                    && UI03_SelectFolderPopup.ShowDialog(mainForm, FolderOpenType.Card, out folderName) != DialogResult.OK)
                {
                    // Nothing has been read yet, so isReading is still false and the finally block
                    // does not reinitialise the data.
                    return FunctionResult.Cancel;
                }

                #endregion

                #region 開いている名刺フォルダを閉じる

                // A non-empty FolderName means a folder is already open; it must be closed before
                // this one is loaded into the same tables.
                if (!string.IsNullOrEmpty(dataManager.FolderName))
                {
                    FN00_FunctionBase closeFunction = new FN04_CloseNameCardFileFunction();
                    if (closeFunction.Execute(mainForm) != FunctionResult.Success)
                    {
                        // If closing does not succeed, the open stops and the current folder stays
                        // as it was.
                        return FunctionResult.Cancel;
                    }
                }

                #endregion

                // Events stay suspended until the finally block, so none fire while the tables are
                // being filled.
                dataManager.SuspendEvent();
                // From here on, any return or exception before isOpened is set makes the finally
                // block call Initialize.
                isReading = true;

                #region パスワードを確認する

                // A non-success result from the password step is returned unchanged, whether it is
                // Cancel or Fail.
                FunctionResult result = new FN06_CheckPasswordNameCardFileFunction().Execute(mainForm, folderName);
                if (result != FunctionResult.Success)
                {
                    return result;
                }

                #endregion

                #region 名刺データを読み込む

                // フォルダのシリアル番号の名刺データファイル（メモ番号_シリアル番号.nc）
                string[] fileNames = Directory.GetFiles(folderName, "*_" + dataManager.SerialPasswordData.SerialNumber + ".nc", SearchOption.TopDirectoryOnly);
                // For example, with serial number 123 the pattern is "*_123.nc", which matches
                // "5_123.nc" directly in the folder but not in subfolders.
                if (fileNames.Length == 0)
                {
                    UI02_MessagePopup.ShowMW01_NameCardFileNotFound(mainForm, Path.GetFileName(folderName));
                    // isReading is already true, so this Cancel also resets the data manager.
                    return FunctionResult.Cancel;
                }

                // マイリストとしおり（ファイルの順に登録する）
                string myListFileName = Path.Combine(folderName, MyListFileConstants.FileName);
                if (File.Exists(myListFileName))
                {
                    using (IO07_MyListFileReader reader = new IO07_MyListFileReader(myListFileName))
                    {
                        // My lists and bookmarks are added before any card is read, so both tables
                        // are filled before the background step runs.
                        foreach (MyListData myListData in reader.ReadAll()) dataManager.MyListTable.Add(myListData);
                    }
                }
                string bookmarkFileName = Path.Combine(folderName, BookmarkFileConstants.FileName);
                if (File.Exists(bookmarkFileName))
                {
                    using (IO08_BookmarkFileReader reader = new IO08_BookmarkFileReader(bookmarkFileName))
                    {
                        foreach (BookmarkData bookmarkData in reader.ReadAll()) dataManager.BookmarkTable.Add(bookmarkData);
                    }
                }

                // 名刺データファイルをバックグラウンドで読み込む
                UI24_ProgressPopup progressPopup = new UI24_ProgressPopup();
                // The order of this array must match the indexes BackgroundWorker_DoWork reads: 0
                // main form, 1 popup, 2 file names.
                progressPopup.Argument = new object[] { mainForm, progressPopup, fileNames };
                progressPopup.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                progressPopup.DisplayMessage = "名刺データを読み込んでいます。";
                // ShowDialog blocks until the background work finishes or is cancelled, so the
                // checks below see its final state.
                progressPopup.ShowDialog(mainForm);
                progressPopup.Dispose();

                // 処理中にエラーが発生した場合は例外を再スロー
                if (progressPopup.Error != null)
                {
                    // Rethrowing sends the error to the catch below, which shows the expand-failed
                    // message and returns Fail.
                    throw progressPopup.Error;
                }
                if (progressPopup.Cancelled)
                {
                    return FunctionResult.Cancel;
                }

                // 表示上限を超えた場合
                if (progressPopup.Result is DataKind)
                {
                    // The handler sets Result only when the limit check fails. NameCard and
                    // Bookmark get their own messages, and any other kind gets the my-list
                    // message.
                    DataKind dataKind = (DataKind)progressPopup.Result;
                    if (dataKind == DataKind.NameCard) UI02_MessagePopup.ShowMW03_NameCardDisplayLimitOver(mainForm);
                    else if (dataKind == DataKind.Bookmark) UI02_MessagePopup.ShowMW04_BookmarkDisplayLimitOver(mainForm);
                    else UI02_MessagePopup.ShowMW05_MyListDisplayLimitOver(mainForm);

                    return FunctionResult.Cancel;
                }

                #endregion

                #region 開いた名刺フォルダを設定する

                // Nothing is committed before this point. FolderName is set first, then relations
                // are rebuilt, history is cleared and a backup is taken.
                dataManager.FolderName = folderName;
                dataManager.UpdateRelation();
                dataManager.OperationsHistoryTable.Clear();
                dataManager.Backup();
                // Setting this flag stops the finally block from discarding the data that was just
                // loaded.
                isOpened = true;

                // 最近使ったフォルダの最後に追加する
                Properties.Settings.Default.RecentFolders.Remove(folderName);
                // Removing before adding moves a folder that is already listed to the end instead
                // of duplicating it.
                Properties.Settings.Default.RecentFolders.Add(folderName);
                Properties.Settings.Default.Save();
                mainForm.SetRecentFoldersMenu();

                #endregion

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // Any exception, including one rethrown from the background worker, ends up here
                // as Fail.
                UI02_MessagePopup.ShowME01_ExpandNameCardFailed(mainForm);
                return FunctionResult.Fail;
            }
            finally
            {
                // 開けなかった場合は読み込み途中のデータを破棄する
                if (isReading && !isOpened)
                {
                    // Initialize throws away whatever was added to the tables before the open
                    // stopped.
                    dataManager.Initialize();
                }
                // Runs on every exit path, including the early returns made before SuspendEvent
                // was called.
                dataManager.ResumeEvent();
            }
        }

        #endregion

        #region バックグラウンド処理

        /// <summary>
        /// バックグラウンドプロセスから呼び出され、名刺データファイルを読み込みます。
        /// 表示上限を超えた場合は超えた項目の <see cref="DataKind"/> を結果とします。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータ</param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            object[] args = e.Argument as object[];
            UI01_MainForm mainForm = args[0] as UI01_MainForm;
            UI24_ProgressPopup progressPopup = args[1] as UI24_ProgressPopup;
            string[] fileNames = args[2] as string[];
            DateTime startTime = DateTime.Now;
            // Progress is counted by files, not by bytes.
            int maximum = fileNames.Length;

            for (int i = 0; i < fileNames.Length; i++)
            {
                // 進捗報告のイベント発行
                int percent = (int)(((float)i / (float)maximum) * 100);
                // -1 stands for an unknown time, which is the case for the first file because
                // nothing has been timed yet.
                int remaining = -1;
                if (i > 0)
                {
                    TimeSpan passedTime = DateTime.Now - startTime;
                    // This is average time per finished file times files left. For example, 4
                    // files done in 2000 ms out of 12 gives (12 - 4) * 2000 / 4 / 1000 = 4
                    // seconds.
                    remaining = (int)((maximum - i) * passedTime.TotalMilliseconds / i / 1000);
                }
                // The array holds the one-based file number, the total count and the remaining
                // seconds.
                backgroundWorker.ReportProgress(percent, new int[] { i + 1, maximum, remaining });

                // 名刺データファイルのヘッダーを読み込む（読めない場合は中止・再試行・無視を選択させる）
                NameCardData nameCardData = null;
                // The loop repeats only while the user chooses Retry; a successful read ends it
                // with a non-null card.
                while (nameCardData == null)
                {
                    try
                    {
                        using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(fileNames[i]))
                        {
                            nameCardData = reader.Read();
                        }
                    }
                    catch (Exception)
                    {
                        string fileName = Path.GetFileName(fileNames[i]);
                        // The dialog runs through Invoke on the popup's UI thread, because this
                        // handler runs on the worker thread.
                        DialogResult dialogResult = (DialogResult)progressPopup.Invoke(new Func<DialogResult>(
                            () => UI02_MessagePopup.ShowME07_OpenNameCardFileFailed(progressPopup, fileName)));
                        if (dialogResult == DialogResult.Abort)
                        {
                            // Abort cancels the whole read, so Execute returns Cancel and the data
                            // is reinitialised.
                            e.Cancel = true;
                            return;
                        }
                        if (dialogResult != DialogResult.Retry)
                        {
                            // Any answer other than Abort or Retry leaves the card null, and the
                            // file is skipped.
                            break;
                        }
                    }
                }

                // 規定に準じていて（ファイル名と内容が一致）、未登録の名刺データを登録する
                if (nameCardData != null
                    && new FN07_CheckValidNameCardFileFunction().Execute(mainForm, nameCardData, false) == FunctionResult.Success
                    && new FN08_CheckDuplicateNameCardFileFunction().Execute(mainForm, nameCardData) == FunctionResult.Success)
                {
                    FN09_CheckLimitNameCardFileFunction limitFunction = new FN09_CheckLimitNameCardFileFunction();
                    // The check is given one card plus this card's bookmark and my-list data, so
                    // it runs on each card before that card is stored.
                    if (limitFunction.Execute(mainForm, 1, nameCardData.Bookmark, nameCardData.MyList) != FunctionResult.Success)
                    {
                        // Reading stops at the first card over the limit, and Execute uses
                        // LimitOverItem to choose its message.
                        e.Result = limitFunction.LimitOverItem;
                        return;
                    }
                    new FN10_StoreNameCardFileFunction().Execute(mainForm, nameCardData);
                }

                // 中断イベント発行
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        #endregion
    }
}
