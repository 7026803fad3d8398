/*
 * Closes the open card file. If there are unsaved edits, the user is asked whether to save. Then
 * every folder in TransactionFolderList is deleted and the software is reset to its initial state.
 * Cancel means the close was abandoned before anything was deleted. Success means the reset has
 * run, and Fail means an unexpected error was already reported.
 */
using System;
using System.Windows.Forms;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Function;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 名刺ファイルを閉じる機能クラスを表します。
    /// </summary>
    public class FN04_CloseNameCardFileFunction : FN00_FunctionBase
    {
        #region コンストラクタ

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FN04_CloseNameCardFileFunction()
        {
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="args">引数</param>
        /// <returns>処理結果を返却します。</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            DataManager dataManager = DataManager.Instance;
            
            try
            {
                // Reused for the save step and the reset step. Any answer other than Cancel or
                // Yes, such as No, skips saving and discards the edits.
                FN00_FunctionBase function;

                #region ファイルが編集されているかどうかをチェックする

                //編集されている場合
                if (dataManager.IsEdited())
                {
                    //編集確認のポップアップを表示する
                    DialogResult diaResult = UI02_MessagePopup.ShowMQ01_SaveOnClosing(mainForm, Path.GetFileName(dataManager.FolderName));

                    //「キャンセル」が選択された場合
                    if (diaResult == DialogResult.Cancel)
                    {
                        //画面の終了確認処理を中断する
                        return FunctionResult.Cancel;
                    }

                    //「はい」が選択された場合
                    if (diaResult == DialogResult.Yes)
                    {
                        //名刺ファイルを保存する機能クラスを生成する
                        function = new FN05_SaveNameCardFileFunction();

                        //処理を実行する
                        if (function.Execute(mainForm, false) != FunctionResult.Success)
                        {
                            //画面の終了確認処理を中断する
                            return FunctionResult.Cancel;
                        }
                    }
                }
                #endregion
                
                #region ファイル展開用フォルダを削除する
                // A deletion failure is reported but does not stop the close, so the reset below
                // still runs.
                try
                {
                    foreach (string folder in dataManager.TransactionFolderList)
                    {
                        if (Directory.Exists(folder) == true)
                        {
                            // Deletes recursively. An exception ends the loop, so folders later in
                            // the list are left in place.
                            Directory.Delete(folder, true);
                        }
                    }
                }
                catch(Exception ex)
                {
                    UI02_MessagePopup.ShowME06_DeleteTransactionFolderFailed(mainForm);
                }
                #endregion

                //ソフトウェアを初期化する機能クラスを生成する
                function = new FN01_InitializeSoftwareFunction();

                //ソフトウェアを初期化する
                function.Execute(mainForm);

                // The reset's own result is not checked; the close counts as done once the reset
                // has run.
                return FunctionResult.Success;
            }
            catch (Exception ex)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);

                // Reached when the prompt, the save or the reset throws, so some folders may
                // already have been deleted.
                return FunctionResult.Fail;
            }
        }

        #endregion
    }
}
