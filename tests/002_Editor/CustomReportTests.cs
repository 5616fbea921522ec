using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using Editor.BLL.EditorReport;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.EditorReport;
using Xunit;

namespace Tests.Editor
{
    public class CustomReportTests
    {
        [Fact]
        public void CustomReportRowsWrittenAreFoundByTheirIndex()
        {
            using (var conn = new SQLiteConnection("Data Source=:memory:"))
            {
                conn.Open();
                // the table with every column that CCustomRpt names
                var columns = typeof(CCustomRpt).GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.IsLiteral).Select(f => "\"" + f.GetValue(null) + "\"");
                var create = conn.CreateCommand();
                create.CommandText = "CREATE TABLE " + JW_CustomRpt.TableName + " (" + string.Join(", ", columns) + ");";
                create.ExecuteNonQuery();

                var day = new DateTime(2020, 7, 28);
                var row = new MCustomRpt();
                BCustomRpt.SetAddDefaultBase(null, row);
                row.KeywordID = 11;
                row.PlanID = 1;
                row.GroupID = 2;
                row.QueryWord = "鲜花";
                row.ReportDate = day;
                row.DeviceType = EDeviceType.Mobile;
                row.UsefulConversation = 4;
                row.Message = 3;
                row.Reserved1 = 2.5;
                var other = new MCustomRpt();
                BCustomRpt.SetAddDefaultBase(null, other);
                other.KeywordID = 11;
                other.QueryWord = "鲜花";
                other.ReportDate = day;
                other.DeviceType = EDeviceType.PC;
                other.Message = 9;

                Assert.Equal(2, BCustomRpt.Insert(conn, new List<MCustomRpt> { row, other }));

                MCustomRpt found = BCustomRpt.GetByIndex(conn, 11, day, EDeviceType.Mobile, 0, "鲜花");
                Assert.NotNull(found);
                Assert.Equal(4, found.UsefulConversation);
                Assert.Equal(3, found.Message);
                Assert.Equal(2.5, found.Reserved1);
                Assert.Equal(9, BCustomRpt.GetByIndex(conn, 11, day, EDeviceType.PC, 0, "鲜花").Message);
                // another query word is another row: none
                Assert.Null(BCustomRpt.GetByIndex(conn, 11, day, EDeviceType.Mobile, 0, "绿植"));
            }
        }
    }
}
