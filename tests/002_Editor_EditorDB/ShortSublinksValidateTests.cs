using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// PC and mobile short sublinks through their validators' model entries (the rows converted by
    /// ConvertToAPIModel), on an account database whose account row names the allowed domain.
    /// </summary>
    public class ShortSublinksValidateTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public ShortSublinksValidateTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-sv-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30012", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain) VALUES (@d);";
                comm.Parameters.Add(new SQLiteParameter("@d", "example.com"));
                comm.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static MPCShortSublinks FourPc()
        {
            return new MPCShortSublinks
            {
                Text1 = "Roses", Url1 = "http://www.example.com/1",
                Text2 = "Lilies", Url2 = "http://www.example.com/2",
                Text3 = "Tulips", Url3 = "http://www.example.com/3",
                Text4 = "Orchids", Url4 = "http://www.example.com/4",
            };
        }

        [Fact]
        public void PcSublinksCountTextsLengthsAndDomain()
        {
            Assert.False(PCShortSublinksValidate.Validate(mKey, FourPc()).IsError);

            MPCShortSublinks three = FourPc();
            three.Text4 = ""; three.Url4 = "";
            Assert.Equal(15001, PCShortSublinksValidate.Validate(mKey, three).ErrorCode);

            MPCShortSublinks twice = FourPc();
            twice.Text3 = "Roses";
            Assert.Equal(15004, PCShortSublinksValidate.Validate(mKey, twice).ErrorCode);

            MPCShortSublinks shortText = FourPc();
            shortText.Text2 = "Ivy";
            ValidResult text = PCShortSublinksValidate.Validate(mKey, shortText);
            Assert.Equal(15002, text.ErrorCode);
            Assert.StartsWith("第2项", text.Message);

            MPCShortSublinks offDomain = FourPc();
            offDomain.Url4 = "http://www.other.org/4";
            Assert.Equal(11004, PCShortSublinksValidate.Validate(mKey, offDomain).ErrorCode);

            // five texts of 12 bytes: 60 bytes in all, over the 56 allowed
            MPCShortSublinks longTotal = FourPc();
            longTotal.Text1 = "Fresh roses!"; longTotal.Text2 = "Fresh lilies"; longTotal.Text3 = "Fresh tulips";
            longTotal.Text4 = "Fresh irises"; longTotal.Text5 = "Fresh asters"; longTotal.Url5 = "http://www.example.com/5";
            Assert.Equal(15003, PCShortSublinksValidate.Validate(mKey, longTotal).ErrorCode);
        }

        [Fact]
        public void MobileSublinksDropOnlyTrailingEmptySlots()
        {
            var row = new MMobileShortSublinks
            {
                Text1 = "Roses", Url1 = "http://m.example.com/1",
                Text2 = "Lilies", Url2 = "http://m.example.com/2",
                Text3 = "Tulips", Url3 = "http://m.example.com/3",
                Text4 = "Orchids", Url4 = "http://m.example.com/4",
            };
            Assert.False(MobileShortSublinksValidate.Validate(mKey, row).IsError);
            // a fifth slot with a link only: kept, and its empty text is too short
            row.Url5 = "http://m.example.com/5";
            ValidResult fifth = MobileShortSublinksValidate.Validate(mKey, row);
            Assert.Equal(15002, fifth.ErrorCode);
            Assert.StartsWith("第5个", fifth.Message);
            // an empty slot between filled ones stays in the list
            row.Text5 = "Asters";
            row.Text3 = ""; row.Url3 = "";
            Assert.StartsWith("第3个", MobileShortSublinksValidate.Validate(mKey, row).Message);
        }
    }
}
