/*
 * Round-trips the password file through IO06 in two cases: a 16-character password with mark 1,
 * and an empty password with mark 0. Both cases must give a 1024-byte file and read back all three
 * values unchanged.
 */
using System.IO;
using LansaNo.AldaVik.Data;
using LansaNo.AldaVik.IO;
using Xunit;

namespace LansaNo.AldaVik.Tests
{
    public class PasswordFileTests
    {
        [Theory]
        [InlineData("AB123456789", "1234567890123456", 1)]
        [InlineData("AB123456789", "", 0)]
        public void PasswordFileRoundTrip(string serial, string password, int mark)
        {
            string path = Path.Combine(TestData.NewFolder(), "PITREC_password.nc");
            SerialPasswordData written = new SerialPasswordData { SerialNumber = serial, Password = password, PasswordMark = mark };
            using (IO06_PasswordFileWriter writer = new IO06_PasswordFileWriter(path))
            {
                writer.Write(written);
            }
            // The length is the same for the empty and the full password, so the record has a
            // fixed size.
            Assert.Equal(1024, new FileInfo(path).Length);

            SerialPasswordData read;
            using (IO06_PasswordFileReader reader = new IO06_PasswordFileReader(path))
            {
                read = reader.Read();
            }
            Assert.Equal(serial, read.SerialNumber);
            Assert.Equal(password, read.Password);
            Assert.Equal(mark, read.PasswordMark);
        }
    }
}
