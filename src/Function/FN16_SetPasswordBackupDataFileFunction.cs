/*
 * Asks whether the backup data file should get a password and, if so, collects one through an
 * input popup, keeping it for the caller to read from Password after Execute returns. Password is
 * cleared at the start of every run, so it stays empty whenever the user declines, closes the
 * popup or aborts.
 */
using System;
using System.Windows.Forms;
using LansaNo.AldaVik.Forms;

namespace LansaNo.AldaVik.Function
{
    public class FN16_SetPasswordBackupDataFileFunction : FN00_FunctionBase
    {
        #region メンバ変数
        private String password;
        #endregion

        #region メンバプロパティ
        public String Password
        {
            get { return password; }
        }
        #endregion

        #region コンストラクタ
        public FN16_SetPasswordBackupDataFileFunction()
        {
            this.password = String.Empty;
        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// パスワード設定バックアップファイルの出力
        /// </summary>
        /// <param name="mainForm">実行しているメインフォーム</param>
        /// <param name="args">オプション引数</param>
        /// <returns>処理結果（実行実績・中断や異常等で終了した場合や詳細なエラー内容）</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            FunctionResult functionResult = FunctionResult.Success;

            // メンバ変数を初期化
            this.password = String.Empty;

            // パスワードの設定を行うかどうか問い合わせる
            if (UI02_MessagePopup.ShowMQ04_SetPasswordForBackup(mainForm) == DialogResult.Yes)
            {
                // パスワード入力ポップアップを初期化
                UI13_InputPasswordPopup frm = new UI13_InputPasswordPopup();

                // The popup is shown again while the result stays Unknown, which happens only when
                // the two entered passwords differ; the same form instance is reused for each
                // attempt.
                do
                {
                    // 処理結果初期化
                    functionResult = FunctionResult.Unknown;

                    // パスワード入力ポップアップを表示する
                    DialogResult dialogResult = frm.ShowDialog(mainForm);

                    // Abort is the only outcome returned as Cancel; every other exit returns
                    // Success, with or without a password.
                    if (dialogResult == DialogResult.Abort)
                    {
                        // 中止ボタン押下時
                        functionResult = FunctionResult.Cancel;
                    }
                    else if (dialogResult == DialogResult.OK)
                    {
                        // パスワードと確認パスワードが一致しているか
                        if (!frm.Password.Equals(frm.PasswordForConfirm))
                        {
                            UI02_MessagePopup.ShowMW12_ConfirmPasswordIncorrect(mainForm);
                            functionResult = FunctionResult.Unknown;
                        }
                        else
                        {
                            // パスワードを取得
                            this.password = frm.Password;
                            functionResult = FunctionResult.Success;
                        }
                    }
                    else
                    {
                        // 入力したパスワードを破棄
                        this.password = String.Empty;
                        // Closing the popup any other way, such as with DialogResult.Cancel, still
                        // returns Success, but with no password.
                        functionResult = FunctionResult.Success;
                    }
                } while (functionResult == FunctionResult.Unknown);
                // The form is disposed only on the Yes branch, after the loop has ended.
                frm.Dispose();
            }

            return functionResult;
        }
        #endregion
    }
}
