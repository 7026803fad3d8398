/*
 * Sets up a ShiftJisTextBox for password entry, limited to numbers up to
 * CommonConstants.PasswordMaxLength, with each character shown as an asterisk.
 */
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.Forms.Controls
{
    /// <summary>
    /// パスワード入力用のテキストボックスのクラスです。
    /// 半角数字のみ、最大16文字まで入力でき、入力した文字は伏せ字で表示します。
    /// </summary>
    public class PasswordTextBox : ShiftJisTextBox
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PasswordTextBox()
        {
            this.AcceptKeys = AcceptKeys.NumberOnly;
            this.ShiftJisMaxLength = CommonConstants.PasswordMaxLength;
            this.PasswordChar = '*';
        }
    }
}
