using System;
using System.Linq;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// An advanced article detail (JW_SeniorArticleDetail) written to a real SQLite file and read
    /// back through BSeniorArticleDetail.GetByIndex, whose reader fills the model by column name; the
    /// id-list Update with no ids changes no row.
    /// </summary>
    public class SeniorArticleDetailReadTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorArticleDetailReadTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-article-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30181", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void AnArticleRowReadsBackWithItsUuidAndTargetUrl()
        {
            var helper = new DBHelper(mKey);
            using (var insert = new SQLiteCommand("INSERT INTO JW_SeniorArticleDetail(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TargetUrl,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime)"
                + " VALUES (@u,0,1,0,2,0,0,0,0,'',1,1,@t,@url,0,0,0,0,@time)", (SQLiteConnection)helper.Conn))
            {
                insert.Parameters.AddWithValue("@u", 4242L);
                insert.Parameters.AddWithValue("@t", "Spring sale");
                insert.Parameters.AddWithValue("@url", "http://article.example/spring");
                insert.Parameters.AddWithValue("@time", DateTime.Now);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }

            MSeniorArticleDetail read = BSeniorArticleDetail.GetByIndex(mKey, 4242L);

            Assert.NotNull(read);
            Assert.Equal(4242L, read.UUID);
            Assert.Equal("http://article.example/spring", read.TargetUrl);
            Assert.Equal("Spring sale", read.Title);
        }

        [Fact]
        public void AnEmptyIdListUpdatesNoArticleRow()
        {
            var helper = new DBHelper(mKey);
            using (var insert = new SQLiteCommand("INSERT INTO JW_SeniorArticleDetail(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TargetUrl,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime)"
                + " VALUES (@u,0,1,0,2,0,0,0,0,'',1,1,@t,'',0,0,0,0,@time)", (SQLiteConnection)helper.Conn))
            {
                insert.Parameters.AddWithValue("@u", 4243L);
                insert.Parameters.AddWithValue("@t", "Spring sale");
                insert.Parameters.AddWithValue("@time", DateTime.Now);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }

            Assert.Equal(0, BSeniorArticleDetail.Update(helper.Conn, new System.Collections.Generic.List<long>(), "Winter sale", "Title"));

            Assert.Equal("Spring sale", BSeniorArticleDetail.GetByIndex(mKey, 4243L).Title);
        }

        [Fact]
        public void AListBothGroupedAndSortedGivesOneRowPerGroupInSortOrder()
        {
            var helper = new DBHelper(mKey);
            foreach (var row in new[] { (4251L, 2L), (4252L, 2L), (4253L, 3L) })
            {
                using (var insert = new SQLiteCommand("INSERT INTO JW_SeniorArticleDetail(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,TargetUrl,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime)"
                    + " VALUES (@u,0,1,0,@g,0,0,0,0,'',1,1,'t','',0,0,0,0,@time)", (SQLiteConnection)helper.Conn))
                {
                    insert.Parameters.AddWithValue("@u", row.Item1);
                    insert.Parameters.AddWithValue("@g", row.Item2);
                    insert.Parameters.AddWithValue("@time", DateTime.Now);
                    Assert.Equal(1, insert.ExecuteNonQuery());
                }
            }

            var read = BSeniorArticleDetail.GetList(helper.Conn, null,
                new System.Collections.Generic.List<SqlSort> { new SqlSort { ColumnName = "GroupUUID", Order = ESqlOrder.Desc } },
                new System.Collections.Generic.List<SqlGroup> { new SqlGroup { ColumnName = "GroupUUID" } });

            Assert.NotNull(read);
            Assert.Equal(new[] { 3L, 2L }, read.Select(r => r.GroupUUID).ToArray());
        }
    }
}
