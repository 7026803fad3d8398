/*
 * Answers modal dialogs raised while test code runs on one shared UI thread. Answers are queued in
 * advance, each as a name, a predicate on the form and an action. Run snapshots the open forms and
 * starts a 50 ms WinForms timer whose Tick picks a new modal form and posts Respond to it; Respond
 * checks the head of the queue, dequeues it and applies its result. Problems seen on the timer are
 * collected and thrown by Run after the action returns, together with answers never used. These
 * problems are an unexpected dialog, an answer that throws, or a dialog left open past Timeout.
 * Mono's private dialog types and fields are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit.Sdk;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// 関数が表示するモーダルダイアログへ、あらかじめ積んだ応答を順に返します。
    /// 予期しないダイアログ、応答後に閉じないままのタイムアウト、使われずに残った応答は、
    /// ダイアログを閉じたうえで <see cref="Run"/> の例外としてテストを失敗させます。
    /// </summary>
    /// <remarks>
    /// Mono の WinForms では MessageBox も共通ダイアログもマネージドのフォームなので、
    /// UI スレッドのタイマー（ShowDialog の入れ子のループでも動く）から <see cref="Application.OpenForms"/> を見て応答します。
    /// WinForms を使うテストは、本体をすべて <see cref="OnUiThread"/> の中で実行してください。
    /// </remarks>
    public sealed class DialogDriver
    {
        /// <summary>
        /// Instance, non-public flags, used for every reflected Mono field and method below.
        /// </summary>
        private const BindingFlags Internal = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// Message boxes are recognised by comparing against this exact nested type.
        /// </summary>
        private static readonly Type MessageBoxFormType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        /// <summary>
        /// Common dialogs are hosted in this nested form, which holds the dialog object in its
        /// owner field.
        /// </summary>
        private static readonly Type DialogFormType = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
        /// <summary>
        /// Created once by OnUiThread. Its handle ties bodies to the shared UI thread and is the
        /// target they are posted to.
        /// </summary>
        private static Control uiThreadControl;
        /// <summary>
        /// First in, first out: the head must match the next dialog to appear, so answers are
        /// queued in the expected order.
        /// </summary>
        private readonly Queue<(string Name, Func<Form, bool> Accepts, Func<Form, DialogResult> Act)> answers = new Queue<(string, Func<Form, bool>, Func<Form, DialogResult>)>();
        /// <summary>
        /// Forms already given a Respond call, so a dialog slow to close is not answered again by
        /// later ticks.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// Once any failure is recorded, Respond treats every later dialog as unexpected and
        /// cancels it instead of using further answers.
        /// </summary>
        private readonly List<string> failures = new List<string>();
        /// <summary>
        /// Reset when Run starts and whenever a dialog is answered or timed out. Tick measures
        /// Timeout from it.
        /// </summary>
        private DateTime lastProgress;

        /// <summary>
        /// 応答したダイアログが閉じるまで待つ時間（既定 10 秒）
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>
        /// <see cref="AnswerMessage"/> で応答したメッセージボックスの本文（表示順）
        /// </summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>
        /// 次のダイアログが <typeparamref name="T"/> ならば <paramref name="answer"/> を呼び、その戻り値で閉じます。
        /// DialogResult.None を返すと閉じません（ボタンの PerformClick で閉じる場合や、UI24 のように自分で閉じる場合）。
        /// </summary>
        public void Answer<T>(Func<T, DialogResult> answer) where T : Form
            => this.answers.Enqueue((typeof(T).Name, f => f is T, f => answer((T)f)));

        /// <summary>
        /// 次のダイアログがメッセージボックスならば本文を <see cref="Messages"/> に記録し、<paramref name="result"/> で閉じます。
        /// </summary>
        public void AnswerMessage(DialogResult result)
        {
            this.answers.Enqueue(("MessageBox", f => f.GetType() == MessageBoxFormType, f =>
            {
                // The text comes from Mono's private field, and Messages keeps the order in which
                // boxes were answered.
                this.Messages.Add((string)MessageBoxFormType.GetField("msgbox_text", Internal).GetValue(f));
                return result;
            }));
        }

        /// <summary>
        /// 次のダイアログが FolderBrowserDialog ならば <paramref name="path"/> を選んで OK します（null ならキャンセル）。
        /// </summary>
        public void AnswerFolder(string path)
        {
            this.answers.Enqueue(("FolderBrowserDialog", f => CommonDialogOf(f) is FolderBrowserDialog, f =>
            {
                if (path == null) return DialogResult.Cancel;
                // Writing the private field sets the path the dialog reports after OK.
                typeof(FolderBrowserDialog).GetField("selectedPath", Internal).SetValue(CommonDialogOf(f), path);
                return DialogResult.OK;
            }));
        }

        /// <summary>
        /// 次のダイアログが OpenFileDialog / SaveFileDialog ならばファイル名欄に <paramref name="path"/> を入れて開く/保存を押します（null ならキャンセル）。
        /// 上書き確認など Mono が続けて出すメッセージボックスへの応答も積んでください。
        /// </summary>
        public void AnswerFile(string path)
        {
            this.answers.Enqueue(("FileDialog", f => CommonDialogOf(f) is FileDialog, f =>
            {
                if (path == null) return DialogResult.Cancel;
                FileDialog dialog = (FileDialog)CommonDialogOf(f);
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", Internal).GetValue(dialog)).Text = path;
                // Calls the dialog's own open/save handler, which decides whether the dialog
                // closes, so the answer returns None.
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Internal).Invoke(dialog, new object[] { null, EventArgs.Empty });
                return DialogResult.None;
            }));
        }

        /// <summary>
        /// 現在のスレッド（UI スレッド）で <paramref name="action"/> を実行し、現れるダイアログに応答します。
        /// </summary>
        public void Run(Action action)
        {
            // Forms already open, such as the main form, are never treated as dialogs of this run.
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            this.lastProgress = DateTime.Now;
            // Disposing the timer when the block ends stops it from answering dialogs after this
            // run.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => this.Tick(before);
                timer.Start();
                // When failures exist, the action's exception is wrapped with them, since a
                // cancelled dialog can make the action fail. Otherwise it propagates unchanged.
                try { action(); }
                catch (Exception ex) when (this.failures.Count > 0) { throw new XunitException(string.Join(Environment.NewLine, this.failures), ex); }
            }
            // 進捗ポップアップ (UI24) はタイマーが気付く前に自分で閉じることがあるので、現れなくてもよい
            this.failures.AddRange(this.answers.Where(a => a.Name != "UI24_ProgressPopup").Select(a => "現れなかったダイアログ: " + a.Name));
            if (this.failures.Count > 0) throw new XunitException(string.Join(Environment.NewLine, this.failures));
        }

        /// <summary>
        /// 全テストで共有する UI スレッド（STA、メッセージループあり）で <paramref name="body"/> を実行し、その例外を投げ直します。
        /// </summary>
        public static void OnUiThread(Action body)
        {
            // The thread is created on first use and reused by every later call.
            if (uiThreadControl == null)
            {
                // The caller waits until the control and the context redirect are in place before
                // posting to the thread.
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread thread = new Thread(() =>
                {
                    uiThreadControl = new Control();
                    uiThreadControl.CreateControl();
                    // Mono は BackgroundWorker の完了通知などを最初に WinForms を使ったスレッドへ送るので、このスレッドへ向け直す
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, uiThreadControl);
                    ready.Set();
                    // Application.Run with no form keeps the message loop alive. IsBackground
                    // still lets the process exit.
                    Application.Run();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
            }
            ExceptionDispatchInfo error = null;
            // The body runs on the UI thread, and its exception is captured there to be rethrown
            // on the test thread with its original stack.
            IAsyncResult call = uiThreadControl.BeginInvoke((Action)(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            }));
            // After a timeout the body still occupies the shared thread, which is why later UI
            // tests cannot run.
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(2))) throw new XunitException("UI スレッドの処理が 2 分以内に終わりませんでした（以後の UI テストも動きません）");
            error?.Throw();
        }

        private void Tick(HashSet<Form> before)
        {
            // Only new, visible, modal forms count, and LastOrDefault takes the latest listed one
            // not yet handled.
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !before.Contains(f)).ToList();
            Form form = open.LastOrDefault(f => !this.handled.Contains(f));
            if (form != null)
            {
                // 同じフォームが再び表示されたときにも応答できるよう、閉じたら応答済みから外す
                this.handled.Add(form);
                EventHandler hidden = null;
                // The handler removes itself on the first visibility change, which is when the
                // dialog hides on closing.
                hidden = (s, e) => { this.handled.Remove(form); form.VisibleChanged -= hidden; };
                form.VisibleChanged += hidden;
                this.lastProgress = DateTime.Now;
                // Respond is posted rather than called, so it runs from the dialog's message loop
                // after this Tick returns.
                form.BeginInvoke((Action)(() => this.Respond(form)));
            }
            else if (open.Count > 0 && DateTime.Now - this.lastProgress > this.Timeout)
            {
                // This fires only while dialogs stay open with no answer given. They are
                // cancelled, and lastProgress is reset so one hang is reported once per Timeout.
                this.failures.Add("タイムアウト: 閉じないダイアログ " + string.Join(", ", open.Select(Describe)));
                this.lastProgress = DateTime.Now;
                open.ForEach(f => f.DialogResult = DialogResult.Cancel);
            }
        }

        private void Respond(Form form)
        {
            // The form may have closed between posting and running.
            if (form.IsDisposed || !form.Visible) return;
            // Cancel is the default, so an unexpected dialog or a throwing answer still closes the
            // form.
            DialogResult result = DialogResult.Cancel;
            // Unmatched UI24 answers at the head are dropped, but never the last one. Example:
            // with queue [UI24, MessageBox] and a message box shown, UI24 is dequeued and the
            // message box answer applies.
            while (this.answers.Count > 1 && this.answers.Peek().Name == "UI24_ProgressPopup" && !this.answers.Peek().Accepts(form))
            {
                this.answers.Dequeue();
            }
            if (this.failures.Count > 0 || this.answers.Count == 0 || !this.answers.Peek().Accepts(form))
            {
                this.failures.Add("予期しないダイアログ: " + Describe(form) + (this.answers.Count > 0 ? "（期待: " + this.answers.Peek().Name + "）" : ""));
            }
            else
            {
                var next = this.answers.Dequeue();
                try { result = next.Act(form); }
                catch (Exception ex) { this.failures.Add(next.Name + " への応答で例外: " + ex); }
            }
            // An answer returning None leaves closing to the dialog itself.
            if (result != DialogResult.None && !form.IsDisposed && form.Visible) form.DialogResult = result;
        }

        /// <summary>
        /// Returns null for any other form, so the folder and file predicates are false for it.
        /// </summary>
        private static CommonDialog CommonDialogOf(Form form)
            => form.GetType() == DialogFormType ? (CommonDialog)DialogFormType.GetField("owner", Internal).GetValue(form) : null;

        /// <summary>
        /// Builds the name used in failure texts. Message boxes show their text, common dialogs
        /// their wrapped type, and other forms their type and caption.
        /// </summary>
        private static string Describe(Form form)
            => form.GetType() == MessageBoxFormType ? "MessageBox「" + MessageBoxFormType.GetField("msgbox_text", Internal).GetValue(form) + "」"
                : form.GetType() == DialogFormType ? CommonDialogOf(form).GetType().Name
                : form.GetType().Name + "「" + form.Text + "」";
    }
}
