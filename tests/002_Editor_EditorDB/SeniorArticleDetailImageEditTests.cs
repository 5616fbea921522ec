using System;
using System.Collections.Generic;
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
    /// The image edit of advanced article details (BSeniorArticleDetail.ImageEdit) on a real SQLite file:
    /// only the selected row takes the new picture, is tagged Update and keeps its group.
    /// </summary>
    public class SeniorArticleDetailImageEditTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorArticleDetailImageEditTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-article-image-" + Guid.NewGuid().ToString("N"));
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

        private void Insert(long aUuid, long aGroupUuid, string aPic)
        {
            var helper = new DBHelper(mKey);
            using (var insert = new SQLiteCommand("INSERT INTO JW_SeniorArticleDetail(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,LocalStatus,Tag,TagBak,Title,Article1Title,Article1Pic,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime)"
                + " VALUES (@u,0,1,0,@g,0,0,0,0,'',0,0,'t','a1',@p,0,0,0,0,@time)", (SQLiteConnection)helper.Conn))
            {
                insert.Parameters.AddWithValue("@u", aUuid);
                insert.Parameters.AddWithValue("@g", aGroupUuid);
                insert.Parameters.AddWithValue("@p", aPic);
                insert.Parameters.AddWithValue("@time", DateTime.Now);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
        }

        [Fact]
        public void TheSelectedArticleTakesTheNewPictureAndKeepsItsGroup()
        {
            Insert(5101L, 77L, "http://img.example/old1.jpg");
            Insert(5102L, 77L, "http://img.example/old2.jpg");

            AdvEditResult result = BSeniorArticleDetail.ImageEdit(new TaskCommand(), mKey, new List<long> { 5101L },
                new ImageEditModel { Coloums = new List<string> { "Article1Pic" }, ImagePath = "http://img.example/new.jpg" });

            Assert.True(result.Result);
            MSeniorArticleDetail edited = BSeniorArticleDetail.GetByIndex(mKey, 5101L);
            Assert.Equal("http://img.example/new.jpg", edited.Article1Pic);
            Assert.Equal(ETagType.Update, edited.Tag);
            Assert.Equal(77L, edited.GroupUUID);
            Assert.Equal("http://img.example/old2.jpg", BSeniorArticleDetail.GetByIndex(mKey, 5102L).Article1Pic);
        }
    }
}
