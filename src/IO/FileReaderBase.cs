/*
 * Base class for readers that load one data object from a file. The constructor only stores the
 * file name and the encoding name. Open creates a read-only BinaryReader and resolves the
 * encoding, and derived classes implement Read using the protected ReadString and ReadInt32
 * helpers. The isOpen flag makes repeated Open calls reuse the same reader. Close and Dispose
 * release the reader and clear the flag, after which Open can start over.
 */
using System;
using System.IO;
using System.Text;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 色々な形式の読み込み機能を持つ抽象クラス．
    /// </summary>
    /// <typeparam name="T">読み込みデータとなるクラスの型</typeparam>
    public abstract class FileReaderBase<T> : IDisposable where T : DataBase
    {
        /// <summary>
        /// 読み込む元のファイル名．
        /// </summary>
        private string fileName;
        /// <summary>
        /// 読み込み機能を持つ BinaryReader．
        /// </summary>
        protected BinaryReader reader;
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
        /// 読み込みファイル名プロパティ．
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// コンストラクタ．
        /// </summary>
        /// <param name="fileName">読み込むファイル名．</param>
        /// <param name="encoding">使用文字コードの文字列．</param>
        public FileReaderBase(string fileName, string encoding)
        {
            this.fileName = fileName;
            // The encoding name is resolved only in Open, so an unknown name fails there and not
            // at construction.
            this.encodingString = encoding;
        }

        /// <summary>
        /// データを読み込む．
        /// </summary>
        /// <returns>読み込んだデータ．</returns>
        public abstract T Read();
        /// <summary>
        /// 読み込みを準備する．
        /// </summary>
        protected virtual void Open()
        {
            if (!isOpen)
            {
                // FileShare.Read lets other readers open the file at the same time, but not
                // writers.
                this.reader = new BinaryReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
                this.encoding = Encoding.GetEncoding(encodingString);
                this.isOpen = true;
            }
        }
        /// <summary>
        /// ファイルを閉じる．
        /// </summary>
        protected virtual void Close()
        {
            // When nothing is open, this call only clears the flag.
            if (this.reader != null)
            {
                this.reader.Close();
                this.reader = null;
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
        /// 指定長さの文字列を読み込む．最初の \0 以降は切り捨てる．
        /// </summary>
        /// <param name="length">文字列の指定長さ．</param>
        /// <returns>読み込んだ文字列．</returns>
        protected string ReadString(int length)
        {
            // Needs Open to have run first, since it uses both reader and encoding. Near the end
            // of the stream, ReadBytes may return fewer bytes than requested.
            byte[] buffer = reader.ReadBytes(length);
            // The bytes pass through SpecialCharConverter.ToShiftJIS before decoding, whatever
            // encoding was chosen.
            buffer = SpecialCharConverter.ToShiftJIS(buffer);
            string str = encoding.GetString(buffer);

            // Everything from the first NUL character on is dropped; for example, "AB\0C" becomes
            // "AB".
            int index = str.IndexOf('\0');
            if (index >= 0)
            {
                str = str.Remove(index);
            }

            return str;
        }
        /// <summary>
        /// 指定のバイト数で書かれた32bit数を読み込む．
        /// </summary>
        /// <param name="length">数値の指定長さ．</param>
        /// <returns>読み込んだ数値．</returns>
        protected Int32 ReadInt32(int length)
        {
            byte[] buffer = reader.ReadBytes(length);
            Int32 value = 0;
            // Bytes are combined little-endian by walking from the last byte to the first. For
            // example, {0x34,0x12} gives 0x12*0x100+0x34 = 0x1234 = 4660. A fourth byte of 0x80 or
            // above wraps the result negative, and bytes beyond four shift the high bytes out.
            for (int i = buffer.Length - 1; i >= 0; i--)
            {
                value = value * 0x100 + buffer[i];
            }

            return value;
        }
    }
}
