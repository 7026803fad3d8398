/*
 * Bookmark version of the shared category-editing popup. The constructor sets the title and
 * prompt, and the overrides supply the bookmark table from DataManager, the save limit, each
 * card's bookmark list, name access, creation of new entries and three bookmark-specific messages.
 * UI18_EditMyListPopup has the same shape and differs only in types, limits and message calls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 名刺のしおり編集のポップアップクラス。
    /// </summary>
    public class UI17_EditBookmarkPopup : UI00_EditCategoryPopupBase<BookmarkData>
    {
        #region コンストラクタ

        /// <summary>
        /// UI17_EditBookmarkPopupの新しいインスタンスを生成します。
        /// </summary>
        public UI17_EditBookmarkPopup()
        {
            // These assignments run after the base constructor, which is why the inherited
            // topMessageLabel already exists here.
            this.Name = "UI17_EditBookmarkPopup";
            this.Text = "しおりの設定";
            this.topMessageLabel.Text = "名刺に付けるしおりを選んでください。";
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// しおりテーブルを取得する。
        /// </summary>
        protected override EditTableBase<BookmarkData> Table
        {
            // Each read goes through DataManager.Instance, so the popup uses whatever table the
            // singleton holds at that moment.
            get { return DataManager.Instance.BookmarkTable; }
        }

        /// <summary>
        /// しおりの最大保存件数を取得する。
        /// </summary>
        protected override int MaxCount
        {
            // Pairs with ShowMakeLimitOver, the message tied to exceeding this count.
            get { return CommonConstants.BookmarkSaveMaxCount; }
        }

        /// <summary>
        /// 名刺のしおりのリストを取得する。
        /// </summary>
        /// <param name="nameCardData">名刺データ。</param>
        /// <returns>しおりのリスト。</returns>
        protected override List<BookmarkData> GetNameCardList(NameCardData nameCardData)
        {
            // Whatever Bookmark holds is passed on unchanged, including null.
            return nameCardData.Bookmark;
        }

        /// <summary>
        /// しおり名を取得する。
        /// </summary>
        /// <param name="data">しおりデータ。</param>
        /// <returns>しおり名。</returns>
        protected override string GetName(BookmarkData data)
        {
            // A null data argument throws NullReferenceException here.
            return data.Name;
        }

        /// <summary>
        /// 新しいしおりデータを生成する。
        /// </summary>
        /// <param name="name">しおり名。</param>
        /// <returns>しおりデータ。</returns>
        protected override BookmarkData CreateData(string name)
        {
            // Only Name is set; every other field keeps the BookmarkData constructor default.
            BookmarkData data = new BookmarkData();
            data.Name = name;
            return data;
        }

        /// <summary>
        /// 「MW28」を表示する。
        /// </summary>
        protected override void ShowDuplicateName()
        {
            UI02_MessagePopup.ShowMW28_DuplicateBookmarkName(this);
        }

        /// <summary>
        /// 「MW29」を表示する。
        /// </summary>
        protected override void ShowMakeLimitOver()
        {
            UI02_MessagePopup.ShowMW29_BookmarkMakeLimitOver(this);
        }

        /// <summary>
        /// 「MQ10」を表示する。
        /// </summary>
        /// <returns>ユーザーが押下したボタン。</returns>
        protected override DialogResult ShowConfirmDelete()
        {
            // The pressed button is returned as-is, so the caller can decide whether the delete
            // goes ahead.
            return UI02_MessagePopup.ShowMQ10_DeleteBookmark(this);
        }

        #endregion
    }
}
