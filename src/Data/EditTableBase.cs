/*
 * A table of edit data in which items are usually flagged deleted rather than dropped. UsingList
 * and UsingCount skip items whose IsDeleted is set. Add rejects a duplicate of a non-deleted item
 * and gives a new item an internal id. Remove drops one instance from the list outright. Each
 * successful change raises the base DataChanged event.
 */
using System.Collections.Generic;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// 編集テーブル基底クラス
    /// 削除フラグと内部IDを持つデータを扱う。
    /// </summary>
    /// <typeparam name="T">テーブルが保持するデータの型</typeparam>
    public abstract class EditTableBase<T> : TableBase<T> where T : EditDataBase
    {
        #region 公開プロパティの定義

        /// <summary>
        /// 使用中(未削除)データのリストのコピー
        /// </summary>
        public virtual List<T> UsingList
        {
            get
            {
                // Builds a new list on each call, in stored order, so changing the result never
                // changes the table; the items in it are the same instances the table holds.
                List<T> usingList = new List<T>();
                foreach (T data in this.list)
                {
                    if (!data.IsDeleted)
                    {
                        usingList.Add(data);
                    }
                }
                return usingList;
            }
        }

        /// <summary>
        /// 使用中(未削除)データの件数
        /// </summary>
        public int UsingCount
        {
            get
            {
                int count = 0;
                // Counts exactly the items UsingList would return, without building a list.
                foreach (T data in this.list)
                {
                    if (!data.IsDeleted)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// データ追加
        /// 使用中のデータに同じデータがあれば追加しない。
        /// 内部IDが未採番(0)の場合のみ採番する。
        /// </summary>
        /// <param name="data">追加するデータ</param>
        public override void Add(T data)
        {
            // Duplicates are judged by CompareTo against non-deleted items only, so an item equal
            // to a deleted one is still added; a rejected add raises no event.
            if (this.Contains(data))
            {
                return;
            }

            // A non-zero id is kept as it is, so data that already has an id keeps that identity
            // when it is added again.
            if (data.InternalId == 0)
            {
                DataManager.Instance.AssignInternalId(data);
            }
            this.list.Add(data);
            this.OnDataChanged();
        }

        /// <summary>
        /// 使用中のデータに同じデータ(CompareToが0)があるかをチェックする
        /// </summary>
        /// <param name="data">チェックするデータ</param>
        /// <returns>ある場合はtrue</returns>
        public override bool Contains(T data)
        {
            foreach (T item in this.list)
            {
                if (!item.IsDeleted && (item.CompareTo(data) == 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定したデータ(インスタンス)をテーブルから取り除く
        /// </summary>
        /// <param name="data">取り除くデータ</param>
        /// <returns>取り除いた場合はtrue</returns>
        public virtual bool Remove(T data)
        {
            // Unlike setting IsDeleted, this takes the item out of the list, so it no longer
            // counts in Count; DataChanged fires only when something was actually removed.
            bool result = this.list.Remove(data);
            if (result)
            {
                this.OnDataChanged();
            }
            return result;
        }

        #endregion
    }
}
