using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDalSQLite
{
    /// <summary>
    /// The first commit's by-UUID update of an advanced article detail (DSeniorArticleDetail.UpdateRestore's GetUpdateCommand),
    /// run through BSeniorArticleDetail.SetPause on a real SQLite file: the row of the batch takes the new pause
    /// and the Update tag; the row outside the batch keeps its values.
    /// </summary>
    public class SeniorArticleDetailUpdateTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorArticleDetailUpdateTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-article-upd-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30182", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static void Insert(DBHelper aHelper, long aUuid)
        {
            using (var insert = new SQLiteCommand("INSERT INTO JW_SeniorArticleDetail(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TargetUrl,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime)"
                + " VALUES (@u,0,1,0,2,0,0,0,0,'',@tag,@tag,'t','http://article.example/a',0,0,0,0,@time)", (SQLiteConnection)aHelper.Conn))
            {
                insert.Parameters.AddWithValue("@u", aUuid);
                insert.Parameters.AddWithValue("@tag", (short)ETagType.Default);
                insert.Parameters.AddWithValue("@time", DateTime.Now);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
        }

        private static long Scalar(DBHelper aHelper, string aSql, long aUuid)
        {
            using (var cmd = new SQLiteCommand(aSql, (SQLiteConnection)aHelper.Conn))
            {
                cmd.Parameters.AddWithValue("@u", aUuid);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void APauseEditWritesTheBatchRowByItsUuidOnly()
        {
            var helper = new DBHelper(mKey);
            Insert(helper, 501L);
            Insert(helper, 502L);

            bool ok = true;
            int count = 0;
            var select = new[] { new SqlColumn("UUID"), new SqlColumn("GroupUUID"), new SqlColumn("Tag"), new SqlColumn("Pause") };
            new BSeniorArticleDetail().SetPause(new TaskCommand(), helper, EPause.pause, new TreeEditStatusFactory(mKey), ref ok, select,
                new[] { "Pause", "Tag", "LastUpdateTime" }, DateTime.Now, ref count, 1, new List<long> { 501L });

            Assert.True(ok);
            Assert.Equal(1, count);
            Assert.Equal((long)EPause.pause, Scalar(helper, "SELECT Pause FROM JW_SeniorArticleDetail WHERE UUID=@u", 501L));
            Assert.Equal((long)ETagType.Update, Scalar(helper, "SELECT Tag FROM JW_SeniorArticleDetail WHERE UUID=@u", 501L));
            Assert.Equal((long)EPause.enable, Scalar(helper, "SELECT Pause FROM JW_SeniorArticleDetail WHERE UUID=@u", 502L));
        }
    }
}
