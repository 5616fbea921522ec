using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The booking and booth grids' rows (BSeniorBooking.GridLoadData in BSeniorBooking.cs,
    /// BSeniorBooth.GridLoadData in BSeniorBooth.Generated.cs) on a real SQLite file: the rows joined
    /// with their plan and group, in the order the grid asks.
    /// </summary>
    public class SeniorBookingBoothGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorBookingBoothGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-bb-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30017", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static void Exec(DbConnection aConn, string aSql, params (string, object)[] aParams)
        {
            using (DbCommand cmd = aConn.CreateCommand())
            {
                cmd.CommandText = aSql;
                foreach (var (name, value) in aParams) cmd.Parameters.Add(new SQLiteParameter(name, value));
                Assert.Equal(1, cmd.ExecuteNonQuery());
            }
        }

        private List<long> AddRows(DBHelper aHelper, string aTable)
        {
            var uuids = new List<long>();
            for (int i = 0; i < 3; i++)
            {
                long uuid = GuidFactory.GetGuid(mKey);
                Exec(aHelper.Conn, "INSERT INTO " + aTable + " (UUID, PlanUUID, GroupUUID, Tag) VALUES (@u, 11, 21, 0)", ("@u", uuid));
                uuids.Add(uuid);
            }
            return new List<long> { uuids[2], uuids[0], uuids[1] };
        }

        [Fact]
        public void BothGridsGetTheirRowsInTheAskedOrder_WithPlanAndGroupNames()
        {
            var helper = new DBHelper(mKey);
            Exec(helper.Conn, "INSERT INTO JW_Plan (UUID, Name) VALUES (@u, @n)", ("@u", 11L), ("@n", "Plan A"));
            Exec(helper.Conn, "INSERT INTO JW_Group (UUID, PlanUUID, Name) VALUES (@u, @p, @n)", ("@u", 21L), ("@p", 11L), ("@n", "Group A"));
            List<long> bookings = AddRows(helper, JW_SeniorBooking.TableName);
            List<long> booths = AddRows(helper, JW_SeniorBooth.TableName);
            var filter = new GridReportFilter { IsShowReport = false };

            List<MSeniorBooking> bookingRows = BSeniorBooking.GridLoadData(mKey, bookings, filter,
                new[] { new SqlColumn { TableName = JW_SeniorBooking.TableName, ColumnName = "UUID" } }).Cast<MSeniorBooking>().ToList();
            List<MSeniorBooth> boothRows = BSeniorBooth.GridLoadData(mKey, booths, filter,
                new[] { new SqlColumn { TableName = JW_SeniorBooth.TableName, ColumnName = "UUID" } }).Cast<MSeniorBooth>().ToList();

            Assert.Equal(bookings, bookingRows.Select(r => r.UUID).ToList());
            Assert.All(bookingRows, r => Assert.Equal("Plan A", r.PName));
            Assert.All(bookingRows, r => Assert.Equal("Group A", r.GName));
            Assert.Equal(booths, boothRows.Select(r => r.UUID).ToList());
            Assert.All(boothRows, r => Assert.Equal("Plan A", r.PName));
            Assert.All(boothRows, r => Assert.Equal("Group A", r.GName));
        }
    }
}
