/*
 * Writes each SerialPasswordData as one 1024-byte block of random filler with the serial number,
 * password and mark placed inside it. Their position is derived from bytes 0, 2 and 4, and the
 * byte just before them is a key that is added to or subtracted from each stored byte. The file is
 * created on the first Write, and each further Write while it stays open appends another block.
 */
using System;
using System.Text;
using System.IO;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 印刷機のパスワード生成情報を記したデータを書き込むためのクラス．
    /// </summary>
    public class IO06_PasswordFileWriter : FileWriterBase<SerialPasswordData>
    {
        /// <summary>
        /// コンストラクタ．
        /// </summary>
        /// <param name="fileName">書き込むファイル名．</param>
        public IO06_PasswordFileWriter(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// データを書き込む．
        /// </summary>
        /// <param name="data">書き込むデータ．</param>
        public override void Write(SerialPasswordData data)
        {
            if (!isOpen)
            {
                // FileMode.Create truncates any existing file, but only when the writer is not
                // already open.
                base.Open(FileMode.Create);
            }

            // 書き込み用データ作成

            byte[] buffer = new byte[1024];
            Random random = new Random();
            for (int i = 0; i < buffer.Length; i++)
            {
                // Random.Next(255) returns 0 to 254, so no filler byte is 255.
                buffer[i] = (byte)random.Next(255);
            }

            int modular = 979;
            // Bytes 0, 2 and 4 sum to at most 762, which is below 979, so the modulo never wraps
            // and index lies in 16..778. Starting at 16 leaves bytes 0 to 15, including the three
            // source bytes, unchanged by the writes below.
            int index = (buffer[0] + buffer[2] + buffer[4]) % modular + 16;
            // The key byte stays in the block just before the serial. The last byte written is at
            // most 779 + 11 + 16 = 806, inside the 1024-byte buffer.
            int spoilage = buffer[index];
            index++;

            byte[] serialBuffer = GetBytes(data.SerialNumber, 11);
            for (int i = 0; i < serialBuffer.Length; i++)
            {
                // Odd positions get the key added and even ones get it subtracted, wrapping modulo
                // 256 through the byte cast; e.g. key 10 turns 0x31 at position 0 into 0x27 and at
                // position 1 into 0x3B.
                if (i % 2 == 1)
                {
                    buffer[i + index] = (byte)(serialBuffer[i] + spoilage);
                }
                else
                {
                    buffer[i + index] = (byte)(serialBuffer[i] - spoilage);
                }
            }
            index += serialBuffer.Length;

            byte[] passwordBuffer = GetBytes(data.Password, 16);
            for (int i = 0; i < passwordBuffer.Length; i++)
            {
                if (i % 2 == 1)
                {
                    buffer[i + index] = (byte)(passwordBuffer[i] + spoilage);
                }
                else
                {
                    buffer[i + index] = (byte)(passwordBuffer[i] - spoilage);
                }
            }
            index += passwordBuffer.Length;

            // The mark is always stored with the key subtracted.
            buffer[index] = (byte)(data.PasswordMark - spoilage);

            // 書き込み処理実施

            writer.Write(buffer);
        }

        /// <summary>
        /// 指定の文字列をバイナリデータに変換する．文字数が指定より少ない場合は \0 で埋める．
        /// </summary>
        /// <param name="str">変換する文字 string．</param>
        /// <param name="length">出力するバイナリデータの長さ．</param>
        /// <returns>変換後のバイナリコードを返す．</returns>
        private byte[] GetBytes(string str, int length)
        {
            int i;

            // Encodes with the constructor's Shift_JIS, keeps at most length bytes and pads the
            // rest with zeros, so a longer serial or password is cut at a byte boundary.
            byte[] byteString = encoding.GetBytes(str);
            byte[] buffer = new byte[length];

            for (i = 0; i < byteString.Length; i++)
            {
                if (i >= length)
                {
                    break;
                }
                buffer[i] = byteString[i];
            }
            for (; i < length; i++)
            {
                buffer[i] = (byte)0;
            }

            return buffer;
        }
    }
}
