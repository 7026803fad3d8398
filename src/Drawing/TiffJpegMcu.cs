/*
 * Holds one 8x8 block of decoded integer samples: the constructor allocates it zero-filled, and
 * the setter can replace it with an array of any shape.
 */
namespace LansaNo.AldaVik.Drawing
{
    /// <summary>
    /// 8x8のブロックを保持するMCUです。
    /// </summary>
    internal class TiffJpegMcu
    {
        /// <summary>
        /// デコードされたブロック
        /// </summary>
        private int[,] d;
        public int[,] D
        {
            get { return this.d; }
            set { this.d = value; }
        }

        /// <summary>
        /// Mcuの新しいインスタンスを初期化します。
        /// </summary>
        internal TiffJpegMcu()
        {
            this.d = new int[TiffJpegConstants.MCU_SIZE, TiffJpegConstants.MCU_SIZE];
        }
    }
}
