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
    /// The account tracking check (BSeniorHotspotGuide.CheckPara) and the tracking-URL edit (TrackURL) of the
    /// hotspot guide on a real SQLite file: both write through the data access's update by UUID, which keyed
    /// on a parameter the callers never set (no row was ever updated).
    /// </summary>
    public class SeniorHotspotGuideTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        public SeniorHotspotGuideTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-hotspot-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30077", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }
        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }
        private void Ins(long u, string url)
        {
            var m = new MSeniorHotspotGuide { GroupUUID = 5, Title = "t", TargetUrl = url };
            BSeniorHotspotGuide.SetAddDefaultBase(mKey, m);
            m.UUID = u; m.Tag = ETagType.Default; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, JW_SeniorHotspotGuide.TableName, m, ""));
        }
        [Fact]
        public void CheckParaAndTrackUrlRewriteTheAddressAndMarkTheRow()
        {
            Ins(901L, "a.com/p");
            Ins(902L, "a.com/p?old=1");
            BSeniorHotspotGuide.CheckPara(mKey, new TaskCommand(), 1);
            var r = BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 901L);
            Assert.Equal("http://a.com/p?xl=30077", r.TargetUrl);
            Assert.Equal(ETagType.Update, r.Tag);
            var template = new MConditionTemplate { IsTransCode = false };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.URLString = "src=bd";
            template.URLModel.Coloums = new List<string> { "TargetUrl" };
            Assert.True(BSeniorHotspotGuide.TrackURL(new TaskCommand(), mKey, new List<long> { 902L }, template).Result);
            var r2 = BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 902L);
            Assert.Equal("http://a.com/p?src=bd", r2.TargetUrl);
            Assert.Equal(ETagType.Update, r2.Tag);
        }
    }
}
