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

        private long AddPhone(long aPlan, long aGroup, string aNum, EPause aPause, long aID = 0)
        {
            var phone = new MPhone { PlanUUID = aPlan, GroupUUID = aGroup, Num = aNum };
            BPhone.SetAddDefaultBase(mKey, phone);
            phone.Pause = aPause;
            phone.ID = aID;
            Assert.Equal(1, BPhone.Insert(new DBHelper(mKey).Conn, new List<MPhone> { phone }));
            return phone.UUID;
        }

        private long AddPlanAndGroup(out long aGroup)
        {
            var plan = new MPlan { Name = "鲜花计划" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            aGroup = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(mKey).Conn, new List<MGroup> { new MGroup { UUID = aGroup, PlanUUID = plan.UUID, Name = "玫瑰单元" } }));
            return plan.UUID;
        }

        private string[] Export(List<long> aPhones, GridReportFilter aFilter)
        {
            string target = Path.Combine(mDir, "phones.csv");
            var export = new PhoneExportCsv(new TaskCommand { Key = mKey }, mKey, aPhones,
                new ExportSelectModel { FilePath = target, ExportType = EExportSelectType.Basic, ReportFilter = aFilter });
            // a worker thread, as the export window runs it: it has no dispatcher to wait on
            Assert.True(Task.Run(() => export.ToPhoneExport()).Result);
            return File.ReadAllLines(target);
        }

        [Fact]
        public void AnAccountsPhonesExportToCsv_WithTheirPlanAndGroupNames()
        {
            long plan = AddPlanAndGroup(out long group);
            long first = AddPhone(plan, group, "4001234567", EPause.enable);
            long second = AddPhone(plan, group, "01088886666", EPause.pause);
            AddPhone(plan, group, "02166667777", EPause.enable);   // not selected

            string[] lines = Export(new List<long> { first, second }, new GridReportFilter());
            Assert.Equal(3, lines.Length);
            Assert.Equal("序号,计划名称,单元名称,电话号码,启用/暂停", lines[0]);
            Assert.Contains("电话,鲜花计划,玫瑰单元,4001234567,启用", lines);
            Assert.Contains("电话,鲜花计划,玫瑰单元,01088886666,暂停", lines);
        }

        [Fact]
        public void WithReportsShown_EachRowCarriesTheDateRangeAndItsFiguresSummedOverTheDays()
        {
            long plan = AddPlanAndGroup(out long group);
            long phone = AddPhone(plan, group, "4001234567", EPause.enable, 5001);
            var rows = new List<MPhoneRpt>
            {
                new MPhoneRpt { ID = 5001, ReportDate = new DateTime(2020, 3, 1), DeviceType = EDeviceType.PC, Impression = 100, Click = 10, Cost = 5.0 },
                new MPhoneRpt { ID = 5001, ReportDate = new DateTime(2020, 3, 2), DeviceType = EDeviceType.Mobile, Impression = 50, Click = 5, Cost = 2.5 },
                new MPhoneRpt { ID = 5001, ReportDate = new DateTime(2020, 3, 5), DeviceType = EDeviceType.PC, Impression = 1000, Click = 1, Cost = 9 },
            };
            Assert.Equal(3, BPhoneRpt.Insert(new DBHelper(mKey).Conn, rows));

            string[] lines = Export(new List<long> { phone }, new GridReportFilter
            {
                IsShowReport = true, StartDate = new DateTime(2020, 3, 1), EndDate = new DateTime(2020, 3, 2), DeviceType = EDeviceType.All
            });

            Assert.Equal(new[]
            {
                "序号,计划名称,单元名称,电话号码,启用/暂停,报表时间,展现数,点击数,花费(元),平均点击价格(元),点击率(%)",
                "电话,鲜花计划,玫瑰单元,4001234567,启用,2020-03-01~2020-03-02,150.00,15,7.50,0.50,10%",
            }, lines);
        }
    }
}
