/*
 * Decodes a TIFF whose strips hold old-style JPEG data into a System.Drawing Image by decoding the
 * data and then coding it again. Decode checks the tags and picks a row of tables.skip.
 * DecodeStrips then reads each strip bit by bit through ReadBit, DecodeHuffman and DecodeBlock,
 * inverse-transforms each 8×8 block and writes the pixels into full-size float planes. Encode
 * forward-transforms those planes and codes them through EncodeBlock, WriteValue and WriteBits,
 * and JpegBuilder wraps the bytes with the tables into a stream that Image loads. The read fields
 * are reset for each strip and the write fields at the start of Encode, so an instance decodes one
 * image at a time.
 */
namespace LansaNo.AldaVik.Drawing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// JPEG 圧縮（旧形式、Compression = 6）の TIFF 画像のデコーダです。
    /// </summary>
    /// <remarks>
    /// ストリップのハフマン符号を TIFF の量子化・ハフマンテーブルで YUV 画像にデコードし、
    /// 標準テーブル（TiffJpegTables）で JPEG に符号化し直して JpegBuilder で JFIF にまとめます。
    /// </remarks>
    internal class TiffJpegDecoder : TiffDecoderBase
    {
        /// <summary>
        /// ジグザグ順の係数の位置（ブロック内の自然順の番号）
        /// </summary>
        private static readonly int[] ZigZag = {
             0,  1,  8, 16,  9,  2,  3, 10, 17, 24, 32, 25, 18, 11,  4,  5,
            12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13,  6,  7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51,
            58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };

        /// <summary>
        /// DCT の変換行列
        /// </summary>
        private static readonly double[,] Dct = CreateDctMatrix();

        /// <summary>
        /// 読み込み中のストリップデータ
        /// </summary>
        private byte[] data;

        /// <summary>
        /// ストリップデータの読み込み位置
        /// </summary>
        private int position;

        /// <summary>
        /// 読み込んだバイトのうち未使用のビット
        /// </summary>
        private int readBuffer;

        /// <summary>
        /// readBuffer に残っているビット数
        /// </summary>
        private int readCount;

        /// <summary>
        /// 符号化データ
        /// </summary>
        private List<byte> encData;

        /// <summary>
        /// バイトになっていない書き込み中のビット
        /// </summary>
        private int writeBuffer;

        /// <summary>
        /// writeBuffer のビット数
        /// </summary>
        private int writeCount;

        #region コンストラクタ
        /// <summary>
        /// デコーダを初期化します。
        /// </summary>
        /// <param name="tiff">デコードする TIFF</param>
        public TiffJpegDecoder(Tiff tiff)
            : base(tiff)
        {
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 画像をデコードします。
        /// </summary>
        /// <returns>デコードした画像（非対応の形式の場合は null）</returns>
        public override Image Decode()
        {
            int width = GetTagInt32(TiffTag.ImageWidth, 0);
            int height = GetTagInt32(TiffTag.ImageLength, 0);
            // SamplesPerPixel defaults to 1, so a TIFF without that tag is checked as a one-sample
            // grayscale image.
            int samples = GetTagInt32(TiffTag.SamplesPerPixel, 1);
            TiffPhotometricInterpretation photometric = (TiffPhotometricInterpretation)GetTagInt32(
                TiffTag.PhotometricInterpretation, (int)TiffPhotometricInterpretation.Unknown);
            // The same tables instance supplies the subsampling layouts looked up below and the
            // standard quantization and Huffman tables. That is why it must be the one passed to
            // DecodeStrips, Encode and the builder.
            TiffJpegTables tables = new TiffJpegTables();

            // ベースライン方式・チャンキー配列のグレースケール、RGB、YCbCr 画像のみ対応
            if ((TiffJpegProc)GetTagInt32(TiffTag.JPEGProc, 0) != TiffJpegProc.Baseline
                || (TiffPlanarConfiguration)GetTagInt32(TiffTag.PlanarConfiguration, (int)TiffPlanarConfiguration.Chunky) != TiffPlanarConfiguration.Chunky
                || !(samples == 1 && photometric == TiffPhotometricInterpretation.BlackIsZero
                    || samples == TiffJpegConstants.YUV_SIZE && photometric == TiffPhotometricInterpretation.RGB
                    || samples == TiffJpegConstants.YUV_SIZE && photometric == TiffPhotometricInterpretation.YCbCr))
            {
                // Returning null tells the caller the image is unsupported. Only baseline, chunky
                // data with one BlackIsZero sample or YUV_SIZE samples of RGB or YCbCr gets past
                // this check.
                return null;
            }

            // サブサンプリング（YCbCr 以外は間引きなし、YCbCr のタグがない場合は 2x2）
            int skipIndex = 0;
            // For gray and RGB data skipIndex stays 0, so the first row of tables.skip decides the
            // block layout.
            if (photometric == TiffPhotometricInterpretation.YCbCr)
            {
                List<object> subSampling = GetTagValue(TiffTag.YCbCrSubSampling);
                Point factor = (subSampling == null || subSampling.Count < 2)
                    ? new Point(2, 2)
                    : new Point(Convert.ToInt32(subSampling[0]), Convert.ToInt32(subSampling[1]));

                // Rows are searched from last to first, and the search stops at the first row
                // whose U entry equals the tag's factors. That row index then fixes how many
                // blocks each component has per MCU. Factors that match no row make the image
                // unsupported.
                skipIndex = tables.skip.GetLength(0) - 1;
                while (skipIndex >= 0 && tables.skip[skipIndex, TiffJpegConstants.U_IDX] != factor)
                {
                    skipIndex--;
                }
                if (skipIndex < 0)
                {
                    return null;
                }
            }

            // YUV 画像（グレースケールの場合 U, V は無彩色）
            TiffJpegYuvArg arg = new TiffJpegYuvArg();
            arg.Yuv = new List<float[]>();
            arg.Mcu = new TiffJpegMcu[TiffJpegConstants.YUV_SIZE];
            for (int c = 0; c < TiffJpegConstants.YUV_SIZE; c++)
            {
                // Every plane is full width × height whatever the subsampling, because subsampled
                // components are enlarged while decoding. Later steps therefore see one sample per
                // pixel in each plane.
                float[] plane = new float[width * height];
                // Planes past the sample count are never decoded. Filling them with 128 becomes 0
                // after the level shift, so a grayscale image codes U and V as all-zero blocks.
                if (c >= samples)
                {
                    for (int i = 0; i < plane.Length; i++)
                    {
                        plane[i] = 128;
                    }
                }
                arg.Yuv.Add(plane);
                // Each component has its own TiffJpegMcu, used as the block buffer for every block
                // of that component in both decoding and encoding.
                arg.Mcu[c] = new TiffJpegMcu();
            }

            // Decoding must finish first because the conversion and Encode both read the filled
            // planes. For RGB the planes hold R, G and B until ConvertRgbToYuv rewrites them in
            // place.
            DecodeStrips(arg, tables, skipIndex, samples, width, height);
            if (photometric == TiffPhotometricInterpretation.RGB)
            {
                ConvertRgbToYuv(arg.Yuv);
            }
            // Encode leaves its bytes in arg.EncData, which becomes the builder's scan data.
            Encode(arg, tables, width, height);

            // JFIF を構築（4:4:4、標準テーブル）
            JpegBuilder builder = new JpegBuilder();
            builder.Width = (ushort)width;
            builder.Height = (ushort)height;
            builder.XResolution = GetTagInt32(TiffTag.XResolution, 72);
            builder.YResolution = GetTagInt32(TiffTag.YResolution, 72);
            // TiffResolutionUnit（1:なし, 2:インチ, 3:センチ）は JpegResolutionUnit より 1 大きい
            builder.ResolutionUnit = (JpegResolutionUnit)(GetTagInt32(TiffTag.ResolutionUnit, (int)TiffResolutionUnit.Inch) - 1);
            // Every sampling factor is 1 because Encode writes each component at full resolution,
            // with one block per component for each 8×8 area, even when the TIFF data was
            // subsampled.
            builder.SampleY_X = 1;
            builder.SampleY_Y = 1;
            builder.SampleCb_X = 1;
            builder.SampleCb_Y = 1;
            builder.SampleCr_X = 1;
            builder.SampleCr_Y = 1;
            builder.Data = arg.EncData;
            // Only the Y and U entries of the tables go into the header; the U entries are the
            // ones shared by both chroma components.
            builder.DqtY = ToDqtBytes(tables.qt[TiffJpegConstants.Y_IDX]);
            builder.DqtUV = ToDqtBytes(tables.qt[TiffJpegConstants.U_IDX]);
            builder.DhtDcY = ToDhtBytes(tables.dht[TiffJpegConstants.Y_IDX]);
            builder.DhtDcUV = ToDhtBytes(tables.dht[TiffJpegConstants.U_IDX]);
            builder.DhtAcY = ToDhtBytes(tables.aht[TiffJpegConstants.Y_IDX]);
            builder.DhtAcUV = ToDhtBytes(tables.aht[TiffJpegConstants.U_IDX]);

            // ※ 画像を使う間はストリームを閉じない
            return Image.FromStream(new MemoryStream(builder.Build()));
        }

        /// <summary>
        /// 全ストリップをデコードして YUV 画像に書き込みます。
        /// </summary>
        private void DecodeStrips(TiffJpegYuvArg arg, TiffJpegTables tables, int skipIndex, int samples, int width, int height)
        {
            // Entry n of offsets and of byteCounts describes strip n, and the number of strips
            // comes from offsets.
            List<object> offsets = GetTagValue(TiffTag.StripOffsets);
            List<object> byteCounts = GetTagValue(TiffTag.StripByteCounts);
            // These three tags hold one file offset per component, indexed by c below.
            List<object> qTableOffsets = GetTagValue(TiffTag.JPEGQTables);
            List<object> dcTableOffsets = GetTagValue(TiffTag.JPEGDCTables);
            List<object> acTableOffsets = GetTagValue(TiffTag.JPEGACTables);
            int rowsPerStrip = GetTagInt32(TiffTag.RowsPerStrip, height);
            int restartInterval = GetTagInt32(TiffTag.JPEGRestartInterval, 0);

            // A RowsPerStrip of 0 or less, or one larger than height, is treated as a single strip
            // covering the whole image.
            if (rowsPerStrip <= 0 || rowsPerStrip > height)
            {
                rowsPerStrip = height;
            }

            // 成分ごとのテーブル
            byte[][] qTables = new byte[samples][];
            TiffJpegHuffmanTree[] dcTrees = new TiffJpegHuffmanTree[samples];
            TiffJpegHuffmanTree[] acTrees = new TiffJpegHuffmanTree[samples];
            for (int c = 0; c < samples; c++)
            {
                // The 64 bytes are kept in file order, and DecodeBlock indexes them by the
                // coefficient's zigzag position k.
                Reader.BaseStream.Seek(Convert.ToInt32(qTableOffsets[c]), SeekOrigin.Begin);
                qTables[c] = Reader.ReadBytes(64);
                // Each Huffman table is read as 16 counts plus values and turned into a bit tree
                // for DecodeHuffman.
                dcTrees[c] = CreateHuffmanTree(ReadHuffmanTable(Convert.ToInt32(dcTableOffsets[c])));
                acTrees[c] = CreateHuffmanTree(ReadHuffmanTable(Convert.ToInt32(acTableOffsets[c])));
            }

            // MCU の大きさ（Y 成分に対する U, V 成分の間引き分）
            Point mcuSkip = tables.skip[skipIndex, TiffJpegConstants.U_IDX];
            // Example: with mcuSkip (2, 2) an MCU covers 16×16 pixels. A 100-pixel-wide image then
            // has (100 + 15) / 16 = 7 MCUs per line, the last one partly outside the image.
            int mcuWidth = TiffJpegConstants.MCU_SIZE * mcuSkip.X;
            int mcuHeight = TiffJpegConstants.MCU_SIZE * mcuSkip.Y;
            int mcusPerLine = (width + mcuWidth - 1) / mcuWidth;

            for (int strip = 0; strip < offsets.Count; strip++)
            {
                // The whole strip is loaded into data and the bit reader is reset, so each strip
                // is decoded on its own.
                Reader.BaseStream.Seek(Convert.ToInt32(offsets[strip]), SeekOrigin.Begin);
                this.data = Reader.ReadBytes(Convert.ToInt32(byteCounts[strip]));
                this.position = 0;
                this.readCount = 0;

                int top = strip * rowsPerStrip;
                // Only rows of this strip count. Example: with height 40, rowsPerStrip 16,
                // mcuHeight 16 and 7 MCUs per line, strip 2 has top 32 and min(16, 8) = 8 rows,
                // which gives one MCU row and 7 MCUs.
                int mcuCount = mcusPerLine * ((Math.Min(rowsPerStrip, height - top) + mcuHeight - 1) / mcuHeight);
                // DC predictions start at zero for every component at the beginning of each strip.
                int[] dc = new int[samples];

                for (int m = 0; m < mcuCount; m++)
                {
                    // リスタートマーカーでビット位置と DC 成分の予測値を戻す
                    if (restartInterval > 0 && m > 0 && m % restartInterval == 0)
                    {
                        // Dropping the rest of the current byte aligns reading to a byte boundary,
                        // where a two-byte marker is expected and skipped. Intervals count MCUs
                        // from the start of the strip; interval 4 resets before MCUs 4, 8 and 12.
                        this.readCount = 0;
                        if (IsMarker())
                        {
                            this.position += 2;
                        }
                        dc = new int[samples];
                    }

                    // MCUs run left to right, then down within the strip. Example: m = 9 with 7
                    // MCUs per line of 16 pixels gives x = 2 × 16 = 32 and y = top + 16.
                    int mcuX = (m % mcusPerLine) * mcuWidth;
                    int mcuY = top + (m / mcusPerLine) * mcuHeight;

                    for (int c = 0; c < samples; c++)
                    {
                        Point skip = tables.skip[skipIndex, c];
                        TiffJpegMcu mcu = arg.Mcu[c];
                        float[] plane = arg.Yuv[c];

                        // A component whose skip equals mcuSkip decodes one block per MCU, while
                        // one with skip (1, 1) under mcuSkip (2, 2) decodes 2×2 blocks in row
                        // order. This loop order must match the order of the blocks in the data.
                        for (int by = 0; by < mcuSkip.Y / skip.Y; by++)
                        {
                            for (int bx = 0; bx < mcuSkip.X / skip.X; bx++)
                            {
                                // dc is passed by reference so each component keeps its own
                                // running DC value across blocks and MCUs. The inverse transform
                                // then replaces the coefficients with sample offsets.
                                DecodeBlock(mcu, dcTrees[c], acTrees[c], qTables[c], ref dc[c]);
                                mcu.D = Transform(mcu.D, true);

                                // 間引かれた成分は skip の大きさに引き伸ばす
                                for (int y = 0; y < TiffJpegConstants.MCU_SIZE * skip.Y; y++)
                                {
                                    int py = mcuY + by * TiffJpegConstants.MCU_SIZE * skip.Y + y;
                                    for (int x = 0; x < TiffJpegConstants.MCU_SIZE * skip.X; x++)
                                    {
                                        int px = mcuX + bx * TiffJpegConstants.MCU_SIZE * skip.X + x;
                                        if (px < width && py < height)
                                        {
                                            // Dividing y and x by skip repeats each decoded sample
                                            // over a skip.X × skip.Y patch. Adding 128 undoes the
                                            // level shift, the result is clamped to 0..255, and
                                            // pixels past the right or bottom edge are dropped.
                                            plane[py * width + px] = Math.Max(0, Math.Min(255, mcu.D[y / skip.Y, x / skip.X] + 128));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ハフマン符号から 1 ブロックの係数を逆量子化して MCU に入れます。
        /// </summary>
        private void DecodeBlock(TiffJpegMcu mcu, TiffJpegHuffmanTree dcTree, TiffJpegHuffmanTree acTree, byte[] qTable, ref int dc)
        {
            // A fresh zeroed array means coefficients not reached before end of block stay zero.
            int[,] d = new int[TiffJpegConstants.MCU_SIZE, TiffJpegConstants.MCU_SIZE];

            // DC 成分は前のブロックとの差分
            int ssss = DecodeHuffman(dcTree);
            // Example: category ssss = 3 with bits 010 extends to -5. That is added to the
            // previous DC, and the result is dequantized by the first table entry.
            dc += Extend(ReadBits(ssss), ssss);
            d[0, 0] = dc * qTable[0];

            // AC 成分はゼロの個数（RUN）と値のビット数（SSSS）
            for (int k = 1; k < 64; k++)
            {
                // rs holds the zero run in its high nibble and the value size in its low nibble;
                // 0x23 skips two zero coefficients and then reads a 3-bit value.
                int rs = DecodeHuffman(acTree);
                if (rs == TiffJpegConstants.EOB)
                {
                    break;
                }
                // ZRL は 15 個飛ばして SSSS = 0 の係数を 1 個置く
                k += rs >> 4;
                ssss = rs & 0x0F;
                // A size of 0 places no value, so a ZRL's run of 15 plus the loop's k++ moves past
                // 16 zero coefficients. Positions at 64 or beyond read no value bits.
                if (ssss > 0 && k < 64)
                {
                    d[ZigZag[k] / TiffJpegConstants.MCU_SIZE, ZigZag[k] % TiffJpegConstants.MCU_SIZE] = Extend(ReadBits(ssss), ssss) * qTable[k];
                }
            }
            // The finished block replaces mcu.D, which DecodeStrips then inverse-transforms.
            mcu.D = d;
        }

        /// <summary>
        /// YUV 画像を 8x8 ブロックごとに標準テーブルで符号化します。
        /// </summary>
        private void Encode(TiffJpegYuvArg arg, TiffJpegTables tables, int width, int height)
        {
            // DC predictions start at zero for each component and carry across the whole image,
            // since Encode writes no restart markers.
            int[] dc = new int[TiffJpegConstants.YUV_SIZE];

            this.encData = new List<byte>();
            this.writeBuffer = 0;
            this.writeCount = 0;

            // Blocks are visited in 8×8 steps row by row. For each block Y, U and V are coded in
            // turn, one block each, to match the 1×1 sampling factors given to the builder.
            for (int top = 0; top < height; top += TiffJpegConstants.MCU_SIZE)
            {
                for (int left = 0; left < width; left += TiffJpegConstants.MCU_SIZE)
                {
                    for (int c = 0; c < TiffJpegConstants.YUV_SIZE; c++)
                    {
                        TiffJpegMcu mcu = arg.Mcu[c];

                        // 画像の外は端の画素で埋める
                        for (int y = 0; y < TiffJpegConstants.MCU_SIZE; y++)
                        {
                            for (int x = 0; x < TiffJpegConstants.MCU_SIZE; x++)
                            {
                                // Clamping to the last row and column repeats edge pixels into
                                // blocks that stick out of the image. With width 10, columns 10 to
                                // 15 of the second block all copy column 9.
                                int py = Math.Min(top + y, height - 1);
                                int px = Math.Min(left + x, width - 1);
                                // Rounding the float sample and subtracting 128 gives the signed
                                // range that the forward DCT works on.
                                mcu.D[y, x] = (int)Math.Round(arg.Yuv[c][py * width + px]) - 128;
                            }
                        }
                        mcu.D = Transform(mcu.D, false);
                        // Each component uses its own entry of tables.qt, tables.dht and
                        // tables.aht.
                        EncodeBlock(mcu, tables.qt[c], tables.dht[c], tables.aht[c], ref dc[c]);
                    }
                }
            }

            // 残りのビットは 1 で埋める
            if (this.writeCount > 0)
            {
                // Example: with 3 bits pending, five 1 bits (value 31) complete the last byte.
                // WriteBits can still add a stuffed 0x00 if that byte comes out as 0xFF.
                WriteBits((1 << (TiffJpegConstants.CHAR_BIT - this.writeCount)) - 1, TiffJpegConstants.CHAR_BIT - this.writeCount);
            }
            arg.EncData = this.encData.ToArray();
        }

        /// <summary>
        /// 1 ブロックの係数を量子化してハフマン符号化します。
        /// </summary>
        private void EncodeBlock(TiffJpegMcu mcu, int[,] qTable, TiffJpegHuffmanCode[] dcCodes, TiffJpegHuffmanCode[] acCodes, ref int dc)
        {
            int run = 0;

            for (int k = 0; k < 64; k++)
            {
                int row = ZigZag[k] / TiffJpegConstants.MCU_SIZE;
                int col = ZigZag[k] % TiffJpegConstants.MCU_SIZE;
                // Coefficients are visited in zigzag order but divided by the natural-order table
                // entry and rounded. ToDqtBytes reorders the same table into zigzag order for the
                // header.
                int value = (int)Math.Round((double)mcu.D[row, col] / qTable[row, col]);

                if (k == 0)
                {
                    // DC 成分は前のブロックとの差分
                    int diff = value - dc;
                    dc = value;
                    // dcCodes is indexed by the bit length of the difference; a difference of -3
                    // selects category 2.
                    WriteValue(dcCodes[BitLength(diff)], diff);
                }
                else if (value == 0)
                {
                    run++;
                }
                else
                {
                    // Zero runs of RUN_SIZE or more before a nonzero value are split off as ZRL
                    // codes, each standing for RUN_SIZE zeros.
                    while (run >= TiffJpegConstants.RUN_SIZE)
                    {
                        WriteValue(acCodes[TiffJpegConstants.ZRL], 0);
                        run -= TiffJpegConstants.RUN_SIZE;
                    }
                    // The AC symbol combines the remaining run and the size; run 2 with value 5
                    // gives index 2 << 4 | 3 = 0x23.
                    WriteValue(acCodes[run << 4 | BitLength(value)], value);
                    run = 0;
                }
            }
            // Trailing zeros end with EOB. A block whose last coefficient is nonzero needs none,
            // because DecodeBlock stops after the 63 AC positions.
            if (run > 0)
            {
                WriteValue(acCodes[TiffJpegConstants.EOB], 0);
            }
        }

        /// <summary>
        /// ハフマン符号と値のビットを書き込みます。
        /// </summary>
        private void WriteValue(TiffJpegHuffmanCode code, int value)
        {
            // A zero value has size 0, so ZRL and EOB write only their code bits.
            int ssss = BitLength(value);

            // For negative values, value - 1 in two's complement has the needed low bits. For
            // example, -3 becomes -4, and its low two bits 00 are written.
            WriteBits(code.Code, code.Length);
            // 負の値は 1 を引いた値の下位ビット
            WriteBits(value < 0 ? value - 1 : value, ssss);
        }

        /// <summary>
        /// 下位 length ビットを書き込みます（0xFF の後には 0x00 を入れる）。
        /// </summary>
        private void WriteBits(int bits, int length)
        {
            // Bits go out most significant first. (bits >> i) & 1 also works on negative inputs,
            // which WriteValue relies on.
            for (int i = length - 1; i >= 0; i--)
            {
                this.writeBuffer = (this.writeBuffer << 1) | ((bits >> i) & 1);
                this.writeCount++;
                if (this.writeCount == TiffJpegConstants.CHAR_BIT)
                {
                    this.encData.Add((byte)this.writeBuffer);
                    // A 0xFF data byte is followed by 0x00 so it is not read as a marker; ReadBit
                    // steps over that byte when reading.
                    if (this.writeBuffer == 0xFF)
                    {
                        this.encData.Add(0x00);
                    }
                    this.writeBuffer = 0;
                    this.writeCount = 0;
                }
            }
        }

        /// <summary>
        /// ハフマン符号を 1 つ読んで値を返します。
        /// </summary>
        private int DecodeHuffman(TiffJpegHuffmanTree tree)
        {
            TiffJpegHuffmanTree node = tree;

            // Interior nodes have Count 0 and leaves Count 1, so one bit is read per level until a
            // leaf is reached. A missing branch means the bits match no code in the table.
            while (node.Count != 1)
            {
                node = (ReadBit() == 0) ? node.Left : node.Right;
                if (node == null)
                {
                    throw new ArgumentException("ファイルフォーマットが不正です。");
                }
            }
            return node.Code;
        }

        /// <summary>
        /// length ビットを読んで返します。
        /// </summary>
        private int ReadBits(int length)
        {
            int bits = 0;

            for (int i = 0; i < length; i++)
            {
                // Bits are assembled most significant first, so reading 1, 0, 1 gives 5. A length
                // of 0 returns 0 without reading anything.
                bits = (bits << 1) | ReadBit();
            }
            return bits;
        }

        /// <summary>
        /// 1 ビット読んで返します（マーカーやデータの終わりでは 0）。
        /// </summary>
        private int ReadBit()
        {
            if (this.readCount == 0)
            {
                this.readBuffer = 0;
                // At the end of the strip or at a marker no byte is used up and a zero byte is
                // supplied instead. position then stays on the marker for the restart step in
                // DecodeStrips.
                if (this.position < this.data.Length && !IsMarker())
                {
                    this.readBuffer = this.data[this.position++];
                    // 0xFF の後の 0x00 は読み飛ばす
                    if (this.readBuffer == 0xFF)
                    {
                        // IsMarker was false here, so the byte after 0xFF is the stuffed 0x00 (or
                        // lies past the end), and it is stepped over.
                        this.position++;
                    }
                }
                this.readCount = TiffJpegConstants.CHAR_BIT;
            }
            this.readCount--;
            return (this.readBuffer >> this.readCount) & 1;
        }

        /// <summary>
        /// 読み込み位置がマーカーかどうかを返します。
        /// </summary>
        private bool IsMarker()
        {
            // Two bytes must be available. 0xFF followed by 0x00 is stuffed data, and any other
            // second byte marks a marker.
            return this.position + 1 < this.data.Length
                && this.data[this.position] == 0xFF && this.data[this.position + 1] != 0x00;
        }

        /// <summary>
        /// TIFF のハフマンテーブル（符号長ごとの個数 16 バイトと値）を読み込みます。
        /// </summary>
        private byte[] ReadHuffmanTable(int offset)
        {
            Reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            byte[] counts = Reader.ReadBytes(16);
            int total = 0;

            foreach (byte count in counts)
            {
                total += count;
            }

            // Example: counts summing to 12 give a 28-byte array, 16 counts followed by 12 values,
            // the layout CreateHuffmanTree reads.
            byte[] table = new byte[16 + total];
            counts.CopyTo(table, 0);
            Reader.ReadBytes(total).CopyTo(table, 16);
            return table;
        }

        /// <summary>
        /// ハフマンテーブルからハフマン木を作成します。
        /// </summary>
        private static TiffJpegHuffmanTree CreateHuffmanTree(byte[] table)
        {
            TiffJpegHuffmanTree root = new TiffJpegHuffmanTree(0, 0, null, null);
            // Example: counts 0, 1 and 5 for lengths 1, 2 and 3 give code 00 to the first value.
            // The code then becomes 1 and shifts to 2, so the next five values get 010, 011, 100,
            // 101 and 110.
            int code = 0;
            int index = 16;

            // 符号長の短い順に連番の符号を割り当てる
            for (int length = 1; length <= 16; length++)
            {
                for (int i = 0; i < table[length - 1]; i++)
                {
                    // Each code is inserted from its most significant bit. Existing interior nodes
                    // are reused through ??, so a new node is linked only where a branch is still
                    // empty.
                    TiffJpegHuffmanTree node = root;
                    for (int bit = length - 1; bit >= 0; bit--)
                    {
                        // 最後のビットは葉（Count = 1）
                        TiffJpegHuffmanTree child = (bit == 0)
                            ? new TiffJpegHuffmanTree(table[index], 1, null, null)
                            : new TiffJpegHuffmanTree(0, 0, null, null);

                        if (((code >> bit) & 1) == 0)
                        {
                            node.Left = node.Left ?? child;
                            node = node.Left;
                        }
                        else
                        {
                            node.Right = node.Right ?? child;
                            node = node.Right;
                        }
                    }
                    // index walks the values in table order, pairing each value with the next
                    // code.
                    index++;
                    code++;
                }
                code <<= 1;
            }
            return root;
        }

        /// <summary>
        /// 符号表（値の順）を DHT の内容（符号長ごとの個数 16 バイトと符号順の値）にします。
        /// </summary>
        private static byte[] ToDhtBytes(TiffJpegHuffmanCode[] codes)
        {
            List<int> values = new List<int>();

            // codes is indexed by symbol value, and entries with length 0 are left out as unused
            // symbols.
            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i].Length > 0)
                {
                    values.Add(i);
                }
            }
            // Ordering by length and then by code lists the symbols in the order that canonical
            // assignment such as CreateHuffmanTree's hands out codes.
            values.Sort((a, b) => (codes[a].Length != codes[b].Length)
                ? codes[a].Length - codes[b].Length
                : codes[a].Code - codes[b].Code);

            byte[] bytes = new byte[16 + values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                // A code of length L adds one to count byte L - 1, and the symbol itself follows
                // the 16 counts in sorted order.
                bytes[codes[values[i]].Length - 1]++;
                bytes[16 + i] = (byte)values[i];
            }
            return bytes;
        }

        /// <summary>
        /// 量子化テーブルを DQT の内容（ジグザグ順）にします。
        /// </summary>
        private static byte[] ToDqtBytes(int[,] qTable)
        {
            byte[] bytes = new byte[64];

            for (int k = 0; k < 64; k++)
            {
                // Output k takes the natural-order entry at position ZigZag[k], with each value
                // cast to byte.
                bytes[k] = (byte)qTable[ZigZag[k] / TiffJpegConstants.QTABLE_SIZE, ZigZag[k] % TiffJpegConstants.QTABLE_SIZE];
            }
            return bytes;
        }

        /// <summary>
        /// RGB 画像を YUV（YCbCr）画像に変換します。
        /// </summary>
        private static void ConvertRgbToYuv(List<float[]> rgb)
        {
            for (int i = 0; i < rgb[0].Length; i++)
            {
                // A pixel's R, G and B are all read before any plane is written, which lets the
                // conversion work in place. U and V get +128 to match the level used for neutral
                // chroma.
                float r = rgb[0][i];
                float g = rgb[1][i];
                float b = rgb[2][i];

                rgb[TiffJpegConstants.Y_IDX][i] = 0.299f * r + 0.587f * g + 0.114f * b;
                rgb[TiffJpegConstants.U_IDX][i] = -0.1687f * r - 0.3313f * g + 0.5f * b + 128;
                rgb[TiffJpegConstants.V_IDX][i] = 0.5f * r - 0.4187f * g - 0.0813f * b + 128;
            }
        }

        /// <summary>
        /// 8x8 のブロックに DCT（inverse が true の場合は逆 DCT）をかけます。
        /// </summary>
        private static int[,] Transform(int[,] block, bool inverse)
        {
            int size = TiffJpegConstants.MCU_SIZE;
            double[,] temp = new double[size, size];
            int[,] result = new int[size, size];

            // 横方向
            for (int i = 0; i < size; i++)
            {
                // The forward pass computes temp = block × Dctᵀ and then result = Dct × temp. The
                // inverse pass uses the transposed matrix on both sides, which undoes the forward
                // pass because the rows of Dct are orthonormal.
                for (int j = 0; j < size; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < size; k++)
                    {
                        sum += block[i, k] * (inverse ? Dct[k, j] : Dct[j, k]);
                    }
                    temp[i, j] = sum;
                }
            }

            // 縦方向
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < size; k++)
                    {
                        sum += (inverse ? Dct[k, i] : Dct[i, k]) * temp[k, j];
                    }
                    // Example: a flat forward block of 10 gives about 10 × 8 × 0.3536 = 28.28 in
                    // each row's first temp entry. That becomes about 8 × 0.3536 × 28.28 = 80 at
                    // [0, 0] and 0 elsewhere; results are rounded to integers.
                    result[i, j] = (int)Math.Round(sum);
                }
            }
            return result;
        }

        /// <summary>
        /// DCT の変換行列を作成します。
        /// </summary>
        private static double[,] CreateDctMatrix()
        {
            int size = TiffJpegConstants.MCU_SIZE;
            double[,] matrix = new double[size, size];

            for (int u = 0; u < size; u++)
            {
                for (int x = 0; x < size; x++)
                {
                    // Row u is the u-th cosine basis scaled by 0.5, and row 0 is scaled further by
                    // √0.5, so every row has unit length.
                    matrix[u, x] = (u == 0 ? Math.Sqrt(0.5) : 1) * 0.5 * Math.Cos((2 * x + 1) * u * Math.PI / (2 * size));
                }
            }
            return matrix;
        }

        /// <summary>
        /// ssss ビットの値を符号付きの値にします。
        /// </summary>
        private static int Extend(int bits, int ssss)
        {
            // Values whose top bit is 0 are negative. With ssss 3, bits 2 gives 2 - 8 + 1 = -5 and
            // bits 5 stays 5; ssss 0 returns bits unchanged.
            return (ssss > 0 && bits < (1 << (ssss - 1))) ? bits - (1 << ssss) + 1 : bits;
        }

        /// <summary>
        /// 値の絶対値のビット数（SSSS）を返します。
        /// </summary>
        private static int BitLength(int value)
        {
            int length = 0;

            // The loop counts shifts of the absolute value until it reaches zero, so 0 gives 0, 5
            // and -5 give 3, and 255 gives 8.
            for (value = Math.Abs(value); value > 0; value >>= 1)
            {
                length++;
            }
            return length;
        }
        #endregion
    }
}
