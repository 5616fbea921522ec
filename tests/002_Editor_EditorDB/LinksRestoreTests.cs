using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The links' restore under a group (BLinks.ParentRestore, as a group's restore runs it) on a real SQLite
    /// file: a changed link goes back to its downloaded (Bak) values and the Default tag.
    /// </summary>
    public class LinksRestoreTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public LinksRestoreTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-lrs-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30079", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void AChangedLinkUnderTheGroup_GoesBackToItsBakValues()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Links.TableName + " (UUID, GroupUUID, Tag, TagBak, Text1, Text1Bak, Url1, Url1Bak, LocalStatus)"
                    + " VALUES (901, 7, " + (short)ETagType.Update + ", " + (short)ETagType.Default + ", '新', '旧', 'http://b.example.com', 'http://a.example.com', '[]')";
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            Assert.True(BLinks.ParentRestore(new TaskCommand { Key = mKey }, helper.Conn, mKey, new GridIndexFactory(mKey), new TreeEditStatusFactory(mKey), 7));

            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Tag, Text1, Url1, LocalStatus FROM " + JW_Links.TableName + " WHERE UUID = 901";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal((long)ETagType.Default, Convert.ToInt64(reader[0]));
                    Assert.Equal("旧", reader[1]);
                    Assert.Equal("http://a.example.com", reader[2]);
                    Assert.Equal("", reader[3]);
                }
            }
        }
    }
}
