/*
 * Asks the user to re-enter a backup data file's password before the file is used, unless that
 * password equals the analyzer's default password, in which case it succeeds at once. The password
 * popup is shown again after each wrong entry until the input matches or the user cancels.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Common.Analysis;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// バックアップデータファイルをチェックして、正常に読み込むこと
    /// </summary>
    public class FN12_CheckPasswordBackupDataFileFunction : FN00_FunctionBase
    {
        public FN12_CheckPasswordBackupDataFileFunction()
        {
        }

        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            try
            {
                #region 引数チェック

                // Exactly one string argument is required; anything else throws and ends in the
                // unknown-error message with Fail.
                if (args.Length != 1 || !(args[0] is string))
                {
                    throw new ArgumentException();
                }
                var password = args[0] as string;

                #endregion

                var result = FunctionResult.Unknown;
                if (!password.Equals(BackupDataFileAnalyzer.DefaultPassword))
                {
                    using (var passwordPopup = new UI06_ConfirmPasswordPopup())
                    {
                        // The loop ends only on a match, so a wrong entry shows a warning and
                        // reopens the same popup; Cancel returns Cancel straight away without
                        // reaching the Success return.
                        while (result == FunctionResult.Unknown)
                        {
                            var dialogResult = passwordPopup.ShowDialog(mainForm);
                            if (dialogResult == DialogResult.Cancel)
                            {
                                return FunctionResult.Cancel;
                            }
                            if (password.Equals(passwordPopup.InputPassword))
                            {
                                result = FunctionResult.Success;
                            }
                            else
                            {
                                UI02_MessagePopup.ShowMW13_PasswordIncorrect(mainForm);
                            }
                        }
                    }
                }

                return FunctionResult.Success;
            }
            catch (Exception e)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(mainForm);
                return FunctionResult.Fail;
            }

        }
    }
}
