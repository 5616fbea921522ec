using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// An account's selected windows exported as batch text through WindowsExportBatch.ExportToBatch,
    /// on a real account database: with their plan and group names first (Contain), tab-separated.
    /// </summary>
    [Collection("EditorDB folder")]
    public class WindowsExportBatchTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public WindowsExportBatchTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-wbatch-" + Guid.NewGuid().ToString("N"));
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
        public void SelectedWindows_ExportToBatchText_WithTheirPlanAndGroupNames()
        {
            var plan = new MPlan { Name = "鲜花计划" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(mKey).Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "玫瑰单元" } }));
            var chosen = new MWindows { PlanUUID = plan.UUID, GroupUUID = group, Title1 = "热卖", Description1 = "新鲜", Url1 = "http://a.example.com" };
            BWindows.SetAddDefault(mKey, chosen);
            var other = new MWindows { PlanUUID = plan.UUID, GroupUUID = group, Title1 = "新品" };
            BWindows.SetAddDefault(mKey, other);
            Assert.Equal(2, BWindows.Replace(new DBHelper(mKey).Conn, new List<MWindows> { chosen, other }));

            var export = new WindowsExportBatch(new TaskCommand { Key = mKey }, mKey, new List<long> { chosen.UUID }, EBatchEditSelectType.Contain);
            Assert.True(export.ExportToBatch(out string text));

            string[] lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Single(lines);
            Assert.StartsWith("鲜花计划\t玫瑰单元\t热卖\t新鲜\thttp://a.example.com\t", lines[0]);
        }

        [Fact]
        public void ExportCancelledAfterTheFirstBatch_ReportsNoSuccess()
        {
            var plan = new MPlan { Name = "鲜花计划" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(mKey).Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "玫瑰单元" } }));
            var first = new MWindows { PlanUUID = plan.UUID, GroupUUID = group, Title1 = "热卖" };
            BWindows.SetAddDefault(mKey, first);
            var second = new MWindows { PlanUUID = plan.UUID, GroupUUID = group, Title1 = "新品" };
            BWindows.SetAddDefault(mKey, second);
            Assert.Equal(2, BWindows.Replace(new DBHelper(mKey).Conn, new List<MWindows> { first, second }));

            int taskCount = EditorConfig.TaskCount;
            EditorConfig.TaskCount = 1;
            try
            {
                var command = new TaskCommand { Key = mKey };
                // the user cancels once the first window has been exported
                command.ReportValueEvent += (c, value, max, data) => c.IsCancel = true;
                var export = new WindowsExportBatch(command, mKey, new List<long> { first.UUID, second.UUID }, EBatchEditSelectType.Contain);

                Assert.False(export.ExportToBatch(out string text));
            }
            finally
            {
                EditorConfig.TaskCount = taskCount;
            }
        }
    }
}
