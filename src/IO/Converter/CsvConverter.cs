/*
 * Joins values into one comma-separated line and always wraps every field in double quotes.
 */
using System;
using System.Text;

namespace LansaNo.AldaVik.IO.Converter
{
    /// <summary>
    /// CSV文字列変換処理クラス
    /// </summary>
    public static class CsvConverter
    {
        /// <summary>
        /// CSV文字列変換
        /// </summary>
        /// <param name="data">CSV項目配列</param>
        /// <returns>CSV文字列</returns>
        public static string Format(params Object[] data)
        {
            string itemValue;
            StringBuilder fomatParam = new StringBuilder();

            for (int i = 0; i < data.Length; i++)
            {
                if (i != 0)
                {
                    fomatParam.Append(",");
                }
                // Embedded quotes are doubled, so ("a", 1, "b\"c") gives "a","1","b""c". An empty
                // argument list gives an empty string, and a null item an empty quoted field.
                itemValue = (data[i] ?? "").ToString();
                itemValue = itemValue.Replace("\"", "\"\"");    // 2つ重ねる。
                fomatParam.Append("\"");                        // 囲む。
                fomatParam.Append(itemValue);
                fomatParam.Append("\"");
            }

            return fomatParam.ToString();
        }
    }
}
