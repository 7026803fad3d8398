/*
 * Changes byte arrays in place, switching five two-byte codes between lead byte 0x81 and lead byte
 * 0x87, and returns the same array. ToShiftJIS maps trail bytes 0xD0 to 0xD4 to 0x83, 0x84, 0x8A,
 * 0x8B and 0x8C, and FromShiftJIS maps them back. Both walk the array one character at a time,
 * using IsLeadByte to step over trail bytes.
 */
using System;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.IO.Converter
{
    /// <summary>
    /// 特殊文字列変換クラス
    /// </summary>
    public static class SpecialCharConverter
    {
        /// <summary>
        /// Shift-JIS形式特殊文字列に変換します
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static byte[] ToShiftJIS(byte[] bytes)
        {
            // Stopping at Length - 1 keeps bytes[i + 1] in range, and arrays shorter than two
            // bytes are returned untouched. After a replacement the new first byte is still a lead
            // byte, so the step stays 2. For example, 41 81 D0 is read as a single byte at index 0
            // and a pair at index 1, which becomes 87 83.
            for (int i = 0; i < bytes.Length - 1; i += IsLeadByte(bytes[i]) ? 2 : 1)
            {
                if (bytes[i] == 0x81)
                {
                    if (bytes[i + 1] == 0xD0)
                    {
                        bytes[i] = 0x87;
                        bytes[i + 1] = 0x83;
                    }
                    else if (bytes[i + 1] == 0xD1)
                    {
                        bytes[i] = 0x87;
                        bytes[i + 1] = 0x84;
                    }
                    else if (bytes[i + 1] == 0xD2)
                    {
                        bytes[i] = 0x87;
                        bytes[i + 1] = 0x8A;
                    }
                    else if (bytes[i + 1] == 0xD3)
                    {
                        bytes[i] = 0x87;
                        bytes[i + 1] = 0x8B;
                    }
                    else if (bytes[i + 1] == 0xD4)
                    {
                        bytes[i] = 0x87;
                        bytes[i + 1] = 0x8C;
                    }
                }
                else if ((bytes[i] == 0x00) && (bytes[i + 1] == 0x00))
                {
                    // 念のためにNULLが来た場合は中断
                    break;
                }
            }

            // The array is returned only for convenience. The caller's own array has already been
            // modified.
            return bytes;
        }

        /// <summary>
        /// 標準のShift-JIS形式に戻します
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static byte[] FromShiftJIS(byte[] bytes)
        {
            // This walk has no zero-pair stop, so it always scans to the end of the array.
            for (int i = 0; i < bytes.Length - 1; i += IsLeadByte(bytes[i]) ? 2 : 1)
            {
                if (bytes[i] == 0x87)
                {
                    if (bytes[i + 1] == 0x83)
                    {
                        bytes[i] = 0x81;
                        bytes[i + 1] = 0xD0;
                    }
                    else if (bytes[i + 1] == 0x84)
                    {
                        bytes[i] = 0x81;
                        bytes[i + 1] = 0xD1;
                    }
                    else if (bytes[i + 1] == 0x8A)
                    {
                        bytes[i] = 0x81;
                        bytes[i + 1] = 0xD2;
                    }
                    else if (bytes[i + 1] == 0x8B)
                    {
                        bytes[i] = 0x81;
                        bytes[i + 1] = 0xD3;
                    }
                    else if (bytes[i + 1] == 0x8C)
                    {
                        bytes[i] = 0x81;
                        bytes[i + 1] = 0xD4;
                    }
                }
            }

            return bytes;
        }

        /// <summary>
        /// Shift-JISの2バイト文字の1バイト目かどうかを返します
        /// （1バイト文字の後ろでも文字の区切りで調べるため）
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private static bool IsLeadByte(byte b)
        {
            // Bytes 0x81 to 0x9F and 0xE0 to 0xFC count as lead bytes. Everything else advances by
            // one byte.
            return (b >= 0x81 && b <= 0x9F) || (b >= 0xE0 && b <= 0xFC);
        }
    }
}
