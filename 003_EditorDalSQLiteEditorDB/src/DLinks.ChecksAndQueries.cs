/*
 * Builds SQLite SELECT commands that return rows of the links table, inner-joined to the plan
 * table on planuuid and to the group table on groupuuid. GetSelectUnionCommand returns the link
 * columns plus a fixed set of plan and group columns. GetSelectFullCommand also joins, on ct, a
 * subquery over the report table that groups by ct and computes per-group maxima and two derived
 * values, filtered by a date range and a device type. Both pass the caller's filters, groupings
 * and sorts to SqlClauseBuilder, which appends the clauses and fills a parameter list that is then
 * attached to the command. The two validity-check methods return null, and commands are only built
 * here, never executed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data.Common;
using Editor.Domain;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLinks : DBasic, ILinks
    {

        public DLinks()
        {
            // Assigns the inherited tableName field to the links table name.
            tableName = JW_Links.TableName;
        }
        /// <summary>
        /// 获取第一个类别重复查询命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            // No command is built for this check, so callers receive null.
            return null;
        }
        /// <summary>
        /// 获取第二个类别重复查询命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID"></param>
        /// <returns></returns>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            // Also returns null, so there is no conflict-check command for links.
            return null;
        }

        /// <summary>
        /// 联合
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder builder = new StringBuilder();
            // AppendWhere fills this list, and it is attached to the command at the end.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            builder.Append("SELECT ");
            // A null or empty column list selects every links column. The trailing comma is needed
            // because the fixed plan and group columns are always appended after it.
            if (aColumns == null || aColumns.Length == 0)
            {
                builder.Append(" " + JW_Links.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn temp in aColumns)
                {
                    // A column with no table name is written bare, otherwise as table.column.
                    // Every entry ends with a comma, which stays valid because the fixed columns
                    // follow.
                    if (string.IsNullOrEmpty(temp.TableName))
                        builder.Append(temp.ColumnName + ",");
                    else
                        builder.Append(" " + temp.TableName + "." + temp.ColumnName + ",");
                }
            }
            // These six plan and group columns are always selected. The last one has no trailing
            // comma, so the FROM clause can follow directly.
            builder.Append(" " + JW_Plan.TableName + "." + "elementuuid");
            builder.Append(",");
            builder.Append(" " + JW_Plan.TableName + "." + "uuid");
            builder.Append(",");
            builder.Append(" " + JW_Plan.TableName + "." + "plancode");
            builder.Append(",");
            builder.Append(" " + JW_Group.TableName + "." + "stationuuid");
            builder.Append(",");
            builder.Append(" " + JW_Group.TableName + "." + "stationname");
            builder.Append(",");
            builder.Append(" " + JW_Group.TableName + "." + "devicetype");
            builder.Append("");
            builder.Append(" FROM " + JW_Links.TableName + " ");
            builder.Append(" INNER JOIN " + JW_Plan.TableName + " ");
            // The inner joins drop any link whose planuuid or groupuuid has no matching row.
            builder.Append(" ON " + JW_Links.TableName + ".planuuid = " + JW_Plan.TableName + ".uuid");//ID号一样的
            builder.Append(" INNER JOIN " + JW_Group.TableName + " ");
            builder.Append(" ON " + JW_Links.TableName + ".groupuuid = " + JW_Group.TableName + ".uuid");
            // WHERE, GROUP BY and ORDER BY are appended in the order that SQL syntax requires.
            Sql.SqlClauseBuilder.AppendWhere(builder, aWhere, parameters);
            Sql.SqlClauseBuilder.AppendGroupBy(builder, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(builder, aSorts);
            builder.Append(";");
            DbCommand command = new SQLiteCommand();
            // The connection is only assigned, not opened. The caller executes and disposes the
            // command.
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }

        /// <summary>
        /// 联合(两位置表完整)
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aDeviceType"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn,
            DateTime aStartDate, DateTime aEndDate,
            Editor.Domain.CommEnum.EDeviceType aDeviceType,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups,
            params SqlColumn[] aColumns)
        {
            // One list is shared, so parameters from both the subquery filters and the caller's
            // aWhere end up on the same command.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder builderBase = new StringBuilder();
            builderBase.Append("SELECT ");

            // These max() expressions are reused for both the plain maxima and the derived
            // columns, each computed per ct group.
            string tableW = "max(" + JW_LinksRpt.TableName + ".Longitude)";
            string tableH = "max(" + JW_LinksRpt.TableName + ".Latitude)";
            string table = "max(" + JW_LinksRpt.TableName + ".Altitude)";

            builderBase.Append(tableW + " AS maxLongitude");
            builderBase.Append(",");
            builderBase.Append(tableH + " AS maxLatitude");
            builderBase.Append(",");
            builderBase.Append(table + " AS maxAltitude");
            builderBase.Append(",");
            // Computes maxLongitude times CtrMultiples divided by maxAltitude, with CtrMultiples
            // inlined as literal text. For example, 120 * 10 / 400 gives 3. If both operands are
            // integers, SQLite truncates the result, and a zero altitude yields NULL.
            builderBase.Append(tableW + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " / " + table + " AS scaledLongitude");
            builderBase.Append(",");
            // Computes maxLatitude minus maxLongitude. For example, 40 - 120 gives -80.
            builderBase.Append(tableH + " - " + tableW + " AS offsetLatitude");
            builderBase.Append(",");
            // ct is selected so that the outer query can join on it.
            builderBase.Append("ct");
            builderBase.Append("");
            builderBase.Append(" FROM " + JW_LinksRpt.TableName + " ");

            // Used only to build the SqlWhere objects for the subquery.
            ILinksRpt dLinkTo = new DLinksRpt();
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            //公共参数-start
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // Dates are compared as short-date strings, so only the calendar day matters. If
                // the start is today, the only time filter is ctime = 0 and the end date is
                // ignored.
                SqlWhere aWhere_temp_start = dLinkTo.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "ctime", "0");
                sqlWheres.Add(aWhere_temp_start);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // If the end is today, the filter is ctime = 0 plus a range that stops one day
                // before the end. For example, a range of days 1 to 5 with day 5 being today gives
                // ctime = 0 and ctime between days 1 and 4.
                SqlWhere aWhere_temp_start = dLinkTo.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "ctime", "0");
                sqlWheres.Add(aWhere_temp_start);

                SqlWhere aWhere_temp_end = dLinkTo.GetWhereBetweenAnd(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, "ctime", aStartDate, aEndDate.AddDays(-1));//差一天
                sqlWheres.Add(aWhere_temp_end);
            }
            else
            {
                // Otherwise the filter is a plain range from aStartDate to aEndDate, and SQL
                // BETWEEN includes both ends.
                SqlWhere aWhere_temp_start = dLinkTo.GetWhereBetweenAnd(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "ctime", aStartDate, aEndDate);
                sqlWheres.Add(aWhere_temp_start);
            }
            // EDeviceType.All adds no device filter. Any other value is compared as its integer.
            if (aDeviceType != Editor.Domain.CommEnum.EDeviceType.All)
            {
                SqlWhere aWhere_temp_type = dLinkTo.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "devicetype", (int)aDeviceType);
                sqlWheres.Add(aWhere_temp_type);
            }
            //公共参数-end
            List<SqlGroup> sqlGroups = new List<SqlGroup>();
            // Grouping by the report table's ct gives one aggregate row per ct.
            SqlGroup sqlGroup = new SqlGroup();
            sqlGroup.ColumnName = "ct";
            sqlGroup.TableName = JW_LinksRpt.TableName;
            sqlGroups.Add(sqlGroup);

            // The subquery gets only WHERE and GROUP BY, with no ORDER BY or semicolon, because it
            // is embedded in parentheses below. Its parameters enter the list before those of
            // aWhere.
            Sql.SqlClauseBuilder.AppendWhere(builderBase, sqlWheres, parameters);//加上 where 条件 公共参数
            Sql.SqlClauseBuilder.AppendGroupBy(builderBase, sqlGroups);

            StringBuilder builder = new StringBuilder();

            builder.Append("SELECT ");

            // The column selection follows the same rules as in GetSelectUnionCommand.
            if (aColumns == null || aColumns.Length == 0)
            {
                builder.Append(" " + JW_Links.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn temp in aColumns)
                {
                    if (string.IsNullOrEmpty(temp.TableName))
                        builder.Append(temp.ColumnName + ",");
                    else
                        builder.Append(" " + temp.TableName + "." + temp.ColumnName + ",");
                }
            }
            builder.Append(" " + JW_Plan.TableName + "." + "elementuuid");
            builder.Append(",");
            builder.Append(" " + JW_Plan.TableName + "." + "uuid");
            builder.Append(",");
            builder.Append(" " + JW_Plan.TableName + "." + "plancode");
            builder.Append(",");
            builder.Append(" " + JW_Group.TableName + "." + "stationuuid");
            builder.Append(",");
            builder.Append(" " + JW_Group.TableName + "." + "stationname");
            builder.Append(",");
            builder.Append(" " + JW_Group.TableName + "." + "devicetype");
            // Unlike the union command, a comma follows here because the subquery columns come
            // after it.
            builder.Append(",");
            builder.Append("mm.maxLongitude");
            builder.Append(",");
            builder.Append("mm.maxLatitude");
            builder.Append(",");
            builder.Append("mm.maxAltitude");
            builder.Append(",");
            builder.Append("mm.scaledLongitude");
            builder.Append(",");
            builder.Append("mm.offsetLatitude");
            builder.Append("");
            builder.Append(" FROM " + JW_Links.TableName + " ");
            builder.Append(" INNER JOIN " + JW_Plan.TableName + " ");
            builder.Append(" ON " + JW_Links.TableName + ".planuuid = " + JW_Plan.TableName + ".uuid");//ID号一样的
            builder.Append(" INNER JOIN " + JW_Group.TableName + " ");
            builder.Append(" ON " + JW_Links.TableName + ".groupuuid = " + JW_Group.TableName + ".uuid");
            // A bare JOIN is an inner join in SQLite. A link is returned only if its ct has a
            // report group that matched the date and device filters.
            builder.Append(" JOIN (" + builderBase.ToString() + ") mm");
            builder.Append(" ON " + JW_Links.TableName + ".ct=mm.ct");
            // The caller's filters, groups and sorts apply to the fully joined result, after the
            // subquery.
            Sql.SqlClauseBuilder.AppendWhere(builder, aWhere, parameters);
            Sql.SqlClauseBuilder.AppendGroupBy(builder, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(builder, aSorts);
            builder.Append(";");
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = builder.ToString();
            command.Parameters.AddRange(parameters.ToArray());
            return command;
        }
    }
}
