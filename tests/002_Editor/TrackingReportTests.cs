using System;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using Editor.BLL.EditorReport;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorReport;
using Editor.Domain.EditorReport.TableColumn;
using Xunit;

namespace Tests.Editor
{
    public class TrackingReportTests
    {
        [Fact]
        public void TrackingReportRowIsFoundByItsIndex()
        {
            using (var conn = new SQLiteConnection("Data Source=:memory:"))
            {
                conn.Open();
                // (the row goes in by plain SQL: the part 003 insert names the column Order unquoted,
                // which SQLite rejects)
                // the table with every column that CTrackingRpt names, zero where a row gives no value
                var columns = typeof(CTrackingRpt).GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.IsLiteral).Select(f => "\"" + f.GetValue(null) + "\" DEFAULT 0");
                var create = conn.CreateCommand();
                create.CommandText = "CREATE TABLE " + JW_TrackingRpt.TableName + " (" + string.Join(", ", columns) + ");";
                create.ExecuteNonQuery();

                var day = new DateTime(2020, 7, 28);
                var insert = conn.CreateCommand();
                insert.CommandText = "INSERT INTO " + JW_TrackingRpt.TableName + " (KeywordID, PlanID, GroupID, IdeaID, QueryWord, ReportDate, DeviceType, Phone, LastUpdateTime) VALUES (11, 1, 2, 0, @word, @day, 0, 3, @day);";
                insert.Parameters.AddWithValue("@word", "鲜花");
                insert.Parameters.AddWithValue("@day", day);
                insert.ExecuteNonQuery();

                MTrackingRpt found = BTrackingRpt.GetByIndex(conn, 11, day, EDeviceType.PC, 0, "鲜花");
                Assert.NotNull(found);
                Assert.Equal(3, found.Phone);
                Assert.Null(BTrackingRpt.GetByIndex(conn, 11, day, EDeviceType.PC, 0, "绿植"));
            }
        }
    }
}
