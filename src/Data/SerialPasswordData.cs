/*
 * Holds one serial number and password pair, plus PasswordMark and a selection flag. It derives
 * from DataBase, so it has comparison and cloning but no CopyFrom. Instances sort by serial number
 * alone, and the password and other fields play no part in ordering.
 */
using System;

namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// シリアル番号とパスワードの１件分のデータを格納するクラスです.
    /// </summary>
    public class SerialPasswordData : DataBase
    {
        #region 公開プロパティの定義

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber { get { return this.serialNumber; } set { this.serialNumber = value; } }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get { return this.password; } set { this.password = value; } }

        /// <summary>
        /// パスワードの文字数
        /// </summary>
        public int PasswordMark { get { return this.passwordMark; } set { this.passwordMark = value; } }

        /// <summary>
        /// データベース作成対象としてされたかどうかを示す値
        /// </summary>
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; } }

        #endregion

        #region フィールド

        private string serialNumber;
        private string password;
        private int passwordMark;
        private bool isSelected;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialPasswordData()
        {
            this.serialNumber = string.Empty;
            this.password = string.Empty;
            this.passwordMark = 0;
            // IsSelected starts cleared, so a new entry is left out until it is marked.
            this.isSelected = false;
        }

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// データの比較を行なう
        /// </summary>
        public override int CompareTo(object obj)
        {
            SerialPasswordData data = obj as SerialPasswordData;
            // Null or a different type gives -1, which places this instance first.
            if (data == null) { return -1; }

            // Only the serial numbers are compared, culture-sensitively; two entries with the same
            // serial number and different passwords sort as equal.
            int compareResult = this.serialNumber.CompareTo(data.SerialNumber);
            if (compareResult != 0) { return compareResult; }
            return 0;
        }

        /// <summary>
        /// ディープコピーを行なう
        /// </summary>
        public override object Clone()
        {
            // Shallow copy; the class's own fields are strings and ints, so changing the clone's
            // properties leaves the original as it was.
            return this.MemberwiseClone();
        }
        #endregion

    }
}
