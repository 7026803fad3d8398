/*
 * Writes a backup file of the current name cards. The user picks a backup type, the matching cards
 * are gathered from the name card table with their my lists and bookmarks, the counts are checked
 * against limits, and then a save path and a password are asked for. The header is written with
 * zero sizes, a background worker behind a progress popup appends each card compressed and fills
 * in SizeList and the totals on the same BackupData object, and the header is written again
 * afterwards. Any user cancel returns Cancel. An exception shows a failure message and returns
 * Fail, and a background error or cancel closes and deletes the partial file first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Comparer;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Function.Common;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.Function {
    /// <summary>
    /// バックアップデータファイルを保存する機能のクラス
    /// </summary>
    public class FN15_SaveBackupDataFileFunction : FN00_FunctionBase {
        /// <summary>
        /// バックアップデータファイルを保存する機能のインスタンスを初期化する
        /// </summary>
        public FN15_SaveBackupDataFileFunction() {
        }

        /// <summary>
        /// バックアップデータファイルを保存する機能を実行する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="args">機能の実行に必要な引数（可変長）</param>
        /// <returns>機能の実行結果を表す列挙子</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args) {
            // Exceptions from any step, including one rethrown from the background worker, are
            // caught below and turned into Fail.
            try {
                // インスタンスを取得する
                DataManager dataManager = DataManager.Instance;

                // バックアップの種類をユーザーに選択させる
                string backupType = this.SelectBackupType(mainForm);

                // ユーザーが選択しなかった場合は
                if (string.IsNullOrEmpty(backupType)) {
                    // 中断する
                    return FunctionResult.Cancel;
                }

                // バックアップ対象とバックアップデータファイルの接頭子をまとめて取得する
                string prefix;
                // Each branch of GetBackupTarget sets prefix, and a null list means the user
                // cancelled a selection popup.
                List<NameCardData> targetNameCardList = this.GetBackupTarget(mainForm, backupType, out prefix);

                // まとめて取得できなかった、あるいはまとめて取得できたが１件も含まれていない場合は
                if (targetNameCardList == null || targetNameCardList.Count == 0) {
                    // 中断する
                    return FunctionResult.Cancel;
                }

                // 同一の名刺が存在する旨の確認で正常に進まなかった場合はここで中断する
                if (ConfirmSameNameCardData(mainForm, targetNameCardList, true) != FunctionResult.Success) {
                    // A non-success answer to the same-card confirmation stops the backup before
                    // any file is chosen or written.
                    return FunctionResult.Cancel;
                }

                // マイリストとブックマークの対象をセットで取得する
                List<MyListData> targetMyListList;
                List<BookmarkData> targetBookmarkList;
                // Only the All type takes every my list and bookmark in the tables; the other
                // types keep just those the chosen cards use.
                if (backupType == BackupDataFileConstants.BackupTypeNameAll) {
                    // 全件の場合はデータベースに保存されている全部
                    targetMyListList = dataManager.MyListTable.UsingList;
                    // For All these are the tables' full lists, so entries that no card references
                    // are included too.
                    targetBookmarkList = dataManager.BookmarkTable.UsingList;
                } else {
                    // それ以外は、対象の名刺データから直接取得する
                    targetMyListList = this.MakeTargetMyList(targetNameCardList);
                    // Both helpers collect entries from each card, keep the first entry of each
                    // name so duplicates are dropped, and then sort with the type's comparer.
                    targetBookmarkList = this.MakeTargetBookmark(targetNameCardList);
                }

                // 対象の名刺,マイリスト,ブックマークの件数が上限を超えた場合は
                if (this.IsBackupLimitOver(mainForm, targetNameCardList, targetMyListList, targetBookmarkList)) {
                    // 中断する
                    return FunctionResult.Cancel;
                }

                // バックアップデータファイルの保存先のフルパスをユーザーに選択させる
                string filePath = this.SelectBackupFileSaveFolder(mainForm, prefix);

                // ユーザーが選択しなかった場合は
                if (string.IsNullOrEmpty(filePath)) {
                    // 中断する
                    return FunctionResult.Cancel;
                }

                // バックアップデータファイルに設定するパスワードをユーザーに入力させる
                string password = this.InputPassword(mainForm);

                // ユーザーが入力しなかった場合は
                if (password == null) {
                    // 中断する
                    return FunctionResult.Cancel;
                }

                // バックアップデータファイルの見出しを作成する
                BackupData backupData = this.MakeBackupDataFileHeader(backupType, password, targetNameCardList, targetMyListList, targetBookmarkList);

                // バックアップデータファイルライターのインスタンスを作成する
                using (IO02_BackupDataFileWriter fileWriter = new IO02_BackupDataFileWriter(filePath)) {

                    // バックアップデータファイルの見出しを暫定的にすぐに書き出す
                    fileWriter.Write(backupData);

                    // ユーザーが待つ間にバックグラウンドでバックアップデータファイルの名刺データをファイルに書き出す。
                    // ユーザーがポップアップウインドウからキャンセルを選んでいた場合はtrueが返ってくる
                    bool cancelled;
                    // The writer and the header object are shared with the worker. When it
                    // returns, SizeList and the sizes are filled in, which is why the header is
                    // written a second time below.
                    this.WriteOnBackground(mainForm, backupData, fileWriter, targetNameCardList, out cancelled);

                    // ユーザーがキャンセルを選んでいた場合は
                    if (cancelled) {
                        // 中断する
                        return FunctionResult.Cancel;
                    }

                    // バックアップデータファイルの見出しを書き直す
                    fileWriter.Write(backupData);

                }

                // 正常終了のアラートを出す
                UI02_MessagePopup.ShowMI02_MakeBackupComplete(mainForm);

                // 正常終了したので
                return FunctionResult.Success;

            } catch (Exception) {
                // 異常終了のアラートを出す
                UI02_MessagePopup.ShowME03_MakeBackupFailed(mainForm);

                // 異常終了したので
                return FunctionResult.Fail;
            }
        }

        /// <summary>
        /// バックアップの種類をユーザーに選択させる
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <returns>選択した種類</returns>
        private string SelectBackupType(UI01_MainForm mainForm) {
            // 種類選択ポップアップフォームのインスタンスを作成する
            using (UI09_SelectBackupTypePopup selectBackupTypePopup = new UI09_SelectBackupTypePopup()) {
                // フォームをダイアログで表示し、ユーザーが中断を選んだ場合は
                if (selectBackupTypePopup.ShowDialog(mainForm) == DialogResult.Cancel) {
                    // 含まないを返す
                    return null;
                }

                // OKを押した場合のバックアップの種類を返す
                return selectBackupTypePopup.BackupType;
            }
        }

        /// <summary>
        /// バックアップの種類によってバックアップ対象を取得する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="backupType">バックアップの種類</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTarget(UI01_MainForm mainForm, string backupType, out string prefix) {
            // バックアップの種類で分岐する
            switch (backupType) {
                // The All type takes the table's list without filtering and uses the All prefix.
                case BackupDataFileConstants.BackupTypeNameAll:
                    // 全件のデータをバックアップしたい
                    return this.GetBackupTargetAll(mainForm, out prefix);

                // The Using type keeps cards whose WarehouseMark is 0.
                case BackupDataFileConstants.BackupTypeNameUsing:
                    // 活用名刺のみをバックアップしたい
                    return this.GetBackupTargetUsing(mainForm, out prefix);

                // The Warehouse type keeps cards whose WarehouseMark is 1, so a card with any
                // other value belongs to neither the Using nor the Warehouse backup.
                case BackupDataFileConstants.BackupTypeNameWarehouse:
                    // 倉庫名刺のみをバックアップしたい
                    return this.GetBackupTargetWarehouse(mainForm, out prefix);

                // The Company type asks the user for companies, and the prefix depends on how many
                // were chosen.
                case BackupDataFileConstants.BackupTypeNameCompany:
                    // 会社名を選択して、選択された会社の名刺のみをバックアップしたい
                    return this.GetBackupTargetCompany(mainForm, out prefix);

                // The My List type asks the user for one my list and uses its name as the prefix.
                case BackupDataFileConstants.BackupTypeNameMyList:
                    // マイリストを選択して、選択されたマイリストの名刺のみをバックアップしたい
                    return this.GetBackupTargetMyList(mainForm, out prefix);

                // The Select type keeps cards whose Checked flag is set and uses the Select
                // prefix.
                case BackupDataFileConstants.BackupTypeNameSelect:
                    // チェックを入れた名刺のみをバックアップしたい
                    return this.GetBackupTargetSelect(mainForm, out prefix);

                default:
                    // ここには絶対に来ないが、とりあえず仮で何か返す
                    prefix = null;
                    // Any other type string gives a null list and a null prefix, which Execute
                    // treats as Cancel.
                    return null;
            }
        }

        /// <summary>
        /// バックアップの種類： ALLの場合のバックアップ対象を取得する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTargetAll(UI01_MainForm mainForm, out string prefix) {
            // インスタンスを取得する
            DataManager dataManager = DataManager.Instance;

            // テーブル上の名刺データのリストを取得する（リストが空の場合が入っている可能性がある）
            prefix = BackupDataFileConstants.BackupTypePrefixAll;
            // The table's list is used as it is; an empty list is caught in Execute and returned
            // as Cancel.
            return dataManager.NameCardTable.UsingList;
        }

        /// <summary>
        /// バックアップの種類：   Usingの場合のバックアップ対象を取得する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTargetUsing(UI01_MainForm mainForm, out string prefix) {
            // インスタンスを取得する
            DataManager dataManager = DataManager.Instance;

            // テーブル上の名刺データのリストを取得する（リストが空の場合が入っている可能性がある）
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;

            // 接頭子
            prefix = BackupDataFileConstants.BackupTypePrefixUsing;

            // 活用名刺だけのリストを作成する
            List<NameCardData> targetNameCardList = new List<NameCardData>();

            // 名刺テーブルを走査する
            foreach (NameCardData nameCardData in usingNameCardList) {
                // 倉庫マークフラグがOFF、倉庫名刺で無い場合は活用名刺だ
                if (nameCardData.WarehouseMark == 0) {
                    // 対象名刺リストに追加する
                    targetNameCardList.Add(nameCardData);
                }
            }

            // できあがった対象名刺リストを返す
            return targetNameCardList;
        }

        /// <summary>
        /// バックアップの種類：Warehouseの場合のバックアップ対象を取得する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTargetWarehouse(UI01_MainForm mainForm, out string prefix) {
            // インスタンスを取得する
            DataManager dataManager = DataManager.Instance;

            // テーブル上の名刺データのリストを取得する（リストが空の場合が入っている可能性がある）
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;

            // 接頭子
            prefix = BackupDataFileConstants.BackupTypePrefixWarehouse;

            // 倉庫名刺だけのリストを作成する
            List<NameCardData> targetNameCardList = new List<NameCardData>();

            // 名刺テーブルを走査する
            foreach (NameCardData nameCardData in usingNameCardList) {
                // 倉庫マークフラグがONなら倉庫名刺だ
                if (nameCardData.WarehouseMark == 1) {
                    // 対象名刺リストに追加する
                    targetNameCardList.Add(nameCardData);
                }
            }

            // できあがった対象名刺リストを返す
            return targetNameCardList;
        }

        /// <summary>
        /// バックアップの種類：Companyの場合のバックアップ対象を取得する
        /// </summary>
        /// <remarks>
        /// 会社名と会社名カナが同じ組み合わせをまとめて会社とする
        /// </remarks>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTargetCompany(UI01_MainForm mainForm, out string prefix) {
            // インスタンスを取得する
            DataManager dataManager = DataManager.Instance;

            // テーブル上の名刺データのリストを取得する（リストが空の場合が入っている可能性がある）
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;

            // 接頭子
            prefix = string.Empty;

            // 会社を選択するポップアップフォームのインスタンスを作成する
            UI10_SelectBackupCompanyPopup selectBackupCompanyPopup = new UI10_SelectBackupCompanyPopup();

            // フォームをダイアログで表示し、ユーザーが中断を選んだ場合は
            if (selectBackupCompanyPopup.ShowDialog(mainForm) == DialogResult.Cancel) {
                // 含まないを返す
                selectBackupCompanyPopup.Dispose();
                // The popup is disposed on both paths. On cancel the prefix stays an empty string
                // and the null list makes Execute cancel.
                return null;
            }

            // OKを押してユーザーが選択した会社名のリストを取得する
            List<CompanyData> selectedCompanyList = selectBackupCompanyPopup.SelectedCompanyList;
            // The selection is read before the popup is disposed. A card is kept when both its
            // company name and kana equal one selected entry, and the inner break adds a card at
            // most once even if several entries match. For example, selecting two companies gives
            // the multi-company prefix, and one company gives that company's name.
            selectBackupCompanyPopup.Dispose();

            // 選択された会社が複数ある場合は
            if (selectedCompanyList.Count > 1) {
                // 「会社」とする
                prefix = BackupDataFileConstants.BackupTypePrefixCompanyMulti;
            } else {
                // その会社名を接頭子とする
                prefix = selectedCompanyList[0].CompanyName;
            }

            // 対象会社と同じ名刺だけのリストを作成する
            List<NameCardData> targetNameCardList = new List<NameCardData>();

            // 名刺テーブルを走査する
            foreach (NameCardData nameCardData in usingNameCardList) {
                // ユーザーが選択した会社名のリストを走査する
                foreach (CompanyData companyData in selectedCompanyList) {
                    // 会社名と会社名カナが一致する名刺データがあったら
                    if (companyData.CompanyName == nameCardData.CompanyName && companyData.CompanyNameKana == nameCardData.CompanyNameKana) {
                        // そのデータを対象名刺リストに追加する
                        targetNameCardList.Add(nameCardData);
                        // 内側のループを抜ける
                        break;
                    }
                }
            }

            // できあがった対象名刺リストを返す
            return targetNameCardList;
        }

        /// <summary>
        /// バックアップの種類： MyListの場合のバックアップ対象を取得する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTargetMyList(UI01_MainForm mainForm, out string prefix) {
            // インスタンスを取得する
            DataManager dataManager = DataManager.Instance;

            // テーブル上の名刺データのリストを取得する（リストが空の場合が入っている可能性がある）
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;

            // 接頭子
            prefix = string.Empty;

            // マイリストを選択するポップアップフォームのインスタンスを作成する
            UI11_SelectBackupMyListPopup selectBackupMyListPopup = new UI11_SelectBackupMyListPopup();

            // フォームをダイアログで表示し、ユーザーが中断を選んだ場合は
            if (selectBackupMyListPopup.ShowDialog(mainForm) == DialogResult.Cancel) {
                // 含まないを返す
                selectBackupMyListPopup.Dispose();
                // As in the company case, cancelling disposes the popup and returns null so that
                // Execute cancels.
                return null;
            }

            // OKを押してユーザーが選択したマイリストを取得する
            MyListData selectedMyList = selectBackupMyListPopup.SelectedMyList;
            // Cards are matched by comparing the my-list name with each entry in the card's
            // UsingMyList, and the break stops a card from being added twice.
            selectBackupMyListPopup.Dispose();

            // 選択されたマイリストの名前を接頭子とする
            prefix = selectedMyList.Name;

            // 対象マイリストと同じ名刺だけのリストを作成する
            List<NameCardData> targetNameCardList = new List<NameCardData>();

            // 名刺テーブルを走査する
            foreach (NameCardData nameCardData in usingNameCardList) {
                // この名刺データに使われているマイリストを走査する
                foreach (MyListData myListData in nameCardData.UsingMyList) {
                    // マイリストの名前が一致した場合は
                    if (selectedMyList.Name == myListData.Name) {
                        // そのデータを対象名刺リストに追加する
                        targetNameCardList.Add(nameCardData);
                        // 内側のループを抜ける
                        break;
                    }
                }
            }

            // できあがった対象名刺リストを返す
            return targetNameCardList;
        }

        /// <summary>
        /// バックアップの種類： Selectの場合のバックアップ対象を取得する
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップ対象の名刺リスト</returns>
        private List<NameCardData> GetBackupTargetSelect(UI01_MainForm mainForm, out string prefix) {
            // インスタンスを取得する
            DataManager dataManager = DataManager.Instance;

            // テーブル上の名刺データのリストを取得する（リストが空の場合が入っている可能性がある）
            List<NameCardData> usingNameCardList = dataManager.NameCardTable.UsingList;

            // 接頭子
            prefix = BackupDataFileConstants.BackupTypePrefixSelect;

            // マークをつけた名刺だけのリストを作成する
            List<NameCardData> targetNameCardList = new List<NameCardData>();

            // 名刺テーブルを走査する
            foreach (NameCardData nameCardData in usingNameCardList) {
                // マークをつけてある場合は
                if (nameCardData.Checked) {
                    // そのデータを対象名刺リストに追加する
                    targetNameCardList.Add(nameCardData);
                }
            }

            // できあがった対象名刺リストを返す
            return targetNameCardList;
        }

        /// <summary>
        /// ブックマークの対象を作成する
        /// </summary>
        /// <param name="targetNameCardList">対象名刺一覧</param>
        /// <returns>ブックマークのリスト</returns>
        private List<BookmarkData> MakeTargetBookmark(List<NameCardData> targetNameCardList) {
            // ブックマークのリストを作成する
            List<BookmarkData> bookmarkList = new List<BookmarkData>();

            // 名刺のリストを走査する
            foreach (NameCardData nameCardData in targetNameCardList) {
                // 名刺で使用されているブックマークのリストを走査する
                foreach (BookmarkData bookmarkData in nameCardData.UsingBookmark) {

                    // 見つけたブックマークを既にリストに加えているかどうか
                    bool alreadyAdded = false;

                    // 既に加えたブックマークを走査する
                    foreach(BookmarkData foundBookmarkData in bookmarkList) {
                        // 名前が同じ
                        if (bookmarkData.Name == foundBookmarkData.Name) {
                            // 既に加えていることにする
                            alreadyAdded = true;
                        }
                    }

                    // 見つけたブックマークをまだリストに加えていないのだったら
                    if (alreadyAdded == false) {
                        // 見つけたブックマークそのものをブックマークのリストに加える
                        bookmarkList.Add(bookmarkData);
                    }
                }
            }

            // ブックマークのリストを並べ替える
            bookmarkList.Sort(new BookmarkDataComparer());

            // できあがったブックマークのリストを返す
            return bookmarkList;
        }

        /// <summary>
        /// マイリストの対象を作成する
        /// </summary>
        /// <param name="targetNameCardList">対象名刺一覧</param>
        /// <returns>マイリストのリスト</returns>
        private List<MyListData> MakeTargetMyList(List<NameCardData> targetNameCardList) {
            // マイリストのリストを作成する
            List<MyListData> myListList = new List<MyListData>();

            // 名刺のリストを走査する
            foreach (NameCardData nameCardData in targetNameCardList) {
                // 名刺で使用されているマイリストのリストを走査する
                foreach (MyListData myListData in nameCardData.UsingMyList) {

                    // 見つけたマイリストを既にリストに加えているかどうか
                    bool alreadyAdded = false;

                    // 既に加えたマイリストを走査する
                    foreach(MyListData foundMyListData in myListList) {
                        // 名前が同じ
                        if (myListData.Name == foundMyListData.Name) {
                            // 既に加えていることにする
                            alreadyAdded = true;
                        }
                    }

                    // 見つけたマイリストをまだリストに加えていないのだったら
                    if (alreadyAdded == false) {
                        // 見つけたマイリストそのものをマイリストのリストに加える
                        myListList.Add(myListData);
                    }
                }
            }

            // マイリストのリストを並べ替える
            myListList.Sort(new MyListDataComparer());

            // できあがったマイリストのリストを返す
            return myListList;
        }

        /// <summary>
        /// 対象の各データが上限件数を超えているかを判定する。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="targetNameCardList">対象名刺リスト</param>
        /// <param name="targetMyListList">対象マイリストリスト</param>
        /// <param name="targetBookmarkList">対象ブックマークリスト</param>
        /// <returns>上限件数を超えているならtrue,そうでないならfalse</returns>
        private bool IsBackupLimitOver(UI01_MainForm mainForm, List<NameCardData> targetNameCardList, List<MyListData> targetMyListList, List<BookmarkData> targetBookmarkList) {
            
            // 名刺データの上限件数
            if (targetNameCardList.Count > 9999) {
                // エラーをアラートで出す
                UI02_MessagePopup.ShowMW09_NameCardBackupLimitOver(mainForm);
                // The checks run in order and stop at the first limit exceeded, so only one
                // message is shown. For example, 10000 cards fail and 9999 pass.
                return true;
            }

            // マイリスト上限件数
            if (targetMyListList.Count > 120) {
                // エラーをアラートで出す
                UI02_MessagePopup.ShowMW11_MyListBackupLimitOver(mainForm);
                // More than 120 my lists is over the limit, so 121 fails and 120 passes.
                return true;
            }

            // ブックマーク上限件数
            if (targetBookmarkList.Count > 120) {
                // エラーをアラートで出す
                UI02_MessagePopup.ShowMW10_BookmarkBackupLimitOver(mainForm);
                // Bookmarks have the same limit of 120, and this check runs only when the card and
                // my-list checks have passed.
                return true;
            }

            // 上限件数を超えていなかった
            return false;
        }

        /// <summary>
        /// バックアップデータファイルの保存先のフルパスをユーザーに選択させる
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="prefix">バックアップデータファイルの接頭子</param>
        /// <returns>バックアップデータファイルの保存先のフルパス</returns>
        private string SelectBackupFileSaveFolder(UI01_MainForm mainForm, string prefix) {
            // 接頭子 + 現在の時刻 + .pbu をデフォルトのバックアップデータファイル名とする
            string fileName = DateTime.Now.ToString(BackupDataFileConstants.FileNameDateFormat);

            // 半角を全角に変換する
            fileName = StringUtility.ConvertToFullWidth(fileName);

            // デフォルトのバックアップデータファイル名を作る
            fileName = prefix + fileName + ".pbu";

            // ユーザーが選択した保存先を受け取る変数
            string folderPath;

            // 保存先を選択させるポップアップフォームをダイアログで表示し、ユーザーが中断を選んだ場合は
            if (UI12_SaveBackupDataFilePopup.ShowDialog(mainForm, out folderPath, fileName) == System.Windows.Forms.DialogResult.Cancel) {
                // 含まないを返す
                return null;
            }

            // OKを押した場合の保存先を返す
            return folderPath;
        }

        /// <summary>
        /// バックアップデータファイルに設定するパスワードをユーザーに入力させる
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <returns>バックアップデータファイルに設定するパスワード</returns>
        private string InputPassword(UI01_MainForm mainForm) {
            // バックアップデータファイルパスワードを設定する機能のインスタンスを作成する
            FN16_SetPasswordBackupDataFileFunction fn = new FN16_SetPasswordBackupDataFileFunction();

            // 機能を実行し、ユーザーが中断を選んでいたら
            if (fn.Execute(mainForm) == FunctionResult.Cancel) {
                // 含まないを返す
                return null;
            }

            // ユーザーが入力したパスワードを返す
            return fn.Password;
        }

        /// <summary>
        /// バックアップデータファイルの見出しを作成する
        /// </summary>
        /// <param name="backupType">バックアップの種類</param>
        /// <param name="password">ユーザーが入力したパスワード</param>
        /// <param name="targetNameCardList">バックアップ対象一覧</param>
        /// <param name="targetMyListList">バックアップされるマイリストのリスト</param>
        /// <param name="targetBookmarkList">バックアップされるブックマークのリスト</param>
        /// <returns>バックアップデータファイルの見出し</returns>
        private BackupData MakeBackupDataFileHeader(string backupType, string password, List<NameCardData> targetNameCardList, List<MyListData> targetMyListList, List<BookmarkData> targetBookmarkList) {
            // インスタンスを作る
            BackupData backupData = new BackupData();

            // ユーザーが入力したパスワード
            backupData.Password = password;

            // バックアップの種類
            backupData.Type = backupType;

            // これからデータ圧縮を行って元ファイルのサイズと圧縮したサイズを求めるので今は０をセットしておく
            backupData.OriginalFileSize = 0;
            // The zeros are placeholders; the worker adds the KB totals to them after all cards
            // are written.
            backupData.CompressedFileSize = 0;

            // 名刺総件数
            backupData.TotalNameCardCount = targetNameCardList.Count;

            // サイズリストを作成する
            backupData.SizeList = new List<int>();

            // バックアップ件数分ループする
            for (int i = 0; i < backupData.TotalNameCardCount; i++) {
                // 全部、サイズを未確定の値で格納しておく
                backupData.SizeList.Add(0);
            }

            // バックアップされるマイリストのリストを格納する
            backupData.MyList = targetMyListList;

            // バックアップされるブックマークのリストを格納する
            backupData.Bookmark = targetBookmarkList;

            // 出来上がったバックアップデータファイルの見出しを返す
            return backupData;
        }

        /// <summary>
        /// ユーザーが待つ間にバックアップデータファイルの名刺データをファイルに書き出す。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="backupData">バックアップデータファイルの見出し</param>
        /// <param name="fileWriter">バックアップデータファイル書き出し器</param>
        /// <param name="targetNameCardList">バックアップ対象一覧</param>
        /// <param name="cancelled">キャンセルされていたらtrueが返ってくる</param>
        private void WriteOnBackground(UI01_MainForm mainForm, BackupData backupData, IO02_BackupDataFileWriter fileWriter, List<NameCardData> targetNameCardList, out bool cancelled) {
            // 進捗中表示ポップアップのインスタンスを作成する
            using (UI24_ProgressPopup progressPopup = new UI24_ProgressPopup()) {
                // ポップアップで非同期処理を行わせるための引数をセットする
                progressPopup.Argument = new object[]{mainForm, fileWriter, backupData, targetNameCardList};

                // ポップアップのイベントハンドラをセットする
                progressPopup.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);

                // ポップアップの進捗中の表示文字列をセットする
                progressPopup.DisplayMessage = "バックアップデータを作成しています。";

                // ポップアップを表示する
                progressPopup.ShowDialog(mainForm);

                // バックグラウンドでエラーが有った、あるいはキャンセルされた場合は
                if (progressPopup.Error != null || progressPopup.Cancelled) {
                    // 書きかけのバックアップデータファイルを閉じて削除する
                    fileWriter.Dispose();
                    // The writer is closed first so the partial file can be deleted by name, and
                    // this happens before the error is rethrown or the cancel reported.
                    System.IO.File.Delete(fileWriter.FileName);
                }

                // バックグラウンドでエラーが有った場合は
                if (progressPopup.Error != null) {
                    // 例外を投げる
                    throw progressPopup.Error;
                }

                // バックグラウンドでキャンセルされていた時はtrue
                cancelled = progressPopup.Cancelled;
            }
        }

        /// <summary>
        /// ユーザーが待つ間にバックアップデータファイルの名刺データをファイルに書き出す。バックグラウンド処理
        /// </summary>
        /// <param name="sender">BackgroundWorkerオブジェクト</param>
        /// <param name="e">非同期処理の引数</param>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            // BackgroundWorkerオブジェクトを取得する
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            // ポップアップから渡されたデータを解析する
            object[] args = e.Argument as object[];

            // メインフォームを取得する
            UI01_MainForm mainForm = args[0] as UI01_MainForm;

            // バックアップデータファイル書出し器を取得する
            IO02_BackupDataFileWriter fileWriter = args[1] as IO02_BackupDataFileWriter;

            // バックアップデータファイルの見出しを取得する
            BackupData backupData = args[2] as BackupData;

            // バックアップ対象一覧を取得する
            List<NameCardData> targetNameCardList = args[3] as List<NameCardData>;

            // 処理が始まった時刻を記録しておく
            DateTime started = DateTime.Now;

            // 対象の件数を変数にとっておく
            int totalCount = targetNameCardList.Count;

            // 元のバイト数の合計を計算する
            long originalByteCount = 0;

            // 圧縮されたバイト数の合計を計算する
            long compressedByteCount = 0;

            // 対象の名刺データ分ループする
            for (int i = 0; i < targetNameCardList.Count; i++) {

                // ループの回数から割合を計算する（１００で１００％のIntegerに変換する）
                int progress = (int)((float)i / (float)totalCount * (float)100);

                // 残りの予想秒数（不明な場合は-1）
                int restSeconds = -1;

                // ２回目以降の場合
                if (i > 0) {
                    // 予想時間を計算する
                    TimeSpan diff = (DateTime.Now - started);
                    // The count of cards still to write; for example, with 500 cards and i = 100
                    // it is 400.
                    double restCount = (double)(totalCount - i);
                    // Average milliseconds per finished card; for example, 20000 ms over 100 cards
                    // gives 200.
                    double restSpeed = diff.TotalMilliseconds / (double)i;
                    // For example, 400 * 200 / 1000 = 80 seconds left.
                    restSeconds = (int)(restCount * restSpeed / 1000d);
                }

                // BackgroundWorkerに進捗状況を伝える
                worker.ReportProgress(
                    progress,
                    // 進捗状況を表示するデータを格納したオブジェクトを渡す
                    new int[]{i + 1,totalCount, restSeconds});

                // 名刺データをコピーする
                NameCardData nameCardData = targetNameCardList[i].Clone() as NameCardData;

                // シリアル番号をセットする
                nameCardData.SerialNumber = DataManager.Instance.SerialPasswordData.SerialNumber;

                // メモ番号をセットする
                nameCardData.MemoNumber = i + 1;
                
                // バイト配列にする
                byte[] original = NameCardDataConverter.ToByteArray(nameCardData);

                // 圧縮する機能のインスタンスを作る
                FN14_CompressBackupDataFileFunction fn = new FN14_CompressBackupDataFileFunction();

                // 圧縮機能でバイト配列を圧縮する。エラーが返ってきたら
                if (fn.Execute(mainForm, original) == FunctionResult.Fail) {
                    // エラー例外を投げる
                    throw new Exception("名刺データファイルの圧縮時にエラーが発生");
                }

                // 圧縮されたバイト配列を取得する
                byte[] compressed = fn.CompressedData;

                // バックアップデータファイルに書き出す
                fileWriter.Append(compressed);

                // 元のバイト数と圧縮されたバイト数の合計を計算する
                originalByteCount += original.Length;
                // The totals are kept as long so large backups do not overflow before they are
                // turned into KB. A compression failure is thrown earlier, which makes
                // WriteOnBackground delete the file and rethrow.
                compressedByteCount += compressed.Length;

                // 見出しのバックアップデータファイル上の名刺データのサイズのリストに圧縮後のサイズをセットする
                backupData.SizeList[i] = compressed.Length;

                // キャンセルしているか
                if (worker.CancellationPending) {
                    // キャンセルされた
                    e.Cancel = true;
                    // Returning here skips the size totals; WriteOnBackground then deletes the
                    // partial file and Execute returns Cancel.
                    return;
                }
            }

            // KB単位で計算して見出しのバックアップデータファイルの元サイズ、圧縮サイズをセットする
            backupData.OriginalFileSize += (int)(originalByteCount / 1024);
            // Integer division truncates to whole KB, so 5000 bytes gives 4, and the result is
            // added to the 0 set in the header.
            backupData.CompressedFileSize += (int)(compressedByteCount / 1024);
        }
    }
}
