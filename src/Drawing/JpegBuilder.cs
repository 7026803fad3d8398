/*
 * Assembles a baseline JPEG file in memory from values a caller sets beforehand: image size,
 * resolution, per-component sampling factors, two quantization tables, four Huffman tables and
 * already-compressed scan data. Build first runs CheckCondition, which throws
 * InvalidOperationException at the first zero or missing value. It then writes the segments in a
 * fixed order: SOI, APP0 (JFIF), SOF0, two DQT, four DHT, SOS, the scan bytes and EOI. Multi-byte
 * numbers go through GetBytes, which writes them big-endian as JPEG requires. Component 0 uses
 * quantization and Huffman tables 0, and components 1 and 2 share tables 1.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LansaNo.AldaVik.Drawing
{
    class JpegBuilder
    {
        // --- メンバ変数 ---

        // JPEG画像データ

        private ushort width;
        /// <summary>
        /// Height and width are each written into SOF0 as two big-endian bytes, and Build refuses
        /// zero for either.
        /// </summary>
        private ushort height;
        /// <summary>
        /// Pixel densities are written into APP0 as two bytes each, so only the low 16 bits of the
        /// int survive; e.g. 72 becomes 00 48.
        /// </summary>
        private int xResolution;
        private int yResolution;

        /// <summary>
        /// 解像度表記の単位．
        /// </summary>
        private JpegResolutionUnit resolutionUnit;

        // サンプリング調音

        private int sampleY_X;
        /// <summary>
        /// These are horizontal (_X) and vertical (_Y) factor pairs. Build keeps only the low four
        /// bits of each and packs a pair into one byte, with _X in the high nibble.
        /// </summary>
        private int sampleY_Y;
        private int sampleCb_X;
        private int sampleCb_Y;
        private int sampleCr_X;
        private int sampleCr_Y;

        // JPEG圧縮データ

        private byte[] data;

        // 量子化テーブル

        private byte[] dqtY;
        /// <summary>
        /// The Y table is written as DQT table 0 and the UV table as table 1. Each array is copied
        /// directly after its table-id byte.
        /// </summary>
        private byte[] dqtUV;

        // DC変換テーブル

        private byte[] dhtDcY;
        /// <summary>
        /// These are Huffman table bodies, written after their class/id byte: the Y tables as DC 0
        /// and AC 0, the UV tables as DC 1 and AC 1. The segment length is derived from each
        /// array's length.
        /// </summary>
        private byte[] dhtDcUV;

        // AC変換テーブル

        private byte[] dhtAcY;
        private byte[] dhtAcUV;

        // --- プロパティ ---

        public ushort Width
        {
            get { return width; }
            set { width = value; }
        }
        public ushort Height
        {
            get { return height; }
            set { height = value; }
        }
        public int XResolution
        {
            get { return xResolution; }
            set { xResolution = value; }
        }
        public int YResolution
        {
            get { return yResolution; }
            set { yResolution = value; }
        }
        internal JpegResolutionUnit ResolutionUnit
        {
            get { return resolutionUnit; }
            set { resolutionUnit = value; }
        }

        public int SampleY_X
        {
            get { return sampleY_X; }
            set { sampleY_X = value; }
        }
        public int SampleY_Y
        {
            get { return sampleY_Y; }
            set { sampleY_Y = value; }
        }
        public int SampleCb_X
        {
            get { return sampleCb_X; }
            set { sampleCb_X = value; }
        }
        public int SampleCb_Y
        {
            get { return sampleCb_Y; }
            set { sampleCb_Y = value; }
        }
        public int SampleCr_X
        {
            get { return sampleCr_X; }
            set { sampleCr_X = value; }
        }
        public int SampleCr_Y
        {
            get { return sampleCr_Y; }
            set { sampleCr_Y = value; }
        }

        /// <summary>
        /// Entropy-coded scan bytes, appended between SOS and EOI exactly as given.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public byte[] DqtY
        {
            get { return dqtY; }
            set { dqtY = value; }
        }
        public byte[] DqtUV
        {
            get { return dqtUV; }
            set { dqtUV = value; }
        }
        public byte[] DhtDcY
        {
            get { return dhtDcY; }
            set { dhtDcY = value; }
        }
        public byte[] DhtDcUV
        {
            get { return dhtDcUV; }
            set { dhtDcUV = value; }
        }
        public byte[] DhtAcY
        {
            get { return dhtAcY; }
            set { dhtAcY = value; }
        }
        public byte[] DhtAcUV
        {
            get { return dhtAcUV; }
            set { dhtAcUV = value; }
        }

        // --- メソッド ---

        /// <summary>
        /// コンストラクタ．
        /// </summary>
        public JpegBuilder()
        {
            // With all-zero and null defaults, Build throws until every required value is set. The
            // resolution unit stays Unknown unless changed, and it is never checked.
            width = 0;
            height = 0;
            xResolution = 0;
            yResolution = 0;
            resolutionUnit = JpegResolutionUnit.Unknown;

            sampleY_X = 0;
            sampleY_Y = 0;
            sampleCb_X = 0;
            sampleCb_Y = 0;
            sampleCr_X = 0;
            sampleCr_Y = 0;
            
            data = null;

            dqtY = null;
            dqtUV = null;

            dhtDcY = null;
            dhtDcUV = null;
            dhtAcY = null;
            dhtAcUV = null;
        }
        /// <summary>
        /// JPEG形式のバイナリデータを構築して返す．
        /// </summary>
        /// <returns>JPEGファイルのイメージを返す．</returns>
        public byte[] Build()
        {
            // バイトデータの構築

            // 各種メンバ変数をチェック
            CheckCondition();

            // バイトデータの作成
            List<byte> binaryData = new List<byte>();

            // SOI
            binaryData.AddRange(JpegMarker.SOI);

            // APP0
            binaryData.AddRange(JpegMarker.APP0);
            // APP0 length 0x10 = 16: two length bytes, five identifier bytes, two version bytes,
            // one unit byte, two bytes for each density and two for the thumbnail size.
            binaryData.AddRange(new byte[] { 0x00, 0x10 });
            binaryData.AddRange(GetBytes("JFIF\x00"));
            // JFIF version 1.01.
            binaryData.AddRange(new byte[] { 0x01, 0x01 });
            // The unit byte is the enum's numeric value; its meaning comes from
            // JpegResolutionUnit.
            binaryData.AddRange(new byte[] { (byte)resolutionUnit });
            binaryData.AddRange(GetBytes(XResolution, 2));
            binaryData.AddRange(GetBytes(YResolution, 2));
            // Thumbnail width and height are zero, so no thumbnail pixels follow.
            binaryData.AddRange(new byte[] { 0x00, 0x00 });

            // Pre Data Setting

            byte sampleY;
            byte sampleCb;
            byte sampleCr;

            { //< 単純な変数に上書きする手間を回避するためのスコープ．

                // Each line packs two factors into one byte. Because & binds tighter than |, the
                // result is (X<<4 & 0xF0) | (Y & 0x0F). Example: X=2 and Y=1 give 0x21, while X=17
                // keeps only its low nibble, 1.
                sampleY = (byte)((sampleY_X << 4) & 0x0f0 | sampleY_Y & 0x0f);
                sampleCb = (byte)((sampleCb_X << 4) & 0x0f0 | sampleCb_Y & 0x0f);
                sampleCr = (byte)((sampleCr_X << 4) & 0x0f0 | sampleCr_Y & 0x0f);

            } //< 単純な変数に上書きする手間を回避するためのスコープ．

            // SOF0
            binaryData.AddRange(JpegMarker.SOF0);
            // SOF0 length 0x11 = 17: two length bytes, one precision byte (8 bits), height, width,
            // a component count of 3, then three bytes for each of the three components.
            binaryData.AddRange(new byte[] { 0x00, 0x11 });
            binaryData.AddRange(new byte[] { 0x08 });
            // Height precedes width in SOF0.
            binaryData.AddRange(GetBytes(height, 2));
            binaryData.AddRange(GetBytes(width, 2));
            binaryData.AddRange(new byte[] { 0x03 });
            // Each entry is the component id, the packed sampling byte and the quantization table
            // id. Id 0 uses table 0; ids 1 and 2 share table 1.
            binaryData.AddRange(new byte[] { 0x00, sampleY, 0x00});
            binaryData.AddRange(new byte[] { 0x01, sampleCb, 0x01 });
            binaryData.AddRange(new byte[] { 0x02, sampleCr, 0x01 });

            // DQT
            binaryData.AddRange(JpegMarker.DQT);
            // Length 0x43 = 67 = 2 length bytes + 1 precision/id byte + 64 entries, so the segment
            // is consistent only when dqtY holds exactly 64 bytes. CheckCondition only rejects
            // null or empty arrays.
            binaryData.AddRange(new byte[] { 0x00, 0x43 });
            // 0x00 means 8-bit precision in the high nibble and table id 0; the next segment uses
            // id 1.
            binaryData.AddRange(new byte[] { 0x00 });
            binaryData.AddRange(dqtY);
            
            // DQT
            binaryData.AddRange(JpegMarker.DQT);
            binaryData.AddRange(new byte[] { 0x00, 0x43 });
            binaryData.AddRange(new byte[] { 0x01 });
            binaryData.AddRange(dqtUV);

            // DHT (DC Component - White and Black)
            binaryData.AddRange(JpegMarker.DHT);
            // Length is the table size plus 3 (two length bytes and the class/id byte); e.g. a
            // 28-byte table gives 31, written 00 1F.
            binaryData.AddRange(GetBytes(dhtDcY.Length + 0x03, 2));
            // In the class/id byte, the high nibble is 0 for DC and 1 for AC, and the low nibble
            // is the table id. So 0x00, 0x01, 0x10 and 0x11 stand for DC0, DC1, AC0 and AC1.
            binaryData.AddRange(new byte[] { 0x00 });
            binaryData.AddRange(dhtDcY);

            // DHT (DC Component - Skin and Hair)
            binaryData.AddRange(JpegMarker.DHT);
            binaryData.AddRange(GetBytes(dhtDcUV.Length + 0x03, 2));
            binaryData.AddRange(new byte[] { 0x01 });
            binaryData.AddRange(dhtDcUV);

            // DHT (AC Component - White and Black)
            binaryData.AddRange(JpegMarker.DHT);
            binaryData.AddRange(GetBytes(dhtAcY.Length + 0x03, 2));
            binaryData.AddRange(new byte[] { 0x10 });
            binaryData.AddRange(dhtAcY);

            // DHT (AC Component - Skin and Hair)
            binaryData.AddRange(JpegMarker.DHT);
            binaryData.AddRange(GetBytes(dhtAcUV.Length + 0x03, 2));
            binaryData.AddRange(new byte[] { 0x11 });
            binaryData.AddRange(dhtAcUV);

            // SOS
            binaryData.AddRange(JpegMarker.SOS);
            // SOS length 0x0C = 12: two length bytes, the component count, two bytes per component
            // and three trailing bytes.
            binaryData.AddRange(new byte[] { 0x00, 0x0C });
            binaryData.AddRange(new byte[] { 0x03 });
            // Each component id is followed by its DC/AC table pair. 0x00 selects DC 0 and AC 0
            // for id 0, and 0x11 selects DC 1 and AC 1 for ids 1 and 2, matching the DHT ids
            // above.
            binaryData.AddRange(new byte[] { 0x00, 0x00 });
            binaryData.AddRange(new byte[] { 0x01, 0x11 });
            binaryData.AddRange(new byte[] { 0x02, 0x11 });
            // Spectral selection runs 0 to 63 and successive approximation is 0, the values a
            // sequential baseline scan uses.
            binaryData.AddRange(new byte[] { 0x00, 0x3F, 0x00 });

            // compressed data
            binaryData.AddRange(data);

            // EOI
            binaryData.AddRange(JpegMarker.EOI);

            // Build changes no state, so repeated calls give the same bytes while the inputs stay
            // the same.
            return binaryData.ToArray();
        }
        /// <summary>
        /// このクラスの利用に必要な情報が入っているかを確認する．
        /// </summary>
        private void CheckCondition()
        {
            // Only zero, null and empty values are rejected; negative numbers, table sizes and
            // resolutionUnit pass as they are. The first failing check throws, so the message
            // names one problem.
            if (width == 0)
            {
                throw new InvalidOperationException("width is zero.");
            }
            if (height == 0)
            {
                throw new InvalidOperationException("height is zero.");
            }
            if (xResolution == 0)
            {
                throw new InvalidOperationException("xResolution is zero.");
            }
            if (yResolution == 0)
            {
                throw new InvalidOperationException("yResolution is zero.");
            }
            // A pair fails if either of its factors is zero.
            if (sampleY_X == 0 || sampleY_Y == 0)
            {
                throw new InvalidOperationException("sampleY is zero.");
            }
            if (sampleCb_X == 0 || sampleCb_Y == 0)
            {
                throw new InvalidOperationException("sampleCb is zero.");
            }
            if (sampleCr_X == 0 || sampleCr_Y == 0)
            {
                throw new InvalidOperationException("sampleCr is zero.");
            }

            if (data == null)
            {
                throw new InvalidOperationException("data is null.");
            }
            if (data.Length == 0)
            {
                throw new InvalidOperationException("data is empty.");
            }

            if (dqtY == null)
            {
                throw new InvalidOperationException("dqtY is null.");
            }
            if (dqtY.Length == 0)
            {
                throw new InvalidOperationException("dqtY is empty.");
            }
            if (dqtUV == null)
            {
                throw new InvalidOperationException("dqtUV is null.");
            }
            if (dqtUV.Length == 0)
            {
                throw new InvalidOperationException("dqtUV is empty.");
            }
            if (dhtDcY == null)
            {
                throw new InvalidOperationException("dhtDcY is null.");
            }
            if (dhtDcY.Length == 0)
            {
                throw new InvalidOperationException("dhtDcY is empty.");
            }
            if (dhtDcUV == null)
            {
                throw new InvalidOperationException("dhtDcUV is null.");
            }
            if (dhtDcUV.Length == 0)
            {
                throw new InvalidOperationException("dhtDcUV is empty.");
            }
            if (dhtAcY == null)
            {
                throw new InvalidOperationException("dhtAcY is null.");
            }
            if (dhtAcY.Length == 0)
            {
                throw new InvalidOperationException("dhtAcY is empty.");
            }
            if (dhtAcUV == null)
            {
                throw new InvalidOperationException("dhtAcUV is null.");
            }
            if (dhtAcUV.Length == 0)
            {
                throw new InvalidOperationException("dhtAcUV is empty.");
            }
        }
        /// <summary>
        /// 与えられたサイズのバイナリデータを作成する．(エンディアン注意)
        /// </summary>
        /// <param name="data">変換する数値．</param>
        /// <param name="count">変換保存先のサイズ．</param>
        /// <returns>変換したバイナリコードを返す．</returns>
        private byte[] GetBytes(int data, int count)
        {
            // The buffer is filled from its last byte backwards, taking the lowest 8 bits each
            // round, so the result is big-endian; e.g. 300 with count 2 gives 01 2C. Bits beyond
            // count bytes are dropped: 70000 (0x11170) with count 2 gives 11 70.
            int nowData = data;
            byte[] buffer = new byte[count];
            for (int index = 0; index < count; index++)
            {
                buffer[count - index - 1] = (byte)(nowData & 0xFF);
                nowData >>= 8;
            }
            return buffer;
        }
        /// <summary>
        /// 文字列をバイナリデータに変換して返す．
        /// </summary>
        /// <param name="str">変換する文字列．</param>
        /// <returns>変換したバイナリ配列を返す．</returns>
        private byte[] GetBytes(string str)
        {
            // The trailing NUL character of the identifier string becomes its terminating zero
            // byte. Non-ASCII characters would be encoded as '?'.
            return Encoding.ASCII.GetBytes(str);
        }
    }
}
