/*
 * Loads an image file into a new Bitmap, falls back to the project's own TIFF parser for .tif and
 * .tiff files the framework cannot read, and turns portrait images to landscape.
 */
using System;
using System.Drawing;
using System.IO;
using LansaNo.AldaVik.Drawing;

namespace LansaNo.AldaVik.Function.Common
{
    /// <summary>
    /// 画像の共通処理クラスです。
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// ファイルから画像を作成します。
        /// </summary>
        /// <param name="fileName">ファイル名（パスを含む）</param>
        /// <returns>ファイルから読み込んだ画像</returns>
        public static Image FromFile(string fileName)
        {
            Image image = null;

            // The existence check runs first, so a missing file gives this ArgumentException
            // rather than an error from the stream or from the TIFF fallback.
            if (!File.Exists(fileName))
            {
                throw new ArgumentException("ファイルが存在しません。");
            }
            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // Copying into a new Bitmap gives an image that no longer needs the stream,
                    // which is closed when the using blocks end.
                    using (Image img = Image.FromStream(fileStream))
                    {
                        // ※ 「画像がビットマップ形式ではない場合」を除外するために
                        // あえてビットマップに変換しています。
                        image = new Bitmap(img);
                    }
                    fileStream.Close();
                }
            }
            catch
            {
                // tiffの場合のみ
                if (Path.GetExtension(fileName).ToUpper() == ".TIF" ||
                    Path.GetExtension(fileName).ToUpper() == ".TIFF")
                {
                    // Any failure above sends a TIFF file here, not only a format error, and the
                    // extension test ignores case; exceptions from Tiff itself reach the caller.
                    using (Tiff tiff = new Tiff(fileName))
                    {
                        image = tiff.ToImage();
                    }
                }
                else
                {
                    throw;
                }
            }

            // 縦長の画像は横向きに回転する
            if (image.Width < image.Height)
            {
                // Rotating by 270 degrees swaps the sides, so 600 x 1000 becomes 1000 x 600;
                // square images are left as they are.
                image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
            }

            return image;
        }
    }
}
