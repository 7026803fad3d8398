/*
 * Keeps an undo/redo history of operation entries as a list with a cursor, capped at 90 entries.
 * Add discards every entry after the cursor before appending, so a new operation drops the redo
 * branch. Next and Previous move the cursor one step, and HasNext and HasPrevious report whether
 * such a move is possible. A cursor of -1 means nothing is current, and Current then returns null.
 */
using System;

namespace LansaNo.AldaVik.Data
{
    public class OperationsHistoryTable:TableBase<OperationsHistoryData>
    {
        /// <summary>
        /// 現在の操作対象データ
        /// </summary>
        public OperationsHistoryData Current
        {
            get
            {
                // Guards against a cursor of -1 (empty table, or every entry stepped back over)
                // and against a cursor past the end.
                if ((this.currentLocation < 0) || (this.Count <= this.currentLocation))
                {
                    return null;
                }

                return this.list[this.currentLocation];
            }
        }

        /// <summary>
        /// 現在の位置
        /// </summary>
        private int currentLocation = -1;

        /// <summary>
        /// データをテーブルに追加する
        /// </summary>
        public override void Add(OperationsHistoryData data)
        {
            // Removes entries after the cursor one at a time; e.g. with Count 5 and cursor 2,
            // indices 3 and 4 are removed. With the cursor at -1 the loop empties the list.
            while ((this.Count > 0) && (this.currentLocation < (this.Count - 1)))
            {
                this.list.RemoveAt(this.currentLocation + 1);
            }

            this.list.Add(data);
            // Drops the oldest entries first; after a 91st add, index 0 is removed and the cursor
            // ends at 89.
            while (this.Count > 90)
            {
                this.list.RemoveAt(0);
            }
            this.currentLocation = this.Count - 1;

            this.OnDataChanged();
        }

        /// <summary>
        /// データをテーブルから削除する
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            // Reset after clearing so that Current returns null and HasPrevious reports false.
            this.currentLocation = -1;
        }

        /// <summary>
        /// テーブルの中にデータがあるかをチェックする
        /// </summary>
        public override bool Contains(OperationsHistoryData data)
        {
            return false;
        }

        /// <summary>
        /// 次の処理に遷移する
        /// </summary>
        public OperationsHistoryData Next()
        {
            if (this.currentLocation < this.Count - 1)
            {
                this.currentLocation++;
                this.OnDataChanged();
            }
            return this.Current;
        }

        /// <summary>
        /// 前の処理に遷移する
        /// </summary>
        public OperationsHistoryData Previous()
        {
            // Allows a step from 0 to -1, so the first entry can also be stepped back over; at -1
            // nothing changes and no change notification is raised.
            if (this.currentLocation >= 0)
            {
                this.currentLocation--;
                this.OnDataChanged();
            }
            return this.Current;
        }

        /// <summary>
        /// 前の処理が可能かチェックする
        /// </summary>
        public bool HasPrevious()
        {
            if ((this.Count == 0) || (this.currentLocation < 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 次の処理が可能かチェックする
        /// </summary>
        public bool HasNext()
        {
            if ((this.Count == 0) || (this.currentLocation >= this.Count - 1))
            {
                return false;
            }
            return true;
        }
    }
}
