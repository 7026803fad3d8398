namespace LansaNo.AldaVik.Drawing
{
    /// <summary>
    /// Jpeg Marker
    /// </summary>
    internal static class JpegMarker
    {
        /// <summary>Start of Image</summary>
        /// <remarks>SOIは常にファイルの最初に置く</remarks>
        internal static readonly byte[] SOI = { 0xFF, 0xD8 };
        /// <summary>Application</summary>
        internal static readonly byte[] APP0 = { 0xFF, 0xE0 };
        /// <summary>Define Quantization Table</summary>
        internal static readonly byte[] DQT = { 0xFF, 0xDB };
        /// <summary>Define Huffman Table</summary>
        internal static readonly byte[] DHT = { 0xFF, 0xC4 };
        /// <summary>Start of Frame 0x00</summary>
        internal static readonly byte[] SOF0 = { 0xFF, 0xC0 };
        /// <summary>Start of Frame 0x01</summary>
        internal static readonly byte[] SOF1 = { 0xFF, 0xC1 };
        /// <summary>Start of Scan</summary>
        internal static readonly byte[] SOS = { 0xFF, 0xDA };
        /// <summary>End of Image</summary>
        /// <remarks>EOIは常にファイルの最後に置く</remarks>
        internal static readonly byte[] EOI = { 0xFF, 0xD9 };
    }
}
