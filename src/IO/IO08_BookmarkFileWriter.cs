/*
 * Writes and reads a bookmark file of fixed-size Shift_JIS records, each a name padded to
 * CommonConstants.BookmarkLength followed by a two-byte checksum. WriteAll first writes a
 * 6000-byte zero-filled area, then rewinds and writes the records over it from the start, so space
 * after the last record stays zero. ReadAll reads records from the start until the stream ends or
 * a name comes back empty.
 */
using System.Collections.Generic;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// ブックマークファイルのライター
    /// </summary>
    public class IO08_BookmarkFileWriter : FileWriterBase<BookmarkData>
    {
        #region 公開メソッドの定義

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">書き込み先ファイル名（パス）</param>
        public IO08_BookmarkFileWriter(string fileName) : base(fileName, "Shift_JIS")
        {
        }

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// 複数データを一括書き込みする
        /// </summary>
        public void WriteAll(List<BookmarkData> list)
        {
            // Opening with FileMode.Create replaces any existing file, so earlier bookmarks do not
            // remain.
            if (this.isOpen == false) { this.Open(FileMode.Create); }

            // The file is at least 6000 bytes even for an empty list; records that do not fit
            // carry on past that size.
            int fileSize = 6000;
            byte[] writeByte = new byte[fileSize];
            for (int index = 0; index < writeByte.Length; index++)
            {
                writeByte[index] = 0x00;
            }
            this.writer.Write(writeByte);

            // Rewinding lets the records overwrite the zero fill from byte 0.
            this.writer.Seek(0, SeekOrigin.Begin);
            foreach(var data in list)
            {
                this.Write(data);
            }
        }

        /// <summary>
        /// データを書き込みする
        /// </summary>
        public override void Write(BookmarkData data)
        {
            if (this.isOpen == false) { this.Open(FileMode.Create); }

            // The checksum covers the same name and length that WriteString writes next.
            int checkSum = this.CheckSum(data.Name, CommonConstants.BookmarkLength);
            this.WriteString(data.Name, CommonConstants.BookmarkLength);

            byte[] checkSumByte;
            // Only the low 16 bits are kept, high byte first, the reverse of the name-card
            // record's integers; 0x1234 is written as 0x12 then 0x34.
            checkSumByte = new byte[] { (byte)((checkSum >> 8) & 0xFF), (byte)(checkSum & 0xFF) };
            this.writer.Write(checkSumByte);
        }
        #endregion
    }

    /// <summary>
    /// ブックマークファイルのリーダー
    /// </summary>
    public class IO08_BookmarkFileReader : FileReaderBase<BookmarkData>
    {
        #region 公開メソッドの定義

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">読み込み元ファイル名（パス）</param>
        public IO08_BookmarkFileReader(string fileName) : base(fileName, "Shift_JIS")
        {
        }

        #endregion

        #region 公開メソッドの定義

        /// <summary>
        /// 複数データを一括読み込みする
        /// </summary>
        public List<BookmarkData> ReadAll()
        {
            List<BookmarkData> dataList = new List<BookmarkData>();
            if (this.isOpen == false) { this.Open(); }

            // ReadAll always starts from the beginning, whatever an earlier Read has consumed.
            this.reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            BookmarkData data;
            while ((data = this.Read()) != null)
            {
                dataList.Add(data);
            }

            return dataList;
        }

        /// <summary>
        /// データを読み込みする
        /// </summary>
        /// <returns></returns>
        public override BookmarkData Read()
        {
            if (this.isOpen == false) { this.Open(); }
            // PeekChar returns -1 when nothing more can be read, which ends the list.
            if (this.reader.PeekChar() < 0) { return null; }

            BookmarkData data = new BookmarkData();
            data.Name = this.ReadString(CommonConstants.BookmarkLength);
            // An empty name marks the end, even if more bytes follow.
            if (string.IsNullOrEmpty(data.Name)) { return null; }

            // The two checksum bytes are skipped, not checked, so the next Read starts at the
            // following record.
            this.reader.BaseStream.Seek(BookmarkFileConstants.CheckSumLength, System.IO.SeekOrigin.Current);

            return data;
        }
        #endregion
    }
}
