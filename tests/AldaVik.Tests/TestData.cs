using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LansaNo.AldaVik.Data;

namespace LansaNo.AldaVik.Tests
{
    /// <summary>
    /// テストで使う一時フォルダとサンプルデータ
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// 新しい一時フォルダを作って返す．
        /// </summary>
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "AldaVik.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// 単色の PNG 画像を作って保存し，そのパスを返す．
        /// </summary>
        internal static string SaveImage(string folder, string name, Color color, int width, int height)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// 表面（赤）と裏面（青）の画像を持つサンプルの名刺データを作る．
        /// </summary>
        internal static NameCardData MakeCard(string folder)
        {
            NameCardData data = new NameCardData();
            data.SerialNumber = "AB123456789";
            data.MemoNumber = 12;
            data.StarMark = 1;
            data.WarehouseMark = 1;
            data.BookingYear = 2010 - 1900;
            data.BookingMonth = 9;
            data.BookingDay = 16;
            data.BookingHour = 10;
            data.BookingMinute = 20;
            data.BookingSecond = 30;
            data.CompanyName = "株式会社\"見本\"";
            data.CompanyNameKana = "カブシキガイシャミホン";
            data.Name = "山田 太郎";
            data.NameKana = "ヤマダ タロウ";
            data.Memo = "メモ，一行目";
            data.MyList.Add(new MyListData { Name = "取引先" });
            data.MyList.Add(new MyListData { Name = "友人" });
            data.Bookmark.Add(new BookmarkData { Name = "しおり１" });
            data.FileName = Path.Combine(folder, "0012_AB123456789.nc");
            data.FrontImageFileName = SaveImage(folder, "front.png", Color.Red, 910, 550);
            data.BackImageMark = 1;
            data.BackImageFileName = SaveImage(folder, "back.png", Color.Blue, 910, 550);
            return data;
        }

        /// <summary>
        /// サンプルの名刺ファイルを書き込んでそのパスを返す．
        /// </summary>
        internal static string WriteCardFile(string folder)
        {
            NameCardData data = MakeCard(folder);
            using (IO.IO01_NameCardFileWriter writer = new IO.IO01_NameCardFileWriter(data.FileName))
            {
                writer.CreateFile(data);
            }
            return data.FileName;
        }
    }
}
