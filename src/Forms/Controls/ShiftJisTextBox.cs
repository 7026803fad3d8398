/*
 * A Windows Forms text box that filters typed and pasted input by a selectable character class and
 * limits the text to a byte count measured in Shift_JIS. WndProc intercepts WM_CHAR and WM_PASTE
 * and drops keys or clipboard text that fail the regex from GetRegexPattern. Otherwise OnChar or
 * OnPaste insert the text themselves through SelectedText, after ConvertToPitrecText filtering and
 * a byte-budget check. AcceptKeys also drives ImeMode, and OnEnter and OnImeModeChanged keep it in
 * step with the shared GlobalArea.ImeMode while the owning form is active.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LansaNo.AldaVik.Function.Common;

namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// ShiftJisエンコードした場合の最大文字数をもとに入力文字数を制限するテキストボックスのクラスです。
    /// </summary>
    public class ShiftJisTextBox : TextBox
    {
        /// <summary>
        /// 半角数値の制限用の正規表現パターンです。
        /// </summary>
        private const string patternNumberOnly = @"^[0-9]+$";

        /// <summary>
        /// 半角英数値の制限用の正規表現パターンです。
        /// </summary>
        private const string patternNumberAndAlphabet = @"^[0-9a-zA-Z]+$";

        /// <summary>
        /// Container that owns toolTip, so Dispose releases the tooltip through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Used only by ConvertToPitrecText, to tell the user that characters were removed.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// ShiftJisエンコーディングです。
        /// </summary>
        private Encoding encoding;

        /// <summary>
        /// シフトJISエンコーディングで入力できる最大文字数です。
        /// </summary>
        private int shiftJisMaxLength;

        /// <summary>
        /// 入力を許可するキーの種類です。
        /// </summary>
        private AcceptKeys acceptKeys;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed children such as toolTip are released only on an explicit Dispose, not on a
            // call with disposing false.
            if (disposing && components != null)
            {
                components.Dispose(); 
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 必要なコード
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ShiftJisTextBox
            // 
            this.ResumeLayout(false);

        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ShiftJisTextBox()
        {
            this.InitializeComponent();

            // shiftJisMaxLength starts at 0, so this assignment passes the setter's change check
            // and sets MaxLength to 65535 * 2 + 1 = 131071 characters.
            this.ShiftJisMaxLength = UInt16.MaxValue;   // 65535
            // Through the AcceptKeys setter this also sets ImeMode to Disable.
            this.AcceptKeys = AcceptKeys.NumberOnly;

            // ShiftJisエンコーディングを取得
            this.encoding = Encoding.GetEncoding(
                "Shift_JIS",
                new EncoderReplacementFallback(""), // "?"で変換するのを"?"なしで変換する
                new DecoderReplacementFallback(""));// "?"で変換するのを"?"なしで変換する
        }

        #region プロパティ

        /// <summary>
        /// テキストボックスに入力できる最大文字数を取得または設定します。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override int MaxLength
        {
            // Hidden from the designer and IntelliSense because the value is derived from
            // ShiftJisMaxLength; a value set here directly is overwritten on the next
            // ShiftJisMaxLength change.
            get { return base.MaxLength; }
            set { base.MaxLength = value; }
        }

        /// <summary>
        /// ShiftJISエンコーディングで入力できる最大文字数を取得または設定します。
        /// </summary>
        [
        DefaultValue(65535),
        Category("動作"),
        Description("ShiftJISエンコーディングで入力できる最大文字数を指定します。"),
        ]
        public virtual int ShiftJisMaxLength
        {
            get { return this.shiftJisMaxLength; }
            set
            {
                // Assigning the current value again leaves MaxLength untouched.
                if (this.shiftJisMaxLength != value)
                {
                    this.shiftJisMaxLength = value;
                    // The character limit is twice the byte limit plus one, e.g. 10 bytes gives
                    // MaxLength 21; the exact byte limit is enforced in OnChar, OnPaste and after
                    // base.WndProc.
                    this.MaxLength = value * 2 + 1;
                }
            }
        }

        /// <summary>
        /// 入力を許可するキーの種類を取得または設定します。
        /// </summary>
        [
        Category("動作"),
        Description("入力を許可するキーの種類です。"),
        DefaultValue(AcceptKeys.NumberOnly),
        ]
        public virtual AcceptKeys AcceptKeys
        {
            get { return this.acceptKeys; }
            set
            {
                this.acceptKeys = value;

                // 値に応じてImeModeを設定する
                switch (value)
                {
                    // Free-text modes let the IME follow the shared GlobalArea.ImeMode, while the
                    // number and alphanumeric modes turn the IME off.
                    case AcceptKeys.Pitrec:
                    case AcceptKeys.PitrecKana:
                    case AcceptKeys.FileName:
                        this.ImeMode = GlobalArea.ImeMode;
                        break;
                    default:
                        this.ImeMode = ImeMode.Disable;
                        break;
                }
            }
        }

        /// <summary>
        /// 標準のImeMode設定を無効化します。
        /// </summary>
        [DefaultValue(ImeMode.Disable)]
        [Browsable(false)]
        public new ImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                // When the value changes, the base setter raises OnImeModeChanged, which may
                // publish it to GlobalArea.ImeMode.
                base.ImeMode = value;
            }
        }
        #endregion

        #region イベント

        /// <summary>
        /// ウィンドウ メッセージを処理します。
        /// </summary>
        /// <param name="m">処理する Windows メッセージ。</param>
        protected override void WndProc(ref Message m)
        {
            // oldText stays null unless an editable WM_CHAR or WM_PASTE arrives; it holds the
            // rollback state and also flags that the byte check after base.WndProc should run.
            string oldText = null;
            int selectionStart = 0;
            int selectionLength = 0;

            switch (m.Msg)
            {
                // 文字列入力
                case 0x102: // WM_CHAR
                    #region "入力された文字が文字種と一致したらキー入力イベントを発生させる"

                    // Read-only boxes skip all filtering and go straight to base.WndProc.
                    if (!this.ReadOnly)
                    {
                        oldText = this.Text;
                        selectionStart = this.SelectionStart;
                        selectionLength = this.SelectionLength;

                        // 押されたキーが入力を許可するキーかチェック
                        char keyChar = (char)m.WParam.ToInt32();

                        // "ファイル名入力制限"、"入力文字制限(ﾋﾟﾄﾚｯｸ)"、"入力文字制限(ﾋﾟﾄﾚｯｸ)(仮想？)"以外のやつで、入力制限にマッチしない文字入力時は
                        // FormにKeyDownイベントを通知しない
                        if ((this.AcceptKeys != AcceptKeys.Pitrec
                            && this.AcceptKeys != AcceptKeys.PitrecKana
                            && this.IsAcceptKey(keyChar) == false))
                        {
                            // Pitrec modes skip the regex because ConvertToPitrecText filters them
                            // character by character later; in other modes a rejected key never
                            // reaches base.WndProc, so it is not inserted.
                            return;
                        }

                        // OnChar inserts the text itself and, in this class, marks every printable
                        // key as handled, so the return below keeps the base control from
                        // inserting the character a second time.
                        KeyPressEventArgs e = new KeyPressEventArgs((char)m.WParam.ToInt32());
                        this.OnChar(e);

                        if (e.Handled == true)
                        {
                            return;
                        }
                    }

                    #endregion
                    // Reached for read-only boxes and for control characters that OnChar leaves
                    // unhandled, such as backspace; base.WndProc then applies them and the byte
                    // check below can undo the result.
                    break;

                // クリップボードからの文字列入力
                case 0x302: // WM_PASTE
                    #region "クリップボードから入力された文字が文字種と一致したら文字列入力イベントを発生させる"

                    if (!this.ReadOnly)
                    {
                        oldText = this.Text;
                        selectionStart = this.SelectionStart;
                        selectionLength = this.SelectionLength;

                        // クリップボードに入っている文字列がチェック
                        if ((this.AcceptKeys != AcceptKeys.Pitrec
                            && this.AcceptKeys != AcceptKeys.PitrecKana
                            && this.IsAcceptText() == false))
                        {
                            // 入力を受け付け無いように、falseでreturnして動作させない
                            return;
                        }

                        // OnPaste reads and inserts the clipboard text itself, and the return
                        // keeps base.WndProc from pasting it again; OnPaste trims to the byte
                        // budget instead of relying on the check below.
                        this.OnPaste(new EventArgs());

                        return;
                    }

                    #endregion
                    break;
            }

            base.WndProc(ref m);

            // 入力後にバイト数をチェックして、オーバーした文字はしない
            if (oldText != null)
            {
                string newText = this.Text;
                int byteCount = this.encoding.GetByteCount(newText);
                // The text is rolled back only when it exceeds the limit and did not get shorter,
                // so edits that shrink an over-long text are kept. Example: with limit 4, "ab"
                // growing to "abアイ" (6 bytes) is restored with its selection and caret.
                if (byteCount > this.ShiftJisMaxLength && oldText.Length <= newText.Length)
                {
                    this.Text = oldText;
                    this.SelectionStart = selectionStart;
                    this.SelectionLength = selectionLength;
                    this.ScrollToCaret();
                }
            }
        }

        #region 独自定義のイベント


        /// <summary>
        /// Char イベントを発生させます。
        /// </summary>
        /// <param name="e">KeyPressEventArgs  イベント データを格納している KeyPressEventArgs 。</param>
        protected virtual void OnChar(KeyPressEventArgs e)
        {
            // Controlキーとか入力されても何もしない。
            // Deleteは入力文字としてOKなので処理を行う
            if (char.IsControl(e.KeyChar) == true
                && e.KeyChar != (char)127)
            {
                // Handled stays false for these, so WndProc hands them to base.WndProc; DEL (127)
                // goes on to be inserted like text.
                return;
            }

            String keyString = e.KeyChar.ToString();
            // 以前にカタカナがはいっていたら濁点半濁点なはず
            if (keyString == "ﾞ")
            {
                // テキストに文字が入力されているかのチェック
                if (SelectionStart > 0 && Text.Length > SelectionStart - 1)
                {
                    // A half-width voiced mark typed after a full-width katakana from this list is
                    // merged with it. The half-width form at the same index is prefixed, e.g.
                    // "ｶﾞ", and the selection is widened one character back so the pair replaces
                    // カ. The bounds check keeps Text[SelectionStart - 1] valid.
                    int dakuten = "ウカキクケコサシスセソタチツテトハヒフヘホ".IndexOf(Text[SelectionStart - 1]);
                    if (dakuten >= 0)
                    {
                        keyString = "ｳｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾊﾋﾌﾍﾎ"[dakuten] + keyString;
                        SelectionStart--;
                        SelectionLength++;
                    }
                }
            }
            else if (keyString == "ﾟ")
            {
                // テキストに文字が入力されているかのチェック
                if (SelectionStart > 0 && Text.Length > SelectionStart - 1)
                {
                    // Same merge for the semi-voiced mark, limited to the ハ row.
                    int dakuten = "ハヒフヘホ".IndexOf(Text[SelectionStart - 1]);
                    if (dakuten >= 0)
                    {
                        keyString = "ﾊﾋﾌﾍﾎ"[dakuten] + keyString;
                        SelectionStart--;
                        SelectionLength++;
                    }
                }
            }

            // In Pitrec modes this can change or drop characters; in other modes it returns the
            // text unchanged.
            keyString = ConvertToPitrecText(keyString);

            // 入力した文字があの場合のみ文字列入力
            if (keyString.Length > 0)
            {
                // New total = current bytes + inserted bytes - bytes of the replaced selection.
                // Example: limit 5, text "ab" (2), key "ア" (2), no selection gives 4, so it is
                // inserted; a further "ア" would give 6 and is dropped. A dropped key is still
                // marked handled and so consumed.
                int textByteCount = encoding.GetByteCount(this.Text);
                int keyByteCount = encoding.GetByteCount(keyString);
                int selectedByteCount = encoding.GetByteCount(this.SelectedText);
                int newByteCount = textByteCount + keyByteCount - selectedByteCount;
                if (newByteCount <= this.ShiftJisMaxLength)
                {
                    // Replaces the selection and leaves the caret after the inserted text.
                    this.SelectedText = keyString;
                }
            }

            // 処理は行いましたよフラグをたてる
            e.Handled = true;
        }

        /// <summary>
        /// Paste イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs 。</param>
        protected virtual void OnPaste(EventArgs e)
        {
            // Reads UnicodeText, although IsAcceptText checked the Text format; with no data
            // nothing is pasted, because WndProc has already skipped base.WndProc.
            object obj = Clipboard.GetDataObject().GetData(DataFormats.UnicodeText);
            if (obj == null)
            {
                return;
            }

            string keyString = obj.ToString();

            // In Pitrec modes the text is converted before its bytes are counted.
            keyString = ConvertToPitrecText(keyString);

            // 入力した文字があの場合のみ文字列入力
            if (keyString.Length > 0)
            {
                int textByteCount = encoding.GetByteCount(this.Text);
                int keyByteCount = encoding.GetByteCount(keyString);
                int selectedByteCount = encoding.GetByteCount(this.SelectedText);
                // The budget left once the selection's bytes are freed. Example: limit 10 and text
                // of 8 bytes with 2 selected gives 4 free.
                int freeByteCount = this.ShiftJisMaxLength - (textByteCount - selectedByteCount);

                // With zero or negative room the paste is dropped entirely and the selection is
                // kept.
                if (freeByteCount <= 0)
                {
                    return;
                }

                // Characters are removed from the end until the rest fits; an empty string counts
                // 0 bytes, so the loop ends while freeByteCount is positive. Example: 4 free and
                // "アイウ" (6 bytes) leaves "アイ" (4).
                while (freeByteCount < keyByteCount)
                {
                    // 最後の文字を消す
                    keyString = keyString.Substring(0, keyString.Length - 1);
                    keyByteCount = encoding.GetByteCount(keyString);
                }

                // 文字入力
                this.SelectedText = keyString;
            }
        }

        /// <summary>
        /// 入力文字検査用の為の正規表現のパターンを取得する
        /// </summary>
        /// <param name="keys">正規表現のパターンを取得するキーの種類</param>
        /// <returns>入力文字検査用の為の正規表現のパターン</returns>
        private string GetRegexPattern(AcceptKeys keys)
        {
            // Modes that have no case below get string.Empty.
            string r_str = string.Empty;

            switch (keys)
            {
                case AcceptKeys.NumberOnly:
                    r_str = patternNumberOnly;
                    break;

                case AcceptKeys.NumberAndAlphabet:
                    r_str = patternNumberAndAlphabet;
                    break;

                case AcceptKeys.FileName:
                    // Builds a negated class of the platform's invalid file-name characters,
                    // anchored to the whole input, so the input passes only if it contains none of
                    // them; e.g. "a/b" fails.
                    char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();

                    StringBuilder sb = new StringBuilder();
                    sb.Append("^[^");
                    foreach (char ch in invalidFileNameChars)
                    {
                        // '-', '[', '\\' and ']' have meaning inside a character class and are
                        // escaped; all other characters are added literally.
                        switch (ch)
                        {
                            case '-':
                            case '[':
                            case '\\':
                            case ']':
                                sb.Append('\\');
                                sb.Append(ch);
                                break;
                            default:
                                sb.Append(ch);
                                break;
                        }
                    }
                    sb.Append("]+$");

                    r_str = sb.ToString();
                    break;
            }

            return r_str;
        }

        /// <summary>
        /// 入力されたキーが許可するキーかチェックを行う。
        /// </summary>
        /// <param name="keyChar">KeyPressイベントで取得されたキー情報</param>
        /// <returns>許可するキーの場合はtrue、許可されないキーの場合はfalse</returns>
        private bool IsAcceptKey(char keyChar)
        {
            // 入力制限の基準にしないキーだったら、入力制限のチェックをしない
            if (!((Char.IsControl(keyChar) == true) || (keyChar == 0x7F)))
            {
                // 指定された種類の制御文字を使って入力確認
                string regex = this.GetRegexPattern(this.acceptKeys);
                // Each typed character is tested on its own against the mode's whole-string
                // pattern; control characters and DEL skip the test and are accepted, leaving them
                // to OnChar.
                if (Regex.IsMatch(keyChar.ToString(), regex) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// クリップボードから入力されたキーが許可するテキストかチェックを行う。
        /// </summary>
        /// <returns>許可する場合はtrue、許可できないの場合はfalse</returns>
        private bool IsAcceptText()
        {
            string regex = this.GetRegexPattern(this.acceptKeys);

            // The whole clipboard text must match the pattern; a clipboard without the Text format
            // counts as accepted.
            object clipText = Clipboard.GetDataObject().GetData(DataFormats.Text);
            if (clipText != null)
            {
                // 文字列を受け取って、貼り付けできるか確認する
                if (Regex.IsMatch(clipText.ToString(), regex) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 動作状態に応じて文字変換
        /// </summary>
        /// <param name="src">変換元文字列</param>
        /// <returns>変換済文字列</returns>
        private string ConvertToPitrecText(String src)
        {
            string r_str = src;

            if (this.AcceptKeys == AcceptKeys.Pitrec || this.AcceptKeys == AcceptKeys.PitrecKana)
            {
                // 入力されたものを全角に変換
                r_str = LansaNo.AldaVik.Function.Common.StringUtility.ConvertToFullWidth(r_str);
                // Length is taken after width conversion, so only characters removed by the
                // filters below trigger the tooltip.
                int originalStringLegth = r_str.Length;

                StringBuilder sb = new StringBuilder();
                foreach (char c in r_str)
                {
                    // PITRECの入力制限をかける
                    if (StringUtility.IsAcceptChar(c))
                    {
                        // Characters that fail StringUtility.IsAcceptChar are left out here; the
                        // tooltip below reports the loss.
                        sb.Append(c);
                    }
                }
                r_str = sb.ToString();

                // 入力文字制限(ﾋﾟﾄﾚｯｸ)仮想である場合、カナ文字変換し、直音の小文字を大文字にして入力制限にマッチしない文字を消す
                if (this.AcceptKeys == AcceptKeys.PitrecKana)
                {
                    // カナ文字変換
                    r_str = LansaNo.AldaVik.Function.Common.StringUtility.ConvertToKatakana(r_str);

                    // 直音の小文字を大文字にして入力制限にマッチしない文字を消す
                    r_str = LansaNo.AldaVik.Function.Common.StringUtility.ConvertToKanaAcceptCharOnly(r_str);
                }

                // 入力できない文字を消去した場合、その旨を示すツールチップを出す
                if (r_str.Length < originalStringLegth)
                {
                    // Shown just below the control (y = Height) for 2000 ms.
                    this.toolTip.Show(
                    "入力できない文字を消去しました。",
                    this, 5, this.Height, 2000);
                }
            }

            return r_str;
        }
        #endregion

        #region "継承関連"

        /// <summary>
        /// "ImeModeChanged"イベントを発生させます。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnImeModeChanged(EventArgs e)
        {
            // For free-text modes, an IME change made while the owning form is active is published
            // to GlobalArea.ImeMode, which is shared by all such boxes; a change while the form is
            // inactive is reverted to the shared value.
            base.OnImeModeChanged(e);

            // "数字"、"数字英数"以外
            if (this.AcceptKeys != AcceptKeys.NumberOnly && this.AcceptKeys != AcceptKeys.NumberAndAlphabet)
            {
                // 状態一致条件用コントロールの親Form
                Form parentForm = null;

                // 状態一致条件カラムの場合
                if (this is IDataGridViewEditingControl)
                {
                    // A DataGridView editing control is looked up through its grid's form; the
                    // lookup is skipped while EditingControlDataGridView is null.
                    IDataGridViewEditingControl dgvItem = this as IDataGridViewEditingControl;
                    if (dgvItem.EditingControlDataGridView != null)
                    {
                        // 親Formを探す
                        parentForm = dgvItem.EditingControlDataGridView.FindForm();
                    }
                }
                else
                {
                    // 親Formを探す
                    parentForm = this.FindForm();
                }

                if (parentForm != null && parentForm == Form.ActiveForm)
                {
                    // 日本語入力モードの場合
                    GlobalArea.ImeMode = this.ImeMode;
                }
                // 条件一致用コントロールの親Formがアクティブではない場合
                else
                {
                    // This assignment raises this method again; the second pass finds the values
                    // equal and stops.
                    if (this.ImeMode != GlobalArea.ImeMode)
                    {
                        // 親Formがアクティブではないときに期待されるImeModeに戻す
                        this.ImeMode = GlobalArea.ImeMode;
                    }
                }
            }
        }


        /// <summary>
        /// "Enter"イベントを発生させます。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // "数字"、"数字英数"以外
            if (this.AcceptKeys != AcceptKeys.NumberOnly && this.AcceptKeys != AcceptKeys.NumberAndAlphabet)
            {
                // 状態一致条件用コントロールの親Form
                Form parentForm = null;

                // 状態一致条件カラムの場合
                if (this is IDataGridViewEditingControl)
                {
                    IDataGridViewEditingControl dgvItem = this as IDataGridViewEditingControl;
                    if (dgvItem.EditingControlDataGridView != null)
                    {
                        // 親Formを探す
                        parentForm = dgvItem.EditingControlDataGridView.FindForm();
                    }
                }
                else
                {
                    // 親Formを探す
                    parentForm = this.FindForm();
                }

                // Entering a free-text box on the active form restores the shared IME mode, so the
                // last IME choice carries over between such boxes; the resulting ImeModeChanged
                // writes the same value back.
                if (parentForm != null && parentForm == Form.ActiveForm)
                {
                    // アクティブ状態同士の場合、日本語入力モードをImeModeに設定する
                    this.ImeMode = GlobalArea.ImeMode;
                }
            }
        }

        #endregion


        #endregion
    }
}
