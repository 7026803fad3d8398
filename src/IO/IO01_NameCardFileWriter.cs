/*
 * Writes name card files in a fixed binary layout through the base writer, which is given
 * "Shift_JIS". Write rewrites the data block at the start of an existing file. CreateFile either
 * writes raw bytes or builds a whole file from a card: the data block, the front image at three
 * sizes and an optional back image, all converted to RGB565. When no front image loads, a
 * substitute is drawn from the company and person names on ImageBackground. Both card paths cut a
 * file without a back image to 841038 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO.Converter;
using LansaNo.AldaVik.Function;
using LansaNo.AldaVik.Function.Common;

namespace LansaNo.AldaVik.IO
{
    public class IO01_NameCardFileWriter : FileWriterBase<NameCardData>
    {
        /// <summary>
        /// ダミー画像作成時の文字のバックステージの色を取得／設定する。
        /// </summary>
        public Color ImageBackground
        {
            get { return imageBackground; }
            set { imageBackground = value; }
        }
        private Color imageBackground = CommonConstants.DummyImageBackgroundRed;


        /// <summary>
        /// 名刺データファイルライターをファイル名を指定して初期化する。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public IO01_NameCardFileWriter(string fileName)
            : base(fileName, "Shift_JIS")
        {
        }

        public override void Write(NameCardData data)
        {
            // FileMode.Open requires the file to exist already; isOpen and writer belong to the
            // base writer.
            if (!isOpen) Open(FileMode.Open);

            // 12638 bytes is the size of the data block that comes before the small image in
            // CreateFile's layout, so Write replaces the card data at offset 0.
            byte[] array = new byte[12638];

            array = NameCardDataConverter.ToByteArray(data, array);

            writer.Seek(0, SeekOrigin.Begin);
            writer.Write(array);

            // 書き込んだ背面画像因子によって、書き込んだデータサイズを調整。
            if (data.BackImageMark == 0 && writer.BaseStream.Length > 841038)
            {
                // 841038 is the offset where the back image area begins, so cutting the file there
                // drops a previously stored back image.
                writer.BaseStream.SetLength(841038);
            }
        }

        public void CreateFile(byte[] bytes)
        {
            // When this call opens the file it uses FileMode.Create; the bytes are written as
            // supplied, with no size adjustment.
            if (!isOpen) Open(FileMode.Create);

            writer.Seek(0, SeekOrigin.Begin);
            writer.Write(bytes);
        }

        /// <summary>
        /// 名刺ファイルを作成する。
        /// </summary>
        /// <param name="data"></param>
        /// <returns>ファイルの作成に成功したかどうか。</returns>
        public bool CreateFile(NameCardData data)
        {
            // Becomes false when a named image file fails to load, but the file is still written,
            // with a substitute front image or no back image.
            bool success = true;

            if (!isOpen) Open(FileMode.Create);

            Image frontImage = null;
            Image backImage = null;

            // Trim makes a name made only of blanks count as no front image.
            if (data.FrontImageFileName.Trim() != "")
            {
                try
                {
                    frontImage = ImageUtility.FromFile(data.FrontImageFileName);
                }
                catch
                {
                    frontImage = null;
                    success = false;
                }
            }

            // 表面イメージがない場合に、社名および名前で表の名刺イメージを作成する。
            if (frontImage == null)
            {
                FN25_CreateSurfaceImageFunction func = new FN25_CreateSurfaceImageFunction();

                // The substitute is drawn at 910x550 on ImageBackground, then converted at the
                // same three sizes as a loaded image.
                frontImage = func.CreateSurfaceImage
                    (data.CompanyName, data.CompanyNameKana, data.Name, data.NameKana, new Size(910, 550), ImageBackground);
            }

            // 裏面イメージファイルの読み込み。
            if (data.BackImageMark == 1 && data.BackImageFileName != "")
            {
                try
                {
                    backImage = ImageUtility.FromFile(data.BackImageFileName);
                }
                catch
                {
                    backImage = null;
                    success = false;
                }
            }

            // 裏面画像に設定があり、裏面画像イメージファイルがない場合。
            if (backImage == null)
            {
                // A back image that is missing or failed to load clears the mark on the caller's
                // object, so both the converted data and the buffer size treat the card as
                // front-only.
                data.BackImageFileName = "";
                data.BackImageMark = 0;
            }

            // 名刺画像作成に必要なバイト列を準備。
            byte[] array;
            if (data.BackImageMark == 0)
            {
                // 841038 bytes holds the data block and the three front images. A back image adds
                // 400 * 240 * 2 = 192000 bytes, giving 1033038.
                array = new byte[841038];
            }
            else
            {
                array = new byte[1033038];
            }

            // 名刺データをバイト列に書き込み。
            array = NameCardDataConverter.ToByteArray(data, array);

            // 画像をRGB565に変更して各バイト列を取得。
            byte[] baseImageBytes = NameCardImageConverter.ToRGB565ByteArray(frontImage, new Size(800, 480));
            byte[] middleImageBytes = NameCardImageConverter.ToRGB565ByteArray(frontImage, new Size(208, 125));
            byte[] smallImageBytes = NameCardImageConverter.ToRGB565ByteArray(frontImage, new Size(84, 50));

            // 各バイト列をバイト列にコピー。
            smallImageBytes.CopyTo(array, 12638);
            // The offsets follow from RGB565's 2 bytes per pixel. The small image is 84 * 50 * 2 =
            // 8400 bytes, running from 12638 to 21038. The middle image is 208 * 125 * 2 = 52000,
            // ending at 73038. The base image is 800 * 480 * 2 = 768000, ending at 841038, where
            // the back image starts.
            middleImageBytes.CopyTo(array, 21038);
            baseImageBytes.CopyTo(array, 73038);

            if (backImage != null)
            {
                byte[] backImageBytes = NameCardImageConverter.ToRGB565ByteArray(backImage, new Size(400, 240));
                backImageBytes.CopyTo(array, 841038);
            }

            // 画像を解放する。
            frontImage.Dispose();
            // The images can be released before writing because all their pixels are now in the
            // buffer.
            if (backImage != null) backImage.Dispose();

            writer.Seek(0, SeekOrigin.Begin);
            writer.Write(array);

            // 書き込んだ背面画像因子によって、書き込んだデータサイズを調整。
            if (data.BackImageMark == 0 && writer.BaseStream.Length > 841038)
            {
                // Matters when the stream was already open and held a longer file with a back
                // image.
                writer.BaseStream.SetLength(841038);
            }

            return success;
        }
    }
}
