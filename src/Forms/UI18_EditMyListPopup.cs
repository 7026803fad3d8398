/*
 * My-list version of the shared category-editing popup. The constructor sets the title and prompt,
 * and the overrides supply the my-list table from DataManager, its save limit, each card's MyList,
 * name access, creation of new entries and three my-list messages. UI17_EditBookmarkPopup mirrors
 * it, so a change to one usually needs the same change in the other.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    /// <summary>
    /// 名刺のマイリスト編集のポップアップクラス。
    /// </summary>
    public class UI18_EditMyListPopup : UI00_EditCategoryPopupBase<MyListData>
    {
        #region コンストラクタ

        /// <summary>
        /// UI18_EditMyListPopupの新しいインスタンスを生成します。
        /// </summary>
        public UI18_EditMyListPopup()
        {
            // The base constructor has already run at this point, so the inherited topMessageLabel
            // is available to retitle.
            this.Name = "UI18_EditMyListPopup";
            this.Text = "マイリストの設定";
            this.topMessageLabel.Text = "名刺に付けるマイリストを選んでください。";
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// マイリストテーブルを取得する。
        /// </summary>
        protected override EditTableBase<MyListData> Table
        {
            // Read through the DataManager singleton on every access rather than cached in this
            // popup.
            get { return DataManager.Instance.MyListTable; }
        }

        /// <summary>
        /// マイリストの最大保存件数を取得する。
        /// </summary>
        protected override int MaxCount
        {
            // Pairs with ShowMakeLimitOver, the MW31 message for going past this count.
            get { return CommonConstants.MyListSaveMaxCount; }
        }

        /// <summary>
        /// 名刺のマイリストのリストを取得する。
        /// </summary>
        /// <param name="nameCardData">名刺データ。</param>
        /// <returns>マイリストのリスト。</returns>
        protected override List<MyListData> GetNameCardList(NameCardData nameCardData)
        {
            // The card's MyList value is returned untouched, including null.
            return nameCardData.MyList;
        }

        /// <summary>
        /// マイリスト名を取得する。
        /// </summary>
        /// <param name="data">マイリストデータ。</param>
        /// <returns>マイリスト名。</returns>
        protected override string GetName(MyListData data)
        {
            // Throws NullReferenceException if data is null.
            return data.Name;
        }

        /// <summary>
        /// 新しいマイリストデータを生成する。
        /// </summary>
        /// <param name="name">マイリスト名。</param>
        /// <returns>マイリストデータ。</returns>
        protected override MyListData CreateData(string name)
        {
            // Only Name is filled in; the other MyListData members keep their defaults.
            MyListData data = new MyListData();
            data.Name = name;
            return data;
        }

        /// <summary>
        /// 「MW30」を表示する。
        /// </summary>
        protected override void ShowDuplicateName()
        {
            UI02_MessagePopup.ShowMW30_DuplicateMyListName(this);
        }

        /// <summary>
        /// 「MW31」を表示する。
        /// </summary>
        protected override void ShowMakeLimitOver()
        {
            UI02_MessagePopup.ShowMW31_MyListMakeLimitOver(this);
        }

        /// <summary>
        /// 「MQ11」を表示する。
        /// </summary>
        /// <returns>ユーザーが押下したボタン。</returns>
        protected override DialogResult ShowConfirmDelete()
        {
            // The chosen button goes back to the caller unchanged and decides whether the delete
            // happens.
            return UI02_MessagePopup.ShowMQ11_DeleteMyList(this);
        }

        #endregion
    }
}
