/*
 * Reapplies the next entry of the operations history. It pairs BeforeList and AfterList entries by
 * index. A null before-entry re-adds the existing object found by the after-entry's InternalId to
 * the table matching its type. Any other entry copies the after state onto the live object found
 * by its InternalId. Events are suspended while the changes are applied, and any exception shows
 * an unknown-error message and returns Fail.
 */
using System;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.IO;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// やり直し機能クラス
    /// </summary>
    public class FN19_RedoFunction : FN00_FunctionBase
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
                // 次にやり直す操作履歴がなければ帰ります
                if (!dm.OperationsHistoryTable.HasNext()) return FunctionResult.Success;

                // イベントハンドラを一時停止します
                dm.SuspendEvent();

                // Next returns the entry to redo, and both its lists must have the same length
                // because they are walked by the same index.
                OperationsHistoryData data = dm.OperationsHistoryTable.Next();
                for (int i = 0; i < data.BeforeList.Count; i++)
                {
                    if (data.BeforeList[i] == null)
                    {
                        // 処理前キャッシュデータがないときは削除されてて次に編集対象になっていたということで復活させます
                        EditDataBase ed = dm.SearchEditData(data.AfterList[i].InternalId);
                        // If no object with that InternalId exists, the entry is skipped without
                        // an error.
                        if (ed != null)
                        {
                            // The target table is chosen by the after-entry's type. Anything that
                            // is neither a name card nor a bookmark goes to the my-list table.
                            if (data.AfterList[i] is NameCardData)
                            {
                                dm.NameCardTable.Add(ed as NameCardData);
                            }
                            else if (data.AfterList[i] is BookmarkData)
                            {
                                dm.BookmarkTable.Add(ed as BookmarkData);
                            }
                            else
                            {
                                dm.MyListTable.Add(ed as MyListData);
                            }
                        }
                    }
                    else
                    {
                        // 当該編集データのインスタンスを探して書き換えます
                        EditDataBase ed = dm.SearchEditData(data.BeforeList[i].InternalId);
                        // The live object found by InternalId is updated in place from the after
                        // state, so existing references to it see the change. If none is found,
                        // the entry is skipped.
                        if (ed != null) ed.CopyFrom(data.AfterList[i]);
                    }
                }

                return FunctionResult.Success;
            }
            catch (Exception)
            {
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
