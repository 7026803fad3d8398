/*
 * Draws three solid colour bands into a 48×16 bitmap, turns it into a hand-built TIFF with
 * old-style JPEG compression (Compression 6), writes it to a temporary file and reads it back
 * through Tiff.ToImage to check the size and approximate colours. CreateJpegTiff first encodes the
 * bitmap as JPEG with System.Drawing. It then walks the JPEG markers to collect the quantization
 * and Huffman tables, the component table selectors, the luma sampling factors and the
 * entropy-coded scan. Finally it lays these out as a little-endian TIFF: header, tables, strip and
 * IFD, with the header's IFD offset patched last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LansaNo.AldaVik.Drawing;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// JPEG 圧縮（旧形式）の TIFF 画像の読み込みのテストです。
    /// </summary>
    public class TiffJpegDecoderTests
    {
        [Fact]
        public void ToImage_JpegCompressedTiff_HasSizeAndColours()
        {
            // Each colour fills a 16-pixel-wide band, so three bands make up the 48-pixel width.
            Color[] colours = { Color.Red, Color.Lime, Color.Blue };
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".tif");

            using (Bitmap source = new Bitmap(48, 16))
            {
                using (Graphics g = Graphics.FromImage(source))
                {
                    for (int i = 0; i < colours.Length; i++)
                    {
                        using (Brush brush = new SolidBrush(colours[i]))
                        {
                            g.FillRectangle(brush, i * 16, 0, 16, 16);
                        }
                    }
                }
                File.WriteAllBytes(path, CreateJpegTiff(source));
            }

            // ImageUtility.FromFile は画像ライブラリで読めない TIFF を Tiff.ToImage で読む。
            // Mono の libgdiplus はこの TIFF を自分で読めてしまうので、Tiff を直接使う。
            // 他で読み取り用に開かれていても読める。
            try
            {
                // This stream is never read; it only keeps the file open with FileShare.Read while
                // Tiff opens it.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Tiff tiff = new Tiff(path))
                using (Bitmap image = (Bitmap)tiff.ToImage())
                {
                    Assert.Equal(new Size(48, 16), image.Size);
                    for (int i = 0; i < colours.Length; i++)
                    {
                        // Sampling the band centre (x = 8, 24, 40, y = 8) keeps away from the
                        // edges, where JPEG blurs neighbouring colours together.
                        Color actual = image.GetPixel(i * 16 + 8, 8);
                        // The ±40 tolerance absorbs lossy JPEG and YCbCr rounding; for Red the R
                        // range is 215..295, so only the lower bound matters.
                        Assert.InRange(actual.R, colours[i].R - 40, colours[i].R + 40);
                        Assert.InRange(actual.G, colours[i].G - 40, colours[i].G + 40);
                        Assert.InRange(actual.B, colours[i].B - 40, colours[i].B + 40);
                    }
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 画像を JPEG に圧縮し、そのテーブルと符号化データで旧形式の JPEG 圧縮 TIFF を作ります。
        /// </summary>
        internal static byte[] CreateJpegTiff(Bitmap bitmap)
        {
            byte[] jpeg;
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }

            // JPEG のマーカーからテーブル・サンプリング・符号化データを取り出す
            var qTables = new Dictionary<int, byte[]>();
            var huffmanTables = new Dictionary<int, byte[]>();
            int[] qSelectors = new int[3];
            int[] huffmanSelectors = new int[3];
            int sampling = 0;
            byte[] data = null;
            // Starting at 2 skips the SOI marker; each step adds the two marker bytes plus the
            // big-endian segment length, which counts its own two bytes. The loop stops once the
            // SOS segment sets data.
            for (int pos = 2; data == null; pos += 2 + (jpeg[pos + 2] << 8 | jpeg[pos + 3]))
            {
                int segment = pos + 4;
                int end = pos + 2 + (jpeg[pos + 2] << 8 | jpeg[pos + 3]);
                switch (jpeg[pos + 1])
                {
                    case 0xDB:
                        // Each DQT table is one precision/id byte followed by 64 values, and that
                        // whole byte becomes the key.
                        for (int p = segment; p < end; p += 65)
                        {
                            qTables[jpeg[p]] = Slice(jpeg, p + 1, 64);
                        }
                        break;
                    case 0xC4:
                        for (int p = segment; p < end; )
                        {
                            // A DHT table holds 16 count bytes plus the sum of those counts in
                            // symbol values. The slice keeps counts and values, which is the
                            // layout the TIFF JPEG table tags expect. The key byte is class<<4|id,
                            // e.g. 0x00 for DC and 0x10 for AC.
                            int length = 16;
                            for (int i = 1; i <= 16; i++)
                            {
                                length += jpeg[p + i];
                            }
                            huffmanTables[jpeg[p]] = Slice(jpeg, p + 1, length);
                            p += 1 + length;
                        }
                        break;
                    case 0xC0:
                        // In SOF0, segment+5 is the component count and component c starts at
                        // segment+6+3c. Offset +7 is the first component's H<<4|V sampling byte
                        // (e.g. 0x22), and +8+3c is each component's quantization selector.
                        sampling = jpeg[segment + 7];
                        for (int c = 0; c < 3; c++)
                        {
                            qSelectors[c] = jpeg[segment + 8 + c * 3];
                        }
                        break;
                    case 0xDA:
                        for (int c = 0; c < 3; c++)
                        {
                            // In SOS, each component is an id followed by a DC<<4|AC selector
                            // byte, so component c's selector sits at segment+2+2c.
                            huffmanSelectors[c] = jpeg[segment + 2 + c * 2];
                        }
                        // The scan data starts right after the SOS header, and the trailing two
                        // EOI bytes are left out.
                        data = Slice(jpeg, end, jpeg.Length - 2 - end);
                        break;
                }
            }

            // TIFF（リトルエンディアン）: ヘッダー、テーブル、ストリップ、IFD の順
            MemoryStream tiff = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(tiff);
            // "II" means little-endian, 42 is the TIFF magic, and the four zero bytes hold the IFD
            // offset patched at the end.
            writer.Write(new byte[] { 0x49, 0x49, 42, 0, 0, 0, 0, 0 });
            int[] qOffsets = new int[3];
            int[] dcOffsets = new int[3];
            int[] acOffsets = new int[3];
            for (int c = 0; c < 3; c++)
            {
                // The tables are written once per component even when components share them, so
                // each component gets its own offsets.
                qOffsets[c] = (int)tiff.Position;
                writer.Write(qTables[qSelectors[c]]);
                dcOffsets[c] = (int)tiff.Position;
                writer.Write(huffmanTables[huffmanSelectors[c] >> 4]);
                acOffsets[c] = (int)tiff.Position;
                // & binds tighter than |, so this is 0x10 | (selector & 0x0F): the AC class bit
                // plus the AC table id.
                writer.Write(huffmanTables[0x10 | huffmanSelectors[c] & 0x0F]);
            }
            int stripOffset = (int)tiff.Position;
            writer.Write(data);

            // These are the TIFF field type codes for the values below.
            const int Short = 3, Long = 4, Rational = 5;
            var entries = new List<int[]>
            {
                new[] { 256, Short, bitmap.Width },           // ImageWidth
                new[] { 257, Short, bitmap.Height },          // ImageLength
                new[] { 258, Short, 8, 8, 8 },                // BitsPerSample
                new[] { 259, Short, 6 },                      // Compression = JPEG
                new[] { 262, Short, 6 },                      // PhotometricInterpretation = YCbCr
                new[] { 273, Long, stripOffset },             // StripOffsets
                new[] { 277, Short, 3 },                      // SamplesPerPixel
                new[] { 278, Short, bitmap.Height },          // RowsPerStrip
                new[] { 279, Long, data.Length },             // StripByteCounts
                new[] { 282, Rational, 96, 1 },               // XResolution
                new[] { 283, Rational, 96, 1 },               // YResolution
                new[] { 284, Short, 1 },                      // PlanarConfiguration = Chunky
                new[] { 296, Short, 2 },                      // ResolutionUnit = Inch
                new[] { 512, Short, 1 },                      // JPEGProc = Baseline
                new[] { 519, Long, qOffsets[0], qOffsets[1], qOffsets[2] },    // JPEGQTables
                new[] { 520, Long, dcOffsets[0], dcOffsets[1], dcOffsets[2] }, // JPEGDCTables
                new[] { 521, Long, acOffsets[0], acOffsets[1], acOffsets[2] }, // JPEGACTables
                new[] { 530, Short, sampling >> 4, sampling & 0x0F },         // YCbCrSubSampling
            };
            int ifdOffset = (int)tiff.Position;
            // The overflow area follows the IFD: a 2-byte count, 12 bytes per entry and a 4-byte
            // next-IFD offset, so 18 entries give ifdOffset+222.
            int extraOffset = ifdOffset + 2 + entries.Count * 12 + 4;
            var extra = new List<byte>();
            writer.Write((short)entries.Count);
            foreach (int[] entry in entries)
            {
                var value = new List<byte>();
                for (int i = 2; i < entry.Length; i++)
                {
                    // SHORT values take 2 bytes; LONG values and both halves of a RATIONAL take 4.
                    value.AddRange(entry[1] == Short ? BitConverter.GetBytes((short)entry[i]) : BitConverter.GetBytes(entry[i]));
                }
                writer.Write((short)entry[0]);
                writer.Write((short)entry[1]);
                // A RATIONAL count is the number of numerator/denominator pairs, so 96,1 counts as
                // 1.
                writer.Write(entry[1] == Rational ? (entry.Length - 2) / 2 : entry.Length - 2);
                // Values longer than 4 bytes (three shorts, a rational, three longs) go to the
                // overflow area with an offset. Shorter ones are stored inline and zero-padded to
                // 4 bytes.
                if (value.Count > 4)
                {
                    writer.Write(extraOffset + extra.Count);
                    extra.AddRange(value);
                }
                else
                {
                    writer.Write(value.ToArray());
                    writer.Write(new byte[4 - value.Count]);
                }
            }
            // A next-IFD offset of 0 marks this as the only image.
            writer.Write(0);
            writer.Write(extra.ToArray());
            // ToArray returns the whole stream, so seeking back here to patch the header does not
            // truncate the result.
            writer.Seek(4, SeekOrigin.Begin);
            writer.Write(ifdOffset);
            return tiff.ToArray();
        }

        private static byte[] Slice(byte[] bytes, int offset, int length)
        {
            byte[] slice = new byte[length];
            Array.Copy(bytes, offset, slice, 0, length);
            return slice;
        }
    }
}
