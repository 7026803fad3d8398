/*
 * Reads the fixed-layout header of a backup data file: a title, the password, the type, a stored
 * title and date, three size fields, one image size per name card, then two 6000-byte blocks of
 * 48-byte names, each name followed by 2 filler bytes. Fields the program does not keep are
 * skipped by seeking. After Read, the stream sits just past the header, so ReadBytes continues
 * from there.
 */
using System;
using System.IO;

namespace LansaNo.AldaVik.IO
{
    using Data;

    /// <summary>
    /// バックアップデータファイル（拡張子：fxml）を読み込みます。
    /// </summary>
    public class IO02_BackupDataFileReader : FileReaderBase<BackupData>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">インポートファイル名（パスを含む）</param>
        public IO02_BackupDataFileReader(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// 読み込みます。
        /// </summary>
        /// <returns>読み込みデータ</returns>
        public override BackupData Read()
        {
            if (!isOpen)
            {
                this.Open();
            }

            BackupData data = new BackupData();

            // Read always starts from offset 0, so it can be called again on an open reader; the
            // skips and reads below cover 50 + 17 + 20 + 150 + 31 = 268 bytes before the size
            // fields, the same widths the writer uses.
            reader.BaseStream.Seek(0, SeekOrigin.Begin);

            // バックアップデータタイトル
            reader.BaseStream.Seek(50, SeekOrigin.Current);

            // パスワード
            data.Password = ReadString(17);

            // 仕様書には記載がないものの、server.exeと同じ仕様で書くと
            // PITRECにバックアップデータが交ぜ込めない状況が確認されたので追記。
            data.Type = ReadString(20);

            // バックアップデータ上のタイトル
            reader.BaseStream.Seek(150, SeekOrigin.Current);

            // バックアップデータ作成日
            reader.BaseStream.Seek(31, SeekOrigin.Current);

            // バックアップデータファイルサイズ
            data.OriginalFileSize = ReadInt32(4);

            // 圧縮したデータファイルのサイズ
            data.CompressedFileSize = ReadInt32(4);

            // 名刺画像サイズのリストの数（=名刺枚数）
            data.TotalNameCardCount = ReadInt32(4);

            // 名刺データサイズリスト内容
            for (int i = 0; i < data.TotalNameCardCount; i++)
            {
                // One 4-byte size per card, kept in file order; with N cards the name blocks start
                // at 268 + 12 + 4N, which is 292 for N = 3.
                int imageSize = ReadInt32(4);
                data.SizeList.Add(imageSize);
            }

            // Each block holds 120 slots of 50 bytes. A blank name ends the block early and the
            // rest is skipped, so the stream always finishes 6000 bytes later; a blank in slot 3
            // uses 150 bytes and skips 5850.
            int loopParam = 6000;

            // マイリスト内容
            while (loopParam > 0)
            {
                string name = ReadString(48);
                reader.BaseStream.Seek(2, SeekOrigin.Current);

                loopParam -= 48 + 2;

                if (name == string.Empty)
                {
                    // ループカウントが残っていなければ、Seekは行わない。
                    if (loopParam <= 0)
                    {
                        break;
                    }
                    reader.BaseStream.Seek(loopParam, SeekOrigin.Current);
                    break;
                }

                MyListData myList = new MyListData();
                myList.Name = name;
                // Names after the first blank slot are never read.
                data.MyList.Add(myList);
            }
            loopParam = 6000;

            // しおり内容
            while (loopParam > 0)
            {
                string name = ReadString(48);
                reader.BaseStream.Seek(2, SeekOrigin.Current);

                loopParam -= 48 + 2;

                if (name == string.Empty)
                {
                    // ループカウントが残っていなければ、Seekは行わない。
                    if (loopParam <= 0)
                    {
                        break;
                    }
                    reader.BaseStream.Seek(loopParam, SeekOrigin.Current);
                    break;
                }

                BookmarkData bookmark = new BookmarkData();
                bookmark.Name = name;

                data.Bookmark.Add(bookmark);
            }

            // The writer stores both lists reversed, so reversing them here restores the order
            // they had before writing.
            data.MyList.Reverse();
            data.Bookmark.Reverse();

            return data;
        }

        /// <summary>
        /// バイナリをそのまま返します。
        /// 本IOクラスによって抽出され、画像ファイルに書き込むための使用を想定しています。
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public byte[] ReadBytes(int count)
        {
            if (!isOpen)
            {
                this.Open();
            }
            // Reads from the current position, which after Read is the end of the header.
            return reader.ReadBytes(count);
        }
    }
}
