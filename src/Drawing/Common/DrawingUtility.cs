/*
 * Debugging helpers: one turns a byte array into a hex dump, one writes that dump as a text file,
 * and one writes the raw bytes to a file.
 */
using System;
using System.IO;
using System.Text;

namespace LansaNo.AldaVik.Drawing.Common
{
    /// <summary>
    /// The  Utility class  for  NameCardDrawing
    /// </summary>
    internal static class DrawingUtility
    {
        /// <summary>
        /// ダンプ出力します。
        /// </summary>
        /// <param name="bin">ダンプ情報</param>
        /// <returns>出力情報</returns>
        internal static string Dump(byte[] bin)
        {
            StringBuilder dumpStr = new StringBuilder();

            for (Int32 i = 0; i < bin.Length; i += 1)
            {
                dumpStr.Append(bin[i].ToString("X2"));

                // A line break follows every 16th byte and a space follows the rest. For example,
                // 17 bytes give one full row, then "XX " with a trailing space; an empty array
                // gives an empty string.
                if (i % 16 == 15)
                {
                    dumpStr.AppendLine();
                }
                else
                {
                    dumpStr.Append(" ");
                }
            }
            return dumpStr.ToString();
        }

        /// <summary>
        /// ダンプをファイルに出力します。
        /// </summary>
        /// <param name="bin">ダンプ情報</param>
        /// <param name="filename">出力ファイル名</param>
        internal static void DumpToFile(byte[] bin, string filename)
        {
            string output = Dump(bin);
            // With Encoding.UTF8, WriteAllText writes a byte-order mark before the hex text and
            // overwrites any existing file.
            File.WriteAllText(filename, output, Encoding.UTF8);
        }

        /// <summary>
        /// バイナリをファイルに出力します。
        /// </summary>
        /// <param name="bin">出力するバイナリ</param>
        /// <param name="filename">出力ファイル名</param>
        internal static void WriteToFile(byte[] bin, string filename)
        {
            // FileMode.Create truncates an existing file before the new bytes are written.
            using (BinaryWriter wr = new BinaryWriter(new FileStream(filename, FileMode.Create)))
            {
                foreach (Byte b in bin)
                {
                    wr.BaseStream.WriteByte((byte)(b & 0xFF));
                }
                wr.Close();
            }
        }
    }
}
