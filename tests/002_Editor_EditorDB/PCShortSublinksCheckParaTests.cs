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
    /// The pre-upload check of the PC short sublinks (BPCShortSublinks.CheckPara, which 001's
    /// UploadCommand runs) on a real SQLite file: an address's "{#" marker is replaced by the account's
    /// parameter (UrlParameterEditor.ReplaceUrlParameter) and the row is written; an address without one stays.
    /// </summary>
    public class PCShortSublinksCheckParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public PCShortSublinksCheckParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-pcss-" + Guid.NewGuid().ToString("N"));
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
        public void CheckParaReplacesAnAddressMarkerAndWritesTheRow()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_PCShortSublinks.TableName + " (UUID, GroupUUID, Tag, Text1, Url1, Text2, Url2, LocalStatus, LastUpdateTime) VALUES (@u, 5, " + (short)ETagType.Default + ", 't1', 'http://a.com/p?k=1&{#xl=999', 't2', 'http://a.com/q', '', '2026-01-01 00:00:00')";
                comm.Parameters.Add(new SQLiteParameter("@u", 702L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }


            BPCShortSublinks.CheckPara(mKey, new TaskCommand(), 1);

            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Url1, Url2, Tag, LastUpdateTime FROM " + JW_PCShortSublinks.TableName + " WHERE UUID = 702";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("http://a.com/p?k=1&xl=30078", reader.GetString(0));
                    Assert.Equal("http://a.com/q", reader.GetString(1));
                    Assert.Equal((long)ETagType.Update, reader.GetInt64(2));
                    Assert.NotEqual("2026-01-01 00:00:00", reader.GetValue(3) is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : reader.GetValue(3).ToString());
                }
            }
        }

        [Fact]
        public void CheckParaMarksTheRewrittenRowsGroupAsEdited()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_PCShortSublinks.TableName + " (UUID, GroupUUID, Tag, Text1, Url1, LocalStatus, LastUpdateTime) VALUES (@u, 9105, " + (short)ETagType.Default + ", 't1', 'http://a.com/p?k=1&{#xl=999', '', '2026-01-01 00:00:00')";
                comm.Parameters.Add(new SQLiteParameter("@u", 703L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BPCShortSublinks.CheckPara(mKey, new TaskCommand(), 1);

            Assert.Contains(9105L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.PCShortSublinks));
        }
    }
}
