/*
 * Round-trips the mylist and bookmark files through the IO07 and IO08 writers and readers. Each
 * test checks the exact file length and that the names come back in the order written.
 */
using System.Collections.Generic;
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    public class MyListBookmarkFileTests
    {
        [Fact]
        public void MyListFileRoundTrip()
        {
            string path = Path.Combine(TestData.NewFolder(), "mylist.nc");
            // The writer's using block ends before the reader opens, so the file is closed before
            // it is read back.
            using (IO07_MyListFileWriter writer = new IO07_MyListFileWriter(path))
            {
                writer.WriteAll(new List<MyListData> { new MyListData { Name = "取引先" }, new MyListData { Name = "Friends" } });
            }
            // Two short names still give a 6000-byte file, so the length does not grow with the
            // entries.
            Assert.Equal(6000, new FileInfo(path).Length);

            using (IO07_MyListFileReader reader = new IO07_MyListFileReader(path))
            {
                // Both Japanese and ASCII names survive, in list order.
                Assert.Equal(new[] { "取引先", "Friends" }, reader.ReadAll().ConvertAll(m => m.Name));
            }
        }

        [Fact]
        public void BookmarkFileRoundTrip()
        {
            string path = Path.Combine(TestData.NewFolder(), "bookmark.nc");
            using (IO08_BookmarkFileWriter writer = new IO08_BookmarkFileWriter(path))
            {
                writer.WriteAll(new List<BookmarkData> { new BookmarkData { Name = "しおり１" }, new BookmarkData { Name = "後で" } });
            }
            Assert.Equal(6000, new FileInfo(path).Length);

            using (IO08_BookmarkFileReader reader = new IO08_BookmarkFileReader(path))
            {
                Assert.Equal(new[] { "しおり１", "後で" }, reader.ReadAll().ConvertAll(b => b.Name));
            }
        }
    }
}
