/*
 * Builds unexecuted SQLite SELECT commands for the senior booth table, each bound to the given
 * connection. GetSelectUnionCommand selects booth columns plus fixed plan and group columns
 * through two left joins, then splices in the caller's where, group and sort conditions with their
 * parameters. GetSelectFullCommand builds the same outer query, but first builds a subquery over
 * the booth report table, filtered by a date rule and grouped by Name. It left joins that subquery
 * as A1 and adds A1.Column1 to A1.Column5. Both queries add their parameters to one shared list,
 * and the subquery's parameters go in first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 车开高级标段数据源单元
    /// </summary>
    public partial class DSeniorBooth : DBasic, ISeniorBooth
    {
        #region 编辑器使用

        /// <summary>
        /// 获取Select联合命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">条件集合</param>
        /// <param name="aColumns">列集合</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder xSqlBuilder = new StringBuilder();
            List<SQLiteParameter> xParams = new List<SQLiteParameter>();
            xSqlBuilder.Append(Sql.Select);
            // With no columns given, every booth column is selected; the trailing comma is needed
            // because the fixed plan and group columns always follow.
            if (aColumns == null || aColumns.Length == 0)
            {
                xSqlBuilder.Append(" " + JW_SeniorBooth.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn xColumn in aColumns)
                {
                    // A column with an empty table name is written without a table prefix, exactly
                    // as given.
                    if (string.IsNullOrEmpty(xColumn.TableName))
                    {
                        xSqlBuilder.Append(xColumn.ColumnName + ",");
                    }
                    else
                    {
                        xSqlBuilder.Append(" " + xColumn.TableName + "." + xColumn.ColumnName + ",");
                    }
                }
            }
            //查询以下表中包含工单数据的数据集合
            xSqlBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.Name + " as 名称,");
            xSqlBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.JDName + " as 机段名称,");
            xSqlBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.PlanTime + " as 计划时间,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.HCName + " as 调车组名称,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.Name + " as 股道名称,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.ArrivalTime + " as 股道到达时间,");
            // The last fixed column has no trailing comma, so the select list ends cleanly before
            // FROM.
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.OperateTime + " as 股道操作时间 ");
            xSqlBuilder.Append(" FROM " + JW_SeniorBooth.TableName);
            // LEFT JOIN keeps booth rows that have no matching plan or group row; the joined
            // columns come back null for those rows.
            xSqlBuilder.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorBooth.TableName + "." + JW_SeniorBooth.PlanID + " = " + JW_Plan.TableName + "." + JW_Plan.ID + " ");
            xSqlBuilder.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorBooth.TableName + "." + JW_SeniorBooth.GroupID + " = " + JW_Group.TableName + "." + JW_Group.ID + " ");
            // Where, group and sort clauses are spliced in this order. Any parameters from aWhere
            // end up in xParams for the command.
            MyTools.SplicingSqlWhere(xSqlBuilder, aWhere, xParams);
            MyTools.SplicingSqlGroup(xSqlBuilder, aGroups);
            MyTools.SplicingSqlSort(xSqlBuilder, aSorts);
            // Sql.ValueEnd is appended after the sort clause, so it ends the statement.
            xSqlBuilder.Append(Sql.ValueEnd);
            DbCommand xCommand = new SQLiteCommand();
            xCommand.Connection = aConn;
            xCommand.CommandText = xSqlBuilder.ToString();
            // Every parameter collected from aWhere is attached here; the command text refers to
            // them, so the two must stay in step.
            xCommand.Parameters.AddRange(xParams.ToArray());
            return xCommand;
        }

        /// <summary>
        /// 获取Select联合命令
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWhere">条件集合</param>
        /// <param name="aColumns">列集合</param>
        /// <returns>命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> xParams = new List<SQLiteParameter>();
            StringBuilder xSqlRptBuilder = new StringBuilder();
            xSqlRptBuilder.Append(Sql.Select);
            // The report table is referenced in three forms, as its plain name and with the
            // Sql.TableA and Sql.TableB suffixes, and these are reused in the subquery's select
            // list.
            string xTableRpt = " " + JW_SeniorBoothRpt.TableName + " ";
            string xTableRptA = " " + JW_SeniorBoothRpt.TableName + Sql.TableA + " ";
            string xTableRptB = " " + JW_SeniorBoothRpt.TableName + Sql.TableB + " ";
            // The subquery lists five comma-separated expressions and then Name; the outer query
            // reads A1.Column1 to A1.Column5 and joins on A1's Name column.
            xSqlRptBuilder.Append(xTableRpt + Sql.ValueAll);
            xSqlRptBuilder.Append(",");
            xSqlRptBuilder.Append(xTableRptA + Sql.InnerJoin);
            xSqlRptBuilder.Append(",");
            xSqlRptBuilder.Append(xTableRptB + Sql.OnEqValue);
            xSqlRptBuilder.Append(",");
            // This compares Passed with Pro.Common.MyTools.CtrMultiples, which is a different
            // MyTools from the one used for splicing.
            xSqlRptBuilder.Append(xTableRpt + Sql.SplitPoint + JW_SeniorBoothRpt.Passed + Sql.Equal + Pro.Common.MyTools.CtrMultiples.ToString() + Sql.And + xTableRptB + Sql.SplitPoint + JW_SeniorBoothRpt.Name);
            xSqlRptBuilder.Append(",");
            xSqlRptBuilder.Append(xTableRptA + Sql.SplitPoint + JW_SeniorBoothRpt.Passed + Sql.LowerThan + xTableRpt + Sql.SplitPoint + JW_SeniorBoothRpt.Passed);
            xSqlRptBuilder.Append(",");
            xSqlRptBuilder.Append(JW_SeniorBoothRpt.Name);
            xSqlRptBuilder.Append(" ");
            xSqlRptBuilder.Append(" FROM " + JW_SeniorBoothRpt.TableName + " ");
            // The report data source is used only to build the where conditions for the subquery.
            ISeniorBoothRpt xDSource = new DSeniorBoothRpt();
            List<SqlWhere> xListRpt = new List<SqlWhere>();
            // Dates are compared to today as short date strings, which ignores the time of day;
            // both sides use the same culture format.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the start date is today, only rows whose Passed equals the unfinished type
                // are kept, and the end date is not used.
                SqlWhere xWhere = xDSource.GetWhereEqual(
                    ESqlConnectionSign.And,
                    JW_SeniorBoothRpt.TableNameAlias + Sql.SplitPoint + JW_SeniorBoothRpt.Passed,
                    CTrainDayPlan.UnFinishedCsType);
                xListRpt.Add(xWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the end date is today, unfinished rows are kept and a date range is added
                // as well. For example, a range from three days ago to today becomes the
                // unfinished filter plus three days ago through yesterday.
                SqlWhere xWhere = xDSource.GetWhereEqual(
                    ESqlConnectionSign.And,
                    JW_SeniorBoothRpt.TableNameAlias + Sql.SplitPoint + JW_SeniorBoothRpt.Passed,
                    CTrainDayPlan.UnFinishedCsType);
                xListRpt.Add(xWhere);
                // AddDays keeps the time of day, and reassigning the parameter changes only this
                // method's copy, because DateTime is a value type.
                aEndDate = aEndDate.AddDays(-1);
                // Unlike the other conditions, this one is built with
                // ESqlConnectionSign.NoSetValue.
                SqlWhere xWhereFromDate = xDSource.GetWhereBetweenAnd(
                    ESqlConnectionSign.NoSetValue,
                    JW_SeniorBoothRpt.TableNameAlias + Sql.SplitPoint + JW_SeniorBoothRpt.Passed,
                    aStartDate,
                    aEndDate);
                xListRpt.Add(xWhereFromDate);
            }
            else
            {
                // When neither date is today, the whole range from start to end filters Passed,
                // with no unfinished condition.
                SqlWhere xWhereFromDate = xDSource.GetWhereBetweenAnd(
                    ESqlConnectionSign.And,
                    JW_SeniorBoothRpt.TableNameAlias + Sql.SplitPoint + JW_SeniorBoothRpt.Passed,
                    aStartDate,
                    aEndDate);
                xListRpt.Add(xWhereFromDate);
            }
            // Grouping by Name gives at most one subquery row per name, so each booth row matches
            // no more than one A1 row in the outer left join.
            List<SqlGroup> xListGroupRpt = new List<SqlGroup>();
            SqlGroup xGroupRpt = new SqlGroup();
            xGroupRpt.ColumnName = JW_SeniorBoothRpt.Name;
            xGroupRpt.TableName = JW_SeniorBoothRpt.TableName;
            xListGroupRpt.Add(xGroupRpt);
            // The subquery's where parameters go into xParams before the outer conditions add
            // theirs, and the subquery gets no sort.
            MyTools.SplicingSqlWhere(xSqlRptBuilder, xListRpt, xParams);
            MyTools.SplicingSqlGroup(xSqlRptBuilder, xListGroupRpt);
            StringBuilder xSqlBuilder = new StringBuilder();
            xSqlBuilder.Append(Sql.Select);
            if (aColumns == null || aColumns.Length == 0)
            {
                xSqlBuilder.Append(" " + JW_SeniorBooth.TableName + ".*,");
            }
            else
            {
                foreach (SqlColumn xColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(xColumn.TableName))
                    {
                        xSqlBuilder.Append(xColumn.ColumnName + ",");
                    }
                    else
                    {
                        xSqlBuilder.Append(" " + xColumn.TableName + "." + xColumn.ColumnName + ",");
                    }
                }
            }
            //查询以下表中包含工单数据的数据集合
            xSqlBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.Name + " as 名称,");
            xSqlBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.JDName + " as 机段名称,");
            xSqlBuilder.Append(" " + JW_Plan.TableName + "." + JW_Plan.PlanTime + " as 计划时间,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.HCName + " as 调车组名称,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.Name + " as 股道名称,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.ArrivalTime + " as 股道到达时间,");
            xSqlBuilder.Append(" " + JW_Group.TableName + "." + JW_Group.OperateTime + " as 股道操作时间 ");
            // The comma is added separately because the last fixed column above ends without one.
            xSqlBuilder.Append(",");
            xSqlBuilder.Append(" A1.Column1");
            xSqlBuilder.Append(",");
            xSqlBuilder.Append(" A1.Column2");
            xSqlBuilder.Append(",");
            xSqlBuilder.Append(" A1.Column3");
            xSqlBuilder.Append(",");
            xSqlBuilder.Append(" A1.Column4");
            xSqlBuilder.Append(",");
            xSqlBuilder.Append(" A1.Column5");
            xSqlBuilder.Append(" ");
            xSqlBuilder.Append(" FROM " + JW_SeniorBooth.TableName);
            xSqlBuilder.Append(" LEFT JOIN " + JW_Plan.TableName + " ON " + JW_SeniorBooth.TableName + "." + JW_SeniorBooth.PlanID + " = " + JW_Plan.TableName + "." + JW_Plan.ID + " ");
            xSqlBuilder.Append(" LEFT JOIN " + JW_Group.TableName + " ON " + JW_SeniorBooth.TableName + "." + JW_SeniorBooth.GroupID + " = " + JW_Group.TableName + "." + JW_Group.ID + " ");
            // The subquery is embedded as text, so its parameter placeholders are resolved through
            // the single parameter list of the outer command.
            xSqlBuilder.Append(" LEFT JOIN (" + xSqlRptBuilder.ToString() + ") A1 ");
            // The booth table's join column is named with the report table's Name constant.
            xSqlBuilder.Append(" ON " + JW_SeniorBooth.TableName + "." + JW_SeniorBoothRpt.Name + " = A1." + JW_SeniorBoothRpt.Name + " ");
            MyTools.SplicingSqlWhere(xSqlBuilder, aWhere, xParams);
            MyTools.SplicingSqlGroup(xSqlBuilder, aGroups);
            MyTools.SplicingSqlSort(xSqlBuilder, aSorts);
            xSqlBuilder.Append(Sql.ValueEnd);
            DbCommand xCommand = new SQLiteCommand();
            xCommand.Connection = aConn;
            xCommand.CommandText = xSqlBuilder.ToString();
            // This one command carries the parameters of both the subquery and the outer where.
            xCommand.Parameters.AddRange(xParams.ToArray());
            return xCommand;
        }
        #endregion
    }
}
