namespace LansaNo.AldaVik.Drawing
{
    /// <summary>
    /// JPEG解像度単位
    /// </summary>
    internal enum JpegResolutionUnit
    {
        /// <summary>
        /// 単位なし
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// インチ
        /// </summary>
        Inch = 1,

        /// <summary>
        /// センチメートル
        /// </summary>
        Centimeter = 2
    }

    /// <summary>
    /// TIFF圧縮モード
    /// </summary>
    public enum TiffCompression
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 非圧縮
        /// </summary>
        Uncompressed = 1,

        /// <summary>
        /// CCITT 1-Dimentional
        /// </summary>
        CCITT_1D = 2,

        /// <summary>
        /// Group 3 Fax
        /// </summary>
        Group_3_Fax = 3,

        /// <summary>
        /// Group 4 Fax
        /// </summary>
        Group_4_Fax = 4,

        /// <summary>
        /// LZW
        /// </summary>
        LZW = 5,

        /// <summary>
        /// JPEG
        /// </summary>
        JPEG = 6,

        /// <summary>
        /// PackBits
        /// </summary>
        PackBits = 32773
    }

    /// <summary>
    /// TIFF圧縮JPEG処理形式
    /// </summary>
    public enum TiffJpegProc
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// ベースライン順次
        /// </summary>
        Baseline = 1,

        /// <summary>
        /// ロスレス方式の独立ハフマン符号化
        /// </summary>
        Lossless = 14
    }

    /// <summary>
    /// TIFF画像の色解釈
    /// </summary>
    public enum TiffPhotometricInterpretation
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// WhiteIsZero画像
        /// </summary>
        WhiteIsZero = 0,

        /// <summary>
        /// BlackIsZero画像
        /// </summary>
        BlackIsZero = 1,

        /// <summary>
        /// RGB画像
        /// </summary>
        RGB = 2,

        /// <summary>
        /// パレットカラー画像
        /// </summary>
        RGB_Palette = 3,

        /// <summary>
        /// 透過マスク
        /// </summary>
        Transparency_mask = 4,

        /// <summary>
        /// CMYK画像
        /// </summary>
        CMYK = 5,

        /// <summary>
        /// YCbCr画像
        /// </summary>
        YCbCr = 6,

        /// <summary>
        /// CIE L*a*b*
        /// </summary>
        CIELab = 8
    }

    /// <summary>
    /// TIFF画像データの格納方式
    /// </summary>
    public enum TiffPlanarConfiguration
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// チャンキー配列
        /// </summary>
        Chunky = 1,

        /// <summary>
        /// プレーナ配列
        /// </summary>
        Planar = 2
    }

    /// <summary>
    /// TIFF解像度単位
    /// </summary>
    internal enum TiffResolutionUnit
    {
        /// <summary>
        /// 単位なし
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// インチ
        /// </summary>
        Inch = 2,

        /// <summary>
        /// センチメートル
        /// </summary>
        Centimeter = 3
    }

    /// <summary>
    /// TIFF YCbCr画像のサブサンプリング
    /// </summary>
    internal enum TiffYCbCrSubSampling
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Y＝Cb＝Cr
        /// </summary>
        Equal = 1,

        /// <summary>
        /// Y＝Cb÷２＝Cr÷２
        /// </summary>
        Half = 2,

        /// <summary>
        /// Y＝Cb÷４＝Cr÷４
        /// </summary>
        OneQuarter = 4
    }

    /// <summary>
    /// TIFFのタグ
    /// </summary>
    internal enum TiffTag
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 画像の幅
        /// </summary>
        ImageWidth = 256,

        /// <summary>
        /// 画像の高さ
        /// </summary>
        ImageLength = 257,

        /// <summary>
        /// 圧縮形式
        /// </summary>
        Compression = 259,

        /// <summary>
        /// 色解釈
        /// </summary>
        PhotometricInterpretation = 262,

        /// <summary>
        /// ストリップの位置
        /// </summary>
        StripOffsets = 273,

        /// <summary>
        /// １ピクセルあたりのサンプル数
        /// </summary>
        SamplesPerPixel = 277,

        /// <summary>
        /// １ストリップあたりの行数
        /// </summary>
        RowsPerStrip = 278,

        /// <summary>
        /// ストリップのバイト数
        /// </summary>
        StripByteCounts = 279,

        /// <summary>
        /// 横方向の解像度
        /// </summary>
        XResolution = 282,

        /// <summary>
        /// 縦方向の解像度
        /// </summary>
        YResolution = 283,

        /// <summary>
        /// 画像データの格納方式
        /// </summary>
        PlanarConfiguration = 284,

        /// <summary>
        /// 解像度単位
        /// </summary>
        ResolutionUnit = 296,

        /// <summary>
        /// JPEG処理形式
        /// </summary>
        JPEGProc = 512,

        /// <summary>
        /// JPEGリスタートインターバル
        /// </summary>
        JPEGRestartInterval = 515,

        /// <summary>
        /// JPEG量子化テーブルの位置
        /// </summary>
        JPEGQTables = 519,

        /// <summary>
        /// JPEG DCハフマンテーブルの位置
        /// </summary>
        JPEGDCTables = 520,

        /// <summary>
        /// JPEG ACハフマンテーブルの位置
        /// </summary>
        JPEGACTables = 521,

        /// <summary>
        /// YCbCr画像のサブサンプリング
        /// </summary>
        YCbCrSubSampling = 530
    }

    /// <summary>
    /// TIFFのデータ型
    /// </summary>
    internal enum TiffType
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 8ビット符号なし整数
        /// </summary>
        BYTE = 1,

        /// <summary>
        /// ASCII文字列
        /// </summary>
        ASCII = 2,

        /// <summary>
        /// 16ビット符号なし整数
        /// </summary>
        SHORT = 3,

        /// <summary>
        /// 32ビット符号なし整数
        /// </summary>
        LONG = 4,

        /// <summary>
        /// 分数（分子・分母とも LONG）
        /// </summary>
        RATIONAL = 5
    }
}
