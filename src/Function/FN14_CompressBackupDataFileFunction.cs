/*
 * Compresses backup bytes with canonical Huffman coding. Execute builds a tree from the input,
 * derives canonical codes and encodes the input with them, then stores the result for the
 * CompressedData property.
 */
namespace LansaNo.AldaVik.Function
{
    using LansaNo.AldaVik.Data;
    using LansaNo.AldaVik.Forms;
    using LansaNo.AldaVik.Function.Common;
    using System;
    using System.Collections.Generic;

    public class FN14_CompressBackupDataFileFunction : FN00_FunctionBase
    {
        private byte[] compressedData;

        public override FunctionResult Execute(UI01_MainForm mainForm, params object[] args)
        {
            // The bytes must be the first argument; a missing or wrong-typed argument throws
            // instead of returning Fail.
            if ((args.Length == 0) || !(args[0] is byte[]))
            {
                throw new ArgumentException();
            }
            byte[] decompressedData = (byte[])args[0];
            try
            {
                HuffmanNodeData huffmanTree = HuffmanUtility.GenerateHuffmanTree(decompressedData);
                List<HuffmanCanonicalData> huffmanCodeList = HuffmanUtility.BuildCanonicalCode(huffmanTree);
                this.compressedData = HuffmanUtility.Compress(huffmanCodeList, decompressedData);
                return FunctionResult.Success;
            }
            catch (Exception)
            {
                // On failure the field is not reset, so CompressedData still holds any earlier
                // result, or null.
                return FunctionResult.Fail;
            }
        }

        public byte[] CompressedData
        {
            get
            {
                return this.compressedData;
            }
        }
    }
}
