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
    /// The hotspot guide's delete (BSeniorHotspotGuide.7) on a real SQLite file: a row still tagged Add goes, any
    /// other row is tagged Delete, in one transaction on the helper's shared connection.
    /// </summary>
    public class SeniorHotspotGuideDeleteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        public SeniorHotspotGuideDeleteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-hotspotdel-" + Guid.NewGuid().ToString("N"));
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
        private void Ins(long u, ETagType tag)
        {
            var m = new MSeniorHotspotGuide { GroupUUID = 5, Title = "t", TargetUrl = "a.com" };
            BSeniorHotspotGuide.SetAddDefaultBase(mKey, m);
            m.UUID = u; m.Tag = tag; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            var getters = Array.FindAll(typeof(MSeniorHotspotGuide).GetMethods(), x => x.Name.StartsWith("SqlGet") && x.GetParameters().Length == 0);
            var names = Array.ConvertAll(getters, x => x.Name.Substring(6));
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorHotspotGuide.TableName + " (" + string.Join(",", names) + ") VALUES (@" + string.Join(",@", names) + ")";
                for (int i = 0; i < getters.Length; i++) comm.Parameters.Add(new SQLiteParameter("@" + names[i], getters[i].Invoke(m, null) ?? ""));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
        }
        [Fact]
        public void DeleteDropsNewRowsAndTagsTheOthers()
        {
            Ins(911L, ETagType.Add);
            Ins(912L, ETagType.Default);
            Assert.True(BSeniorHotspotGuide.Delete(new TaskCommand(), mKey, new List<long> { 911L, 912L }));
            Assert.Null(BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 911L));
            Assert.Equal(ETagType.Delete, BSeniorHotspotGuide.GetByIndex(new DBHelper(mKey).Conn, 912L).Tag);
        }
    }
}
