/*
 * Validates and normalises Japanese text input and formats recent-file menu titles. Character
 * checks run in two ways: one encodes each character as Shift_JIS and accepts only two-byte codes
 * inside three numeric ranges, the other looks the character up in a fixed set of characters
 * allowed in kana fields. The converters map half-width characters to full-width ones, joining a
 * half-width kana with a following voiced or semi-voiced mark, and hiragana to katakana;
 * characters with no entry pass through unchanged. All methods are static and use a private
 * instance created once at type initialisation that holds the two lookup tables and the encoding.
 * Null handling differs: the Convert methods return null, the Replace methods return null or empty
 * input as is, and the IsAccept methods need non-null text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LansaNo.AldaVik.Function.Common
{
    /// <summary>
    /// 文字列操作に便利な機能を提供するユーティリティクラス
    /// </summary>
    public class StringUtility
    {
        /// <summary>全角カタカナを入力することのできる文字群</summary>
        private const string KanaItemAcceptChars =
            "\u3000１２３４５６７８９０ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚⅠⅡⅢⅣⅤ" +
            "アイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨーラリルレロワヲンァィゥェォッャュョヮガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポヴ、。．，＠！？”‘｀：；（）－＋＊／％＝＆＃＜＞～＼｛｝［］｜・＾＿￥＄〒○『』【】㏍℡㈱㈲㈹";

        /// <summary>シングルトンインスタンス</summary>
        private static StringUtility Instance = new StringUtility();

        /// <summary>
        /// 半角文字を全角文字へ変換するための変換テーブル
        /// </summary>
        private Dictionary<string, string> fullWidthConvertMap;

        /// <summary>
        /// ひらがなをカタカナへ変換するための変換テーブル
        /// </summary>
        private Dictionary<string, string> katakanaConvertMap;

        /// <summary>入力文字列に含まれる不正な文字の判定に使用するエンコーディング</summary>
        private Encoding encoding;

        /// <summary>コンストラクタ</summary>
        private StringUtility()
        {
            // 半角文字を全角文字へ変換するための変換テーブルを作成する。
            fullWidthConvertMap = MakeFullWidthConvertMap();

            // ひらなをカタカナへ変換するための変換テーブルを作成する。
            katakanaConvertMap = MakeKatakanaConvertMap();

            // 入力文字列に含まれる不正な文字の判定に使用するエンコーディングを作成する。
            encoding = Encoding.GetEncoding(
                    "Shift_JIS",
                    new EncoderReplacementFallback(string.Empty),
                    new DecoderReplacementFallback(string.Empty));
        }

        /// <summary>
        /// この文字が取り扱い可能な文字か判定する。
        /// 【判定基準】
        ///     Shift_JISで2バイトにならないものはNG。
        ///     2バイトの場合は許可された文字コードの範囲内か判定する。
        /// </summary>
        /// <param name="c">判定する文字</param>
        /// <returns>判定結果(取扱可能：true、取扱不可能：false)</returns>
        public static bool IsAcceptChar(Char c)
        {
            // The encoding is built with replacement fallbacks, so a character Shift_JIS cannot
            // encode does not throw here and simply fails the two-byte check below.
            byte[] bytes = Instance.encoding.GetBytes(new char[] { c });
            // Anything not encoded as exactly two bytes is rejected, which includes every
            // single-byte character such as ASCII letters and digits.
            if (bytes.Length != 2)
            {
                return false;
            }
            else
            {
                // The two bytes are combined high byte first into one integer; for example bytes
                // 130 and 160 give 130 × 256 + 160 = 33440.
                int value = (bytes[0] * 256 + (int)bytes[1]);
                // All three ranges are inclusive at both ends; a code falling in a gap between
                // them, or above the last range, is rejected. 33440 from the example lies in the
                // first range and is accepted.
                if ((33088 <= value && value <= 34716)
                 || (34975 <= value && value <= 39026)
                 || (39071 <= value && value <= 60068))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// この文字が取り扱い可能な文字で構成される文字列か判定する。
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>判定結果(取扱可能：true、取扱不可能：false)</returns>
        public static bool IsAcceptText(String text)
        {
            // Stops at the first rejected character; an empty string has nothing to reject and
            // returns true, while a null string is not allowed.
            foreach (char c in text)
            {
                if (false == IsAcceptChar(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// カナ項目のみで利用可能な文字か判定する。
        /// </summary>
        /// <param name="c">判定する文字</param>
        /// <returns>判定結果(取扱可能：true、取扱不可能：false)</returns>
        public static bool IsAcceptCharKana(Char c)
        {
            // The lookup is a linear scan of the allowed set. The set holds full-width space,
            // digits, Latin letters, katakana and a number of symbols, but no hiragana, so
            // hiragana fails here unless first converted with ConvertToKatakana.
            return (KanaItemAcceptChars.IndexOf(c) >= 0);
        }

        /// <summary>
        /// カナ項目のみで利用可能な文字で構成される文字列か判定する。
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>判定結果(取扱可能：true、取扱不可能：false)</returns>
        public static bool IsAcceptTextKana(String text)
        {
            // Same early-exit rule as IsAcceptText: true for an empty string, and the text must
            // not be null.
            foreach (char c in text)
            {
                if (false == IsAcceptCharKana(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// カナ項目で利用不可な文字を無視する。
        /// ※切捨ては行わず、文字のみ除去されます。
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string ConvertToKanaAcceptCharOnly(string src)
        {
            if (null == src)
            {
                return null;
            }
            // Disallowed characters are dropped rather than replaced, so the result can be shorter
            // than the input; ReplaceAcceptTextKanaOnly keeps the length instead.
            StringBuilder sb = new StringBuilder();
            foreach (char c in src)
            {
                if (KanaItemAcceptChars.IndexOf(c) >= 0)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// ひらがなをカタカナへ変換する。
        /// </summary>
        /// <param name="src">変換元文字列</param>
        /// <returns>変換後文字列</returns>
        public static string ConvertToKatakana(string src)
        {
            if (null == src)
            {
                return null;
            }
            // Every hiragana in the table is a single precomposed character, so a plain
            // per-character lookup is enough and no look-ahead is needed as in ConvertToFullWidth.
            Dictionary<string, string> map = Instance.katakanaConvertMap;

            StringBuilder sb = new StringBuilder();
            foreach (char orgChar in src)
            {
                string orgString = orgChar.ToString();
                string convStr;

                if (true == map.TryGetValue(orgString, out convStr))
                {
                    sb.Append(convStr);
                }
                else
                {
                    // Characters outside the table, including katakana, kanji and symbols, are
                    // copied unchanged.
                    sb.Append(orgChar);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 半角文字を全角文字へ変換する。
        /// </summary>
        /// <param name="src">変換元文字列</param>
        /// <returns>変換後文字列(半角カタカナも全角カタカナへ変換されます)</returns>
        public static string ConvertToFullWidth(string src)
        {
            if (null == src)
            {
                return null;
            }
            // Keys in this table can be two characters long, which is why the loop below may read
            // ahead one character.
            Dictionary<string, string> map = Instance.fullWidthConvertMap;

            StringBuilder sb = new StringBuilder();

            char[] chars = src.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                string orgString;
                char orgChar = chars[i];
                
                // The look-ahead only applies when another character follows; the last character
                // is always looked up on its own.
                if (i + 1 < chars.Length)
                {
                    // 濁点、半濁点付き文字を考慮して変換前文字列取得
                    char pairingChar = chars[i + 1];
                    // Only kana with a voiced form are joined with a following ﾞ, and each pair
                    // this can form has its own entry in the table. Example for "ｶﾞA": at index 0
                    // the pair "ｶﾞ" is formed and index 1 is skipped, giving "ガ"; then "A" becomes
                    // "Ａ", for "ガＡ".
                    if (pairingChar == 'ﾞ'
                        && "ｳｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾊﾋﾌﾍﾎ".IndexOf(orgChar) >= 0)
                    {
                        orgString = new string(new char[] { orgChar, pairingChar });
                        // Skipping the mark here keeps it from being converted again on the next
                        // pass as a standalone ﾞ, which would map to ゛.
                        i++;
                    }
                    else if (pairingChar == 'ﾟ'
                        && "ﾊﾋﾌﾍﾎ".IndexOf(orgChar) >= 0)
                    {
                        // Same joining for the semi-voiced mark, limited to the ﾊ row; for example
                        // "ﾊﾟ" becomes "パ" in one step.
                        orgString = new string(new char[] { orgChar, pairingChar });
                        i++;
                    }
                    else
                    {
                        orgString = orgChar.ToString();
                    }
                }
                else
                {
                    // A ﾞ or ﾟ that follows a kana outside these lists, or stands alone, falls
                    // through to this single-character lookup and becomes the full-width mark.
                    orgString = orgChar.ToString();
                }

                // 変換
                string resultString;
                if (true == map.TryGetValue(orgString, out resultString))
                {
                    sb.Append(resultString);
                }
                else
                {
                    // Characters with no table entry, such as full-width text or kanji, are kept
                    // as they are.
                    sb.Append(orgString);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 許可されていないコードが含まれていたら置き換える。
        /// 
        /// 半角文字を全角文字へは変換されない
        /// </summary>
        /// <param name="src">変換対象文字列（NULLまたは空文字はそのまま返す）</param>
        /// <param name="replaceChar">置き換え文字</param>
        /// <returns>置き換え結果</returns>
        public static string ReplaceAcceptTextOnly(string src, char replaceChar)
        {
            // Null and empty input are returned as given, without building a new string.
            if (String.IsNullOrEmpty(src))
            {
                return src;
            }

            // Each rejected character is replaced by exactly one replaceChar, so the output has
            // the same length as the input; no half-width to full-width conversion happens here.
            char[] chars = src.ToCharArray();
            StringBuilder sb = new StringBuilder();

            foreach (char c in chars)
            {
                if (IsAcceptChar(c))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append(replaceChar);
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// 許可されていないカナコードが含まれていたら置き換える。
        /// </summary>
        /// <param name="src">変換対象文字列（NULLまたは空文字はそのまま返す）</param>
        /// <param name="replaceChar">置き換え文字</param>
        /// <returns>置き換え結果</returns>
        public static string ReplaceAcceptTextKanaOnly(string src, char replaceChar)
        {
            // Same length-preserving replacement as ReplaceAcceptTextOnly, but judged against the
            // kana-field set instead of the Shift_JIS ranges.
            if (String.IsNullOrEmpty(src))
            {
                return src;
            }

            char[] chars = src.ToCharArray();
            StringBuilder sb = new StringBuilder();

            foreach (char c in chars)
            {
                if (IsAcceptCharKana(c))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append(replaceChar);
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// 直近のファイルメニュー表示名称生成処理
        /// </summary>
        /// <param name="src">ベース文字列</param>
        /// <param name="seqNo">番号</param>
        /// <returns>メニュー表示名称</returns>
        public static string ConvertRecentMenuTitle(string src, int seqNo)
        {
            // The title is prefixed with "&", the sequence number and a space; only paths longer
            // than 50 Shift_JIS bytes that contain a backslash are shortened.
            string ret = "";

            // バイト数が50を超えていて、区切りの\がある時
            if (Encoding.GetEncoding("Shift_JIS").GetByteCount(src) > 50 && src.IndexOf('\\') >= 0)
            {
                // The first segment, usually the drive part, is always kept at the front of the
                // title.
                string[] splitPath = src.Split('\\');
                ret = "&" + Convert.ToString(seqNo) + " " +
                                        splitPath[0];

                // With only two segments there is nothing to elide, so the whole path is kept even
                // when it exceeds 50 bytes.
                if (splitPath.Length == 2) //1階層しかない時(フォルダ直下のファイル）
                {
                    ret += "\\" + splitPath[1];
                }
                else //2階層以上ある時
                {
                    // The running byte total starts from the prefix, first segment and ellipsis,
                    // so the 50-byte limit covers the whole title.
                    ret += "...";

                    int sumByteCount = Encoding.GetEncoding("Shift_JIS")
                                           .GetByteCount(ret);

                    //50を超えているFolderの階層開始位置算出
                    int startPointer = splitPath.Length - 1;
                    // Walks back from the last segment, adding each segment's bytes plus 2, and
                    // stops at the first segment that takes the total past 50; that segment is
                    // still included. Example with seqNo 1 and
                    // "C:\data\folder01\folder02\folder03\folder04\cards.csv" (53 bytes): "&1
                    // C:..." is 8 bytes, then cards.csv brings the total to 19, folder04 to 29,
                    // folder03 to 39, folder02 to 49 and folder01 to 59, so the loop stops at
                    // folder01.
                    for (; startPointer > 0; startPointer--)
                    {
                        sumByteCount += Encoding.GetEncoding("Shift_JIS").
                                                    GetByteCount(splitPath[startPointer]) + 2;

                        if (sumByteCount > 50) //50を超えているか
                        {
                            break;
                        }
                    }

                    // Appends the kept tail; the example gives "&1
                    // C:...\folder01\folder02\folder03\folder04\cards.csv".
                    for (int i = startPointer; i <= splitPath.Length - 1; i++)
                        ret += "\\" + splitPath[i];

                }
            }
            else //バイト数が50以下、または区切りがない時
            {
                // Short paths, and long strings with no backslash, are used whole after the
                // prefix.
                ret = "&" + Convert.ToString(seqNo) + " " + src;
            }

            return ret.ToString();
        }

        /// <summary>
        /// 半角文字を全角文字へ変換するための変換テーブルを作成する。
        /// </summary>
        /// <returns>変換テーブル</returns>
        private Dictionary<string, string> MakeFullWidthConvertMap()
        {
            // Dictionary.Add throws on a duplicate key, so adding an entry that already exists
            // would make the type's initialisation fail and every static method of the class
            // unusable.
            Dictionary<string, string> map = new Dictionary<string, string>();
            // Control characters 0x00 to 0x1F, and DEL further down, all become the full-width
            // space rather than being removed.
            map.Add("\x0000", "　");
            map.Add("\x0001", "　");
            map.Add("\x0002", "　");
            map.Add("\x0003", "　");
            map.Add("\x0004", "　");
            map.Add("\x0005", "　");
            map.Add("\x0006", "　");
            map.Add("\x0007", "　");
            map.Add("\x0008", "　");
            map.Add("\x0009", "　");          
            map.Add("\x000A", "　");
            map.Add("\x000B", "　");
            map.Add("\x000C", "　");
            map.Add("\x000D", "　");
            map.Add("\x000E", "　");
            map.Add("\x000F", "　");
            map.Add("\x0010", "　");
            map.Add("\x0011", "　");
            map.Add("\x0012", "　");
            map.Add("\x0013", "　");
            map.Add("\x0014", "　");
            map.Add("\x0015", "　");
            map.Add("\x0016", "　");
            map.Add("\x0017", "　");
            map.Add("\x0018", "　");
            map.Add("\x0019", "　");          
            map.Add("\x001A", "　");
            map.Add("\x001B", "　");
            map.Add("\x001C", "　");
            map.Add("\x001D", "　");
            map.Add("\x001E", "　");
            map.Add("\x001F", "　");
            // The printable ASCII range maps to full-width forms, though a few take different
            // characters, such as the double and single quotes mapping to ” and ‘.
            map.Add(" ", "　");                
            map.Add("!", "！");
            map.Add("\"", "”");
            map.Add("#", "＃");
            map.Add("$", "＄");
            map.Add("%", "％");
            map.Add("&", "＆");
            map.Add("'", "‘");
            map.Add("(", "（");
            map.Add(")", "）");
            map.Add("*", "＊");
            map.Add("+", "＋");
            map.Add(",", "，");
            map.Add("-", "－");
            map.Add(".", "．");
            map.Add("/", "／");
            map.Add("0", "０");
            map.Add("1", "１");
            map.Add("2", "２");
            map.Add("3", "３");
            map.Add("4", "４");
            map.Add("5", "５");
            map.Add("6", "６");
            map.Add("7", "７");
            map.Add("8", "８");
            map.Add("9", "９");
            map.Add(":", "：");
            map.Add(";", "；");
            map.Add("<", "＜");
            map.Add("=", "＝");
            map.Add(">", "＞");
            map.Add("?", "？");
            map.Add("@", "＠");
            map.Add("A", "Ａ");
            map.Add("B", "Ｂ");
            map.Add("C", "Ｃ");
            map.Add("D", "Ｄ");
            map.Add("E", "Ｅ");
            map.Add("F", "Ｆ");
            map.Add("G", "Ｇ");
            map.Add("H", "Ｈ");
            map.Add("I", "Ｉ");
            map.Add("J", "Ｊ");
            map.Add("K", "Ｋ");
            map.Add("L", "Ｌ");
            map.Add("M", "Ｍ");
            map.Add("N", "Ｎ");
            map.Add("O", "Ｏ");
            map.Add("P", "Ｐ");
            map.Add("Q", "Ｑ");
            map.Add("R", "Ｒ");
            map.Add("S", "Ｓ");
            map.Add("T", "Ｔ");
            map.Add("U", "Ｕ");
            map.Add("V", "Ｖ");
            map.Add("W", "Ｗ");
            map.Add("X", "Ｘ");
            map.Add("Y", "Ｙ");
            map.Add("Z", "Ｚ");
            map.Add("[", "［");
            // A backslash becomes the full-width yen sign ￥, not a full-width backslash.
            map.Add(@"\", "￥");
            map.Add("]", "］");
            map.Add("^", "＾");
            map.Add("_", "＿");
            map.Add("`", "｀");
            map.Add("a", "ａ");
            map.Add("b", "ｂ");
            map.Add("c", "ｃ");
            map.Add("d", "ｄ");
            map.Add("e", "ｅ");
            map.Add("f", "ｆ");
            map.Add("g", "ｇ");
            map.Add("h", "ｈ");
            map.Add("i", "ｉ");
            map.Add("j", "ｊ");
            map.Add("k", "ｋ");
            map.Add("l", "ｌ");
            map.Add("m", "ｍ");
            map.Add("n", "ｎ");
            map.Add("o", "ｏ");
            map.Add("p", "ｐ");
            map.Add("q", "ｑ");
            map.Add("r", "ｒ");
            map.Add("s", "ｓ");
            map.Add("t", "ｔ");
            map.Add("u", "ｕ");
            map.Add("v", "ｖ");
            map.Add("w", "ｗ");
            map.Add("x", "ｘ");
            map.Add("y", "ｙ");
            map.Add("z", "ｚ");
            map.Add("{", "｛");
            map.Add("|", "｜");
            map.Add("}", "｝");
            map.Add("~", "～");
            map.Add("\x007F", "　");
            // Half-width punctuation and kana are mapped to their full-width forms, which is how
            // ConvertToFullWidth also converts half-width katakana.
            map.Add("｡", "。");
            map.Add("｢", "「");
            map.Add("｣", "」");
            map.Add("､", "、");
            map.Add("･", "・");
            map.Add("ｦ", "ヲ");
            map.Add("ｧ", "ァ");
            map.Add("ｨ", "ィ");
            map.Add("ｩ", "ゥ");
            map.Add("ｪ", "ェ");
            map.Add("ｫ", "ォ");
            map.Add("ｬ", "ャ");
            map.Add("ｭ", "ュ");
            map.Add("ｮ", "ョ");
            map.Add("ｯ", "ッ");
            map.Add("ｰ", "ー");
            map.Add("ｱ", "ア");
            map.Add("ｲ", "イ");
            map.Add("ｳ", "ウ");
            map.Add("ｴ", "エ");
            map.Add("ｵ", "オ");
            map.Add("ｶ", "カ");
            map.Add("ｷ", "キ");
            map.Add("ｸ", "ク");
            map.Add("ｹ", "ケ");
            map.Add("ｺ", "コ");
            map.Add("ｻ", "サ");
            map.Add("ｼ", "シ");
            map.Add("ｽ", "ス");
            map.Add("ｾ", "セ");
            map.Add("ｿ", "ソ");
            map.Add("ﾀ", "タ");
            map.Add("ﾁ", "チ");
            map.Add("ﾂ", "ツ");
            map.Add("ﾃ", "テ");
            map.Add("ﾄ", "ト");
            map.Add("ﾅ", "ナ");
            map.Add("ﾆ", "ニ");
            map.Add("ﾇ", "ヌ");
            map.Add("ﾈ", "ネ");
            map.Add("ﾉ", "ノ");
            map.Add("ﾊ", "ハ");
            map.Add("ﾋ", "ヒ");
            map.Add("ﾌ", "フ");
            map.Add("ﾍ", "ヘ");
            map.Add("ﾎ", "ホ");
            map.Add("ﾏ", "マ");
            map.Add("ﾐ", "ミ");
            map.Add("ﾑ", "ム");
            map.Add("ﾒ", "メ");
            map.Add("ﾓ", "モ");
            map.Add("ﾔ", "ヤ");
            map.Add("ﾕ", "ユ");
            map.Add("ﾖ", "ヨ");
            map.Add("ﾗ", "ラ");
            map.Add("ﾘ", "リ");
            map.Add("ﾙ", "ル");
            map.Add("ﾚ", "レ");
            map.Add("ﾛ", "ロ");
            map.Add("ﾜ", "ワ");
            map.Add("ﾝ", "ン");
            // Standalone voiced and semi-voiced marks map to the full-width marks; these entries
            // are reached only when the mark could not be joined to the character before it.
            map.Add("ﾞ", "゛");
            map.Add("ﾟ", "゜");
            // Two-character keys for the joined voiced forms; they match the pairs that
            // ConvertToFullWidth builds from its voiced and semi-voiced lists.
            map.Add("ｶﾞ", "ガ");
            map.Add("ｷﾞ", "ギ");
            map.Add("ｸﾞ", "グ");
            map.Add("ｹﾞ", "ゲ");
            map.Add("ｺﾞ", "ゴ");
            map.Add("ｻﾞ", "ザ");
            map.Add("ｼﾞ", "ジ");
            map.Add("ｽﾞ", "ズ");
            map.Add("ｾﾞ", "ゼ");
            map.Add("ｿﾞ", "ゾ");
            map.Add("ﾀﾞ", "ダ");
            map.Add("ﾁﾞ", "ヂ");
            map.Add("ﾂﾞ", "ヅ");
            map.Add("ﾃﾞ", "デ");
            map.Add("ﾄﾞ", "ド");
            map.Add("ﾊﾞ", "バ");
            map.Add("ﾋﾞ", "ビ");
            map.Add("ﾌﾞ", "ブ");
            map.Add("ﾍﾞ", "ベ");
            map.Add("ﾎﾞ", "ボ");
            map.Add("ﾊﾟ", "パ");
            map.Add("ﾋﾟ", "ピ");
            map.Add("ﾌﾟ", "プ");
            map.Add("ﾍﾟ", "ペ");
            map.Add("ﾎﾟ", "ポ");
            // ｳ followed by ﾞ joins into ヴ, which is why ｳ is included in the voiced-mark list in
            // ConvertToFullWidth.
            map.Add("ｳﾞ", "ヴ");
            return map;
        }

        /// <summary>
        /// ひらがなをカタカナへ変換するための変換テーブルを作成する。
        /// </summary>
        /// <returns>変換テーブル</returns>
        private Dictionary<string, string> MakeKatakanaConvertMap()
        {
            // A one-to-one table from hiragana to katakana; hiragana without an entry here are
            // returned unchanged by ConvertToKatakana.
            Dictionary<string, string> map = new Dictionary<string, string>();
            map.Add("を", "ヲ");
            map.Add("ぁ", "ァ");
            map.Add("ぃ", "ィ");
            map.Add("ぅ", "ゥ");
            map.Add("ぇ", "ェ");
            map.Add("ぉ", "ォ");
            map.Add("ゃ", "ャ");
            map.Add("ゅ", "ュ");
            map.Add("ょ", "ョ");
            map.Add("っ", "ッ");
            map.Add("あ", "ア");
            map.Add("い", "イ");
            map.Add("う", "ウ");
            map.Add("え", "エ");
            map.Add("お", "オ");
            map.Add("か", "カ");
            map.Add("き", "キ");
            map.Add("く", "ク");
            map.Add("け", "ケ");
            map.Add("こ", "コ");
            map.Add("さ", "サ");
            map.Add("し", "シ");
            map.Add("す", "ス");
            map.Add("せ", "セ");
            map.Add("そ", "ソ");
            map.Add("た", "タ");
            map.Add("ち", "チ");
            map.Add("つ", "ツ");
            map.Add("て", "テ");
            map.Add("と", "ト");
            map.Add("な", "ナ");
            map.Add("に", "ニ");
            map.Add("ぬ", "ヌ");
            map.Add("ね", "ネ");
            map.Add("の", "ノ");
            map.Add("は", "ハ");
            map.Add("ひ", "ヒ");
            map.Add("ふ", "フ");
            map.Add("へ", "ヘ");
            map.Add("ほ", "ホ");
            map.Add("ま", "マ");
            map.Add("み", "ミ");
            map.Add("む", "ム");
            map.Add("め", "メ");
            map.Add("も", "モ");
            map.Add("や", "ヤ");
            map.Add("ゆ", "ユ");
            map.Add("よ", "ヨ");
            map.Add("ら", "ラ");
            map.Add("り", "リ");
            map.Add("る", "ル");
            map.Add("れ", "レ");
            map.Add("ろ", "ロ");
            map.Add("わ", "ワ");
            map.Add("ん", "ン");
            map.Add("が", "ガ");
            map.Add("ぎ", "ギ");
            map.Add("ぐ", "グ");
            map.Add("げ", "ゲ");
            map.Add("ご", "ゴ");
            map.Add("ざ", "ザ");
            map.Add("じ", "ジ");
            map.Add("ず", "ズ");
            map.Add("ぜ", "ゼ");
            map.Add("ぞ", "ゾ");
            map.Add("だ", "ダ");
            map.Add("ぢ", "ヂ");
            map.Add("づ", "ヅ");
            map.Add("で", "デ");
            map.Add("ど", "ド");
            map.Add("ば", "バ");
            map.Add("び", "ビ");
            map.Add("ぶ", "ブ");
            map.Add("べ", "ベ");
            map.Add("ぼ", "ボ");
            map.Add("ぱ", "パ");
            map.Add("ぴ", "ピ");
            map.Add("ぷ", "プ");
            map.Add("ぺ", "ペ");
            map.Add("ぽ", "ポ");
            // Small ゎ has its own entry and becomes the small katakana ヮ, which is also part of
            // the kana-field set.
            map.Add("ゎ", "ヮ");
            return map;
        }
    }
}
