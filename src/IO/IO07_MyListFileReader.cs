/*
 * Reads a Shift_JIS my-list file made of fixed-width records. Each record is a name field of
 * MyListLength followed by a checksum that is skipped. Read returns one record at a time, and
 * ReadAll seeks to the start and collects records until Read returns null.
 */
using System.IO;
using System.Collections.Generic;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// PITRECマイリストファイル入力クラス
    /// </summary>
    public class IO07_MyListFileReader : FileReaderBase<MyListData>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName"></param>
        public IO07_MyListFileReader(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// ファイルからマイリストを一括で読み込む
        /// </summary>
        /// <returns></returns>
        public List<MyListData> ReadAll()
        {
            List<MyListData> l = new List<MyListData>();

            // ファイルが開かれていない場合は開く
            if (!this.isOpen) this.Open();

            // ファイルの先頭を指しておきます
            this.reader.BaseStream.Seek(0, SeekOrigin.Begin);

            // ファイルの終端に到達するまで繰り返します
            MyListData data;
            // The loop ends at the first empty name as well as at end of file, so no record after
            // an empty one is returned.
            while ((data = this.Read()) != null)
            {
                l.Add(data);
            }

            return l;
        }

        /// <summary>
        /// ファイルからマイリストを読み込む
        /// </summary>
        /// <returns></returns>
        public override MyListData Read()
        {
            // ファイルが開かれていない場合は開く
            if (!this.isOpen) this.Open();

            // ファイルの終端に到達していた場合はnullで帰ります
            if (this.reader.PeekChar() < 0)
            {
                // PeekChar returns a negative value at the end of the stream.
                return null;
            }

            // 結果のデータ
            MyListData data = new MyListData();

            // マイリスト名
            data.Name = this.ReadString(CommonConstants.MyListLength);

            // マイリスト名が空なら次行へ
            if (string.IsNullOrEmpty(data.Name))
            {
                // An empty name gives the same null as end of file, and the checksum bytes of that
                // record are not skipped.
                return null;
            }

            // （チェックサム）
            this.reader.BaseStream.Seek(MyListFileConstants.CheckSumLength, SeekOrigin.Current);

            // The checksum is skipped, not checked against the name.
            return data;
        }
    }
}
