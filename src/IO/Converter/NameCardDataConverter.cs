/*
 * Converts a name card between NameCardData and a fixed-layout byte record. The record holds a
 * header of counts, flags and one-byte date parts, four Shift_JIS name fields, image flags, 120
 * slots each for my-list and bookmark names, and a 400-byte memo. Writing overlays these fields
 * onto an existing record, normally read from the card's own file, so bytes outside the field
 * ranges keep their content. Integers are stored little-endian. Strings are Shift_JIS, padded with
 * zeros and passed through SpecialCharConverter in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO;

namespace LansaNo.AldaVik.IO.Converter
{
    /// <summary>
    /// 名刺データクラスをバイト配列に変換するクラスです
    /// </summary>
    public static class NameCardDataConverter
    {
        #region 定数

        // バイト配列フィールドの位置と長さ

        // シリアル番号
        private const int SerialNumberIndex = 0;
        /// <summary>
        /// The serial number takes bytes 0 to 10; byte 11 sits between it and the memo number and
        /// is never written, so it keeps the base record's value.
        /// </summary>
        private const int SerialNumberLength = 11;

        // メモ番号
        private const int MemoNumberIndex = 12;
        /// <summary>
        /// Two-byte numbers are stored low byte first, as SetInt32 writes and GetInt32 reads them.
        /// </summary>
        private const int MemoNumberLength = 2;

        // マイリスト追加数
        private const int MyListNumberIndex = 14;
        /// <summary>
        /// The count fields are one byte, and SetInt32 keeps only the low byte, so a count of 300
        /// would be stored as 44.
        /// </summary>
        private const int MyListNumberLength = 1;

        // ブックマーク追加数
        private const int BookmarkNumberIndex = 15;
        private const int BookmarkNumberLength = 1;

        // メモの長さ
        private const int MemoLengthIndex = 16;
        /// <summary>
        /// Holds the memo's Shift_JIS byte count, capped at the 400-byte memo area when written and
        /// again when read.
        /// </summary>
        private const int MemoLength = 2;

        // 星印フラグ
        private const int StarMarkIndex = 18;

        // 倉庫フラグ
        private const int WarehouseMarkIndex = 19;

        // 閲覧履歴日時（年・月・日・時・分・秒）
        private const int ViewHistoryIndex = 20;

        // 登録日時（年・月・日・時・分・秒）
        private const int BookingIndex = 26;

        // フラグ・日時項目１つ分の長さ
        private const int ItemLength = 1;

        // 会社名
        private const int CompanyNameIndex = 32;

        // 会社名カナ
        private const int CompanyNameKanaIndex = 82;

        // 氏名
        private const int NameIndex = 132;

        // 氏名カナ
        private const int NameKanaIndex = 182;

        // 会社名・氏名の長さ
        private const int NameLength = 48;

        // 画像有無フラグ
        private const int SmallImageMarkIndex = 232;
        /// <summary>
        /// The four image flags take bytes 232 to 235, one byte each, directly after the last name
        /// field.
        /// </summary>
        private const int MiddleImageMarkIndex = 233;
        private const int BackImageMarkIndex = 234;
        private const int LargeImageMarkIndex = 235;

        // マイリスト情報
        private const int MyListIndex = 236;

        // ブックマーク情報
        private const int BookmarkIndex = 6236;

        // マイリスト・ブックマークの登録数
        private const int CategoryNumber = 120;

        // マイリスト・ブックマーク１件分の領域サイズ
        private const int CategoryInterval = 50;

        // マイリスト・ブックマーク名の長さ
        private const int CategoryNameLength = 48;

        // メモ
        private const int MemoIndex = 12236;
        /// <summary>
        /// The regions follow one another with no gaps: my lists at 236 + 120 × 50 = 6236 for
        /// bookmarks, and 6236 + 6000 = 12236 for the memo, which ends at byte 12635.
        /// </summary>
        private const int MemoNameLength = 400;

        // バック画像を除いたデータ全体の長さ
        private const int DataLengthWithoutBackImage = 841038;

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// 引数のデータのバック画像のデータを取得し、指定されたデータクラスをバイト配列に変換して返します
        /// </summary>
        /// <param name="data">バイト配列に変換するデータクラス</param>
        /// <returns>バイト配列</returns>
        public static byte[] ToByteArray(NameCardData data)
        {
            byte[] result;
            // The card's existing record is read in full from its file and used as the base, so
            // the writes that follow replace only their own byte ranges.
            using (IO01_NameCardFileReader fileReader = new IO01_NameCardFileReader(data.FileName))
            {
                byte[] original = fileReader.ReadAllBytes();
                // Without a back image, the record is cut to its first 841038 bytes and anything
                // after is dropped. A record no longer than that is kept whole even when the flag
                // is 0.
                if ((data.BackImageMark == 0) && (DataLengthWithoutBackImage < original.Length))
                {
                    result = new byte[DataLengthWithoutBackImage];
                    for (int index = 0; index < result.Length; index++) { result[index] = original[index]; }
                }
                else
                {
                    result = original;
                }
            }
            // The overload writes the fields into this array and returns the same array.
            return ToByteArray(data, result);
        }

        /// <summary>
        /// 指定されたデータクラスをバイト配列オブジェクトに変換して返します。
        /// </summary>
        /// <param name="data">名刺データクラス。</param>
        /// <param name="byteArray">バック画像のデータ。</param>
        /// <returns>バイト配列</returns>
        public static byte[] ToByteArray(NameCardData data, byte[] byteArray)
        {
            //バイト配列に変換

            List<BookmarkData> bookmarkList = data.UsingBookmark;
            // Counts and slot names come from UsingMyList and UsingBookmark, while FromByteArray
            // fills MyList and Bookmark, so the two directions use different list properties.
            List<MyListData> myListList = data.UsingMyList;

            //シリアル番号
            SetString(data.SerialNumber, byteArray, SerialNumberIndex, SerialNumberLength);

            //メモ番号
            SetInt32(data.MemoNumber, byteArray, MemoNumberIndex, MemoNumberLength);

            //マイリスト追加数
            SetInt32(myListList.Count, byteArray, MyListNumberIndex, MyListNumberLength);

            //ブックマーク追加数
            SetInt32(bookmarkList.Count, byteArray, BookmarkNumberIndex, BookmarkNumberLength);

            //メモの長さ（Shift_JISのバイト数。メモ領域の長さまで）
            SetInt32(Math.Min(Encoding.GetEncoding("Shift_JIS").GetByteCount(data.Memo), MemoNameLength), byteArray, MemoLengthIndex, MemoLength);

            //星印フラグ
            SetInt32(data.StarMark, byteArray, StarMarkIndex, ItemLength);

            //倉庫フラグ
            SetInt32(data.WarehouseMark, byteArray, WarehouseMarkIndex, ItemLength);

            //閲覧履歴日時
            SetInt32(data.ViewHistoryYear, byteArray, ViewHistoryIndex, ItemLength);
            // Date parts are one byte each, so a value keeps only its low byte; a year of 2010
            // would be stored as 218.
            SetInt32(data.ViewHistoryMonth, byteArray, ViewHistoryIndex + 1, ItemLength);
            SetInt32(data.ViewHistoryDay, byteArray, ViewHistoryIndex + 2, ItemLength);
            SetInt32(data.ViewHistoryHour, byteArray, ViewHistoryIndex + 3, ItemLength);
            SetInt32(data.ViewHistoryMinute, byteArray, ViewHistoryIndex + 4, ItemLength);
            SetInt32(data.ViewHistorySecond, byteArray, ViewHistoryIndex + 5, ItemLength);

            //登録日時
            SetInt32(data.BookingYear, byteArray, BookingIndex, ItemLength);
            SetInt32(data.BookingMonth, byteArray, BookingIndex + 1, ItemLength);
            SetInt32(data.BookingDay, byteArray, BookingIndex + 2, ItemLength);
            SetInt32(data.BookingHour, byteArray, BookingIndex + 3, ItemLength);
            SetInt32(data.BookingMinute, byteArray, BookingIndex + 4, ItemLength);
            SetInt32(data.BookingSecond, byteArray, BookingIndex + 5, ItemLength);

            //会社名
            SetString(data.CompanyName, byteArray, CompanyNameIndex, NameLength);

            //会社名カナ
            SetString(data.CompanyNameKana, byteArray, CompanyNameKanaIndex, NameLength);

            //氏名
            SetString(data.Name, byteArray, NameIndex, NameLength);

            //氏名カナ
            SetString(data.NameKana, byteArray, NameKanaIndex, NameLength);

            #region No.25 名刺情報の書き出し開始 2010/9/16 --------------------------------↓

            //画像有無フラグ
            SetInt32(data.SmallImageMark, byteArray, SmallImageMarkIndex, ItemLength);
            // Each image flag also keeps only its low byte.
            SetInt32(data.MiddleImageMark, byteArray, MiddleImageMarkIndex, ItemLength);
            SetInt32(data.BackImageMark, byteArray, BackImageMarkIndex, ItemLength);
            SetInt32(data.LargeImageMark, byteArray, LargeImageMarkIndex, ItemLength);

            #endregion No.25 名刺情報の書き出し開始 2010/9/16 --------------------------------↑

            //マイリスト
            for (int i = 0; i < CategoryNumber; i++)
            {
                // Slot i starts at 236 + 50 × i, so slot 2 starts at 336. Only 48 of its 50 bytes
                // are written, so the last two bytes of each slot keep their old content.
                int categoryIndex = MyListIndex + (CategoryInterval * i);
                if (i >= myListList.Count)
                {
                    // Unused slots are filled with zeros so names from the base record do not
                    // remain; only the first 120 names of a longer list are written.
                    SetString(string.Empty, byteArray, categoryIndex, CategoryNameLength);
                }
                else
                {
                    SetString(myListList[i].Name, byteArray, categoryIndex, CategoryNameLength);
                }
            }

            //ブックマーク
            for (int i = 0; i < CategoryNumber; i++)
            {
                // Bookmark slot i starts at 6236 + 50 × i, with the same 48-byte name and 2
                // unwritten bytes as a my-list slot.
                int bookmarkIndex = BookmarkIndex + (CategoryInterval * i);
                #region No.4 0006-pobt-PITREC-0003 対応 2010/9/10 --------------------------------↓

                if (i >= bookmarkList.Count)
                {
                    // Zero-filled slots decode back to empty names, which FromByteArray treats as
                    // the end of the list.
                    SetString(string.Empty, byteArray, bookmarkIndex, CategoryNameLength);
                }
                else
                {
                    SetString(bookmarkList[i].Name, byteArray, bookmarkIndex, CategoryNameLength);
                }
                #endregion No.4 0006-pobt-PITREC-0003 対応 2010/9/10 --------------------------------↑
            }

            //メモ
            SetString(data.Memo, byteArray, MemoIndex, MemoNameLength);

            // The array passed in is returned; the writes above reach byte 12635, so the array
            // must be at least 12636 bytes long.
            return byteArray;
        }

        /// <summary>
        /// 引数のバイト配列から名刺データをクラスに変換して返します
        /// </summary>
        /// <param name="byteArray">バイト配列</param>
        /// <returns>名刺データ</returns>
        public static NameCardData FromByteArray(byte[] byteArray)
        {
            //クラスに変換
            NameCardData data = new NameCardData();
            // Each field is read at the same offset and width that ToByteArray writes it.
            data.SerialNumber = GetString(byteArray, SerialNumberIndex, SerialNumberLength);
            data.MemoNumber = GetInt32(byteArray, MemoNumberIndex, MemoNumberLength);
            int myListCount = GetInt32(byteArray, MyListNumberIndex, MyListNumberLength);
            int bookmarkCount = GetInt32(byteArray, BookmarkNumberIndex, BookmarkNumberLength);
            // memoLength sets how many memo bytes are decoded at the end, capped at the 400-byte
            // area.
            int memoLength = GetInt32(byteArray, MemoLengthIndex, MemoLength);
            data.StarMark = GetInt32(byteArray, StarMarkIndex, ItemLength);
            data.WarehouseMark = GetInt32(byteArray, WarehouseMarkIndex, ItemLength);
            data.ViewHistoryYear = GetInt32(byteArray, ViewHistoryIndex, ItemLength);
            data.ViewHistoryMonth = GetInt32(byteArray, ViewHistoryIndex + 1, ItemLength);
            data.ViewHistoryDay = GetInt32(byteArray, ViewHistoryIndex + 2, ItemLength);
            data.ViewHistoryHour = GetInt32(byteArray, ViewHistoryIndex + 3, ItemLength);
            data.ViewHistoryMinute = GetInt32(byteArray, ViewHistoryIndex + 4, ItemLength);
            data.ViewHistorySecond = GetInt32(byteArray, ViewHistoryIndex + 5, ItemLength);
            data.BookingYear = GetInt32(byteArray, BookingIndex, ItemLength);
            data.BookingMonth = GetInt32(byteArray, BookingIndex + 1, ItemLength);
            data.BookingDay = GetInt32(byteArray, BookingIndex + 2, ItemLength);
            data.BookingHour = GetInt32(byteArray, BookingIndex + 3, ItemLength);
            data.BookingMinute = GetInt32(byteArray, BookingIndex + 4, ItemLength);
            data.BookingSecond = GetInt32(byteArray, BookingIndex + 5, ItemLength);
            // Name fields start 50 bytes apart but each read covers 48 bytes, so the two bytes
            // between fields are not read.
            data.CompanyName = GetString(byteArray, CompanyNameIndex, NameLength);
            data.CompanyNameKana = GetString(byteArray, CompanyNameKanaIndex, NameLength);
            data.Name = GetString(byteArray, NameIndex, NameLength);
            data.NameKana = GetString(byteArray, NameKanaIndex, NameLength);

            #region No.25 名刺情報の読み込み 2010/9/16 --------------------------------↓

            data.SmallImageMark = GetInt32(byteArray, SmallImageMarkIndex, ItemLength);
            data.MiddleImageMark = GetInt32(byteArray, MiddleImageMarkIndex, ItemLength);
            data.BackImageMark = GetInt32(byteArray, BackImageMarkIndex, ItemLength);
            data.LargeImageMark = GetInt32(byteArray, LargeImageMarkIndex, ItemLength);

            #endregion No.25 名刺情報の読み込み 2010/9/16 --------------------------------↑

            //マイリストを追加
            for (int i = 0; i < CategoryNumber; i++)
            {
                // My-list slots are read in order until the first empty name, so a blank slot
                // hides any names stored after it.
                int categoryIndex = MyListIndex + (CategoryInterval * i);
                var name = GetString(byteArray, categoryIndex, CategoryNameLength);
                if (name == string.Empty)
                {
                    //空ならば追加しない
                    break;
                }
                else
                {
                    MyListData myListData = new MyListData();
                    myListData.Name = name;
                    // Each name becomes a fresh MyListData with only Name set; its id, order and
                    // flags keep their constructor defaults.
                    data.MyList.Add(myListData);
                }
            }

            //ブックマークを追加
            for (int i = 0; i < CategoryNumber; i++)
            {
                int bookmarkIndex = BookmarkIndex + (CategoryInterval * i);
                var name = GetString(byteArray, bookmarkIndex, CategoryNameLength);
                // Bookmark reading stops at the first empty slot or when the stored count is
                // reached, whichever comes first. For example, a count of 2 gives at most two
                // names even if slot 2 holds text.
                if ((name == string.Empty) || (i >= bookmarkCount))
                {
                    //空、または登録数を超えたならば追加しない
                    break;
                }
                else
                {
                    BookmarkData bookmarkData = new BookmarkData();
                    bookmarkData.Name = name;
                    // As with my lists, only Name is set on each new BookmarkData.
                    data.Bookmark.Add(bookmarkData);
                }
            }

            //メモ（メモ領域の長さまで）
            data.Memo = GetString(byteArray, MemoIndex, Math.Min(memoLength, MemoNameLength));

            // Reading passes each field through GetString, which writes converted bytes back, so
            // the byteArray passed in may have changed.
            return data;
        }

        #endregion

        #region private メソッド

        /// <summary>
        /// バイト配列の指定した領域から文字列を取得します。
        /// </summary>
        /// <param name="bytes">バイト配列データ。</param>
        /// <param name="startIndex">バイト配列の開始インデックス。</param>
        /// <param name="size">読み出すバイト配列のサイズ。</param>
        /// <returns>指定した領域から取得した文字列。</returns>
        private static string GetString(byte[] bytes, int startIndex, int size)
        {
            // The field is copied out, converted by SpecialCharConverter and written back into the
            // source array, so reading a field also changes the caller's bytes.
            byte[] str = new byte[size];
            int i;
            for (i = 0; i < size; i++)
            {
                str[i] = bytes[i + startIndex];
            }
            str = SpecialCharConverter.ToShiftJIS(str);
            for (i = 0; i < size; i++)
            {
                // The write-back matters because the Shift_JIS decode below reads from the
                // original array over the same range, not from the converted copy.
                bytes[i + startIndex] = str[i];
            }
            //  文字エンコーダー
            System.Text.Encoding ec = System.Text.Encoding.GetEncoding("Shift_JIS");

            //  文字列への変換
            string result = ec.GetString(bytes, startIndex, size);

            //  不要な「\0」の削除
            int index = result.IndexOf("\0");
            // The text ends at the first NUL, so "AB" followed by zero bytes decodes to "AB", and
            // an all-zero field decodes to an empty string.
            if (index >= 0) { result = result.Remove(index); }

            return result;
        }

        /// <summary>
        /// バイト配列の指定した領域からint値を取得します。
        /// </summary>
        /// <param name="bytes">バイト配列データ。</param>
        /// <param name="startIndex">バイト配列の開始インデックス。</param>
        /// <param name="size">読み出すバイト配列のサイズ。</param>
        /// <returns>指定した領域から取得したint値。</returns>
        private static int GetInt32(byte[] bytes, int startIndex, int size)
        {
            int result = 0;

            for (int index = size - 1; index >= 0; index--)
            {
                // Starting from the last byte, each step multiplies the running total by 256 and
                // adds the next lower byte; bytes 0x34 0x12 give 0x12 × 256 + 0x34 = 4660.
                result = result * 256 + bytes[index + startIndex];
            }
            return result;
        }

        /// <summary>
        /// 文字列をバイト配列の指定した領域にバイト配列で書き込む。
        /// 文字列が指定長に満たない場合は0(Nullを表すコード)で埋めてゆく。
        /// </summary>
        /// <param name="str">指定する文字列。</param>
        /// <param name="dest">書き込み先バイト配列。</param>
        /// <param name="destStartIndex">書き込む先の開始インデックス。</param>
        /// <param name="length">書き込む長さ。</param>
        private static void SetString(string str, byte[] dest, int destStartIndex, int length)
        {
            int index;

            System.Text.Encoding ec = System.Text.Encoding.GetEncoding("Shift_JIS");
            //  指定長を超える場合は、2バイト文字の途中で切らないよう文字単位で切り詰める。
            while (ec.GetByteCount(str) > length) { str = str.Remove(str.Length - 1); }
            // Trimming above removes whole characters, so a double-byte character is never split:
            // a 49-byte string ending in a double-byte character is cut to 47 bytes, leaving one
            // zero pad byte.
            byte[] source = ec.GetBytes(str);
            // Conversion runs after trimming; the copy loop below still stops at length whatever
            // size the converted bytes have.
            source = SpecialCharConverter.FromShiftJIS(source);
            for (index = 0; (index < source.Length) && (index < length); index++)
            {
                dest[destStartIndex + index] = source[index];
            }
            // Whatever the text leaves of the field is filled with zeros, which GetString treats
            // as the end of the text.
            for (; index < length; index++)
            {
                //  指定長に満たない場合は、0で埋める。
                dest[destStartIndex + index] = 0;
            }
        }

        /// <summary>
        /// int値をバイト配列の指定した領域にバイト配列で書き込む。
        /// </summary>
        /// <param name="value">指定するint値。</param>
        /// <param name="dest">書き込み先バイト配列。</param>
        /// <param name="destStartIndex">書き込む先の開始インデックス。</param>
        /// <param name="length">書き込む長さ。</param>
        private static void SetInt32(int value, byte[] dest, int destStartIndex, int length)
        {
            int index;

            byte[] source = new byte[length];
            for (index = 0; index < source.Length; index++)
            {
                // Low byte first: 4660 in two bytes gives 0x34 then 0x12, and in one byte just
                // 0x34, since the higher bytes are dropped.
                source[index] = (byte)(value & 0xFF);
                value /= 256;
            }
            for (index = 0; index < source.Length; index++)
            {
                // Exactly length bytes are written, so neighbouring fields are never touched.
                dest[destStartIndex + index] = source[index];
            }
        }

        #endregion
    }

}
