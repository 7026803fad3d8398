/*
 * Holds the two values read from a TIFF file header, the byte order and the offset of the first
 * IFD, and prints them on one labelled line for diagnostics.
 */
namespace LansaNo.AldaVik.Drawing
{
    /// <summary>
    /// Tiff画像ファイルヘッダー情報クラス
    /// </summary>
    class TiffImageFileHeader
    {
        /// <summary>
        /// バイトオーダー文字列
        /// </summary>
        private string byteOrder;

        /// <summary>
        /// 最初のIFD位置
        /// </summary>
        private int firstIfdOffset;

        /// <summary>
        /// バイトオーダー文字列
        /// </summary>
        public string ByteOrder
        {
            get
            {
                return this.byteOrder;
            }
            set
            {
                this.byteOrder = value;
            }
        }

        /// <summary>
        /// 最初のIFD位置
        /// </summary>
        public int FirstIfdOffset
        {
            get
            {
                return this.firstIfdOffset;
            }
            set
            {
                this.firstIfdOffset = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>

        public TiffImageFileHeader()
        {
            // A new header starts with an empty byte order and offset zero until a reader fills
            // both properties.
            this.ByteOrder = string.Empty;
            this.FirstIfdOffset = 0;
        }

        /// <summary>
        /// 文字列に変換します
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For example, byte order "II" and offset 8 print as "[Image File Header]         :
            // ByteOrder=II, FirstIfdOffset=8".
            string s = "[Image File Header]         : ByteOrder={0}, FirstIfdOffset={1}";
            return string.Format(s, ByteOrder, FirstIfdOffset);
        }
    }
}
