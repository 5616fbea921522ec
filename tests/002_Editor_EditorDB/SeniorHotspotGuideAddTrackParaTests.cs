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
    /// The hotspot guide's 批量增加追踪参数 (BSeniorHotspotGuide.AddTrackPara, BatchTrackPara's call; the first commit's
    /// worker in BSeniorHotspotGuide.TrackAddRestore) on a real SQLite file: each filled address of a selected row takes the
    /// account's tracking parameter, an empty address and a row without addresses are left alone.
    /// </summary>
    public class SeniorHotspotGuideAddTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorHotspotGuideAddTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-hatp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30098", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private void Ins(long aUUID, string aUrl, string aUrl1)
        {
            var m = new MSeniorHotspotGuide { GroupUUID = 5, Title = "t", TargetUrl = aUrl, TargetUrl1 = aUrl1, TargetUrl2 = "", TargetUrl3 = "" };
            BSeniorHotspotGuide.SetAddDefaultBase(mKey, m);
            m.UUID = aUUID; m.Tag = ETagType.Default; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, JW_SeniorHotspotGuide.TableName, m, ""));
        }

        [Fact]
        public void EachFilledAddress_TakesTheTrackingParameter()
        {
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain, MobileDomain) VALUES ('example.com', 'example.com');";
                comm.ExecuteNonQuery();
            }
            Ins(951L, "http://a.example.com/p", "http://b.example.com/q?x=1");
            Ins(952L, "", "");

            Assert.True(BSeniorHotspotGuide.AddTrackPara(new TaskCommand { Key = mKey }, mKey, new List<long> { 951L, 952L }));

            var conn = new DBHelper(mKey).Conn;
            MSeniorHotspotGuide read = BSeniorHotspotGuide.GetByIndex(conn, 951L);
            Assert.Equal("http://a.example.com/p?xl=30098", read.TargetUrl);
            Assert.Equal("http://b.example.com/q?x=1&xl=30098", read.TargetUrl1);
            Assert.Equal("", read.TargetUrl2);
            MSeniorHotspotGuide bare = BSeniorHotspotGuide.GetByIndex(conn, 952L);
            Assert.Equal("", bare.TargetUrl);
            Assert.Contains(5L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorHotspotGuide));
        }
    }
}
