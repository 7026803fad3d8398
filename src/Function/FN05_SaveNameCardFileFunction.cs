/*
 * Saves the name card, my list and bookmark data of the current session to the data folder.
 * Execute keeps DataManager events suspended throughout and runs these steps in order: folder
 * check, duplicate check, count limits, then either copying to a new folder or deleting removed
 * files. It then renumbers and moves card files, removes transaction folders, writes changed cards
 * on a background worker, writes the my list and bookmark files, and copies the working lists into
 * the tables. Cards whose copy, move or write fails are removed from usingNameCardList and
 * collected into one error list. That list is shown at the end instead of the completion message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LansaNo.AldaVik.Forms;
using System.IO;
using System.Security.Cryptography;
using System.ComponentModel;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.Data.Comparer;
using System.Windows.Forms;
using LansaNo.AldaVik.Function.Common;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 名刺データ保存機能です。
    /// </summary>
    public class FN05_SaveNameCardFileFunction : FN00_FunctionBase
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FN05_SaveNameCardFileFunction()
            : base()
        { 
        }

        /// <summary>
        /// 関数を実行します。
        /// </summary>
        /// <param name="mainForm">メイン画面インスタンス</param>
        /// <param name="args">可変長引数(要素数: 1)
        /// 要素1: 上書き保存しない場合のみ true 、それ以外は false</param>
        /// <returns>関数実行結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // 引数チェック
            if (args.Length != 1 || !(args[0] is bool))
            {
                // Exactly one bool argument is accepted. True selects saving to another folder,
                // and false overwrites in place.
                throw new ArgumentException();
            }

            bool isSaveAs = (bool)args[0];
            DataManager dataManager = DataManager.Instance;

            // These are the working lists that get saved. At the end they replace the tables' List
            // contents, so whatever they hold then becomes the saved state.
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;
            List<BookmarkData> usingBookmarkList = dataManager.BookmarkTable.UsingList;
            List<MyListData> usingMyListList = dataManager.MyListTable.UsingList;

            // Events stay suspended across the whole save, including every early Cancel return.
            // The finally block resumes them.
            dataManager.SuspendEvent();
            try
            {
                // 保存フォルダが存在するか確認
                if (!Directory.Exists(dataManager.FolderName))
                {
                    // 無ければ保存先再指定
                    UI02_MessagePopup.ShowME09_DirectoryNotFound(mainForm, Path.GetFileName(dataManager.FolderName));
                    // The folder was moved or deleted, so the user picks another folder.
                    // Cancelling that choice cancels the whole save.
                    string folderName;
                    DialogResult result = UI03_SelectFolderPopup.ShowDialog(mainForm, FolderOpenType.Card, out folderName);
                    if (result != DialogResult.OK)
                    {
                        return FunctionResult.Cancel;
                    }

                    // データのフォルダ名を修正
                    string currentFolderName = dataManager.FolderName;
                    dataManager.FolderName = folderName;
                    string fileName;
                    foreach (NameCardData profileData in dataManager.NameCardTable.List)
                    {
                        fileName = profileData.FileName;
                        // Every card path in the full table, including deleted cards, is rewritten
                        // by replacing the old folder string with the new one. The replacement is
                        // case-sensitive.
                        fileName = fileName.Replace(currentFolderName, folderName);
                        profileData.FileName = fileName;
                    }
                }

                // 同名枚が存在することを確認
                if (ConfirmSameNameCardData(mainForm, usingNameCardList, false) != FunctionResult.Success)
                {
                    return FunctionResult.Cancel;
                }
                // The name card list is read again after the duplicate check, so every later step
                // works on the table's current using list.
                usingNameCardList = dataManager.NameCardTable.UsingList;


                // 保存限界枚数を超える件数を登録している場合は中止
                if (CheckSaveLimit(mainForm, usingNameCardList, usingMyListList, usingBookmarkList) == FunctionResult.Cancel)
                {
                    return FunctionResult.Cancel;
                }

                // Collects cards dropped at any stage. Each stage that fails on a card also
                // removes it from usingNameCardList, so failed cards are left out of the tables at
                // the end.
                List<NameCardData> errorList = new List<NameCardData>();

                // 別名保存モードの場合
                if (isSaveAs)
                {
                    // In save-as mode, cards marked as deleted keep their files in the old folder.
                    // Only the overwrite branch deletes them.
                    if (SaveAsProcess(mainForm, usingNameCardList, errorList) == FunctionResult.Cancel)
                    {
                        return FunctionResult.Cancel;
                    }
                }
                else
                {
                    // データファイルの削除
                    foreach (NameCardData nameCardData in dataManager.NameCardTable.List)
                    {
                        // Only cards flagged IsDeleted in the full table lose their files. Those
                        // cards are absent from the using list, so they also disappear from the
                        // table below.
                        if (nameCardData.IsDeleted)
                        {
                            File.Delete(nameCardData.FileName);
                        }
                    }
                }

                // 一時登録名刺データのメモ番号を付番
                AssignMemoNumber(usingNameCardList, errorList);

                // 一時フォルダの削除
                DeleteTransactionFolder(mainForm);

                // 名刺データを上書き保存
                bool overwriteCancelled;
                // Writing comes after AssignMemoNumber, so each card goes to its final numbered
                // path in FolderName. The transaction folders were deleted only after that step
                // had moved their cards out.
                List<NameCardData> overwriteResult = OverwriteNameCardFileOnBackground(mainForm, usingNameCardList, out overwriteCancelled);
                if (overwriteCancelled)
                {
                    return FunctionResult.Cancel;
                }

                // 上書きエラー名刺があれば追加
                if (overwriteResult != null)
                {
                    // A null result means the worker was cancelled. That case has already returned
                    // above.
                    errorList.AddRange(overwriteResult);
                }

                // マイリストデータの上書き保存
                SaveMyListFile(dataManager.FolderName, usingMyListList);
                
                // ブックマークデータの上書き保存
                SaveBookmarkFile(dataManager.FolderName, usingBookmarkList);

                // 内容を追加リストへ反映
                dataManager.NameCardTable.List.Clear();
                // The tables now hold exactly the saved lists, which drops deleted and failed
                // cards.
                dataManager.NameCardTable.List.AddRange(usingNameCardList);
                dataManager.BookmarkTable.List.Clear();
                dataManager.BookmarkTable.List.AddRange(usingBookmarkList);
                dataManager.MyListTable.List.Clear();
                dataManager.MyListTable.List.AddRange(usingMyListList);
                // The operations history is cleared only after a successful save, together with
                // the Backup call. The overwrite worker compares cards against that backup data to
                // skip unchanged ones.
                dataManager.OperationsHistoryTable.Clear();

                dataManager.Backup();

                // エラーデータ表示
                UI25_SaveErrorDataViewPopup errorDataPopup;
                // The error popup replaces the completion message, so the user sees only one of
                // the two.
                if (errorList.Count > 0)
                {
                    errorDataPopup = new UI25_SaveErrorDataViewPopup();
                    errorDataPopup.ErrorList = errorList;
                    errorDataPopup.ShowDialog(mainForm);
                    errorDataPopup.Dispose();
                }
                else
                {
                    // 名刺データ保存完了通知の表示
                    UI02_MessagePopup.ShowMI01_SaveNameCardComplete(mainForm);
                }


                return FunctionResult.Success;
            }
            catch (Exception ex)
            {
                // エラーメッセージ表示
                UI02_MessagePopup.ShowME02_SaveNameCardFailed(mainForm);
                // Worker errors rethrown by the progress popup helpers and failures from the my
                // list and bookmark writers all end here as Fail.
                return FunctionResult.Fail;
            }
            finally
            {
                dataManager.ResumeEvent();
            }
        }

        /// <summary>
        /// 保存数上限チェックを行います。
        /// </summary>
        /// <param name="mainForm">メイン画面インスタンス</param>
        /// <param name="usingNameCardList">使用する名刺データリスト</param>
        /// <param name="usingMyListList">使用するマイリストデータリスト</param>
        /// <param name="usingBookmarkList">使用するブックマークデータリスト</param>
        /// <returns>関数実行結果</returns>
        private FunctionResult CheckSaveLimit(UI01_MainForm mainForm, List<NameCardData> usingNameCardList, List<MyListData> usingMyListList, List<BookmarkData> usingBookmarkList)
        {
            // Checks name cards, then my lists, then bookmarks. The first count above its maximum
            // shows its warning and cancels, while a count equal to the maximum passes.
            if (usingNameCardList.Count > CommonConstants.NameCardSaveMaxCount)
            {
                UI02_MessagePopup.ShowMW06_NameCardSaveLimitOver(mainForm);
                return FunctionResult.Cancel;
            }

            if (usingMyListList.Count > CommonConstants.MyListSaveMaxCount)
            {
                UI02_MessagePopup.ShowMW08_MyListSaveLimitOver(mainForm);
                return FunctionResult.Cancel;
            }

            if (usingBookmarkList.Count > CommonConstants.BookmarkSaveMaxCount)
            {
                UI02_MessagePopup.ShowMW07_BookmarkSaveLimitOver(mainForm);
                return FunctionResult.Cancel;
            }

            return FunctionResult.Success;
        }

        /// <summary>
        /// 別名保存処理を行います。
        /// </summary>
        /// <param name="mainForm">メイン画面インスタンス</param>
        /// <param name="usingNameCardList">使用する名刺データリスト</param>
        /// <param name="errorList">保存エラーデータリスト</param>
        private FunctionResult SaveAsProcess(UI01_MainForm mainForm, List<NameCardData> usingNameCardList, List<NameCardData> errorList)
        {
            // Asks for a target folder until one is accepted or the dialog is cancelled. It then
            // copies the card files and the password file there and switches
            // DataManager.FolderName to it.
            string folderName;
            while (true)
            {
                // 保存先の決定
                if (UI05_SelectSaveFolderPopup.ShowDialog(mainForm, out folderName, SaveFolderKind.SaveAsOtherName) != DialogResult.OK)
                {
                    return FunctionResult.Cancel;
                }

                // 名刺データの保存先と同じ場所へ保存する場合はコピー不要
                if (folderName.ToUpper() == DataManager.Instance.FolderName.ToUpper())
                {
                    // Choosing the current folder, compared case-insensitively, skips the copy,
                    // the password file and the folder switch. The save then simply overwrites in
                    // place.
                    return FunctionResult.Success;
                }

                // 使用できないフォルダに該当する場合
                if (Path.GetFileName(folderName) != "PITREC"
                    && !Properties.Settings.Default.DisplayNotUsableFolderMessage)
                {
                    // 使用できないフォルダの確認
                    UI21_ConfirmNotUsableFolderPopup confirmNotUsableFolderPopup = new UI21_ConfirmNotUsableFolderPopup();
                    confirmNotUsableFolderPopup.FolderName = Path.GetFileName(folderName);
                    DialogResult dialogResult = confirmNotUsableFolderPopup.ShowDialog(mainForm);
                    confirmNotUsableFolderPopup.Dispose();

                    // Yes sends the user back to choose another folder, No keeps the chosen one,
                    // and any other result cancels.
                    if (dialogResult == DialogResult.Yes)
                    {
                        continue;
                    }
                    else if (dialogResult != DialogResult.No)
                    {
                        return FunctionResult.Cancel;
                    }
                }
                break;
            }

            // 存在チェック
            bool Exist = false;
            // A single existing file of the same name in the target is enough to ask once about
            // overwriting all of them.
            foreach (NameCardData nameCardData in usingNameCardList)
            {
                if (File.Exists(Path.Combine(folderName, Path.GetFileName(nameCardData.FileName))))
                {
                    Exist = true;
                    break;
                }
            }
            if (Exist)
            {
                // 存在する場合の確認
                if (UI02_MessagePopup.ShowMQ05_OverwriteAtSave(mainForm, Path.GetFileName(folderName)) != DialogResult.Yes)
                {
                    return FunctionResult.Cancel;
                }
            }


            // 名刺データのコピー
            bool copyCancelled;
            // A copy that succeeds changes the card's FileName to the new folder while the worker
            // runs.
            List<NameCardData> copyResult = CopyNameCardFileOnBackground(mainForm, usingNameCardList, folderName, out copyCancelled);
            if (copyCancelled)
            {
                // コピー済みの名刺のファイル名を元のフォルダへ戻す
                foreach (NameCardData nameCardData in usingNameCardList)
                {
                    // On cancel, cards already pointed at the new folder are pointed back at the
                    // current FolderName, which has not been switched yet. Files already copied
                    // stay in the new folder.
                    if (nameCardData.FileName == Path.Combine(folderName, Path.GetFileName(nameCardData.FileName)))
                    {
                        nameCardData.FileName = Path.Combine(DataManager.Instance.FolderName, Path.GetFileName(nameCardData.FileName));
                    }
                }
                return FunctionResult.Cancel;
            }

            // コピーエラー名刺があれば追加
            if (copyResult != null)
            {
                errorList.AddRange(copyResult);
            }

            // パスワードファイルをコピー
            string oldPasswordFileName = Path.Combine(DataManager.Instance.FolderName, PasswordFileConstants.FileName);
            if (File.Exists(oldPasswordFileName))
            {
                // パスワードファイルが存在した場合はコピーする
                string newPasswordFileName = Path.Combine(folderName, PasswordFileConstants.FileName);
                // The true argument overwrites any password file already in the target folder.
                File.Copy(oldPasswordFileName, newPasswordFileName, true);
            }

            // 保存先フォルダを保存
            DataManager.Instance.FolderName = folderName;

            // FolderName now names the new folder, so AssignMemoNumber and the overwrite step work
            // there.
            return FunctionResult.Success;
        }

        /// <summary>
        /// 名刺データファイルのコピーを行います。
        /// </summary>
        /// <remarks>
        /// バックグラウンドプロセスでコピーを行います。
        /// </remarks>
        /// <param name="mainForm">メイン画面インスタンス</param>
        /// <param name="usingNameCardList">使用する名刺データリスト</param>
        /// <param name="folderName">保存先フォルダ</param>
        /// <param name="cancelled">処理は中断された場合は true</param>
        /// <returns>コピーエラー名刺リスト</returns>
        private List<NameCardData> CopyNameCardFileOnBackground(UI01_MainForm mainForm, List<NameCardData> usingNameCardList, string folderName, out bool cancelled)
        {
            // The progress popup runs the BackgroundWorker that BackgroundWorker_Copy is attached
            // to, and passes the list and target folder through Argument. The popup is modal, so
            // this method returns only after the worker has finished or been cancelled.
            UI24_ProgressPopup progressPopup = new UI24_ProgressPopup();
            progressPopup.Argument = new object[] { usingNameCardList, folderName };
            progressPopup.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_Copy);
            progressPopup.DisplayMessage = "名刺データをコピーしています。";

            progressPopup.ShowDialog(mainForm);
            progressPopup.Dispose();

            // 処理中にエラーが発生した場合は例外を再スロー
            if (progressPopup.Error != null)
            {
                // An exception from the worker is rethrown on the UI thread, which makes Execute
                // report a save failure.
                throw progressPopup.Error;
            }

            // On cancellation the worker sets Result to null. Otherwise Result holds the list of
            // cards that failed to copy.
            cancelled = progressPopup.Cancelled;

            // 処理結果
            return progressPopup.Result as List<NameCardData>;
        }

        /// <summary>
        /// バックグラウンドプロセスから呼び出され、名刺データのコピーを行います。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータ</param>
        private void BackgroundWorker_Copy(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and changes the caller's usingNameCardList and the cards'
            // FileName values directly.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            object[] args = e.Argument as object[];
            List<NameCardData> usingNameCardList = args[0] as List<NameCardData>;
            string folderName = args[1] as string;
            List<NameCardData> errorList = new List<NameCardData>();
            DateTime startTime = DateTime.Now;
            int maximum = usingNameCardList.Count;

            // 名刺データのコピー
            for (int i = 0; i < usingNameCardList.Count; i++)
            {
                // 10枚ごとに進捗報告のイベント発行
                if (i % 10 == 9)
                {
                    // Reports at i = 9, 19 and so on. For example, at i = 9 of 100 cards after 4.5
                    // s, the percent is 9 and the time per card is 500 ms. The remaining time is
                    // then ceil(91 × 500 / 1000) = 46 seconds.
                    int percent = (int)(((float)i / (float)maximum) * 100);
                    int remaining = -1;
                    if (i > 0)
                    {
                        TimeSpan passedTime = DateTime.Now - startTime;
                        double remainingCount = (maximum - i);
                        double eachPeriodTime = passedTime.TotalMilliseconds / (double)i;
                        remaining = (int)Math.Ceiling(remainingCount * eachPeriodTime / 1000);
                    }

                    backgroundWorker.ReportProgress(percent, new int[] { i + 1, maximum, remaining });
                }

                NameCardData nameCardData = usingNameCardList[i];
                // Cards that are still in a transaction folder are not copied. AssignMemoNumber
                // later moves them straight into the new FolderName.
                if (!DataManager.Instance.TransactionFolderList.Contains(Path.GetDirectoryName(nameCardData.FileName)))
                {
                    try
                    {
                        // 名刺ファイル名を作成
                        string newNameCardPath = Path.Combine(folderName, Path.GetFileName(nameCardData.FileName));
                        File.Copy(nameCardData.FileName, newNameCardPath, true);

                        // ファイル名の変更
                        nameCardData.FileName = newNameCardPath;
                    }
                    catch (Exception ex)
                    {
                        // エラーリストへ登録
                        errorList.Add(nameCardData);

                        // The failed card leaves the list, and i is decremented so the card that
                        // slides into this index is not skipped.
                        usingNameCardList.RemoveAt(i);
                        i--;
                    }
                }

                // 中断イベント発行
                if (backgroundWorker.CancellationPending == true)
                {
                    // Cancellation is checked after each card. A null Result tells the caller
                    // there is no error list.
                    e.Cancel = true;
                    e.Result = null;
                    return;
                }
            }

            // The list is empty when every copy succeeded.
            e.Result = errorList;
        }

        /// <summary>
        /// 一時登録名刺データのメモ番号を付番します。
        /// </summary>
        /// <param name="usingNameCardList">使用する名刺データリスト</param>
        /// <param name="errorList">保存エラーデータリスト</param>
        private void AssignMemoNumber(List<NameCardData> usingNameCardList, List<NameCardData> errorList)
        {
            // Gives every card without a memo number the smallest free number, and sets its serial
            // number to the current one. It then moves each card file to FolderName under a name
            // built from the memo and serial numbers.
            DataManager dataManager = DataManager.Instance;
            List<string> transactionFolderNameList = dataManager.TransactionFolderList;

            // 1～9999までの数値をリスト化する。
            List<int> numberList = new List<int>();
            for (int i = 1; i <= 9999; i++)
            {
                numberList.Add(i);
            }
            // 使用済みのメモ番号となる数値を削除
            foreach (NameCardData nameCardData in usingNameCardList)
            {
                // Only the first matching entry is removed. A number shared by several cards is
                // therefore taken out of the pool only once.
                int index = numberList.IndexOf(nameCardData.MemoNumber);
                if (index >= 0)
                {
                    numberList.RemoveAt(index);
                }
            }

            for (int i = 0; i < usingNameCardList.Count; i++)
            {
                NameCardData nameCardData = usingNameCardList[i];

                // まだメモ番号を割り当てられていない場合
                if (!(0 < nameCardData.MemoNumber && nameCardData.MemoNumber <= 9999))
                {
                    // Any value outside 1 to 9999 counts as unassigned, including the default of
                    // 0. Numbers are taken from the front of the pool, so they go out in ascending
                    // order.
                    nameCardData.SerialNumber = dataManager.SerialPasswordData.SerialNumber;
                    nameCardData.MemoNumber = numberList[0];
                    numberList.RemoveAt(0);
                }


                // ファイル名作成
                string folderName = dataManager.FolderName;
                // For example, memo number 7 with serial number S gives "0007_S.nc".
                // ToString("0000") pads with zeros to at least four digits.
                string fileName = nameCardData.MemoNumber.ToString("0000") + "_" + nameCardData.SerialNumber + ".nc";
                string newFileName = Path.Combine(folderName, fileName);
                if (nameCardData.FileName == newFileName)
                {
                    continue;
                }

                // Any existing file with the target name is deleted first, so that the move does
                // not fail on an existing destination.
                if (File.Exists(newFileName))
                {
                    File.Delete(newFileName);
                }

                try
                {
                    // This also moves cards out of transaction folders and out of an old folder
                    // into FolderName.
                    File.Move(nameCardData.FileName, newFileName);
                    nameCardData.FileName = newFileName;
                }
                catch (Exception ex)
                {
                    // エラーリストへ登録
                    errorList.Add(nameCardData);

                    // The card leaves the list, and i is decremented so the next card is not
                    // skipped.
                    usingNameCardList.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// 一時保存フォルダの削除を行います。
        /// </summary>
        /// <param name="mainForm">メイン画面インスタンス</param>
        private void DeleteTransactionFolder(UI01_MainForm mainForm)
        {
            // Each existing transaction folder is deleted recursively. One try wraps the whole
            // loop, so the first failure stops the remaining deletes. It shows a message but does
            // not stop the save.
            DataManager dataManager = DataManager.Instance;
            try
            {
                foreach (string folderName in dataManager.TransactionFolderList)
                {
                    if (Directory.Exists(folderName))
                    {
                        Directory.Delete(folderName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowME06_DeleteTransactionFolderFailed(mainForm);
            }
        }

        /// <summary>
        /// 名刺データファイルの上書き保存を行います。
        /// </summary>
        /// <remarks>
        /// バックグラウンドプロセスで上書き保存を行います。
        /// </remarks>
        /// <param name="mainForm">メイン画面インスタンス</param>
        /// <param name="usingNameCardList">使用する名刺データリスト</param>
        /// <param name="cancelled">処理は中断された場合は true</param>
        /// <returns>上書きエラー名刺リスト</returns>
        private List<NameCardData> OverwriteNameCardFileOnBackground(UI01_MainForm mainForm, List<NameCardData> usingNameCardList, out bool cancelled)
        {
            // Same popup pattern as CopyNameCardFileOnBackground, with the overwrite worker and
            // only the card list as its argument.
            UI24_ProgressPopup progressPopup = new UI24_ProgressPopup();
            progressPopup.Argument = new object[] { usingNameCardList };
            progressPopup.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_Overwrite);
            progressPopup.DisplayMessage = "名刺データを保存しています。";

            progressPopup.ShowDialog(mainForm);
            progressPopup.Dispose();

            // 処理中にエラーが発生した場合は例外を再スロー
            if (progressPopup.Error != null)
            {
                throw progressPopup.Error;
            }

            cancelled = progressPopup.Cancelled;

            // 処理結果
            return progressPopup.Result as List<NameCardData>;
        }

        /// <summary>
        /// バックグラウンドプロセスから呼び出され、名刺データの上書き保存を行います。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントデータ</param>
        private void BackgroundWorker_Overwrite(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Cards that fail to write are removed from the caller's
            // usingNameCardList.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            object[] args = e.Argument as object[];
            List<NameCardData> usingNameCardList = args[0] as List<NameCardData>;
            List<NameCardData> errorList = new List<NameCardData>();
            DateTime startTime = DateTime.Now;
            int maximum = usingNameCardList.Count;

            // 名刺データの書き込み
            for (int i = 0; i < usingNameCardList.Count; i++)
            {
                // 100枚ごとに進捗報告のイベント発行
                if (i % 100 == 99)
                {
                    // Reports every 100th card and rounds the percent up. For example, i = 99 of
                    // 1000 gives ceil(9.9) = 10.
                    int percent = (int)Math.Ceiling((double)(((float)i / (float)maximum) * 100));
                    int remaining = -1;
                    if (i > 0)
                    {
                        TimeSpan passedTime = DateTime.Now - startTime;
                        double remainingCount = (maximum - i);
                        double eachPeriodTime = passedTime.TotalMilliseconds / (double)i;
                        // Unlike the copy worker, the seconds estimate is truncated rather than
                        // rounded up.
                        remaining = (int)(remainingCount * eachPeriodTime / 1000);
                    }

                    backgroundWorker.ReportProgress(percent, new int[] { i + 1, maximum, remaining });
                }

                NameCardData nameCardData = usingNameCardList[i];

                // 変更がない場合は書き込まない
                bool isModified = true;
                // A card is skipped when any card in the backup table is Equal to it. Each card is
                // compared against the whole backup list.
                List<NameCardData> nameCardList = DataManager.Instance.BackupData.NameCardTable.List;
                foreach (NameCardData backupData in nameCardList)
                {
                    if (backupData.Equals(nameCardData))
                    {
                        isModified = false;
                        break;
                    }
                }

                if (isModified)
                {
                    try
                    {
                        // 名刺データをファイルへ保存
                        using (IO01_NameCardFileWriter nameCardFileWirter = new IO01_NameCardFileWriter(nameCardData.FileName))
                        {
                            // The writer is disposed by the using block, even when Write throws.
                            nameCardFileWirter.Write(nameCardData);
                        }
                    }
                    catch (Exception ex)
                    {
                        // エラーリストへ登録
                        errorList.Add(nameCardData);

                        // The failed card leaves the list, and i is decremented so the next card
                        // is not skipped.
                        usingNameCardList.RemoveAt(i);
                        i--;
                    }
                }

                // 中断イベント発行
                if (backgroundWorker.CancellationPending == true)
                {
                    // A null Result on cancel tells OverwriteNameCardFileOnBackground that no
                    // error list is available.
                    e.Cancel = true;
                    e.Result = null;
                    return;
                }

            }

            e.Result = errorList;
        }

        /// <summary>
        /// マイリストファイルの上書き保存を行います。
        /// </summary>
        /// <param name="folderName">保存先フォルダ</param>
        /// <param name="usingMyListList">使用するマイリストリスト</param>
        private void SaveMyListFile(string folderName, List<MyListData> usingMyListList)
        {
            // The whole my list is written to one file with a fixed name in the given folder.
            try
            {
                // マイリストファイル名を作成
                string path = Path.Combine(folderName, MyListFileConstants.FileName);

                // マイリストデータをファイルへ保存
                using (IO07_MyListFileWriter myListFileWirter = new IO07_MyListFileWriter(path))
                {
                    // Any exception reaches Execute, which shows the save failure message.
                    myListFileWirter.WriteAll(usingMyListList);
                }
            }
            catch (Exception ex)
            {
                // 書き込めなかった場合は保存失敗として呼び出し元へ伝える
                throw;
            }
        }

        /// <summary>
        /// ブックマークファイルの上書き保存を行います。
        /// </summary>
        /// <param name="folderName">保存先フォルダ</param>
        /// <param name="usingBookmarkList">使用するブックマークリスト</param>
        private void SaveBookmarkFile(string folderName, List<BookmarkData> usingBookmarkList)
        {
            // The whole bookmark list is written to one file with a fixed name in the given
            // folder.
            try
            {
                // ブックマークファイル名を作成
                string path = Path.Combine(folderName, BookmarkFileConstants.FileName);

                // ブックマークデータをファイルへ保存
                using (IO08_BookmarkFileWriter bookmarkFileWirter = new IO08_BookmarkFileWriter(path))
                {
                    // Any exception reaches Execute, which shows the save failure message.
                    bookmarkFileWirter.WriteAll(usingBookmarkList);
                }
            }
            catch (Exception ex)
            {
                // 書き込めなかった場合は保存失敗として呼び出し元へ伝える
                throw;
            }
        }
    }
}
