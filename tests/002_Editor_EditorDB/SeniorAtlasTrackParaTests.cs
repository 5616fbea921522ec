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
    /// The atlas's 批量增加追踪参数 (BSeniorAtlas.AddTrackPara, BatchTrackPara's call) on a real SQLite file: the
    /// selected atlas's address takes the account's tracking parameter and is tagged edited, an atlas without an
    /// address is left alone.
    /// </summary>
    public class SeniorAtlasTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorAtlasTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-atp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30091", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MSeniorAtlas Atlas(string aTargetUrl)
        {
            var model = new MSeniorAtlas { Title = "Roses", TargetUrl = aTargetUrl, PlanUUID = 3, GroupUUID = 7 };
            BSeniorAtlas.SetAddDefault(mKey, model);
            model.Tag = ETagType.Default;
            model.TagBak = ETagType.Default;
            Assert.Equal(1, BSeniorAtlas.Insert(new DBHelper(mKey).Conn, new List<MSeniorAtlas> { model }));
            return model;
        }

        [Fact]
        public void TheAtlasAddress_TakesTheTrackingParameter()
        {
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain, MobileDomain) VALUES ('example.com', 'example.com');";
                comm.ExecuteNonQuery();
            }
            MSeniorAtlas linked = Atlas("http://a.example.com/p");
            MSeniorAtlas bare = Atlas("");

            Assert.True(BSeniorAtlas.AddTrackPara(new TaskCommand { Key = mKey }, mKey, new List<long> { linked.UUID, bare.UUID }));

            var conn = new DBHelper(mKey).Conn;
            MSeniorAtlas read = BSeniorAtlas.GetByIndex(conn, linked.UUID);
            Assert.Equal("http://a.example.com/p?xl=30091", read.TargetUrl);
            Assert.Equal(ETagType.Update, read.Tag);
            MSeniorAtlas untouched = BSeniorAtlas.GetByIndex(conn, bare.UUID);
            Assert.Equal("", untouched.TargetUrl);
            Assert.Equal(ETagType.Default, untouched.Tag);
            Assert.Contains(7L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorAtlas));
        }
    }
}
