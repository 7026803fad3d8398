/*
 * Converts card images between GDI+ images and raw 16-bit RGB565 byte arrays, and writes three
 * prepared images into a card file. ToRGB565ByteArray scales an image to a given size and packs
 * each pixel into 5-6-5 bits. ToRGB565Image swaps the red and blue fields of such bytes in place
 * and wraps them in a bitmap. WriteCard stores the small, middle and large arrays at fixed
 * positions in an existing file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LansaNo.AldaVik.IO.Converter
{
    using LansaNo.AldaVik.Data;

    /// <summary>
    /// 名刺画像変換クラスです。
    /// </summary>
    /// <remarks>
    /// このクラスは、名刺画面の各サイズに応じて、画像をRGB565へ変換する機能を提供します。
    /// </remarks>
    public static class NameCardImageConverter
    {
        /// <summary>
        /// 名刺ファイルへの書込みメソッドです。
        /// </summary>
        /// <param name="data">名刺データ</param>
        /// <param name="byteSmallImage">小画像</param>
        /// <param name="byteMiddleImage">中画像</param>
        /// <param name="byteLargeImage">大画像</param>
        public static void WriteCard(NameCardData data, byte[] byteSmallImage, byte[] byteMiddleImage, byte[] byteLargeImage)
        {
            try
            {
                // FileMode.Open requires the file to exist. Only the three ranges below are
                // overwritten, and every other byte of the file stays as it was.
                using (System.IO.FileStream stream = new System.IO.FileStream(data.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Write))
                {
                    // 小画像の書込み
                    stream.Seek(12638L, System.IO.SeekOrigin.Begin);
                    // Each array must hold at least the count written (8400, 52000 and 768000
                    // bytes), or Write throws. The regions sit back to back, since 12638 + 8400 =
                    // 21038 and 21038 + 52000 = 73038.
                    stream.Write(byteSmallImage, 0, 8400);
                    // 中画像の書込み
                    stream.Seek(21038L, System.IO.SeekOrigin.Begin);
                    stream.Write(byteMiddleImage, 0, 52000);
                    // 大画像の書込み
                    stream.Seek(73038L, System.IO.SeekOrigin.Begin);
                    stream.Write(byteLargeImage, 0, 768000);
                    //処理を終了する
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// グローバル画像からRGB565へ変換する
        /// </summary>
        /// <param name="image">グローバル画像</param>
        /// <param name="size">変換する画像の幅と高さ</param>
        /// <returns>RGB565に変換したバイト配列</returns>
        public static byte[] ToRGB565ByteArray(Image image, Size size)
        {
            byte[] byteImage = null;

            BitmapData imageData = null;

            // The 24-bit bitmap receives the scaled image, and the byte array receives the packed
            // pixels (Mono's GDI+ cannot lock a 16-bit bitmap).
            {
                using (Bitmap netBitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
                {
                    //リサイズ時のアンチエイリアスを制御 
                    using (Graphics g = Graphics.FromImage(netBitmap))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        // Stretches the whole source onto the whole target, so the aspect ratio
                        // changes whenever size does not match the source proportions.
                        g.DrawImage(image, new RectangleF(-0.5F, -0.5F, size.Width, size.Height), new RectangleF(-0.5F, -0.5F, image.Width, image.Height), GraphicsUnit.Pixel);
                    }

                    try
                    {
                        // 24Bpp画像をロック
                        imageData = netBitmap.LockBits(new Rectangle(0, 0, size.Width, size.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                        //16Bpp画像のバイト配列
                        byteImage = new byte[size.Width * size.Height * 2];

                        System.IntPtr addrImage = imageData.Scan0;

                        for (int x = 0; x < netBitmap.Width; x++)
                        {
                            for (int y = 0; y < netBitmap.Height; y++)
                            {
                                //Ａ点の値を取得
                                int px = (x) * 3 + (y * imageData.Stride);
                                // The byte at offset 0 of each 3-byte pixel goes to the top 5-bit
                                // field, offset 1 to the middle 6-bit field, and offset 2 to the
                                // low 5-bit field.
                                byte r = Marshal.ReadByte(addrImage, px);
                                byte g = Marshal.ReadByte(addrImage, px + 1);
                                // Example: bytes 255, 128 and 0 give 31, 32 and 0, packed as (31
                                // << 11) + (32 << 5) = 64512 (0xFC00). The Int16 cast keeps that
                                // bit pattern as -1024 in the default unchecked context.
                                byte b = Marshal.ReadByte(addrImage, px + 2);

                                //In 16Bpp
                                int BlockDataPx = (int)((x) * 2 + size.Width * 2 * (y));

                                // RGBを５６５に変換

                                // Rbit　５ビット取得
                                System.Int16 sr = (System.Int16)Math.Floor(r / 8f);
                                // Gbit　６ビット取得
                                System.Int16 sg = (System.Int16)Math.Floor(g / 4f);
                                // Bbit　５ビット取得
                                System.Int16 sb = (System.Int16)Math.Floor(b / 8f);

                                //５６５を合わせる
                                System.Int16 toWrite = (System.Int16)((sr << 11) + (sg << 5) + (sb));

                                //５６５の値を書き込む
                                byteImage[BlockDataPx] = (byte)toWrite;
                                byteImage[BlockDataPx + 1] = (byte)(toWrite >> 8);
                            }
                        }
                    }
                    finally
                    {
                        // Unlocks only what was locked. The using block then disposes the bitmap,
                        // and the returned array is a separate .NET copy.
                        if (imageData != null)
                            netBitmap.UnlockBits(imageData);
                    }
                }
            }

            return byteImage;
        }

        /// <summary>
        /// RGB565の名刺画像からグローバル画像へ変換する
        /// </summary>
        /// <param name="byteImage">RGB565の画像データ</param>
        /// <param name="width">画像の幅</param>
        /// <param name="height">画像の高さ</param>
        /// <returns>RGB565から変換したグローバル画像</returns>
        public static Image ToRGB565Image(byte[] byteImage, int width, int height)
        {
            // Changes the caller's array in place, two bytes per pixel with the low byte first.
            // The length must be even, or byteImage[i + 1] goes out of range.
            for (int i = 0; i < byteImage.Length; i += 2)
            {
                //ショートバイトを生成する
                byte btLow, btHigh, btLowLow, btHighHigh;

                //低い位置別の値
                btLow = byteImage[i];
                //高い位置別の値
                btHigh = byteImage[i + 1];

                //低い位置の下位５ビットを取る
                btLowLow = (byte)(btLow & 0x1F);
                //高い位置の上位５ビットを取る
                btHighHigh = (byte)(((btHigh & 0xF8) >> 3));

                //低い位置の下位５ビットを、高い位置の上位５ビットと入れ替える
                btLow = (byte)((btLow & 0xE0) | btHighHigh);
                //高い位置の上位５ビットを、低い位置の下位５ビットと入れ替える
                btHigh = (byte)((btHigh & 0x07) | ((btLowLow << 3) & 0xF8));

                // Swaps bits 0-4 with bits 11-15 of each 16-bit value, which in RGB565 exchanges
                // blue and red and leaves green (bits 5-10) untouched. For example, 0x1F, 0x00
                // (0x001F) becomes 0x00, 0xF8 (0xF800).
                byteImage[i] = btLow;
                byteImage[i + 1] = btHigh;
            }

            // The caller owns the returned Bitmap and must dispose it.
            return ToBitmap(byteImage, width, height);
        }

        /// <summary>
        /// RGB565のバイト配列（下位バイトが先）から32Bppの画像を作成する
        /// （Mono の GDI+ は16Bpp画像をロックできないため）
        /// </summary>
        /// <param name="byteImage">RGB565の画像データ</param>
        /// <param name="width">画像の幅</param>
        /// <param name="height">画像の高さ</param>
        /// <returns>作成した画像</returns>
        internal static Bitmap ToBitmap(byte[] byteImage, int width, int height)
        {
            int[] pixels = new int[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                int value = byteImage[i * 2] | (byteImage[i * 2 + 1] << 8);
                int r = (value >> 11) & 0x1F;
                int g = (value >> 5) & 0x3F;
                int b = value & 0x1F;
                pixels[i] = unchecked((int)0xFF000000) | (((r << 3) | (r >> 2)) << 16) | (((g << 2) | (g >> 4)) << 8) | ((b << 3) | (b >> 2));
            }

            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            BitmapData bmpdata = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            Marshal.Copy(pixels, 0, bmpdata.Scan0, pixels.Length);
            bmp.UnlockBits(bmpdata);

            return bmp;
        }
    }
}
