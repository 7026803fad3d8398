namespace LansaNo.AldaVik.Drawing
{
    /// <summary>
    /// Tiff画像読み込みに使用する定数定義
    /// </summary>
    internal static class TiffJpegConstants
    {
        /// <summary>
        /// １バイトのビット数
        /// </summary>
        internal const int CHAR_BIT = 8;

        /// <summary>
        /// Ｉｎｔ型変数のビット数（bit）
        /// </summary>
        internal const int INT_BIT = 32;

        /// <summary>
        /// ハフマン符号長の最大値
        /// </summary>
        internal const int MAX_LENGTH = 32;

        /// <summary>
        /// MCUのサイズ
        /// </summary>
        internal const int MCU_SIZE = 8;

        /// <summary>
        /// 量子化テーブルのサイズ
        /// </summary>
        internal const int QTABLE_SIZE = 8;

        /// <summary>
        /// ＳＳＳＳの最大値
        /// </summary>
        internal const int SSSS_SIZE = 16;

        /// <summary>
        /// ＲＵＮの最大値
        /// </summary>
        internal const int RUN_SIZE = 16;

        /// <summary>
        /// ハフマンテーブルの最大値
        /// </summary>
        internal const int HUFFMAN_MAX = 513;

        /// <summary>
        /// Ｙ成分の番目
        /// （YUV_IDX変数は、強制的にYCbCr形式に変換する場合に使用する。）
        /// </summary>
        internal const int Y_IDX = 0;

        /// <summary>
        /// Ｕ成分の番目
        /// （YUV_IDX変数は、強制的YCbCr形式に変換する場合に使用する。）
        /// </summary>
        internal const int U_IDX = 1;

        /// <summary>
        /// Ｖ成分の番目
        /// （YUV_IDX変数は、強制的にYCbCr形式に変換する場合に使用する。）
        /// </summary>
        internal const int V_IDX = 2;

        /// <summary>
        /// ＹＵＶサイズ
        /// </summary>
        internal const int YUV_SIZE = V_IDX + 1;

        /// <summary>
        /// ブロック終了を示す値
        /// </summary>
        internal const int EOB = 0;

        /// <summary>
        /// ＺＲＬ（１６個以上連続する場合）＝２４０
        /// </summary>
        internal const int ZRL = 240;

        /// <summary>
        /// サンプルサイズ
        /// </summary>
        internal const int SAMP_SIZE = 3;
    }
}
