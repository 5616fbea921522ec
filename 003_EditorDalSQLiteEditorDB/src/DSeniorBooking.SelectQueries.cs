/*
 * Builds SQLite select commands over the senior booking table, each joining plan and group details
 * by plan code and group code. Both methods assemble SQL text in a StringBuilder, let the shared
 * DTools helper append the caller's where, group and sort pieces while collecting parameters into
 * one list, and return an unexecuted SQLiteCommand bound to the given connection. The full variant
 * first builds a per-plan aggregate of the report table, limited by date, and left-joins it as a
 * subquery, so each booking row also carries click, booking and show totals and two ratios.
 */
namespace Editor.DalSQLite.EditorDB {
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using Editor.Domain.EditorDB;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;

    public partial class DSeniorBooking : DBasic, ISeniorBooking {

        /// <summary>
        /// Returns a command that selects booking rows with their plan and group columns; the
        /// connection is only attached, not opened, and nothing is executed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            StringBuilder sql_string = new StringBuilder();
            var list = new List<SQLiteParameter>();
            sql_string.Append("SELECT ");

            // Every column entry ends with a comma because the fixed plan and group columns always
            // follow.
            if (aColumns == null || aColumns.Length == 0)
                sql_string.Append($" {JW_SeniorBooking.TableName}.*,");
            else {
                foreach (var item in aColumns)
                    if (string.IsNullOrEmpty(item.TableName))
                        sql_string.Append($"{item.ColumnName},");
                    else
                        sql_string.Append($" {item.TableName}.{item.ColumnName},");
            }

            sql_string.Append($" {JW_Plan.TableName}.MainId PlanId,");
            sql_string.Append($" {JW_Plan.TableName}.PlanName,");
            sql_string.Append($" {JW_Plan.TableName}.PlayerWinPoint,");

            sql_string.Append($" {JW_Group.TableName}.GroupCode,");
            sql_string.Append($" {JW_Group.TableName}.GroupName,");
            // The last select item has no trailing comma because FROM comes next.
            sql_string.Append($" {JW_Group.TableName}.PlayerPath");

            sql_string.AppendLine();
            sql_string.Append($"FROM  {JW_SeniorBooking.TableName}");
            // Each join fragment starts with spaces, since no line break separates it from the
            // previous text.
            sql_string.Append($"  LEFT JOIN {JW_Plan.TableName}    ON {JW_SeniorBooking.TableName}.{JW_SeniorBooking.PlanCode}   = {JW_Plan.TableName}.{JW_Plan.PlanCode}");
            sql_string.Append($"  LEFT JOIN {JW_Group.TableName}   ON {JW_SeniorBooking.TableName}.GroupCode         = {JW_Group.TableName}.GroupCode");

            DTools.Instance.TakeSqlSection(sql_string, aWhere, list);

            // The grouping is appended before the sort, so the generated clause order follows
            // these calls.
            DTools.Instance.GetGroupStr(sql_string, aGroups);
            DTools.Instance.GetSortStr(sql_string, aSorts);

            sql_string.Append(";");

            // All parameters gathered by the where helper are attached in the order they were
            // collected.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql_string.ToString();
            cmd.Parameters.AddRange(list.ToArray());
            return cmd;
        }

        /// <summary>
        /// Like the union command, but adds per-plan report totals and ratios computed over a date
        /// window derived from the start and end dates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            var list = new List<SQLiteParameter>();
            var sql_string = new StringBuilder();
            sql_string.Append("SELECT ");

            // Alias of the aggregate subquery; the outer select reads the totals through it.
            const string s3 = "TMP1";

            string clickSum = $" SUM({JW_SeniorBookingRpt.TableName}.ClickCount)";
            string bookingSum = $" SUM({JW_SeniorBookingRpt.TableName}.BookingCount)";
            string showSum = $" SUM({JW_SeniorBookingRpt.TableName}.ShowCount)";

            sql_string.Append($"{clickSum} ClickCount,");
            sql_string.Append($"{bookingSum} BookingCount,");
            sql_string.Append($"{showSum} ShowCount,");
            // If the show total is zero, SQLite returns NULL for the division rather than failing.
            sql_string.Append($"{clickSum} * {Pro.Common.MyTools.CtrMultiples.ToString()} / {showSum} Ctr,");
            // Multiplying by 1.0 forces real division: 3 bookings over 4 clicks gives 0.75 instead
            // of the integer result 0.
            sql_string.Append($"{bookingSum} * 1.0 / {clickSum} BookingRate,");
            sql_string.Append("PlanCode");
            sql_string.AppendLine();
            sql_string.Append($"FROM  {JW_SeniorBookingRpt.TableName}");

            ISeniorBookingRpt rptDal = new DSeniorBookingRpt();//获取外层需要统计的表
            var where = new List<SqlWhere>();
            // Dates are compared as short date strings, so only the calendar day matters, not the
            // time of day.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                SqlWhere item = rptDal.GetWhereEqual(ESqlConnectionSign.None, JW_SeniorBookingRpt.JudgDate, JW_SeniorBookingRpt.JudgeDateFlag);
                where.Add(item);
            } else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString())) {
                SqlWhere item = rptDal.GetWhereEqual(ESqlConnectionSign.None, JW_SeniorBookingRpt.JudgDate, JW_SeniorBookingRpt.JudgeDateFlag);
                where.Add(item);

                // The range then stops at the day before today, so for an end date of today the
                // between condition covers start through yesterday, joined with And to the flag
                // condition.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere items = rptDal.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorBookingRpt.JudgDate, aStartDate, aEndDate);
                where.Add(items);
            } else {
                SqlWhere items = rptDal.GetWhereBetweenAnd(ESqlConnectionSign.None, JW_SeniorBookingRpt.JudgDate, aStartDate, aEndDate);
                where.Add(items);
            }

            // Grouping by plan code gives one aggregate row per plan, so the later join adds
            // columns without multiplying booking rows.
            var group = new List<SqlGroup>();
            SqlGroup group1 = new SqlGroup();
            group1.ColumnName = "PlanCode";
            group1.TableName = JW_SeniorBookingRpt.TableName;
            group.Add(group1);

            // This runs before the outer filters are added, so the inner query's parameters sit
            // ahead of the outer ones in the list, matching their order in the final text.
            DTools.Instance.TakeSqlSection(sql_string, where, list);
            DTools.Instance.GetGroupStr(sql_string, group);

            StringBuilder sql_string2 = new StringBuilder();
            sql_string2.Append("SELECT ");

            if (aColumns == null || aColumns.Length == 0)
                sql_string2.Append($" {JW_SeniorBooking.TableName}.*,");
            else {
                foreach (var item in aColumns) {
                    if (string.IsNullOrEmpty(item.TableName))
                        sql_string2.Append($"{item.ColumnName},");
                    else
                        sql_string2.Append($" {item.TableName}.{item.ColumnName},");
                }
            }

            sql_string2.Append($" {JW_Plan.TableName}.MainId PlanId,");
            sql_string2.Append($" {JW_Plan.TableName}.PlanName,");
            sql_string2.Append($" {JW_Plan.TableName}.PlayerWinPoint,");

            sql_string2.Append($" {JW_Group.TableName}.GroupCode,");
            sql_string2.Append($" {JW_Group.TableName}.GroupName,");
            sql_string2.Append($" {JW_Group.TableName}.PlayerPath,");
            sql_string2.Append($" {s3}.ClickCount,");
            sql_string2.Append($" {s3}.BookingCount,");
            sql_string2.Append($" {s3}.ShowCount,");
            sql_string2.Append($" {s3}.Ctr,");
            sql_string2.Append($" {s3}.BookingRate");
            sql_string2.AppendLine();
            sql_string2.Append($"FROM  {JW_SeniorBooking.TableName}");
            sql_string2.Append($"  LEFT JOIN {JW_Plan.TableName}    ON {JW_SeniorBooking.TableName}.{JW_SeniorBooking.PlanCode}   = {JW_Plan.TableName}.{JW_Plan.PlanCode}");
            sql_string2.Append($"  LEFT JOIN {JW_Group.TableName}   ON {JW_SeniorBooking.TableName}.GroupCode         = {JW_Group.TableName}.GroupCode");
            // The inner SQL has no semicolon, so it can be embedded as a subquery; bookings with
            // no report rows get NULL totals.
            sql_string2.Append($"  LEFT JOIN ({sql_string}) {s3}");
            sql_string2.Append($"    ON {JW_SeniorBooking.TableName}.{JW_SeniorBooking.PlanCode} = {s3}.PlanCode");

            // The caller's filters, grouping and sort apply only to the outer query, after the
            // joins, so they can refer to the subquery's columns such as Ctr.
            DTools.Instance.TakeSqlSection(sql_string2, aWhere, list);
            DTools.Instance.GetGroupStr(sql_string2, aGroups);
            DTools.Instance.GetSortStr(sql_string2, aSorts);

            sql_string2.Append(";");

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sql_string2.ToString();
            cmd.Parameters.AddRange(list.ToArray());
            return cmd;
        }
    }
}
