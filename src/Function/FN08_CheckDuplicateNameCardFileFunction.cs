/*
 * Reports whether a name card is already in the shared name card table. Execute takes the card as
 * its first argument, asks the table whether it contains it, and returns Fail when it is present
 * and Success when it is absent.
 */
using System;
using System.Linq;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 名刺データの重複チェック処理
    /// </summary>
    public class FN08_CheckDuplicateNameCardFileFunction : FN00_FunctionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FN08_CheckDuplicateNameCardFileFunction()
        {
        }

        /// <summary>
        /// 名刺データの重複チェック処理
        /// </summary>
        /// <param name="mainForm">UI01_MainForm</param>
        /// <param name="args">FN_CheckDuplicateNameCardFileのFunction実施要求で指定された引数</param>
        /// <returns>登録済みならFail、未登録ならSuccess</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // An empty argument list, a null first argument, or a first argument of another type
            // all end here.
            if (args.Length == 0 || args[0] is NameCardData == false)
            {
                throw new ArgumentException();
            }

            DataManager dm = DataManager.Instance;
            NameCardData nameCardData = (NameCardData)args[0];

            // Unknown is only a starting value; both branches below replace it.
            FunctionResult functionResult = FunctionResult.Unknown;

            if (dm.NameCardTable.Contains(nameCardData) == true)
            {
                functionResult = FunctionResult.Fail;
            }
            else
            {
                functionResult = FunctionResult.Success;
            }

            return functionResult;

        }
    }
}
