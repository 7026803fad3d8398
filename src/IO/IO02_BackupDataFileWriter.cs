/*
 * Writes a backup data file header in the layout IO02_BackupDataFileReader expects, and allows
 * further bytes to be appended after it. Write creates the file, then writes the fixed-width text
 * fields, the size fields and one size per card, followed by the my-list and bookmark names, each
 * list in 120 slots of 48 + 2 bytes. Append must come after Write, since only Write opens the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LansaNo.AldaVik.IO
{
    using Data;

    /// <summary>
    /// バックアップデータファイル（拡張子：fxml）を書き込みます。
    /// </summary>
    public class IO02_BackupDataFileWriter : FileWriterBase<BackupData>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">バックアップデータファイル名（パスを含む）</param>
        public IO02_BackupDataFileWriter(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// 書き込みます。
        /// </summary>
        /// <param name="data">書き込みデータ</param>
        public override void Write(BackupData data)
        {
            if (!isOpen)
            {
                this.Open(FileMode.Create);
            }

            writer.Seek(0, SeekOrigin.Begin);

            // バックアップデータタイトル
            WriteString("COPYRIGHT (C) 2010 Example Systems Ltd.", 50);

            // パスワード
            string password = data.Password;

            // A null or empty password is replaced by a fixed 17-character filler, so the field is
            // never written from an empty value.
            if (String.IsNullOrEmpty(data.Password))
            {
                password = "\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n";
            }
            WriteString(password, 17);

            // 仕様書には記載がないものの、server.exeと同じ仕様で書くと
            // PITRECにバックアップデータが交ぜ込めない状況が確認されたので追記。
            WriteString(data.Type, 20);

            // バックアップデータ上のタイトル
            string dataName = Path.GetFileNameWithoutExtension(this.FileName);
            // The stored title is the output file's name without its extension; a file named
            // backup.fxml stores backup.
            WriteString(dataName, 150);

            // バックアップデータ作成日
            string backupDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            WriteString(backupDate, 31);

            // バックアップデータファイルサイズ
            WriteInt32(data.OriginalFileSize, 4);

            // 圧縮したデータファイルのサイズ
            WriteInt32(data.CompressedFileSize, 4);

            // 名刺画像サイズのリストの数（=名刺枚数）
            WriteInt32(data.TotalNameCardCount, 4);

            // 名刺データサイズリスト内容
            for (int i = 0; i < data.TotalNameCardCount; i++)
            {
                // SizeList must hold at least TotalNameCardCount items, or the indexing throws
                // ArgumentOutOfRangeException.
                WriteInt32(data.SizeList[i], 4);
            }

            var myList = new List<MyListData>();

            // Copies are reversed so the caller's lists keep their order; the reader reverses them
            // again on load.
            myList.AddRange(data.MyList);

            var bookmark = new List<BookmarkData>();

            bookmark.AddRange(data.Bookmark);

            myList.Reverse();
            bookmark.Reverse();

            // マイリスト内容
            for (int i = 0; i < 120; i++)
            {
                // Slots beyond the end of the list are written blank, and a blank slot is where
                // the reader stops; items past the 120th are not written.
                if (myList.Count <= i)
                {
                    WriteString(string.Empty, 48);
                }
                else
                {
                    WriteString(myList[i].Name, 48);
                }
                WriteString(string.Empty, 2);
            }

            // しおり内容
            for (int i = 0; i < 120; i++)
            {
                if (bookmark.Count <= i)
                {
                    WriteString(string.Empty, 48);
                }
                else
                {
                    WriteString(bookmark[i].Name, 48);
                }
                WriteString(string.Empty, 2);
            }

            writer.Flush();
        }

        /// <summary>
        /// 書き込まれたデータの末尾に追加で書き込む機能。
        /// </summary>
        /// <param name="bytes"></param>
        public void Append(byte[] bytes)
        {
            // Each call seeks to the end, so successive calls add their bytes in call order after
            // the header.
            writer.Seek(0, SeekOrigin.End);
            writer.Write(bytes);
            writer.Flush();
        }
    }
}
