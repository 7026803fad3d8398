/*
 * Reads a fixed-layout file into SerialPasswordData. The first 1024 bytes are read from the start
 * of the file, and a start position and an offset byte are derived from them. An 11-byte serial
 * number, a 16-byte password and one mark byte then follow in sequence, each byte adjusted by that
 * offset. The base class opens the reader on the first Read, and Read itself does not close it.
 */
using System.IO;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 印刷機のパスワード生成情報を記したデータを読み込むためのクラス．
    /// </summary>
    public class IO06_PasswordFileReader : FileReaderBase<SerialPasswordData>
    {
        /// <summary>
        /// コンストラクタ．
        /// </summary>
        /// <param name="fileName">読み込むファイル名．</param>
        public IO06_PasswordFileReader(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// データを読み込む．
        /// </summary>
        /// <returns>読み込んだデータ．</returns>
        public override SerialPasswordData Read()
        {
            if (!isOpen)
            {
                // Calls the base Open directly on the first read; later reads reuse the open
                // reader.
                base.Open();
            }

            // 読み込み処理実施

            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            // A shorter file gives a shorter buffer, and the indexing below can then go out of
            // range.
            byte[] buffer = reader.ReadBytes(1024);

            // 読み込みデータ復元

            SerialPasswordData data = new SerialPasswordData();

            int modular = 979;
            // The sum of bytes 0, 2 and 4, modulo 979, plus 16, gives a position from 16 to 994.
            // For example, a sum of 300 gives 316.
            int index = (buffer[0] + buffer[2] + buffer[4]) % modular + 16;
            // The byte at that position is the offset, and the fields start right after it.
            int spoilage = buffer[index];
            index++;

            byte[] serialBuffer = new byte[11];
            for (int i = 0; i < serialBuffer.Length; i++)
            {
                // Odd positions subtract the offset and even positions add it, and the byte cast
                // wraps around; for example, 10 minus 20 gives 246.
                if (i % 2 == 1)
                {
                    serialBuffer[i] = (byte)(buffer[i + index] - spoilage);
                }
                else
                {
                    serialBuffer[i] = (byte)(buffer[i + index] + spoilage);
                }
            }
            index += serialBuffer.Length;
            data.SerialNumber = GetString(serialBuffer);

            byte[] passwordBuffer = new byte[16];
            for (int i = 0; i < passwordBuffer.Length; i++)
            {
                if (i % 2 == 1)
                {
                    passwordBuffer[i] = (byte)(buffer[i + index] - spoilage);
                }
                else
                {
                    passwordBuffer[i] = (byte)(buffer[i + index] + spoilage);
                }
            }
            index += passwordBuffer.Length;
            data.Password = GetString(passwordBuffer);

            // The mark byte comes right after the password and is adjusted by adding the offset,
            // the same as even positions.
            data.PasswordMark = (byte)(buffer[index] + spoilage);

            return data;
        }

        /// <summary>
        /// 指定のバイナリデータを文字列に変換する．最初の \0 以降は切り捨てる．
        /// </summary>
        /// <param name="buffer">変換するバイナリデータ．</param>
        /// <returns>変換後の文字列を返す．</returns>
        private string GetString(byte[] buffer)
        {
            // Uses the encoding resolved by Open (Shift_JIS from the constructor). Unlike
            // ReadString, this does not apply SpecialCharConverter.
            string str = encoding.GetString(buffer);

            int index = str.IndexOf('\0');
            if (index >= 0)
            {
                str = str.Remove(index);
            }

            return str;
        }
    }
}
