/*
 * Reads a name card file opened with the Shift_JIS encoding name: the card record, the whole file,
 * and four images stored at fixed byte offsets. Each public method opens the file on first use and
 * then uses the shared reader; the image reads and ReadAllBytes seek explicitly, while Read
 * continues from wherever the stream currently is. Every image passes through ReadImage, which
 * reorders bits within each two-byte pixel before NameCardImageConverter builds the bitmap.
 */
using System.IO;
using System.Drawing;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO.Converter;

namespace LansaNo.AldaVik.IO
{
    /// <summary>
    /// 名刺ファイルの読込を行うクラス
    /// </summary>
    public class IO01_NameCardFileReader : FileReaderBase<NameCardData>
    {
        /// <summary>
        /// 文字コード指定でインスタンスを生成します。
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        public IO01_NameCardFileReader(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        /// <summary>
        /// 全領域を読み込みます
        /// </summary>
        /// <returns></returns>
        public byte[] ReadAllBytes()
        {
            if (!isOpen) { Open(); }

            // Seeking to 0 makes the result independent of earlier calls; the int cast limits this
            // to files no longer than int.MaxValue bytes.
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            return reader.ReadBytes((int)reader.BaseStream.Length);
        }

        /// <summary>
        /// ファイルを読み込みます
        /// </summary>
        /// <returns></returns>
        public override NameCardData Read()
        {
            if (!isOpen) { Open(); }

            // There is no seek here: on a freshly opened file this reads the first 12638 bytes,
            // but after an image read or ReadAllBytes it starts where that call stopped.
            byte[] bytes = reader.ReadBytes(12638);

            NameCardData data = NameCardDataConverter.FromByteArray(bytes);
            data.FileName = FileName;

            return data;
        }

        /// <summary>
        /// 名刺正面画像を読み込みます。
        /// </summary>
        /// <returns>名刺正面画像</returns>
        public Image ReadFrontImage()
        {
            if (!isOpen) { Open(); }

            Image image = ReadImage(73038, 800, 480, 768000);
            return image;
        }

        /// <summary>
        /// 名刺正面画像　中を読み込みます。
        /// </summary>
        /// <returns>名刺正面画像　中</returns>
        public Image ReadFrontImageM()
        {
            if (!isOpen) { Open(); }

            Image image = ReadImage(21038, 208, 125, 52000);
            return image;
        }

        /// <summary>
        /// 名刺正面画像　小を読み込みます。
        /// </summary>
        /// <returns>名刺正面画像　小</returns>
        public Image ReadFrontImageS()
        {
            if (!isOpen) { Open(); }

            Image image = ReadImage(12638, 84, 50, 8400);
            return image;
        }

        /// <summary>
        /// 名刺裏面画像を読み込みます
        /// </summary>
        /// <returns>名刺裏面画像</returns>
        public Image ReadBackImage()
        {
            if (!isOpen) { Open(); }

            Image image = ReadImage(841038, 400, 240, 192000);
            return image;
        }

        
        /// <summary>
        /// In every call, imageSize equals width × height × 2, e.g. 800 × 480 × 2 = 768000.
        /// </summary>
        private Image ReadImage(int startPosition, int width, int height, int imageSize)
        {
            reader.BaseStream.Seek(startPosition, SeekOrigin.Begin);
            byte[] bitmap = reader.ReadBytes(imageSize);
            // A file shorter than the offset plus the size yields null rather than a partial
            // image.
            if (bitmap.Length != imageSize) { return null; }

            int index;
            byte first, second;
            byte highFiveBits, newFirst, lowFiveBits;

            // For each byte pair, the low five bits of the even byte trade places with the high
            // five bits of the odd byte. The even byte's top three bits and the odd byte's low
            // three bits stay. Example: 0x1F, 0x00 becomes 0x00, 0xF8.
            for (index = 0; index < bitmap.Length; index += 2)
            {
                second = bitmap[index];
                first = bitmap[index + 1];

                lowFiveBits = (byte)(second & 0x1F);
                highFiveBits = (byte)((first & 0xF8) >> 3);

                second = (byte)((second & 0xE0) | highFiveBits);
                newFirst = (byte)((first & 0x07) | ((lowFiveBits << 3) & 0xF8));

                bitmap[index] = second;
                bitmap[index + 1] = newFirst;
            }
                       
            return NameCardImageConverter.ToBitmap(bitmap, width, height);
        }
    }
}
