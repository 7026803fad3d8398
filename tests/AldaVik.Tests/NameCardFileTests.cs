/*
 * Checks the card file format written by IO01. One test does a full round trip of fields, lists,
 * memo and both images through IO01_NameCardFileReader; the other checks the bytes written for a
 * special character in the company name.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    public class NameCardFileTests
    {
        [Fact]
        public void CardWrittenByIO01IsReadBackWithFieldsListsMemoAndImages()
        {
            string folder = TestData.NewFolder();
            string fileName = TestData.WriteCardFile(folder);
            // The exact length is pinned, so any change to field layout or image storage in the
            // writer fails here.
            Assert.Equal(1033038, new FileInfo(fileName).Length);

            using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(fileName))
            {
                // Read sets FileName to the path the reader was opened with.
                NameCardData data = reader.Read();
                Assert.Equal(fileName, data.FileName);
                Assert.Equal("AB123456789", data.SerialNumber);
                Assert.Equal(12, data.MemoNumber);
                Assert.Equal(1, data.StarMark);
                Assert.Equal(1, data.WarehouseMark);
                Assert.Equal(1, data.BackImageMark);
                // The year is stored as years since 1900, so 2010 is 110.
                Assert.Equal(2010 - 1900, data.BookingYear);
                Assert.Equal(30, data.BookingSecond);
                Assert.Equal("株式会社\"見本\"", data.CompanyName);
                Assert.Equal("カブシキガイシャミホン", data.CompanyNameKana);
                Assert.Equal("山田 太郎", data.Name);
                Assert.Equal("ヤマダ タロウ", data.NameKana);
                Assert.Equal("メモ，一行目", data.Memo);
                Assert.Equal(new[] { "取引先", "友人" }, data.MyList.ConvertAll(m => m.Name));
                Assert.Equal(new[] { "しおり１" }, data.Bookmark.ConvertAll(b => b.Name));

                // The 910x550 source PNGs come back as an 800x480 front and a 400x240 back, so the
                // read images do not keep the source size.
                using (Bitmap front = (Bitmap)reader.ReadFrontImage())
                using (Bitmap back = (Bitmap)reader.ReadBackImage())
                {
                    Assert.Equal(new Size(800, 480), front.Size);
                    Assert.Equal(new Size(400, 240), back.Size);
                    // Centre pixels are checked against thresholds rather than exact colours: red
                    // for the front, blue for the back.
                    Color f = front.GetPixel(400, 240);
                    Color b = back.GetPixel(200, 120);
                    Assert.True(f.R > 200 && f.G < 50 && f.B < 50, "front " + f);
                    Assert.True(b.B > 200 && b.R < 50 && b.G < 50, "back " + b);
                }
            }
        }

        [Fact]
        public void SpecialCharacterAfterAnOddNumberOfSingleByteCharactersIsWrittenInTheDeviceCode()
        {
            NameCardData data = TestData.MakeCard(TestData.NewFolder());
            // "ABC" puts three single-byte characters, an odd count, before ㈱. Its two-byte code
            // therefore starts at byte 32+3=35.
            data.CompanyName = "ABC㈱";
            using (IO01_NameCardFileWriter writer = new IO01_NameCardFileWriter(data.FileName))
            {
                // The writer is disposed before the file's bytes are read.
                writer.CreateFile(data);
            }
            // 会社名は 32 バイト目から。「㈱」は本体の符号 0x81D2 で書かれる
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0x81, 0xD2, 0x00 }, File.ReadAllBytes(data.FileName).Skip(32).Take(6));
            using (IO01_NameCardFileReader reader = new IO01_NameCardFileReader(data.FileName))
            {
                // The reader maps the two-byte code back to ㈱.
                Assert.Equal("ABC㈱", reader.Read().CompanyName);
            }
        }
    }
}
