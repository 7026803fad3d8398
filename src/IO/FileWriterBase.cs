/*
 * Provides the base for writers that turn one data object into bytes in a file. A subclass
 * implements Write and calls Open with its chosen FileMode when isOpen is false. Open creates the
 * BinaryWriter and resolves the encoding from the name given to the constructor; Close or Dispose
 * releases the writer and clears isOpen so a later Open starts again. The protected helpers write
 * fixed-width, zero-padded strings and little-endian integers of a chosen width, and compute a
 * byte-sum checksum. The string helpers pass their bytes through
 * SpecialCharConverter.FromShiftJIS.
 */
using System;
using System.IO;
using System.Text;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 色々な形式の書き込み機能を持つ抽象クラス．
    /// </summary>
    /// <typeparam name="T">書き込みデータとなるクラスの型</typeparam>
    public abstract class FileWriterBase<T> : IDisposable where T : DataBase
    {
        /// <summary>
        /// 書き込む先のファイル名．
        /// </summary>
        private string fileName;
        /// <summary>
        /// 書き込み機能を持つ BinaryWriter．
        /// </summary>
        protected BinaryWriter writer;
        /// <summary>
        /// 使用文字コード．
        /// </summary>
        protected Encoding encoding;
        /// <summary>
        /// 使用文字コードの文字列．
        /// </summary>
        protected string encodingString;
        /// <summary>
        /// ファイルが開いているか．
        /// </summary>
        protected bool isOpen;
        /// <summary>
        /// 書き込みファイル名プロパティ．
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// コンストラクタ．
        /// </summary>
        /// <param name="fileName">書き込むファイル名．</param>
        /// <param name="encoding">使用文字コードの文字列．</param>
        public FileWriterBase(string fileName, string encoding)
        {
            // Nothing is opened or resolved here; an unknown encoding name fails only when Open
            // calls Encoding.GetEncoding.
            this.fileName = fileName;
            this.encodingString = encoding;
        }

        /// <summary>
        /// データを書き込む．
        /// </summary>
        /// <param name="data">書き込むデータ．</param>
        public abstract void Write(T data);
        /// <summary>
        /// 書き込みを準備する．
        /// </summary>
        /// <param name="fileMode"> ファイルを開くときに使用するアクセス モードを指定する列挙定数のうちの 1 つ．</param>
        protected virtual void Open(FileMode fileMode)
        {
            // A second Open while the file is open does nothing, even with a different mode. With
            // FileMode.Create an existing file is truncated.
            if (!isOpen)
            {
                this.writer = new BinaryWriter(new FileStream(fileName, fileMode, FileAccess.Write));
                this.encoding = Encoding.GetEncoding(encodingString);
                this.isOpen = true;
            }
        }
        /// <summary>
        /// ファイルを閉じる．
        /// </summary>
        protected virtual void Close()
        {
            // Closing the BinaryWriter also closes its FileStream, and the null check lets Close
            // or Dispose be called repeatedly.
            if (this.writer != null)
            {
                this.writer.Close();
                this.writer = null;
            }
            isOpen = false;
        }
        /// <summary>
        /// ファイルを強制的に閉じる．
        /// </summary>
        public virtual void Dispose()
        {
            this.Close();
        }
        /// <summary>
        /// 指定長さの文字列を書き込む．
        /// </summary>
        /// <param name="str">書き込む文字列．</param>
        /// <param name="length">文字列の指定長さ．</param>
        protected void WriteString(string str, int length)
        {
            // Length counts bytes after encoding and conversion, not characters. Longer input is
            // cut at that byte count and shorter input is padded with zero bytes, so exactly
            // length bytes are written; e.g. 3 bytes into a width of 5 writes them plus 00 00.
            // Since encoding is null until Open, calling this earlier throws.
            byte[] buffer = encoding.GetBytes(str);
            buffer = SpecialCharConverter.FromShiftJIS(buffer);
            Int32 count = buffer.Length;
            if (count > length)
            {
                count = length;
            }
            writer.Write(buffer, 0, count);

            if (count < length)
            {
                buffer = new byte[length - count];
                for (int index = 0; index < buffer.Length; index++)
                {
                    buffer[index] = 0x00;
                }
                writer.Write(buffer);
            }
        }
        /// <summary>
        /// 32bit数を指定のバイト数で書き込む．
        /// </summary>
        /// <param name="value">書き込む数値．</param>
        /// <param name="length">数値の指定長さ．</param>
        protected void WriteInt32(Int32 value, int length)
        {
            int i;

            // Writes the lowest byte first (little-endian); e.g. 0x1234 with length 3 gives 34 12
            // 00. Bytes beyond length are dropped. Division truncates toward zero, so -1 with
            // length 4 is written FF 00 00 00.
            byte[] buffer = new byte[length];
            for (i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte)(value & 0x00ff);
                value = value / 0x100;
            }

            writer.Write(buffer);
        }

        /// <summary>
        /// チェックサムを求める．Big5で 2byte 文字を意識せずに求めているので注意．
        /// JIS は 1byte 文字チェックサムが正しいらしい．
        /// </summary>
        /// <param name="str">チェックサムを取る文字列．</param>
        /// <param name="length">チェックサムを取る文字列の長さ．</param>
        /// <returns>指定された文字列のチェックサムを返す．</returns>
        protected int CheckSum(string str, int length)
        {
            // Sums the unsigned values of the first length converted bytes, or fewer if the buffer
            // is shorter; e.g. bytes 41 42 give 131 for length 2 and 65 for length 1. Multi-byte
            // characters are summed byte by byte.
            byte[] buffer = encoding.GetBytes(str);
            buffer = SpecialCharConverter.FromShiftJIS(buffer);
            int checkSum = 0;

            for (int index = 0; index < length && index < buffer.Length; index++)
            {
                checkSum += buffer[index];
            }

            return checkSum;
        }
    }
}
