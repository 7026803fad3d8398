/*
 * Holds one Huffman code as an integer bit pattern together with its bit length, set through the
 * constructor or the mutable properties; ToString formats both values as text.
 */
namespace LansaNo.AldaVik.Drawing
{
    internal class TiffJpegHuffmanCode
    {
        private int code;
        private int length;

        #region プロパティ
        public int Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        public int Length
        {
            get { return this.length; }
            set { this.length = value; }
        }
        #endregion

        #region コンストラクタ
        internal TiffJpegHuffmanCode(int code, int length)
        {
            this.code = code;
            this.length = length;
        }
        #endregion

        #region メソッド
        public override string ToString()
        {
            return string.Format("code={0}, length={1}", this.code, this.length);
        }
        #endregion
    }
}
