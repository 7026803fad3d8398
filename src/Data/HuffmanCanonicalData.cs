/*
 * Holds one entry of canonical Huffman data: an integer value paired with its code, stored as an
 * array of bits, where the code length is simply the length of that array.
 */
namespace LansaNo.AldaVik.Data
{
    /// <summary>
    /// ハフマン圧縮のデータを定数化する際に使用するクラス。
    /// </summary>
    public class HuffmanCanonicalData
    {
        /// <summary>
        /// 文字を数値化したデータを取得／設定する。
        /// </summary>
        public int Value
        {
            get { return this.value;}
            set { this.value = value; }
        }
        private int value;

        /// <summary>
        /// ビットの配列を取得／設定する。
        /// </summary>
        public int[] BitArray
        {
            get { return this.bitArray; }
            set { this.bitArray = value; }
        }
        private int[] bitArray;

        /// <summary>
        /// ハフマンコードの長さを取得する。
        /// </summary>
        public int CodeLength
        {
            // This reads the BitArray property, so it throws if BitArray has been set to null.
            get { return this.BitArray.Length; }
        }

        /// <summary>
        /// ハフマン圧縮クラスを初期化する。
        /// </summary>
        public HuffmanCanonicalData()
        {
            this.value = 0;
            // Starting with an empty array means a new instance reports a CodeLength of 0 instead
            // of failing.
            this.bitArray = new int[0];
        }
    }
}
