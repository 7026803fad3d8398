/*
 * Round-trips a generated card file through the Huffman utilities. Codes built from the file's
 * bytes compress it, and the header read back from the compressed bytes rebuilds the codes that
 * decompress it.
 */
using System.Collections.Generic;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Comparer;
using LansaNo.AldaVik.Function.Common;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    public class HuffmanUtilityTests
    {
        [Fact]
        public void CompressThenDecompressGivesTheWholeCardFileBack()
        {
            byte[] original = File.ReadAllBytes(TestData.WriteCardFile(TestData.NewFolder()));

            // FN14 と同じ手順で圧縮する
            List<HuffmanCanonicalData> codes = HuffmanUtility.BuildCanonicalCode(HuffmanUtility.GenerateHuffmanTree(original));
            byte[] compressed = HuffmanUtility.Compress(codes, original);
            // The compressed bytes, header included, must be shorter than the card file itself.
            Assert.True(compressed.Length < original.Length);

            // FN13 と同じ手順で解凍する
            List<HuffmanCanonicalData> canonicalList = HuffmanUtility.ReadHeader(compressed);
            // Canonical codes are handed out in order of code length, so the list read from the
            // header is sorted by length before codes are assigned.
            canonicalList.Sort(new HuffmanCanonicalDataComparer(HuffmanCanonicalDataComparerType.CodeLen));
            HuffmanUtility.AssignCanonicalCodes(canonicalList);
            Assert.Equal(original, HuffmanUtility.Decompress(canonicalList, compressed));
        }
    }
}
