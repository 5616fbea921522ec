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
    /// The links' pre-upload check (BLinks.CheckPara, which 001's UploadCommand runs) on a real SQLite file:
    /// a link whose address marker is replaced marks its own group as edited in the tree.
    /// </summary>
    public class LinksCheckParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public LinksCheckParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-lcp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30078", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void CheckParaMarksTheEditedLinksOwnGroup()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (@u, @u, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.com/p?k=1&{#xl=999', '', '2026-01-01 00:00:00')";
                comm.Parameters.Add(new SQLiteParameter("@u", 921L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BLinks.CheckPara(mKey, new TaskCommand(), 1);

            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Url1 FROM " + JW_Links.TableName + " WHERE UUID = @u";
                comm.Parameters.Add(new SQLiteParameter("@u", 921L));
                Assert.Equal("http://a.com/p?k=1&xl=30078", comm.ExecuteScalar());
            }
            Assert.Contains(7L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Links));
        }
    }
}
