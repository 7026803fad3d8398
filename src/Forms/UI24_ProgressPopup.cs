/*
 * Shows a modal progress popup that runs a BackgroundWorker once shown and closes itself when the
 * work finishes. The designer wires only completion and progress, so the work comes from a DoWork
 * handler added through the BackgroundWorker property; Shown starts the worker with Argument and
 * starts the one-second timer. Progress reports move the bar and may carry a {count, total,
 * remaining seconds} array that drives the countdown label. On completion the outcome is copied
 * into Result, Cancelled and Error. While the worker is busy, closing or Escape only requests
 * cancellation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms
{
    public partial class UI24_ProgressPopup : UI00_PopupBase
    {
        // --- メンバ変数 ---

        private int remainTime;
        /// <summary>
        /// These outcome fields are filled by the completion handler; result stays null when the
        /// work failed or was cancelled.
        /// </summary>
        private object result;
        private bool cancelled;
        private Exception error;
        private object argument;

        // --- プロパティ ---

        public object Result
        {
            get { return result; }
        }
        public bool Cancelled
        {
            get { return cancelled; }
        }
        public Exception Error
        {
            get { return error; }
        }
        /// <summary>
        /// backgroundWorker_DoWork() に渡す引数．
        /// </summary>
        public object Argument
        {
            get { return argument; }
            set { argument = value; }
        }
        /// <summary>
        /// 表示するメッセージ．スレッドセーフ属性なし．
        /// </summary>
        public string DisplayMessage
        {
            // Setter only. It touches a label directly, so it must be called on the UI thread.
            set { message1Label.Text = value; }
        }
        /// <summary>
        /// backgroundWorker_DoWork() で使用可能なインスタンス．
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            get{ return backgroundWorker; }
        }

        // --- メソッド ---

        public UI24_ProgressPopup()
        {
            InitializeComponent();
            // -1 means no estimate yet. The first tick lowers it to -2 and returns early, so the
            // label keeps its initial text until a progress report supplies a time.
            remainTime = -1;
        }

        private void UI24_ProgressPopup_Shown(object sender, EventArgs e)
        {
            try
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
                // Any exception here is stored in Error and the dialog closes with Cancel.
                backgroundWorker.RunWorkerAsync(Argument);
                timer.Enabled = true;
            }
            catch (Exception exception)
            {
                error = exception;
                DialogResult = DialogResult.Cancel;
            }
        }

        // --- イベント ---

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                timer.Enabled = false;

                error = e.Error;
                cancelled = e.Cancelled;
                // Result is read only on success, because reading e.Result after an error or
                // cancellation throws; in those cases it is set to null instead.
                if (error == null && !cancelled)
                {
                    result = e.Result;
                }
                else
                {
                    result = null;
                }
                // OK is set in every outcome, including error and cancellation, so callers check
                // Cancelled and Error. The worker is no longer busy here, so FormClosing lets the
                // close go through.
                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = DialogResult.Cancel;
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // progressBar の値を変更
                if (e.ProgressPercentage > progressBar.Maximum)
                {
                    progressBar.Value = progressBar.Maximum;
                }
                else if (e.ProgressPercentage < progressBar.Minimum)
                {
                    progressBar.Value = progressBar.Minimum;
                }
                else
                {
                    progressBar.Value = e.ProgressPercentage;
                }

                // userStateが指定されている場合は label2 を更新
                int[] values = e.UserState as int[];
                // Any other UserState, or an array not exactly three long, leaves the labels and
                // the countdown unchanged.
                if (values != null && values.Length == 3)
                {
                    int count = values[0];
                    int total = values[1];
                    remainTime = values[2];
                    // 残り時間が0になって止めたタイマーを、新しい残り時間で動かし直す
                    timer.Enabled = true;

                    // Example: {3, 10, 45} shows item 3 of 10 and restarts the countdown from 45
                    // seconds.
                    message2Label.Text = string.Format("{0} 件目 / {1} 件中 を処理中．．．", count, total);
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = DialogResult.Cancel;
            }
        }

        private void UI24_ProgressPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // 実施中なら，実施を中断する．
                if (backgroundWorker.IsBusy)
                {
                    backgroundWorker.CancelAsync();
                    e.Cancel = true;
                }
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                DialogResult = DialogResult.Cancel;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The count is lowered before it is shown, so a reported 90 appears as 1 min 29 s
                // on the next tick. Negative counts show nothing, and at 0 the timer stops after
                // showing 0 s.
                remainTime--;
                int count = remainTime;
                if (count < 0)
                {
                    return ;
                }
                else if (count == 0)
                {
                    timer.Enabled = false;
                }

                // Minutes are left out under 60 seconds: 59 shows only seconds, while 125 shows 2
                // min 5 s.
                int min = count / 60;
                int sec = count % 60;
                string timeStr = "残り ";
                if (min > 0)
                {
                    timeStr += min.ToString() + " 分 ";
                }
                timeStr += sec.ToString() + " 秒";

                message3Label.Text = timeStr;
            }
            catch (Exception)
            {
                // The timer is stopped first so that a repeating failure does not show the error
                // on every tick.
                timer.Enabled = false;
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // [Escape] は処理取消
                if (msg.Msg == WindowsConstants.WM_KEYDOWN && keyData == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                    return true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {
                UI02_MessagePopup.ShowMEXX_UnknownError(this);
                return false;
            }
        }
    }
}
