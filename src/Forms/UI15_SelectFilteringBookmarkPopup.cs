/*
 * Lets the user choose which bookmarks to filter by. On Load, each bookmark in the data manager's
 * in-use list is marked Checked if a bookmark with the same name is already in the current filter
 * condition, and the list is then bound to the grid. Ticks are committed to the bound Checked
 * property as soon as they are clicked. When the dialog closes with OK (the select button, which
 * is also the Enter key), the ticked items are copied into SelectedBookmark for the caller to read
 * after the dialog returns. Escape, or an error during Load, closes with Cancel and leaves
 * SelectedBookmark empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// しおりによる絞り込み条件選択のポップアップクラス。
    /// </summary>
    public partial class UI15_SelectFilteringBookmarkPopup : UI00_PopupBase
    {
        #region フィールド

        /// <summary>
        /// 選択済みのしおり。
        /// </summary>
        private List<BookmarkData> selectedBookmark;

        #endregion

        #region プロパティ

        /// <summary>
        /// 選択済みのしおりを取得する。
        /// </summary>
        public List<BookmarkData> SelectedBookmark
        {
            // Returns the field itself, not a copy. It stays empty unless the dialog was closed
            // with OK.
            get { return this.selectedBookmark; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// UI15_SelectFilteringBookmarkPopupの新しいインスタンスを生成します。
        /// </summary>
        public UI15_SelectFilteringBookmarkPopup()
        {
            InitializeComponent();

            // Created here so SelectedBookmark is never null, even when the dialog is cancelled or
            // Load fails.
            this.selectedBookmark = new List<BookmarkData>();
        }

        #endregion

        #region イベント

        /// <summary>
        /// Loadイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void UI15_SelectFilteringBookmarkPopup_Load(object sender, EventArgs e)
        {
            // Any exception while preparing the list shows the generic error popup and closes the
            // dialog with Cancel, so the grid is never shown half-filled.
            try
            {
                // インスタンスの取得
                DataManager dataManager = DataManager.Instance;

                // しおりリストを取得する
                List<BookmarkData> bookmarkList = dataManager.BookmarkTable.UsingList;

                // 絞り込み条件に含まれているしおりのチェックを入れる
                List<BookmarkData> filteringBookmarkList = dataManager.FilterConditionData.BookmarkList;
                foreach (BookmarkData bookmark in bookmarkList)
                {
                    // Cleared first so a Checked value left on the item from earlier use does not
                    // survive unless the current filter still names it.
                    bookmark.Checked = false;
                    foreach (BookmarkData filteringBookmark in filteringBookmarkList)
                    {
                        // Items are matched by Name, not by reference. For example, with filter
                        // names "A" and "C" and a list of "A", "B", "C", rows A and C start ticked
                        // and B does not.
                        if (bookmark.Name == filteringBookmark.Name)
                        {
                            bookmark.Checked = true;
                            // One match is enough, so the rest of the filter list is skipped.
                            break;
                        }
                    }
                }

                // データのソースをセットする
                this.bookmarkDataBindingSource.DataSource = bookmarkList;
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
        /// FormClosedイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void UI15_SelectFilteringBookmarkPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Only an OK close collects selections. A Cancel from Escape, from Load or from
                // closing the window adds nothing.
                if (this.DialogResult == DialogResult.OK)
                {
                    // チェックがついているしおりを保存する。
                    foreach (Object item in this.bookmarkDataBindingSource.List)
                    {
                        // The cast with a null check skips any list item that is not a
                        // BookmarkData. Items are added in grid order.
                        BookmarkData bookmark = item as BookmarkData;
                        if (bookmark != null && bookmark.Checked)
                        {
                            this.selectedBookmark.Add(bookmark);
                        }
                    }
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
        /// リセットボタンクリックイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void resetButton_Click(object sender, EventArgs e)
        {
            try
            {
                // チェック項目をすべてはずす
                foreach (DataGridViewRow dataGridViewRow in this.bookmarkViewDataGridView.Rows)
                {
                    // Clears the checkbox cell in every row. No DialogResult is set, so the dialog
                    // stays open and the user can tick again before choosing OK.
                    dataGridViewRow.Cells[this.checkedColumn.Index].Value = false;
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// bookmarkViewDataGridViewのCurrentCellDirtyStateChangedイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void bookmarkViewDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // A checkbox click only marks the cell dirty and would not reach the bound Checked
                // property until the cell loses focus. Committing right away means a box ticked
                // just before pressing OK is still seen by FormClosed.
                if (this.bookmarkViewDataGridView.CurrentCellAddress.X == this.checkedColumn.Index
                    && this.bookmarkViewDataGridView.IsCurrentCellDirty)
                {
                    // チェック状態の変更を確定させる。
                    this.bookmarkViewDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// bookmarkViewDataGridViewのDataErrorイベントのイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベントデータ。</param>
        private void bookmarkViewDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // DataErrorが発生したときは何もしない。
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
            // Escape is handled here, before the focused control sees it, so it closes the dialog
            // with Cancel even while the grid has focus.
            try
            {
                if (msg.Msg == WindowsConstants.WM_KEYDOWN && keyData == Keys.Escape)
                {
                    // Escキーだったら閉じる。
                    this.DialogResult = DialogResult.Cancel;
                    // Returning true marks the key as handled, so it goes no further.
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {
                // 知らないエラーが発生したことをポップアップで表示する。
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // After an error the key is reported as not handled.
                return false;
            }
        }

        #endregion
    }
}
