/*
 * Checks one name-card record against the expected format and returns Fail at the first rule
 * broken, or Success if all rules pass. Execute takes exactly two arguments: the card, and a flag
 * saying whether it is newly registered. For an existing card, its file name must be of the form
 * memo_serial.ext, for example "12_ABC.jpg", and both parts must match the card's memo number and
 * serial number. Every card then has its list counts, 0/1 marks, booking date and name lengths
 * checked.
 */
using System;
using System.IO;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// 名刺ファイルの情報が規定に準じているかをチェックする処理を行うクラス。
    /// </summary>
    public class FN07_CheckValidNameCardFileFunction : FN00_FunctionBase
    {
        /// <summary>
        /// FN07_CheckValidNameCardFileFunctionの新しいインスタンスを生成します。
        /// </summary>
        public FN07_CheckValidNameCardFileFunction()
            : base()
        {
        }

        /// <summary>
        /// 名刺ファイルの情報が規定に準じているかをチェックする処理を実行し、
        /// 処理の正否を返す。
        /// </summary>
        /// <param name="args">
        /// 引数の配列。要素数は2で、1番目の要素が名刺データ、
        /// 2番目の要素が新規登録かどうかの真偽値となっていなければならない。
        /// </param>
        /// <returns>処理の正否。</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm,
            params Object[] args)
        {
            //引数の数と中身をチェック
            if (args.Length != 2)
            {
                // A wrong argument shape is a caller error and throws. Invalid card data instead
                // returns Fail.
                throw new ArgumentException();
            }
            if (!(args[0] is NameCardData))
            {
                throw new ArgumentException();
            }
            if (!(args[1] is bool))
            {
                throw new ArgumentException();
            }

            DataManager dm = DataManager.Instance;

            //引数を変換
            NameCardData ncd = args[0] as NameCardData;
            // The cast is safe because the type was checked above.
            bool isNew = (bool)args[1];

            //FileName
            if (!isNew)
            {
                //新規じゃなかったらファイル名を検査
                string fileName = Path.GetFileName(ncd.FileName);
                //ファイル名からメモ番号を取り出す
                int firstUnderbarIdx = fileName.IndexOf('_');
                // The period is searched for only after the first underscore. In "3_A.B.txt" the
                // underscore is at 1 and the period at 3, so only "A" becomes the serial.
                int firstPeriodIdx = firstUnderbarIdx < 0 ? -1 : fileName.IndexOf('.', firstUnderbarIdx);
                if (firstUnderbarIdx < 0 || firstPeriodIdx < 0)
                {
                    return FunctionResult.Fail;
                }
                // For "12_ABC.jpg" the underscore is at 2 and the period at 6, so the substring
                // starts at 3 with length 3, giving "ABC".
                string sernoFromFile = fileName.Substring(firstUnderbarIdx + 1,
                    firstPeriodIdx - firstUnderbarIdx - 1);
                int memoFromFile;
                // The part before the first underscore must parse as an integer, for example "12"
                // gives 12. A name such as "x_ABC.jpg" fails here.
                if (!Int32.TryParse(fileName.Substring(0, firstUnderbarIdx),
                    out memoFromFile))
                {
                    return FunctionResult.Fail;
                }
                // Valid memo numbers run from 1 to 9999, so "0_ABC.jpg" and "10000_ABC.jpg" both
                // fail.
                if (memoFromFile < 1 || 9999 < memoFromFile)
                {
                    return FunctionResult.Fail;
                }
                // The comparison is exact and case-sensitive, so "abc" does not match "ABC".
                if (!sernoFromFile.Equals(ncd.SerialNumber))
                {
                    return FunctionResult.Fail;
                }
                if (!memoFromFile.Equals(ncd.MemoNumber))
                {
                    return FunctionResult.Fail;
                }
            }

            //仕様書に応じた各プロパティの値の検査
            if (ncd.MyList.Count < 0 || ncd.MyList.Count > 120)
            {
                // Each card may hold at most 120 my-list entries, and likewise at most 120
                // bookmarks below.
                return FunctionResult.Fail;
            }
            if (ncd.Bookmark.Count < 0 || ncd.Bookmark.Count > 120)
            {
                return FunctionResult.Fail;
            }
            if (ncd.StarMark != 1 && ncd.StarMark != 0)
            {
                // Star, warehouse and back-image marks must each be exactly 0 or 1.
                return FunctionResult.Fail;
            }
            if (ncd.WarehouseMark!= 1 && ncd.WarehouseMark != 0)
            {
                return FunctionResult.Fail;
            }
            if (ncd.BookingDate == DateTime.MinValue)
            {
                // DateTime.MinValue is the default for an unset DateTime, so it is treated as a
                // missing booking date.
                return FunctionResult.Fail;
            }
            if (ncd.CompanyName.Length < 1 || ncd.CompanyName.Length > 24)
            {
                // Length counts UTF-16 characters. Each name field must have 1 to 24, so both an
                // empty string and a 25-character name fail.
                return FunctionResult.Fail;
            }
            if (ncd.CompanyNameKana.Length < 1 || ncd.CompanyNameKana.Length > 24)
            {
                return FunctionResult.Fail;
            }
            if (ncd.Name.Length < 1 || ncd.Name.Length > 24)
            {
                return FunctionResult.Fail;
            }
            if (ncd.NameKana.Length < 1 || ncd.NameKana.Length > 24)
            {
                return FunctionResult.Fail;
            }
            if (ncd.BackImageMark != 1 && ncd.BackImageMark != 0)
            {
                return FunctionResult.Fail;
            }
            // List and bookmark names are checked only after the counts passed. Any single name
            // that is empty or longer than 24 characters fails the whole card.
            foreach (MyListData mld in ncd.MyList)
            {
                if (mld.Name.Length < 1 || mld.Name.Length > 24)
                {
                    return FunctionResult.Fail;
                }
            }
            foreach (BookmarkData bmd in ncd.Bookmark)
            {
                if (bmd.Name.Length < 1 || bmd.Name.Length > 24)
                {
                    return FunctionResult.Fail;
                }
            }

            //成功したらそれを返す
            return FunctionResult.Success;
        }
    }
}
