/*
 * The base for in-memory tables. It wraps a List<T> and raises DataChanged after Add and Clear.
 * Derived tables use the protected list directly and call OnDataChanged themselves after a change.
 */
using System;
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// テーブル基底クラス
    /// </summary>
    /// <typeparam name="T">テーブルが保持するデータの型</typeparam>
    public abstract class TableBase<T> where T : class
    {
        #region フィールド

        /// <summary>
        /// データリスト
        /// </summary>
        protected List<T> list = new List<T>();

        #endregion

        #region イベント

        /// <summary>
        /// データ変更イベント
        /// </summary>
        public event EventHandler DataChanged;

        #endregion

        #region 公開プロパティの定義

        /// <summary>
        /// データリスト(削除済みデータを含む内部リストそのもの)
        /// </summary>
        public List<T> List { get { return this.list; } }

        /// <summary>
        /// データ件数(削除済みデータを含む)
        /// </summary>
        public int Count { get { return this.list.Count; } }

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// データをテーブルに追加する
        /// </summary>
        /// <param name="data">追加するデータ</param>
        public virtual void Add(T data)
        {
            // There is no duplicate check here, so the same item can be added twice.
            this.list.Add(data);
            this.OnDataChanged();
        }

        /// <summary>
        /// テーブルのデータをすべて削除する
        /// </summary>
        public virtual void Clear()
        {
            // DataChanged is raised even when the list was already empty.
            this.list.Clear();
            this.OnDataChanged();
        }

        /// <summary>
        /// テーブルの中にデータがあるかをチェックする
        /// </summary>
        /// <param name="data">チェックするデータ</param>
        /// <returns>ある場合はtrue</returns>
        public virtual bool Contains(T data)
        {
            // Uses the list's default equality for T, which is not the CompareTo-based check that
            // EditTableBase uses.
            return this.list.Contains(data);
        }

        #endregion

        #region 内部メソッドの定義

        /// <summary>
        /// データ変更イベントを発生させる
        /// </summary>
        protected void OnDataChanged()
        {
            // Changes made through the List property do not raise this event; handlers run
            // synchronously on the caller's thread before Add or Clear returns.
            if (this.DataChanged != null)
            {
                this.DataChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
