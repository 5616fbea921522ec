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
    /// The account tracking parameter of the advanced article component (BSeniorArticleDetail.CheckPara,
    /// whose row step is .DataAccess's ConvCPSAllArtical) on a real SQLite file: each address column gets
    /// "xl=&lt;account&gt;" and the row is marked changed.
    /// </summary>
    public class SeniorArticleDetailCheckParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorArticleDetailCheckParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-art-" + Guid.NewGuid().ToString("N"));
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
        public void CheckParaAddsTheAccountParameterToEachAddress()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorArticleDetail.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Article1Url, Article2Url, LocalStatus, LastUpdateTime) VALUES (702, 5, " + (short)ETagType.Default + ", 'a.com/p', 'a.com/1', '', '', '2026-01-01 00:00:00')";
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BSeniorArticleDetail.CheckPara(mKey, new TaskCommand(), 1);

            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "SELECT TargetUrl, Article1Url, Article2Url, Tag FROM " + JW_SeniorArticleDetail.TableName + " WHERE UUID=702";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("http://a.com/p?xl=30078", reader.GetString(0));
                    Assert.Equal("http://a.com/1?xl=30078", reader.GetString(1));
                    Assert.Equal("", reader.GetString(2));
                    Assert.Equal((long)ETagType.Update, reader.GetInt64(3));
                }
            }
        }
    }
}
