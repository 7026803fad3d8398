/*
 * Runs a BackgroundWorker as a modal progress popup. When shown, it starts the worker with
 * Argument and a one-second timer, shows the reported progress and a countdown of the remaining
 * time, and closes itself when the worker completes. Result, Error and Cancelled copy the
 * completion event so the caller can read them after the dialog returns. The Cancel button, Escape
 * and closing the window all ask the worker to stop, but closing is held back while the worker is
 * busy, so the form finally closes from the completion handler.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO;

namespace LansaNo.AldaVik.Forms
{
    public partial class UI35_SelectImportWiz5Popup : UI00_PopupBase
    {
        /// <summary>
        /// Seconds left as last reported by the worker, decremented once per timer tick; it is -1
        /// until the first report, so early ticks display nothing.
        /// </summary>
        private int remainTime;

        /// <summary>
        /// 処理結果を設定します。
        /// </summary>
        private object result;
        /// <summary>
        /// キャンセルされたか否かを設定します
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// 処理中に発生したエラーを設定します
        /// </summary>
        private Exception error;
        /// <summary>
        /// 処理に渡された引数を格納するプロパティです。
        /// </summary>
        private object argument;

        #region プロパティ
        /// <summary>
        /// 処理結果を取得します。
        /// BackgroundWorkerのRunWorkerCompletedEventArgsに処理結果を渡します。
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Result
        {
            get { return this.result; }
        }
        /// <summary>
        /// キャンセルされたか否かを取得します。
        /// BackgroundWorkerのRunWorkerCompletedEventArgsに処理結果を渡します。
        /// </summary>
        [Browsable(false)]
        public bool Cancelled
        {
            get { return this.cancelled; }
        }
        /// <summary>
        /// 処理中に発生したエラーを取得します。
        /// BackgroundWorkerのRunWorkerCompletedEventArgsに処理結果を渡します。
        /// </summary>
        [Browsable(false)]
        public Exception Error
        {
            get { return this.error; }
        }
        /// <summary>
        /// 処理に渡された引数を取得または設定します。
        /// </summary>
        [Browsable(false), DefaultValue(null), Category("ユーザーデータ")]
        public object Argument
        {
            get { return this.argument; }
            set { this.argument = value; }
        }
        /// <summary>
        /// ポップアップ表示に表示する文字列
        /// </summary>
        public string DisplayMessage
        {
            set { this.message1Label.Text = value; }
        }
        /// <summary>
        /// バックグラウンドの処理を実施するワーカーを設定する場合に利用します。
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            // No DoWork handler is attached in this form, so the work itself comes from whoever
            // uses this property; progress and completion are already wired by the designer.
            get { return this.backgroundWorker; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UI35_SelectImportWiz5Popup()
        {
            this.InitializeComponent();

            this.remainTime = -1;
        }

        /// <summary>
        /// フォームが表示された段階で実行するメソッドを記述します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI35_SelectImportWiz5Popup_Shown(object sender, EventArgs e)
        {
            try
            {
                // RunWorkerAsync throws if the worker is already running; the error is then kept
                // and the dialog closes with Cancel.
                this.backgroundWorker.RunWorkerAsync(this.argument);
                this.timer.Enabled = true;
            }
            catch (Exception ex)
            {
                this.error = ex;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// バックグラウンド処理が完了した時の処理を記述します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.timer.Enabled = false;
                this.error = e.Error;
                this.cancelled = e.Cancelled;
                // Result is read only on success, because RunWorkerCompletedEventArgs.Result
                // throws when Error is set or the run was cancelled.
                if (this.error == null && !(this.cancelled))
                {
                    this.result = e.Result;
                }
                else
                {
                    this.result = null;
                }
                // OK is returned even after an error or cancellation, so callers must check Error
                // and Cancelled rather than only the dialog result.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// バックグラウンド処理の経過状況を表示します。
        /// ReportProgressメソッドから渡された進捗率をプログレスバーに、
        /// 処理件数・総件数・残り時間（秒）の配列を表示に反映します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {

                // ProgressBar.Value throws outside Minimum to Maximum, so the reported percentage
                // is clamped first; for example, 120 becomes Maximum.
                if (e.ProgressPercentage > this.progressBar.Maximum)
                {
                    this.progressBar.Value = this.progressBar.Maximum;
                }
                else if (e.ProgressPercentage < this.progressBar.Minimum)
                {
                    this.progressBar.Value = this.progressBar.Minimum;
                }
                else
                {
                    this.progressBar.Value = e.ProgressPercentage;
                }
                // UserState must be an int array of exactly three items: processed count, total
                // count and remaining seconds. Any other state only moves the bar.
                int[] param = e.UserState as int[];
                if (param != null && param.Length == 3)
                {
                    int count = param[0];
                    int total = param[1];
                    this.remainTime = param[2];
                    // 残り時間が0になって止めたタイマーを、新しい残り時間で動かし直す
                    this.timer.Enabled = true;

                    this.message2Label.Text = string.Format("{0} 件目 / {1} 件中 を処理中．．．", count, total);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// フォームが閉じられる時に実施する処理を記述します。
        /// BackgroundWorkerがビジー状態の場合は
        /// バックグラウンド処理の中止を要求し、フォームを閉じるのを取り消します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI35_SelectImportWiz5Popup_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The Cancel button and Escape set DialogResult, which starts closing; while the
                // worker runs, closing is refused and only cancellation is requested, and the
                // completion handler later closes the form with OK.
                if (this.backgroundWorker.IsBusy)
                {
                    this.backgroundWorker.CancelAsync();
                    e.Cancel = true;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 残り時間を表示する場合に処理を記述します。
        /// タイマーが働いて、残り時間を文字列で表出させます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Because the value is decremented before the test, a report of 125 first shows as
                // 124: m = 2 and s = 4, giving two minutes four seconds.
                this.remainTime--;

                int t = this.remainTime;
                // Negative values, such as the starting -1 after its first tick, leave the label
                // unchanged.
                if (t >= 0)
                {
                    if (t == 0)
                    {
                        // 残り時間が0になったらタイマーを停止する。
                        this.timer.Enabled = false;
                    }

                    int m = t / 60;
                    int s = t % 60;

                    string message = "残り ";
                    // Minutes are left out below one minute, so 45 shows only seconds.
                    if (m > 0)
                    {
                        message += m.ToString() + " 分 ";
                    }
                    message += s.ToString() + " 秒";

                    this.message3Label.Text = message;
                }
            }
            catch (Exception)
            {
                // The timer is stopped first so that a repeating failure does not show a message
                // every second.
                this.timer.Enabled = false;
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        /// <summary>
        /// キャンセルボタンを押下した場合の現状のバックグラウンド処理を中止します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancellation is requested only while the worker runs; the button's own
                // DialogResult also ends the modal loop, and FormClosing then holds the form open
                // until the worker finishes.
                if (this.backgroundWorker.IsBusy)
                {
                    this.backgroundWorker.CancelAsync();
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// エスケープのキーを押下した場合画面がキャンセルする処理を記述します。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Escape is caught on key-down and reported as handled, so it follows the same
                // closing path as the Cancel button.
                if (msg.Msg == WindowsConstants.WM_KEYDOWN && keyData == Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                    return true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                // Returning false lets the key go on to normal processing after the error message.
                return false;
            }
        }
    }
}
