using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// An account's PC short sublinks exported to a CSV file through PCShortSublinksExportCsv.ToPCShortSublinksExport,
    /// on a real account database (the union select joins each row's plan and group), the file read back.
    /// </summary>
    [Collection("EditorDB folder")]
    public class PCShortSublinksExportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public PCShortSublinksExportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-pcexport-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "40015", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheSelectedShortSublinks_ExportToCsv_WithTheirPlanAndGroupNames()
        {
            var plan = new MPlan { Name = "鲜花计划" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(mKey).Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "玫瑰单元" } }));
            long chosen = GuidFactory.GetGuid(mKey);
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO jw_pcshortsublinks (UUID, ID, PlanUUID, GroupUUID, Text1, Url1, Pause) VALUES (@a, 0, @p, @g, '玫瑰', 'http://a.example.com', 0), (@b, 0, @p, @g, '百合', 'http://b.example.com', 1)";
                comm.Parameters.Add(new SQLiteParameter("@a", (object)chosen));
                comm.Parameters.Add(new SQLiteParameter("@b", (object)GuidFactory.GetGuid(mKey)));
                comm.Parameters.Add(new SQLiteParameter("@p", (object)plan.UUID));
                comm.Parameters.Add(new SQLiteParameter("@g", (object)group));
                comm.ExecuteNonQuery();
            }

            string target = Path.Combine(mDir, "pcshortsublinks.csv");
            var export = new PCShortSublinksExportCsv(new TaskCommand { Key = mKey }, mKey, new List<long> { chosen },
                new ExportSelectModel { FilePath = target, ExportType = EExportSelectType.Basic, ReportFilter = new GridReportFilter() });
            Assert.True(Task.Run(() => export.ToPCShortSublinksExport()).Result);

            string[] lines = File.ReadAllLines(target);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("序号,计划名称,单元名称,链接1文字,链接1地址,", lines[0]);
            Assert.Contains("鲜花计划,玫瑰单元,玫瑰,http://a.example.com,", lines[1]);
        }
    }
}
