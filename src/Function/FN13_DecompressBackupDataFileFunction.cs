/*
 * Decompresses backup data produced by HuffmanUtility. It reads the length header, sorts the
 * entries by code length, assigns canonical codes, then decodes. On success the bytes are
 * available through DecompressedData.
 */
using System;
using System.Collections.Generic;
using LansaNo.AldaVik.Forms;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Comparer;
using LansaNo.AldaVik.Function.Common;

namespace LansaNo.AldaVik.Function
{
    /// <summary>
    /// バックアップデータファイルデコード機能です。
    /// </summary>
    public class FN13_DecompressBackupDataFileFunction : FN00_FunctionBase
    {
        /// <summary>
        /// 解凍後データを取得します。
        /// </summary>
        public byte[] DecompressedData
        {
            get
            {
                return this.decompressedData;
            }
        }
        /// <summary>
        /// Null until Execute succeeds, and reset to null at the start of each run.
        /// </summary>
        private byte[] decompressedData;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FN13_DecompressBackupDataFileFunction()
        {
        }

        /// <summary>
        /// 関数を実行します。
        /// </summary>
        /// <param name="mainForm">メイン画面インスタンス</param>
        /// <param name="args">可変長引数(要素数: 1)
        /// 要素1: 圧縮データ</param>
        /// <returns>関数実行結果</returns>
        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // Only the first argument is checked and used.
            if (args.Length == 0 || !(args[0] is byte[]))
            {
                throw new ArgumentException();
            }

            this.decompressedData = null;

            byte[] compressedData = (byte[])args[0];
            // The list must stay sorted by code length for both AssignCanonicalCodes and
            // Decompress. It is not sorted back by Value the way the compression side does it.
            try
            {
                // ヘッダの読み込み
                List<HuffmanCanonicalData> canonicalList = HuffmanUtility.ReadHeader(compressedData);

                // 情報の並び替え
                canonicalList.Sort(new HuffmanCanonicalDataComparer(HuffmanCanonicalDataComparerType.CodeLen));

                // ハフマンコードの作成
                HuffmanUtility.AssignCanonicalCodes(canonicalList);

                // 解凍
                this.decompressedData = HuffmanUtility.Decompress(canonicalList, compressedData);


                return FunctionResult.Success;
            }
            catch (Exception ex)
            {
                // Any failure, including a too-short header, leaves DecompressedData null.
                return FunctionResult.Fail;
            }
        }
    }
}
