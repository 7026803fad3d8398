/*
 * Registers a name card, passed as the first argument, in the shared DataManager. Its MyList and
 * Bookmark entries go into their tables before the card itself is added to NameCardTable, and then
 * Success is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Forms.Controls;

namespace LansaNo.AldaVik.Function
{
#region <<クラス定義>>
    /// <summary>
    /// 名刺ファイルの保存を行うファンクションです。
    /// </summary>
    public class FN10_StoreNameCardFileFunction : FN00_FunctionBase
    {
        /// <summary>
        /// デフォルト コンストラクタ。<br />
        /// クラスのインスタンスを初期化します。
        /// </summary>
        public FN10_StoreNameCardFileFunction()
        {

        }

        /// <summary>
        /// メイン画面で、処理を実行します。
        /// </summary>
        /// <param name="mainForm">処理を実行するビュー</param>
        /// <param name="args">処理に必要な引数</param>
        /// <exception cref="System.ArgumentNullException">引数 mainForm が null Reference です。</exception>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // Throws ArgumentException when no argument is given or the first one is not a
            // NameCardData, so the as-cast that follows never yields null.
            if ((args.Length == 0) || !(args[0] is NameCardData))
            {
                throw new ArgumentException();
            }

            DataManager dataManager = DataManager.Instance;

            NameCardData nameCardData = args[0] as NameCardData;
            dataManager.MyListTable.AddRange(nameCardData.MyList);
            dataManager.BookmarkTable.AddRange(nameCardData.Bookmark);

            dataManager.NameCardTable.Add(nameCardData);

            return FunctionResult.Success;
        }
    }
#endregion <<クラス>>
}
