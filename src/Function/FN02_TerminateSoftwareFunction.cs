/*
 * Runs the exit menu command. If a card folder is open, it hands over to the close-card-file
 * function and returns that function's result (Success, Cancel or Fail). With no folder open, it
 * returns Success.
 */
using System;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// ソフトウェア終了メニュー クリック時処理クラス
    /// </summary>
    public class FN02_TerminateSoftwareFunction : FN00_FunctionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN02_TerminateSoftwareFunction()
            : base()
        {
        }

        /// <summary>
        /// DO_FO_00000002を実行する
        /// </summary>
        /// <param name="args">指定されているパラメータ</param>
        public override FunctionResult Execute(UI01_MainForm mainForm, params Object[] args)
        {
            FunctionResult ret = FunctionResult.Unknown;
            DataManager dataMgr = DataManager.Instance;
            
            try
            {
                // A non-empty FolderName is what marks a card folder as open here.
                if (!string.IsNullOrEmpty(dataMgr.FolderName))
                {
                    FN00_FunctionBase functionBase = new FN04_CloseNameCardFileFunction();
                    // The same mainForm and args are passed through, so closing before exit
                    // behaves the same as the close command.
                    ret = functionBase.Execute(mainForm, args);
                }
                else
                {
                    ret = FunctionResult.Success;
                }

                return ret;
            }
            catch (System.Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }
        }
    }
}
