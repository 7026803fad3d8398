/*
 * Parses a TIFF file's header and its chain of image file directories when constructed, and keeps
 * the file open in a BinaryReader until Dispose. The constructor reads the byte order, checks the
 * version number 42, then walks each directory, turning every 12-byte entry into a tag, a type, a
 * count and a list of values; compression, photometric and resolution-unit values are converted to
 * enums. ToImage picks a decoder from the first directory's compression value and returns the
 * decoded image, and only JPEG has a decoder. The reader, header and directory list are exposed
 * internally so a decoder can read the same open stream.
 */
namespace LansaNo.AldaVik.Drawing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;

    /// <summary>
    /// TIFF の概要の説明です。
    /// </summary>
    public class Tiff : IDisposable
    {
        /// <summary>
        /// Two ASCII bytes at the start of the file: "II" makes ParseInt32 read the least
        /// significant byte first, and "MM" reads the most significant byte first.
        /// </summary>
        private const string ByteOrderLittle = "II";
        private const string ByteOrderBig = "MM";
        private string fileName;
        /// <summary>
        /// Opened in the constructor and left open after parsing so decoders can seek in it through
        /// Reader; it is closed by Dispose, or on a parse failure.
        /// </summary>
        private BinaryReader reader;
        private TiffImageFileHeader imageFileHeader;
        /// <summary>
        /// Directories in chain order, starting with the one at the header's first offset;
        /// GetDecoder looks only at index 0.
        /// </summary>
        private List<TiffImageFileDirectory> imageFileDirectories;
        #region プロパティ


        public string FileName
        {
            get { return this.fileName; }
        }

        internal BinaryReader Reader
        {
            get { return this.reader; }
        }

        internal TiffImageFileHeader ImageFileHeader
        {
            get { return this.imageFileHeader; }
        }

        internal List<TiffImageFileDirectory> ImageFileDirectories
        {
            get { return this.imageFileDirectories; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// TIFF を初期化します。
        /// </summary>
        /// <param name="fileName"></param>
        public Tiff(string fileName)
        {
            this.fileName = fileName;
            this.imageFileHeader = new TiffImageFileHeader();
            this.imageFileDirectories = new List<TiffImageFileDirectory>();
            // The stream is opened before the try block, so a missing file throws here and there
            // is nothing to close.
            this.reader = new BinaryReader(new FileStream(this.fileName, FileMode.Open, FileAccess.Read));
            try
            {
                // The header must be read first because it sets ByteOrder, and every later
                // ParseInt32 call depends on that value.
                ReadImageFileHeader(reader);
                ReadImageFileDirectory(reader, imageFileHeader.FirstIfdOffset);
            }
            catch
            {
                // 不正なファイルのときは、ファイルを閉じてから例外を返す
                this.reader.Close();
                // A throwing constructor gives the caller no object to dispose, so the reader has
                // to be closed here before the exception is rethrown.
                throw;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Throws ArgumentException when the first directory has no recognised compression value,
        /// when that value is not JPEG, or when the decoder returns null.
        /// </summary>
        public Image ToImage()
        {
            TiffDecoderBase decorder = GetDecoder();
            Image image = decorder.Decode();

            if (image == null)
            {
                throw new ArgumentException("画像が表示できません。");
            }
            return image;
        }

        /// <summary>
        /// Releases the file handle that the constructor opened.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.reader != null)
            {
                this.reader.Close();
            }
        }

        /// <summary>
        /// Concatenates the header text and each directory's text in chain order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();

            s.Append(this.imageFileHeader.ToString());
            foreach (TiffImageFileDirectory ifd in this.imageFileDirectories)
            {
                s.Append(ifd.ToString());
            }
            return s.ToString();
        }

        /// <summary>
        /// Reads the fixed 8-byte header from the start of the stream.
        /// </summary>
        private void ReadImageFileHeader(BinaryReader reader)
        {
            // Header の 0 ～ 1 はバイトオーダー
            byte[] bytes = reader.ReadBytes(2);
            Encoding enc = Encoding.ASCII;
            string byteOrder = enc.GetString(bytes);

            // バイトオーダーの判定
            if (byteOrder != ByteOrderBig && byteOrder != ByteOrderLittle)
            {
                throw new ArgumentException("ファイルフォーマットが不正です。");
            }
            this.ImageFileHeader.ByteOrder = byteOrder;

            // Header の 2 ～ 3 はバージョン
            bytes = reader.ReadBytes(2);
            // ByteOrder was set just above, so the version is parsed in the file's own order;
            // bytes 2A 00 in an II file give 42.
            if (ParseInt32(bytes) != 42)
            {
                throw new ArgumentException("ファイルフォーマットが不正です。");
            }

            // Header の 4 ～ 7 (32bit) は IFD の位置
            bytes = reader.ReadBytes(4);
            // Absolute byte position of the first directory, for example 8 when it directly
            // follows the header.
            this.ImageFileHeader.FirstIfdOffset = ParseInt32(bytes);
        }
        /// <summary>
        /// Reads directories starting at offset and follows each NextIfdOffset until it is zero or
        /// negative, adding each directory to ImageFileDirectories as it goes.
        /// </summary>
        private void ReadImageFileDirectory(BinaryReader reader, int offset)
        {
            // 読み込み済みの IFD の位置
            HashSet<int> readOffsets = new HashSet<int>();

            while (true)
            {
                // 同じ位置の IFD を再度参照している場合は不正
                if (!readOffsets.Add(offset))
                {
                    // A repeated offset would make the chain loop forever, so the set rejects an
                    // offset the second time it appears.
                    throw new ArgumentException("ファイルフォーマットが不正です。");
                }

                // 指定された位置までシーク
                reader.BaseStream.Seek(offset, SeekOrigin.Begin);

                // IFD
                TiffImageFileDirectory ifd = new TiffImageFileDirectory();

                // The directory is added before its entries are read; if reading fails part way,
                // the constructor closes the file and rethrows.
                this.ImageFileDirectories.Add(ifd);

                // IFD の 0～1 はエントリカウント
                byte[] bytes = reader.ReadBytes(2);
                // The entry count comes from the 2-byte field at the start of the directory.
                ifd.Count = ParseInt32(bytes);
                for (int i = 0; i < ifd.Count; i++)
                {
                    // IFD エントリ
                    TiffImageFileEntry entry = new TiffImageFileEntry();
                    // Each entry is sought to its fixed position because reading the previous
                    // value may have moved the stream to an out-of-line data offset; entry 3 of a
                    // directory at 8 starts at 8 + 2 + 36 = 46.
                    ifd.EntryList.Add(entry);

                    // ※ IFD エントリのサイズは 12バイト
                    reader.BaseStream.Seek(offset + 2 + 12 * i, SeekOrigin.Begin);

                    // タグ
                    bytes = reader.ReadBytes(2);
                    entry.Tag = ToTiffTag(ParseInt32(bytes));

                    // データ型
                    bytes = reader.ReadBytes(2);
                    entry.Type = ToTiffType(ParseInt32(bytes));

                    // データ数
                    bytes = reader.ReadBytes(4);
                    // This is a number of values, not bytes; GetImageFileDirectoryValue multiplies
                    // it by the size of the type.
                    entry.Count = ParseInt32(bytes);

                    // 値
                    entry.Value = GetImageFileDirectoryValue(reader, entry.Tag, entry.Type, entry.Count);

                    // For these three tags the stored numbers are replaced in place by enum
                    // values, which GetDecoder's type test on the compression value relies on;
                    // numbers with no enum member become Unknown.
                    if (entry.Tag == TiffTag.Compression)
                    {
                        for (int ii = 0; ii < entry.Value.Count; ii++)
                        {
                            entry.Value[ii] = ToTiffCompression((int)entry.Value[ii]);
                        }
                    }
                    else if (entry.Tag == TiffTag.PhotometricInterpretation)
                    {
                        for (int ii = 0; ii < entry.Value.Count; ii++)
                        {
                            entry.Value[ii] = ToTiffPhotometricInterpretation((int)entry.Value[ii]);
                        }
                    }
                    else if (entry.Tag == TiffTag.ResolutionUnit)
                    {
                        for (int ii = 0; ii < entry.Value.Count; ii++)
                        {
                            entry.Value[ii] = ToTiffResolutionUnit((int)entry.Value[ii]);
                        }
                    }
                }

                // 次の IFD への offset
                reader.BaseStream.Seek(offset + 2 + 12 * ifd.Count, SeekOrigin.Begin);
                bytes = reader.ReadBytes(4);
                // Read from just after the last entry; for 5 entries at offset 8, that is position
                // 8 + 2 + 60 = 70.
                ifd.NextIfdOffset = ParseInt32(bytes);
                // A value of zero or less ends the chain.
                if (ifd.NextIfdOffset <= 0)
                {
                    break;
                }
                offset = ifd.NextIfdOffset;
            }
        }

        /// <summary>
        /// Builds an integer from any number of bytes in the header's byte order; for II, bytes 08
        /// 00 00 00 give 8, and for MM, bytes 00 00 00 08 give 8.
        /// </summary>
        private int ParseInt32(byte[] bytes)
        {
            int value = 0;

            if (this.ImageFileHeader.ByteOrder == ByteOrderLittle)
            {
                for (int i = bytes.Length - 1; i >= 0; i--)
                {
                    value = value * 256 + bytes[i];
                }
            }
            else
            {
                for (int i = 0; i <= bytes.Length - 1; i++)
                {
                    value = value * 256 + bytes[i];
                }
            }

            return value;
        }

        /// <summary>
        /// TIFFの種類を返します。
        /// </summary>
        private TiffType ToTiffType(int value)
        {
            // 列挙 TiffType の中で宣言されている値ならば実行する
            if (Enum.IsDefined(typeof(TiffType), value))
            {
                // 変数の値をstring に表します。
                string val = value.ToString();

                // TiffType 型に変換して返します。
                return (TiffType)Enum.Parse(typeof(TiffType), val);
            }
            // 変数が定義にない場合、Unknownを返します。
            return TiffType.Unknown;
        }

        /// <summary>
        /// TIFFのタグを返します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private TiffTag ToTiffTag(int value)
        {
            // 列挙 TiffTag の中で宣言されている値ならば実行する
            if (Enum.IsDefined(typeof(TiffTag), value))
            {
                // 変数の値をstring に表します。
                string val = value.ToString();

                // TiffTag 型に変換して返します。
                return (TiffTag)Enum.Parse(typeof(TiffTag), val);
            }
            // 変数が定義にない場合、Unknownを返します。
            return TiffTag.Unknown;
        }

        /// <summary>
        /// TIFFの圧縮形式を返します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private TiffCompression ToTiffCompression(int value)
        {
            // 列挙 TiffCompression の中で宣言されている値ならば実行する
            if (Enum.IsDefined(typeof(TiffCompression), value))
            {
                // 変数の値をstring に表します。
                string val = value.ToString();

                // TiffCompression 型に変換して返します。
                return (TiffCompression)Enum.Parse(typeof(TiffCompression), val);
            }
            // 変数が定義にない場合、Unknownを返します。
            return TiffCompression.Unknown;
        }

        /// <summary>
        /// TIFFの色空間を返します。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private TiffPhotometricInterpretation ToTiffPhotometricInterpretation(int value)
        {
            // 列挙 TiffPhotometricInterpretation の中で宣言されている値ならば実行する
            if (Enum.IsDefined(typeof(TiffPhotometricInterpretation), value))
            {
                // 変数の値をstring に表します。
                string val = value.ToString();

                // TiffPhotometricInterpretation 型に変換して返します。
                return (TiffPhotometricInterpretation)Enum.Parse(typeof(TiffPhotometricInterpretation), val);
            }
            // 変数が定義にない場合、Unknownを返します。
            return TiffPhotometricInterpretation.Unknown;
        }

        /// <summary>
        /// Maps a stored number to TiffResolutionUnit, or to Unknown when the enum has no member
        /// with that value.
        /// </summary>
        private TiffResolutionUnit ToTiffResolutionUnit(int value)
        {
            if (Enum.IsDefined(typeof(TiffResolutionUnit), value))
            {
                string val = value.ToString();
                return (TiffResolutionUnit)Enum.Parse(typeof(TiffResolutionUnit), val);
            }
            return TiffResolutionUnit.Unknown;
        }

        /// <summary>
        /// Returns the values of one entry, read from the entry's 4-byte value field or, when the
        /// data needs more than 4 bytes, from the offset stored in that field; the stream is left
        /// wherever the read ended.
        /// </summary>
        private List<object> GetImageFileDirectoryValue(BinaryReader reader, TiffTag tag, TiffType type, int count)
        {
            List<object> value = new List<object>();

            // BYTE, ASCII, SHORT, LONG, RATIONAL 以外は Offset しか入っていないので使われない
            if (type != TiffType.BYTE
                && type != TiffType.ASCII
                && type != TiffType.SHORT
                && type != TiffType.LONG
                && type != TiffType.RATIONAL
                )
            {
                // Types other than these five keep their 4 raw value-field bytes, one boxed byte
                // each, without interpretation.
                for (int i = 0; i < 4; i++)
                {
                    value.Add(reader.ReadByte());
                }
                return value;
            }

            // Bytes per value, used only to decide whether the data is stored inline or at an
            // offset.
            int size = 0;
            switch (type)
            {
                case TiffType.BYTE:
                    size = 1;
                    break;
                case TiffType.ASCII:
                    size = 1;
                    break;
                case TiffType.SHORT:
                    size = 2;
                    break;
                case TiffType.LONG:
                    size = 4;
                    break;
                case TiffType.RATIONAL:
                    size = 8;
                    break;
                default:
                    break;
            }
            // Data longer than the 4-byte field is stored elsewhere: 3 SHORTs need 6 bytes, so the
            // field holds an offset, while 2 SHORTs fit inline; a single RATIONAL already needs 8
            // bytes.
            if (size * count > 4)
            {
                int offset = ParseInt32(reader.ReadBytes(4));
                reader.BaseStream.Seek(offset, SeekOrigin.Begin);
            }

            if (type == TiffType.BYTE)
            {
                // value には 1 バイトずつ入れて返す。
                for (int i = 0; i < count; i++)
                {
                    value.Add(reader.ReadByte());
                }
            }
            else if (type == TiffType.ASCII)
            {
                // ASCII のときは String にして入れて返す
                byte[] bytes = reader.ReadBytes(count);
                string s = Encoding.ASCII.GetString(bytes);
                // The text is cut at the first NUL, so a trailing terminator is dropped; a string
                // with no NUL is kept whole.
                int rval = s.IndexOf("\0");
                if (rval >= 0)
                {
                    s = s.Remove(rval);
                }
                value.Add(s);
            }
            else if (type == TiffType.SHORT)
            {
                for (int i = 0; i < count; i++)
                {
                    byte[] bytes = reader.ReadBytes(2);
                    // Values are boxed ints, which the enum conversions in ReadImageFileDirectory
                    // cast back with (int).
                    value.Add(ParseInt32(bytes));
                }
            }
            else if (type == TiffType.LONG)
            {
                for (int i = 0; i < count; i++)
                {
                    byte[] bytes = reader.ReadBytes(4);
                    value.Add(ParseInt32(bytes));
                }
            }
            else if (type == TiffType.RATIONAL)
            {
                for (int i = 0; i < count; i++)
                {
                    // 分子
                    byte[] numerator = reader.ReadBytes(4);
                    // 分母
                    byte[] denominator = reader.ReadBytes(4);
                    // Each value is the numerator divided by the denominator as a float; for
                    // example, 300 and 1 give 300.0.
                    value.Add((float)(ParseInt32(numerator)) / (float)ParseInt32(denominator));
                }
            }
            return value;
        }

        /// <summary>
        /// TIFF の圧縮形式に応じたデコーダを返します。
        /// </summary>
        /// <returns></returns>
        private TiffDecoderBase GetDecoder()
        {
            TiffDecoderBase decoder;

            // 圧縮形式
            List<object> compression = ImageFileDirectories[0].SearchTagValue(TiffTag.Compression);

            // Only the first directory is consulted, and its value must already be a
            // TiffCompression, as set during parsing.
            if (compression == null || compression.Count == 0 || !(compression[0] is TiffCompression))
            {
                throw new ArgumentException("圧縮形式が指定されていません。");
            }

            TiffCompression compressionValue = (TiffCompression)compression[0];

            switch (compressionValue)
            {
                // JPEG is the only supported case; every other value, Unknown included, throws.
                case TiffCompression.JPEG:
                    decoder = new TiffJpegDecoder(this);
                    break;
                default:
                    throw new ArgumentException("非対応の圧縮形式です");
            }

            return decoder;
        }
        #endregion
    }
}
