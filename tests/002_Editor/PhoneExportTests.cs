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
using Editor.Domain.EditorDB;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// An account's phones exported to a CSV file through PhoneExportCsv.ToPhoneExport, on a real
    /// account database, the file read back line by line.
    /// </summary>
    [Collection("EditorDB folder")]
    public class PhoneExportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public PhoneExportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-export-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "40004", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long AddPhone(long aPlan, long aGroup, string aNum, EPause aPause)
        {
            var phone = new MPhone { PlanUUID = aPlan, GroupUUID = aGroup, Num = aNum };
            BPhone.SetAddDefaultBase(mKey, phone);
            phone.Pause = aPause;
            Assert.Equal(1, BPhone.Insert(new DBHelper(mKey).Conn, new List<MPhone> { phone }));
            return phone.UUID;
        }

        [Fact]
        public void AnAccountsPhonesExportToCsv_WithTheirPlanAndGroupNames()
        {
            var plan = new MPlan { Name = "鲜花计划" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(mKey).Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "玫瑰单元" } }));
            long first = AddPhone(plan.UUID, group, "4001234567", EPause.enable);
            long second = AddPhone(plan.UUID, group, "01088886666", EPause.pause);
            AddPhone(plan.UUID, group, "02166667777", EPause.enable);   // not selected

            string target = Path.Combine(mDir, "phones.csv");
            var export = new PhoneExportCsv(new TaskCommand { Key = mKey }, mKey, new List<long> { first, second },
                new ExportSelectModel { FilePath = target, ExportType = EExportSelectType.Basic });
            // a worker thread, as the export window runs it: it has no dispatcher to wait on
            Assert.True(Task.Run(() => export.ToPhoneExport()).Result);

            string[] lines = File.ReadAllLines(target);
            Assert.Equal(3, lines.Length);
            Assert.Equal("序号,计划名称,单元名称,电话号码,启用/暂停", lines[0]);
            Assert.Contains("电话,鲜花计划,玫瑰单元,4001234567,启用", lines);
            Assert.Contains("电话,鲜花计划,玫瑰单元,01088886666,暂停", lines);
        }
    }
}
