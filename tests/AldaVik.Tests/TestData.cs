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

        /// <summary>
        /// テスト用の名刺フォルダのシリアル番号
        /// </summary>
        internal const string Serial = "N10A1234567";

        /// <summary>
        /// パスワードファイル，名刺ファイル，マイリストとしおりのファイルを持つ名刺フォルダを
        /// プログラム自身の書き込みクラスで作り，そのパスを返す．
        /// 名刺 n の会社名は「会社n」，氏名は「氏名n」．名刺 1 はスター付きで，しおり「しおり１」とマイリスト「取引先」を持ち，
        /// 名刺 2 はしおり「しおり１」「後で」を持ち，名刺 3 は倉庫に入っている．
        /// </summary>
        /// <param name="password">パスワード (null ならパスワードなし)</param>
        /// <param name="count">名刺の枚数</param>
        internal static string MakePitrecFolder(string password = null, int count = 4)
        {
            string folder = Path.Combine(NewFolder(), "PITREC");
            Directory.CreateDirectory(folder);
            using (IO.IO06_PasswordFileWriter writer = new IO.IO06_PasswordFileWriter(Path.Combine(folder, "PITREC_password.nc")))
            {
                writer.Write(new SerialPasswordData { SerialNumber = Serial, Password = password ?? "", PasswordMark = password == null ? 0 : 1 });
            }
            BookmarkData bookmark1 = new BookmarkData { Name = "しおり１" };
            BookmarkData bookmark2 = new BookmarkData { Name = "後で" };
            MyListData myList = new MyListData { Name = "取引先" };
            using (IO.IO08_BookmarkFileWriter writer = new IO.IO08_BookmarkFileWriter(Path.Combine(folder, "bookmark.nc")))
            {
                writer.WriteAll(new System.Collections.Generic.List<BookmarkData> { bookmark1, bookmark2 });
            }
            using (IO.IO07_MyListFileWriter writer = new IO.IO07_MyListFileWriter(Path.Combine(folder, "mylist.nc")))
            {
                writer.WriteAll(new System.Collections.Generic.List<MyListData> { myList });
            }
            for (int i = 1; i <= count; i++)
            {
                NameCardData data = new NameCardData();
                data.SerialNumber = Serial;
                data.MemoNumber = i;
                data.StarMark = i == 1 ? 1 : 0;
                data.WarehouseMark = i == 3 ? 1 : 0;
                data.BookingDate = new DateTime(2010, 9, i, 10, 20, 30);
                data.CompanyName = "会社" + i;
                data.CompanyNameKana = "カイシャ" + i;
                data.Name = "氏名" + i;
                data.NameKana = "シメイ" + i;
                data.Memo = "メモ" + i;
                if (i == 1)
                {
                    data.Bookmark.Add(bookmark1);
                    data.MyList.Add(myList);
                }
                if (i == 2)
                {
                    data.Bookmark.Add(bookmark1);
                    data.Bookmark.Add(bookmark2);
                }
                data.FileName = Path.Combine(folder, i.ToString("0000") + "_" + Serial + ".nc");
                using (IO.IO01_NameCardFileWriter writer = new IO.IO01_NameCardFileWriter(data.FileName))
                {
                    writer.CreateFile(data);
                }
            }
            return folder;
        }
    }
}
