/*
 * Resets all application data through the DataManager singleton and stops clipboard tracking on
 * the main form, returning Success, or Fail after an error message. Data events stay suspended
 * during the reset and are resumed in the finally block even when Initialize throws.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Function
{
    public class FN01_InitializeSoftwareFunction : FN00_FunctionBase
    {
        public FN01_InitializeSoftwareFunction()
        {
        }

        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            DataManager dataManager = DataManager.Instance;
            dataManager.SuspendEvent();
            try
            {
                // 各データリセット
                DataManager.Instance.Initialize();
                // クリップボードデータの追跡を終了
                mainForm.ClipboardData = null;
                return FunctionResult.Success;
            }
            catch (Exception e)
            {
                // 予期せぬエラー
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }
            finally
            {
                dataManager.ResumeEvent();
            }
        }
    }
}
