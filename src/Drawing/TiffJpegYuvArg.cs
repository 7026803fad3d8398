/*
 * Carries the working data of one TIFF JPEG coding step: the YUV image as a list of float arrays,
 * the TiffJpegMcu array and the encoded bytes, each as a plain read/write property.
 */
using System.Collections.Generic;

namespace LansaNo.AldaVik.Drawing
{
    internal class TiffJpegYuvArg
    {
        private List<float[]> yuv;
        private TiffJpegMcu[] mcu;
        private byte[] encData;

        /// <summary>
        /// YUV画像
        /// </summary>
        public List<float[]> Yuv
        {
            get { return yuv; }
            set { yuv = value; }
        }

        /// <summary>
        /// MCU情報
        /// </summary>
        public TiffJpegMcu[] Mcu
        {
            get { return mcu; }
            set { mcu = value; }
        }

        /// <summary>
        /// 符号化データ
        /// </summary>
        public byte[] EncData
        {
            get { return encData; }
            set { encData = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal TiffJpegYuvArg()
        {
            // All three start null, and callers must assign each one before reading it.
            this.yuv = null;
            this.mcu = null;
            this.encData = null;
        }
    }
}
