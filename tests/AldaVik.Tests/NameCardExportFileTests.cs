/*
 * Writes one sample card to CSV through IO03 and reads it back as Shift_JIS. The test checks the
 * quoted header line and every field of the single data line.
 */
using System;
using System.IO;
using System.Text;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.Data.Constants;
using LansaNo.AldaVik.IO;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    public class NameCardExportFileTests
    {
        [Fact]
        public void CsvHasTheHeaderAndTheQuotedFieldsOfACard()
        {
            string folder = TestData.NewFolder();
            NameCardData data = TestData.MakeCard(folder);
            data.Number = 1;
            data.FrontImageFileName = "front.jpg";
            data.BackImageFileName = "back.jpg";
            string path = Path.Combine(folder, "export.csv");
            using (IO03_NameCardExportFileWriter writer = new IO03_NameCardExportFileWriter(path))
            {
                writer.WriteHeader();
                writer.Write(data);
            }

            // The file is read as Shift_JIS, so the expected text assumes the writer used that
            // encoding; exactly two lines are expected.
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal(2, lines.Length);
            Assert.Equal("\"" + string.Join("\",\"", NameCardExportFileConstants.HeaderText) + "\"", lines[0]);
            // The expected date text comes from the sample's booking time passed through
            // CommonConstants.DateFormat, so the test does not hard-code the format.
            string booking = new DateTime(2010, 9, 16, 10, 20, 30).ToString(CommonConstants.DateFormat);
            // Every field is quoted, and the quotes inside the company name are doubled. The two
            // mylists are joined with a colon, and the star and back-image marks appear as ★ and
            // 有り.
            Assert.Equal("\"1\",\"★\",\"株式会社\"\"見本\"\"\",\"カブシキガイシャミホン\",\"山田 太郎\",\"ヤマダ タロウ\",\"" + booking
                + "\",\"メモ，一行目\",\"しおり１\",\"倉庫\",\"取引先:友人\",\"有り\",\"\",\"front.jpg\",\"back.jpg\"", lines[1]);
        }
    }
}
