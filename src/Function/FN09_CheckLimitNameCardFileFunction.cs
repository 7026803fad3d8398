/*
 * Checks whether adding name-card data would push the stored counts past their limits. It tests
 * name cards first, then bookmarks, then my lists, and stops at the first limit exceeded. On
 * failure it records which kind overflowed in LimitOverItem and returns Fail, so callers read that
 * property after Execute. A successful check does not reset LimitOverItem.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 名刺情報取込時の登録上限チェック機能
    /// </summary>
    public class FN09_CheckLimitNameCardFileFunction : FN00_FunctionBase
    {
        #region 取得プロパティ

        /// <summary>
        /// Written only on a failed check, so after Success it still holds whatever an earlier
        /// failure set.
        /// </summary>
        private DataKind limitOverItem;
        /// <summary>
        /// 引数が上限を超える原因
        /// </summary>
        public DataKind LimitOverItem
        {
            get { return this.limitOverItem; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN09_CheckLimitNameCardFileFunction() { }

        #endregion

        #region 実行

        /// <summary>
        /// 機能を実行する
        /// </summary>
        /// <param name="mainForm">呼出もとフォーム</param>
        /// <param name="args">引数
        ///  [0]：追加予定の名刺数
        ///  [1]：ブックマークリスト
        ///  [2]：マイリストリスト
        /// </param>
        /// <returns>実行結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // Exactly three arguments of the documented types are required; anything else throws
            // ArgumentException before any count is read.
            if ((args.Length != 3) || !(args[0] is int) || !(args[1] is List<BookmarkData>) || !(args[2] is List<MyListData>))
            {
                throw new ArgumentException();
            }

            DataManager dataManager = DataManager.Instance;

            //引数の取得
            int nameCardUsingCount = (int)args[0];
            List<BookmarkData> bookmarkList = args[1] as List<BookmarkData>;
            List<MyListData> myListList = args[2] as List<MyListData>;

            //処理を実行
            if ((dataManager.NameCardTable.UsingCount + nameCardUsingCount) > CommonConstants.NameCardMaxDisplayCount)
            {
                //名刺上限数をオーバーしている
                this.limitOverItem = DataKind.NameCard;
                // Only a sum above the maximum fails; a sum equal to it passes. For example, with
                // 10 stored, 5 to add and a limit of 15, 15 is not greater than 15, so the check
                // continues.
                return FunctionResult.Fail;
            }

            // The bookmark table works out the total from the given list itself; the result is
            // compared straight against the limit, with no addition done here.
            int count = dataManager.BookmarkTable.ComputeCount(bookmarkList);
            if (count > CommonConstants.BookmarkMaxDisplayCount)
            {
                //ブックマークの登録数をオーバーしている
                this.limitOverItem = DataKind.Bookmark;
                return FunctionResult.Fail;
            }

            // The same check for my lists, reusing count; it runs only if both earlier checks
            // passed.
            count = dataManager.MyListTable.ComputeCount(myListList);
            if (count > CommonConstants.MyListMaxDisplayCount)
            {
                //マイリストの登録数をオーバーしている
                this.limitOverItem = DataKind.MyList;
                return FunctionResult.Fail;
            }

            // Reached only when all three counts are within their limits.
            return FunctionResult.Success;
        }
        #endregion

    }
}
