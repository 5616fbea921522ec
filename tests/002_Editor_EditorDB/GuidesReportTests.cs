using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.DalSQLite.Manager;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The guides and sublink report rows in an account database made by DBFileManager, as the report
    /// download writes them (BGuidesRpt.Replace) and the grid reads one back (GetByIndex).
    /// </summary>
    public class GuidesReportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public GuidesReportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-gr-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30003", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void OneItemOnTwoDaysIsReadBackByItsDay()
        {
            var helper = new DBHelper(mKey);
            var first = new DateTime(2020, 7, 27);
            var second = new DateTime(2020, 7, 28);

            Assert.Equal(2, BGuidesRpt.Replace(helper.Conn, new List<MGuidesRpt>
            {
                new MGuidesRpt { ID = 5, ReportDate = first, DeviceType = EDeviceType.PC, Click = 3, LastUpdateTime = second },
                new MGuidesRpt { ID = 5, ReportDate = second, DeviceType = EDeviceType.PC, Click = 8, LastUpdateTime = second },
            }));
            MGuidesRpt read = BGuidesRpt.GetByIndex(helper.Conn, 5, second, EDeviceType.PC);
            Assert.Equal(8, read.Click);
            Assert.Equal(second, read.LastUpdateTime);
            Assert.Equal(3, BGuidesRpt.GetByIndex(helper.Conn, 5, first, EDeviceType.PC).Click);
            Assert.Null(BGuidesRpt.GetByIndex(helper.Conn, 5, second, EDeviceType.Mobile));

            Assert.Equal(2, BSublinkRpt.Replace(helper.Conn, new List<MSublinkRpt>
            {
                new MSublinkRpt { ID = 7, ReportDate = first, DeviceType = EDeviceType.PC, Click = 2, LastUpdateTime = second },
                new MSublinkRpt { ID = 7, ReportDate = second, DeviceType = EDeviceType.PC, Click = 6, LastUpdateTime = second },
            }));
            Assert.Equal(6, BSublinkRpt.GetByIndex(helper.Conn, 7, second, EDeviceType.PC).Click);
        }
    }
}
