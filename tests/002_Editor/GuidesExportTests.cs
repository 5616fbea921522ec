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
    /// An account's guides components exported to a CSV file through GuidesExportCsv.ToGuidesExport,
    /// on a real account database, the file read back.
    /// </summary>
    [Collection("EditorDB folder")]
    public class GuidesExportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public GuidesExportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-gexport-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "40014", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void AnAccountsSelectedGuides_ExportToCsv_WithTheirPlanAndGroupNames()
        {
            var plan = new MPlan { Name = "鲜花计划" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(mKey).Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "玫瑰单元" } }));
            long chosen = GuidFactory.GetGuid(mKey);
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Guides (UUID, PlanUUID, GroupUUID, Title1, Text11, Url11, Pause) VALUES (@a, @p, @g, '热卖', '玫瑰', 'http://a.example.com', 0), (@b, @p, @g, '新品', '', '', 1)";
                comm.Parameters.Add(new SQLiteParameter("@a", (object)chosen));
                comm.Parameters.Add(new SQLiteParameter("@b", (object)GuidFactory.GetGuid(mKey)));
                comm.Parameters.Add(new SQLiteParameter("@p", (object)plan.UUID));
                comm.Parameters.Add(new SQLiteParameter("@g", (object)group));
                comm.ExecuteNonQuery();
            }

            string target = Path.Combine(mDir, "guides.csv");
            var export = new GuidesExportCsv(new TaskCommand { Key = mKey }, mKey, new List<long> { chosen },
                new ExportSelectModel { FilePath = target, ExportType = EExportSelectType.Basic, ReportFilter = new GridReportFilter() });
            Assert.True(Task.Run(() => export.ToGuidesExport()).Result);

            string[] lines = File.ReadAllLines(target);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("PName,计划名称,单元名称,分组1标题,分组1链接1文字,分组1链接1地址,", lines[0]);
            Assert.Contains(",鲜花计划,玫瑰单元,热卖,玫瑰,http://a.example.com,", lines[1]);
            Assert.EndsWith(",启用", lines[1]);
        }
    }
}
