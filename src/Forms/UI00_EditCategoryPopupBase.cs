/*
 * Base dialog for choosing which entries from the folder's table are attached to one name card,
 * with T fixed by each derived class. Load lists every entry of Table.UsingList in the grid,
 * ticking those the card already holds. The items list and the grid rows are kept at the same
 * indexes. Add and Delete change only this in-memory state, so nothing reaches the table until OK.
 * OK marks deletions, registers new entries, rebuilds the card's list from the ticked rows and
 * records one OperationsHistoryData whose BeforeList and AfterList pair up entry by entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 名刺のしおり・マイリスト編集ポップアップの基底クラス。
    /// フォルダのしおり（マイリスト）を一覧にし、名刺に付けるものをチェックで選び、
    /// 新しい名称の追加とフォルダからの削除を行い、OKで名刺とテーブルに反映して操作履歴を1件登録する。
    /// </summary>
    /// <typeparam name="T">しおりデータまたはマイリストデータ。</typeparam>
    public abstract partial class UI00_EditCategoryPopupBase<T> : UI00_PopupBase where T : EditDataBase
    {
        #region フィールド

        /// <summary>
        /// 編集対象の名刺データ。
        /// </summary>
        private NameCardData targetNameCardData;

        /// <summary>
        /// 一覧の各行に対応するデータ（行と同じ順）。
        /// </summary>
        private List<T> items;

        /// <summary>
        /// 一覧から削除した、テーブルに登録済みのデータ。
        /// </summary>
        private List<T> deletedItems;

        #endregion

        #region プロパティ

        /// <summary>
        /// 編集対象の名刺データを設定する。
        /// </summary>
        public NameCardData TargetNameCardData
        {
            // Write-only. It must be set before the form loads, because Load and OK both read the
            // card through GetNameCardList.
            set { this.targetNameCardData = value; }
        }

        /// <summary>
        /// 編集するテーブルを取得する。
        /// </summary>
        protected abstract EditTableBase<T> Table { get; }

        /// <summary>
        /// 登録できる最大件数を取得する。
        /// </summary>
        protected abstract int MaxCount { get; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// UI00_EditCategoryPopupBaseの新しいインスタンスを生成します。
        /// </summary>
        protected UI00_EditCategoryPopupBase()
        {
            // The base constructor has already created topPanel, centerPanel and bottomPanel,
            // which InitializeComponent adds controls to. The lists are created here, before Load
            // fills them.
            InitializeComponent();

            this.items = new List<T>();
            this.deletedItems = new List<T>();
        }

        #endregion

        #region 派生クラスが実装するメソッド

        /// <summary>
        /// 名刺が持つしおり（マイリスト）のリストを取得する。
        /// </summary>
        /// <param name="nameCardData">名刺データ。</param>
        /// <returns>名刺のリスト（名刺データが持つリストそのもの）。</returns>
        protected abstract List<T> GetNameCardList(NameCardData nameCardData);

        /// <summary>
        /// データの名称を取得する。
        /// </summary>
        /// <param name="data">データ。</param>
        /// <returns>名称。</returns>
        protected abstract string GetName(T data);

        /// <summary>
        /// 指定した名称の新しいデータを生成する。
        /// </summary>
        /// <param name="name">名称。</param>
        /// <returns>新しいデータ。</returns>
        protected abstract T CreateData(string name);

        /// <summary>
        /// 名称が登録済みであることをポップアップで表示する。
        /// </summary>
        protected abstract void ShowDuplicateName();

        /// <summary>
        /// 登録数が上限に達していることをポップアップで表示する。
        /// </summary>
        protected abstract void ShowMakeLimitOver();

        /// <summary>
        /// 削除してよいかをポップアップで確認する。
        /// </summary>
        /// <returns>ユーザーが押下したボタン。</returns>
        protected abstract DialogResult ShowConfirmDelete();

        #endregion

        #region イベント

        /// <summary>
        /// Loadイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void UI00_EditCategoryPopupBase_Load(object sender, EventArgs e)
        {
            try
            {
                // 名刺が持っている名称
                List<string> cardNames = this.GetNameCardNames();

                // フォルダのすべての名称を一覧にし、名刺が持っているものにチェックを入れる
                foreach (T data in this.Table.UsingList)
                {
                    // Item and row are appended together so row i always maps to items[i]. The
                    // grid forbids user-added or user-deleted rows, so only this class changes
                    // that mapping.
                    this.items.Add(data);
                    // The check cell is matched by name against the card's non-deleted entries, so
                    // two entries with the same name would both be ticked.
                    this.categoryDataGridView.Rows.Add(cardNames.Contains(this.GetName(data)), this.GetName(data));
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);

                // 閉じる
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 追加ボタンクリックイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Surrounding spaces are dropped, so a name of only spaces counts as empty and
                // adds nothing.
                string name = this.nameTextBox.Text.Trim();
                if (name.Length == 0)
                {
                    return;
                }

                // 同じ名称は登録できない
                foreach (T data in this.items)
                {
                    // This is an exact, case-sensitive match against every row, both loaded and
                    // newly added.
                    if (this.GetName(data) == name)
                    {
                        this.ShowDuplicateName();
                        return;
                    }
                }

                // 登録数の上限
                if (this.items.Count >= this.MaxCount)
                {
                    this.ShowMakeLimitOver();
                    return;
                }

                // 追加した名称は名刺に付ける
                this.items.Add(this.CreateData(name));
                int rowIndex = this.categoryDataGridView.Rows.Add(true, name);
                // Selecting the new row's name cell makes it the current cell, so Delete acts on
                // it next.
                this.categoryDataGridView.CurrentCell = this.categoryDataGridView.Rows[rowIndex].Cells[this.nameColumn.Index];
                this.nameTextBox.Text = string.Empty;
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// 削除ボタンクリックイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.categoryDataGridView.CurrentCell;
                // With no current cell there is no row to delete.
                if (cell == null)
                {
                    return;
                }

                if (this.ShowConfirmDelete() != DialogResult.Yes)
                {
                    return;
                }

                // テーブルに登録済みのものはOKで削除する
                int rowIndex = cell.RowIndex;
                // Only entries already in the table are queued for marking as deleted on OK. An
                // entry added in this session is simply dropped.
                if (this.items[rowIndex].InternalId != 0)
                {
                    this.deletedItems.Add(this.items[rowIndex]);
                }
                // Both removals use the same index so that items and rows stay aligned.
                this.items.RemoveAt(rowIndex);
                this.categoryDataGridView.Rows.RemoveAt(rowIndex);
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// OKボタンクリックイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This commits any pending check-box edit so the Value read below is current.
                this.categoryDataGridView.EndEdit();

                // チェックがついているもの
                List<T> checkedItems = new List<T>();
                foreach (DataGridViewRow row in this.categoryDataGridView.Rows)
                {
                    // Every row is added with a bool in this column, which makes the cast valid.
                    if ((bool)row.Cells[this.checkedColumn.Index].Value)
                    {
                        checkedItems.Add(this.items[row.Index]);
                    }
                }

                // 変更があるか
                List<string> cardNames = this.GetNameCardNames();
                // A change is detected by any deletion, a different number of ticked entries, any
                // new entry, or a ticked name the card lacks. For example, a card with A and B,
                // and A and C ticked, has equal counts, but C is missing, so the change is caught.
                bool changed = this.deletedItems.Count > 0 || cardNames.Count != checkedItems.Count;
                foreach (T data in this.items)
                {
                    if (data.InternalId == 0)
                    {
                        changed = true;
                    }
                }
                foreach (T data in checkedItems)
                {
                    if (!cardNames.Contains(this.GetName(data)))
                    {
                        changed = true;
                    }
                }
                if (!changed)
                {
                    // The OK button's DialogResult still closes the dialog after this handler
                    // returns, so nothing is recorded when nothing changed.
                    return;
                }

                DataManager dataManager = DataManager.Instance;
                OperationsHistoryData operations = new OperationsHistoryData();

                // ResumeEvent sits in a finally block, so it runs even if a step below throws.
                dataManager.SuspendEvent();
                try
                {
                    // フォルダから削除する（すべての名刺から外れる）
                    foreach (T data in this.deletedItems)
                    {
                        // The before snapshot is taken before IsDeleted is set, giving the history
                        // the entry's prior and new states.
                        operations.BeforeList.Add(data.Clone() as EditDataBase);
                        data.IsDeleted = true;
                        operations.AfterList.Add(data.Clone() as EditDataBase);
                    }

                    // 追加した名称をフォルダに登録する
                    foreach (T data in this.items)
                    {
                        if (data.InternalId == 0)
                        {
                            this.Table.Add(data);
                            // A null before-entry records that the entry did not exist before this
                            // operation.
                            operations.BeforeList.Add(null);
                            operations.AfterList.Add(data.Clone() as EditDataBase);
                        }
                    }

                    // 名刺のリストを書き換える
                    operations.BeforeList.Add(this.targetNameCardData.Clone() as EditDataBase);
                    List<T> cardList = this.GetNameCardList(this.targetNameCardData);
                    // This list is the card's own list, so clearing and refilling it changes the
                    // card directly. Deleted rows are no longer in the grid, so they drop off the
                    // card too.
                    cardList.Clear();
                    cardList.AddRange(checkedItems);
                    operations.AfterList.Add(this.targetNameCardData.Clone() as EditDataBase);

                    dataManager.OperationsHistoryTable.Add(operations);
                }
                finally
                {
                    dataManager.ResumeEvent();
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);

                // 閉じる
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// nameTextBoxのEnterイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void nameTextBox_Enter(object sender, EventArgs e)
        {
            // 入力中のEnterキーは追加にする
            this.AcceptButton = this.addButton;
        }

        /// <summary>
        /// nameTextBoxのLeaveイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void nameTextBox_Leave(object sender, EventArgs e)
        {
            // Enter goes back to OK once focus leaves the name box, undoing the switch made in
            // nameTextBox_Enter.
            this.AcceptButton = this.okButton;
        }

        /// <summary>
        /// categoryDataGridViewのCurrentCellDirtyStateChangedイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void categoryDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // A check-box click only marks the cell dirty. Committing at once updates Value
                // without the user having to leave the cell.
                if (this.categoryDataGridView.CurrentCellAddress.X == this.checkedColumn.Index
                    && this.categoryDataGridView.IsCurrentCellDirty)
                {
                    // チェック状態の変更を確定させる。
                    this.categoryDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// categoryDataGridViewのDataErrorイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void categoryDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // DataErrorが発生したときは何もしない。
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 名刺が持っている（削除されていない）名称の一覧を取得する。
        /// </summary>
        /// <returns>名称の一覧。</returns>
        private List<string> GetNameCardNames()
        {
            List<string> names = new List<string>();
            // Entries marked IsDeleted stay in the card's list but are skipped, so they are never
            // shown as ticked or counted by OK.
            foreach (T data in this.GetNameCardList(this.targetNameCardData))
            {
                if (!data.IsDeleted)
                {
                    names.Add(this.GetName(data));
                }
            }
            return names;
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// ショートカットキーに対応する動作の実行を処理します。
        /// </summary>
        /// <param name="msg">Window メッセージを参照する、 Message。このパラメータは値渡しされます。</param>
        /// <param name="keyData">処理するキーを表す <see cref="T:System.Windows.Forms.Keys" /> の値。</param>
        /// <returns>
        ///     キー メッセージが処理された場合は true、それ以外の場合は false。
        /// </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Esc is handled here on key-down, sets Cancel and returns true so the key is not
                // processed further.
                if (msg.Msg == WindowsConstants.WM_KEYDOWN && keyData == Keys.Escape)
                {
                    // Escキーだったら閉じる。
                    this.DialogResult = DialogResult.Cancel;
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // False reports the key as not handled after an error.
                return false;
            }
        }

        #endregion
    }
}
