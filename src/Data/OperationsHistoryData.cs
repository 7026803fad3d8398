/*
 * Records one operation as two lists of edit data, paired by index. The getters return the live
 * lists, so callers fill both directly and must add to them in step to keep each before and after
 * pair aligned.
 */
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 操作履歴データクラス
    /// 1回の操作で変更されたデータの変更前と変更後を同じ添字で保持する。
    /// 変更前がnullのときは、その操作で追加されたデータを表す。
    /// </summary>
    public class OperationsHistoryData
    {
        #region 公開プロパティの定義

        /// <summary>
        /// 変更前データのリスト
        /// </summary>
        public List<EditDataBase> BeforeList { get { return this.beforeList; } }

        /// <summary>
        /// 変更後データのリスト
        /// </summary>
        public List<EditDataBase> AfterList { get { return this.afterList; } }

        #endregion

        #region フィールド

        private List<EditDataBase> beforeList;
        private List<EditDataBase> afterList;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperationsHistoryData()
        {
            this.beforeList = new List<EditDataBase>();
            this.afterList = new List<EditDataBase>();
        }

        #endregion
    }
}
