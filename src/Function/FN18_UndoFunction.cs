/*
 * Reverts the most recent recorded operation. It reads the current entry of the operations history
 * table, steps the history back one position, and then restores each affected item: items that
 * have a saved before-copy get that state written back, and items the operation added are removed
 * from their table. ResumeEvent runs in the finally block on every path out of the try, including
 * the early return taken before SuspendEvent is called and the error path.
 */
using System;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 元に戻す機能クラス
    /// </summary>
    public class FN18_UndoFunction : FN00_FunctionBase
    {
        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            DataManager dm = DataManager.Instance;

            try
            {
                // 元に戻す操作履歴がなければ帰ります
                if (!dm.OperationsHistoryTable.HasPrevious()) return FunctionResult.Success;

                // イベントハンドラを一時停止します
                dm.SuspendEvent();

                // 現在の操作履歴を取り出してから一つ前に戻ります
                OperationsHistoryData data = dm.OperationsHistoryTable.Current;
                // The entry was captured before Previous() moves the position, so data still
                // refers to the operation being undone.
                dm.OperationsHistoryTable.Previous();

                // 同じデータを複数回編集していることがあるので後ろから戻します
                for (int i = data.BeforeList.Count - 1; i >= 0; i--)
                {
                    // BeforeList and AfterList are read with the same index i, so an entry in one
                    // list is paired with the entry at the same position in the other.
                    if (data.BeforeList[i] == null)
                    {
                        // 処理前キャッシュデータがないときはこの操作で追加されたということでテーブルから取り除きます
                        EditDataBase ed = dm.SearchEditData(data.AfterList[i].InternalId);
                        // If no item with that internal id can be found, this entry is skipped
                        // without any message.
                        if (ed != null)
                        {
                            if (data.AfterList[i] is NameCardData)
                            {
                                dm.NameCardTable.Remove(ed as NameCardData);
                            }
                            else if (data.AfterList[i] is BookmarkData)
                            {
                                dm.BookmarkTable.Remove(ed as BookmarkData);
                            }
                            else
                            {
                                // Any added item that is neither NameCardData nor BookmarkData is
                                // treated as MyListData.
                                dm.MyListTable.Remove(ed as MyListData);
                            }
                        }
                    }
                    else
                    {
                        // 当該編集データのインスタンスを探して書き戻します
                        EditDataBase ed = dm.SearchEditData(data.BeforeList[i].InternalId);
                        // CopyFrom gives the saved state to the instance found in the data
                        // manager; the instance itself stays in its table.
                        if (ed != null) ed.CopyFrom(data.BeforeList[i]);
                    }
                }

                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // Any exception shows the generic unknown-error popup and reports Fail. If
                // Previous() had already run, the history position stays moved back.
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }
            finally
            {
                // イベントハンドラを再開します（ここの位置は意図的です）
                dm.ResumeEvent();
            }
        }
    }
}
