using System;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// データ基底クラス
    /// </summary>
    public abstract class DataBase : IComparable, ICloneable
    {
        #region イベント

        /// <summary>
        /// データ変更イベント
        /// </summary>
        public event EventHandler DataChanged;

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// データの比較を行なう
        /// </summary>
        /// <param name="obj">比較対象データ</param>
        /// <returns>比較結果</returns>
        public abstract int CompareTo(object obj);

        /// <summary>
        /// ディープコピーを行なう
        /// </summary>
        /// <returns>コピーしたデータ</returns>
        public abstract object Clone();

        #endregion

        #region 内部メソッドの定義

        /// <summary>
        /// データ変更イベントを発生させる
        /// </summary>
        protected void OnDataChanged()
        {
            if (this.DataChanged != null)
            {
                this.DataChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
