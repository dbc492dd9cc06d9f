/*
 * Gives each test its own SQLite file in the temp folder, builds the t_regcode table from
 * t_regcode.sql and inserts one row, then checks how RegistCode loads, searches and decrypts
 * codes. ConfigInfo.ConnectionString is process-wide, so the constructor repoints it for every
 * test, and Dispose clears the connection pool before deleting the file, since pooled connections
 * can keep it open.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using OESLibrary;
using Xunit;

namespace BackEnd.Tests
{
    public class RegistCodeTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public RegistCodeTests()
        {
            ConfigInfo.ConnectionString = "Data Source=" + path;
            using (SQLiteConnection connection = new SQLiteConnection(ConfigInfo.ConnectionString))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText("t_regcode.sql"), connection).ExecuteNonQuery();
                // Values follow table column order: id, owner, 30 days, device, code string, date,
                // then 1 and 2, which the first test reads as status 已注册 and type 离线激活码.
                SQLiteCommand insert = new SQLiteCommand("insert into t_regcode values (@id, @belong, 30, @device, @reg, @date, 1, 2)", connection);
                insert.Parameters.AddWithValue("@id", "C0001");
                insert.Parameters.AddWithValue("@belong", "OP7");
                insert.Parameters.AddWithValue("@device", "DEVXYZ");
                insert.Parameters.AddWithValue("@reg", "ABCD-EFGH-IJKL");
                insert.Parameters.AddWithValue("@date", new DateTime(2026, 1, 2, 3, 4, 5));
                insert.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(path);
        }

        [Fact]
        public void ConstructorLoadsRowById()
        {
            RegistCode code = new RegistCode("C0001");
            Assert.Equal("C0001", code.CodeID);
            Assert.Equal("OP7", code.Belong.Operid);
            Assert.Equal(30, code.Days);
            Assert.Equal("DEVXYZ", code.DeviceCode);
            Assert.Equal("ABCD-EFGH-IJKL", code.RegCodeString);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), code.OperDate);
            Assert.Equal(RegCodeStatus.已注册, code.Status);
            Assert.Equal(RegCodeType.离线激活码, code.Type);

            // An unknown id gives an object with CodeID null, not an exception.
            Assert.Null(new RegistCode("C9999").CodeID);
        }

        [Theory]
        [InlineData("000")]
        [InlineData("DEVXYZ")]
        [InlineData("ABCDEFGH")]
        [InlineData("EFGH-IJKL")]
        public void KeywordFindsRow(string key)
        {
            // Each key matches the row through a different field: part of the id, the device code,
            // the first two groups of the code string without dashes, and its tail.
            Assert.Equal("C0001", RegistCode.GetRegCodeByKeywordOnline(key).CodeID);
        }

        [Fact]
        public void KeywordWithoutMatchThrows()
        {
            // Unlike the id constructor, a keyword search that finds nothing throws.
            ApplicationException e = Assert.Throws<ApplicationException>(() => RegistCode.GetRegCodeByKeywordOnline("nothing"));
            Assert.Equal("没有找到此激活码！", e.Message);
        }

        [Fact]
        public void RegCodeStringIsDecrypted()
        {
            byte[] key = Encoding.ASCII.GetBytes("<DESKEY>");
            using (DES des = DES.Create())
            {
                des.Key = key;
                // Builds a code the way DbObject.DecryptDES reads it, with the key bytes as both
                // key and IV; the plain text holds fields split by "|*|", type first, then id,
                // days and device.
                string text = Convert.ToBase64String(des.EncryptCbc(Encoding.UTF8.GetBytes("2|*|C01|*|30|*|DEV"), key, PaddingMode.PKCS7));
                RegistCode code = RegistCode.GetByteRegCodeByStr(text);
                Assert.Equal(RegCodeType.离线激活码, code.Type);
                Assert.Equal("C01", code.CodeID);
                Assert.Equal(30, code.Days);
                Assert.Equal("DEV", code.DeviceCode);
            }
            // Base64 that was not encrypted with this key must make the decryption throw.
            Assert.ThrowsAny<Exception>(() => RegistCode.GetByteRegCodeByStr("bm90IGEgY29kZQ=="));
        }
    }
}
