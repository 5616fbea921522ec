/*
 * Builds SQLite select commands over the lists table, each left-joined to the plan and group
 * tables so that every row also carries plan conflict and repeat flags and group name, number and
 * colour. GetSelectUnionCommand returns just that joined query. GetSelectFullCommand also builds a
 * per-PlanCode report summary and left-joins it in. Both methods write the column list by hand,
 * then let SqlClauseBuilder append the caller's where, group by and order by clauses. Every
 * parameter those clauses produce goes into one list, which is attached to the returned command.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists : DBasic, ILists
    {
        private readonly string listsTableName;

        public DLists()
        {
            listsTableName = JW_Lists.TableName;
        }

        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        /// <summary>
        /// The caller's columns, or the lists table's * when none are given, each end in a comma,
        /// so the fixed joined columns can follow without a leading comma check. A column with an
        /// empty TableName is written unqualified.
        /// </summary>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            var lText = new StringBuilder();
            var lDbP = new List<SQLiteParameter>();
            lText.Append(" select ");
            if (aColumns == null || aColumns.Length == 0)
                lText.Append(" " + JW_Lists.TableName + ".*,");
            else
                foreach (var lCol in aColumns)
                    if (string.IsNullOrEmpty(lCol.TableName))
                        lText.Append(lCol.ColumnName + ",");
                    else
                        lText.Append(" " + lCol.TableName + "." + lCol.ColumnName + ",");
            lText.Append(" " + JW_Plan.TableName + ".Conflict as IsConflict");
            lText.Append(",");
            lText.Append(" " + JW_Plan.TableName + ".Repeat as IsRepeat");
            lText.Append(",");
            lText.Append(" " + JW_Plan.TableName + ".ConflictMsg as ConflictMsg");
            lText.Append(",");
            lText.Append(" " + JW_Group.TableName + ".groupname as groupname");
            lText.Append(",");
            lText.Append(" " + JW_Group.TableName + ".itemno as itemno");
            lText.Append(",");
            lText.Append(" " + JW_Group.TableName + ".rgbcolor as rgbcolor");
            lText.Append(",");
            lText.Append(" 0 as powerset from " + JW_Lists.TableName + " ");
            // Left joins keep every lists row even when it has no matching plan or group, and
            // those joined columns come back NULL. Groups are matched through the lists table's
            // itemno against the group table's ID.
            lText.Append(" left join " + JW_Plan.TableName + " ");
            lText.Append("  on " + JW_Lists.TableName + ".PlanId=" + JW_Plan.TableName + ".ID");
            lText.Append(" left join " + JW_Group.TableName + " ");
            lText.Append("  on " + JW_Lists.TableName + ".itemno=" + JW_Group.TableName + ".ID");
            // The where, group by and order by clauses must be appended in this order to give
            // valid SQL. The where step fills lDbP with parameters, which are attached below.
            SqlClauseBuilder.AppendWhere(lText, aWhere, lDbP);
            SqlClauseBuilder.AppendGroupBy(lText, aGroups);
            SqlClauseBuilder.AppendOrderBy(lText, aSorts);
            lText.Append(" ");
            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lText.ToString();
            lCmd.Parameters.AddRange(lDbP.ToArray());
            return lCmd;
        }

        /// <summary>
        /// Builds the report summary as an inner query first, because its text is embedded in the
        /// outer query's join. Both queries' where clauses add parameters to the same lDbP, so one
        /// command carries them all.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
            EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            var lDbP = new List<SQLiteParameter>();
            var lTextTemp = new StringBuilder();
            lTextTemp.Append(" select ");
            // These count expressions are reused to build the derived columns. The aliases userid,
            // deviceid and chkusercode hold counts of non-null ReportPerson, audituser and
            // checkoutuser values.
            var lTableReport = " count(" + JW_ListsRpt.TableName + ".ReportPerson)";
            var lTableReport2 = " count(" + JW_ListsRpt.TableName + ".audituser)";
            var lTableReport3 = " count(" + JW_ListsRpt.TableName + ".checkoutuser)";

            lTextTemp.Append(lTableReport + " as userid");
            lTextTemp.Append(",");
            lTextTemp.Append(lTableReport2 + " as deviceid");
            lTextTemp.Append(",");
            lTextTemp.Append(lTableReport3 + " as chkusercode");
            lTextTemp.Append(",");
            // rate is ReportPerson count times CtrMultiples divided by checkoutuser count. If the
            // multiplier renders as an integer, SQLite divides integers and truncates: counts 3
            // and 4 with multiplier 10 give 3*10/4 = 7. A zero divisor yields NULL in SQLite.
            lTextTemp.Append(lTableReport + "*" + Pro.Common.MyTools.CtrMultiples.ToString() + "/" + lTableReport3 +
                             " as rate");
            lTextTemp.Append(",");
            lTextTemp.Append(lTableReport2 + "-" + lTableReport + " as diff");
            lTextTemp.Append(",");
            lTextTemp.Append("PlanCode");
            lTextTemp.Append(",");
            lTextTemp.Append(" 0 as powerset from " + JW_ListsRpt.TableName + " ");
            var lInterfaceTable = new DListsRpt();
            var limaWhere = new List<SqlWhere>();
            // Dates are compared as short date strings in the current culture, so only the
            // calendar day counts. A start date of today matches only RunDate equal to the end
            // date minus one day.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                //开始时间是当天,则加上结束时间=任务时间
                var lWhere = lInterfaceTable.GetWhereEqual(ESqlConnectionSign.And, "RunDate", aEndDate.AddDays(-1));
                limaWhere.Add(lWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When only the end date is today, the two conditions are joined by OR. With the
                // start on day 1 and today as day 10, RunDate must equal day 9 or lie between day
                // 1 and day 9.
                var lWhere = lInterfaceTable.GetWhereEqual(ESqlConnectionSign.And, "RunDate", aEndDate.AddDays(-1));
                limaWhere.Add(lWhere);

                var lWhere1 =
                    lInterfaceTable.GetWhereBetweenAnd(ESqlConnectionSign.OR, "RunDate", aStartDate, aEndDate.AddDays(-1));
                limaWhere.Add(lWhere1);
            }
            else
            {
                //得到开始时间结束时间之间的数据
                var lWhere3 = lInterfaceTable.GetWhereBetweenAnd(ESqlConnectionSign.And, "RunDate", aStartDate, aEndDate);
                limaWhere.Add(lWhere3);
            }

            // The device filter compares testdevtypeid with the enum's integer value.
            // EDeviceType.All adds no condition.
            if (aDeviceType != EDeviceType.All)
            {
                var lWhere = lInterfaceTable.GetWhereEqual(ESqlConnectionSign.And, "testdevtypeid", (int)aDeviceType);
                limaWhere.Add(lWhere);
            }

            // Grouping by PlanCode gives at most one summary row per plan code, so the later join
            // adds report columns without multiplying lists rows.
            var lGroupsList = new List<SqlGroup>();
            var lGroup = new SqlGroup();
            lGroup.ColumnName = "PlanCode";
            lGroup.TableName = JW_ListsRpt.TableName;
            lGroupsList.Add(lGroup);
            SqlClauseBuilder.AppendWhere(lTextTemp, limaWhere, lDbP);
            SqlClauseBuilder.AppendGroupBy(lTextTemp, lGroupsList);

            // The outer query matches GetSelectUnionCommand column for column, then adds the five
            // summary columns taken from the rpt subquery.
            var lText = new StringBuilder();
            lText.Append(" select ");
            if (aColumns == null || aColumns.Length == 0)
                lText.Append(" " + JW_Lists.TableName + ".*,");
            else
                foreach (var lCol in aColumns)
                    if (string.IsNullOrEmpty(lCol.TableName))
                        lText.Append(lCol.ColumnName + ",");
                    else
                        lText.Append(" " + lCol.TableName + "." + lCol.ColumnName + ",");
            lText.Append(" " + JW_Plan.TableName + ".Conflict as IsConflict");
            lText.Append(",");
            lText.Append(" " + JW_Plan.TableName + ".Repeat as IsRepeat");
            lText.Append(",");
            lText.Append(" " + JW_Plan.TableName + ".ConflictMsg as ConflictMsg");
            lText.Append(",");
            lText.Append(" " + JW_Group.TableName + ".groupname as groupname");
            lText.Append(",");
            lText.Append(" " + JW_Group.TableName + ".itemno as itemno");
            lText.Append(",");
            lText.Append(" " + JW_Group.TableName + ".rgbcolor as rgbcolor");
            lText.Append(",");
            lText.Append(" rpt.userid as userid");
            lText.Append(",");
            lText.Append(" rpt.deviceid as deviceid");
            lText.Append(",");
            lText.Append(" rpt.chkusercode as chkusercode");
            lText.Append(",");
            lText.Append(" rpt.rate as rate");
            lText.Append(",");
            lText.Append(" rpt.diff as diff");
            lText.Append(",");
            lText.Append(" 0 as powerset from " + JW_Lists.TableName + " ");
            lText.Append(" left join " + JW_Plan.TableName + " ");
            lText.Append("  on " + JW_Lists.TableName + ".PlanId=" + JW_Plan.TableName + ".ID");
            lText.Append(" left join " + JW_Group.TableName + " ");
            lText.Append("  on " + JW_Lists.TableName + ".itemno=" + JW_Group.TableName + ".ID");
            // The summary is joined on plancode. Lists rows with no report rows in the date range
            // get NULL in all five summary columns.
            lText.Append(" left join (" + lTextTemp.ToString() + ") rpt");
            lText.Append("  on " + JW_Lists.TableName + ".plancode=rpt.PlanCode");
            // The caller's where clause comes after the embedded subquery's own where clause. Its
            // parameters are therefore added to lDbP after the date and device parameters.
            SqlClauseBuilder.AppendWhere(lText, aWhere, lDbP);
            SqlClauseBuilder.AppendGroupBy(lText, aGroups);
            SqlClauseBuilder.AppendOrderBy(lText, aSorts);
            lText.Append(" ");
            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lText.ToString();
            lCmd.Parameters.AddRange(lDbP.ToArray());
            return lCmd;
        }
    }
}
