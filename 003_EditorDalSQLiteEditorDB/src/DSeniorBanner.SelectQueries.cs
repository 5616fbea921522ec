/*
 * Builds SQLite select commands that return senior banner rows left-joined to their plan and group
 * rows. Each method writes the SQL text into a StringBuilder. It then passes the caller's where,
 * group and sort lists to the Sql helpers, which append clauses and collect parameters into one
 * shared list. Finally it wraps the text and parameters in an SQLiteCommand bound to the given
 * connection, which the caller executes. The second method first builds a report subquery grouped
 * by BannerId for a date range and joins it as tableStat.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorBanner : Basic.DBasic, ISeniorBanner
    {
        #region 查询
        /// <summary> 查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder querySql = new StringBuilder();
            // Sql.WhereSingle fills this list, and the command receives it at the end so the
            // placeholders written into the text have matching parameters.
            var pars = new List<SQLiteParameter>();
            querySql.Append("select ");
            // With no columns requested, every banner column is selected and followed by a comma.
            // The fixed plan/group columns below are appended straight after, so each
            // caller-supplied column must end with a comma.
            if (aColumns == null || aColumns.Length == 0)
            {
                querySql.Append("CHR." + JW_SeniorBanner.TableName + ".*" + ",");
            }
            else
            {
                foreach (var column in aColumns)
                {
                    // A column without a table name is written bare, so the caller can pass an
                    // expression or alias. Otherwise it is qualified with the CHR schema and
                    // table.
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        querySql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        querySql.Append("CHR." + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }
            // The last fixed column has no trailing comma, so the select list ends cleanly before
            // the from clause.
            querySql.Append("CHR." + JW_Plan.TableName + ".PlanNumber");
            querySql.Append(",");
            querySql.Append("CHR." + JW_Plan.TableName + ".CtrMkts");
            querySql.Append(",");
            querySql.Append("CHR." + JW_Plan.TableName + ".JoinFee");
            querySql.Append(",");
            querySql.Append("CHR." + JW_Group.TableName + ".IsFixBal");
            querySql.Append(",");
            querySql.Append("CHR." + JW_Group.TableName + ".GroupName");
            querySql.Append(",");
            querySql.Append("CHR." + JW_Group.TableName + ".NickName");
            querySql.Append(" ");
            querySql.Append("from CHR." + JW_SeniorBanner.TableName + " ");
            querySql.Append("left outer join CHR." + JW_Plan.TableName + " ");
            // Left outer joins keep banners that have no matching plan or group; those plan and
            // group columns come back null.
            querySql.Append("on CHR." + JW_SeniorBanner.TableName + ".BoundAcId=CHR." + JW_Plan.TableName + ".PlanId ");
            querySql.Append("left outer join CHR." + JW_Group.TableName + " ");
            // The group table is matched on its PlanId column against the banner's GroupId.
            querySql.Append("on CHR." + JW_SeniorBanner.TableName + ".GroupId=CHR." + JW_Group.TableName + ".PlanId ");

            // WhereSingle appends WHERE before Group appends GROUP BY, the clause order SQL
            // requires, so these calls cannot be reordered.
            Sql.WhereSingle(querySql, aWhere, pars);
            Sql.Group(querySql, aGroups);
            // ORDER BY is appended after GROUP BY, so both lists may yield a clause.
            Sql.Order(querySql, aSorts);
            querySql.Append(";");
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = querySql.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }

        /// <summary> 查询计数统计
        /// <para>按輪播位置--组合账户进行计数统计</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate,
            List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns
        )
        {
            var pars = new List<SQLiteParameter>();
            var sql = new StringBuilder();
            sql.Append("select ");
            {
                var sqlTableName = "CHR." + JW_SeniorBannerRpt.TableName;
                var sqlTableName1 = "CHR." + JW_SeniorBannerRpt.TableName + "_1";
                var sqlTableName2 = "CHR." + JW_SeniorBannerRpt.TableName + "_2";
                sql.Append(sqlTableName + ".*" + " ");
                sql.Append(",");
                sql.Append(sqlTableName1 + ".ClickCount");
                sql.Append(",");
                sql.Append(sqlTableName2 + ".BocaiCount");
                sql.Append(",");
                // LotteryChgCount is ClickCount times MyTools.CtrMultiples plus BocaiCount. For
                // example, with a multiplier of 3, ClickCount 10 and BocaiCount 5 it is 35. The
                // multiplier is written into the text as a literal, not as a parameter.
                sql.Append(sqlTableName + ".ClickCount*" + MyTools.CtrMultiples.ToString() + "+" + sqlTableName2 + ".BocaiCount as LotteryChgCount");
                sql.Append(",");
                // Rsb1Count is the _1 click count minus the base click count, so it is negative
                // when the base count is larger.
                sql.Append(sqlTableName1 + ".ClickCount-" + sqlTableName + ".ClickCount as Rsb1Count");
                sql.Append(",");
                // BannerId is selected again by its plain name because the outer join below
                // matches on tableStat.BannerId.
                sql.Append(JW_SeniorBannerRpt.BannerId);
                sql.Append(" ");
                sql.Append("from CHR." + JW_SeniorBannerRpt.TableName + " ");
                {
                    // This report DAL instance is used only to build the date conditions for the
                    // subquery.
                    ISeniorBannerRpt dalSeniorBannerRpt = new DSeniorBannerRpt();
                    var wheres = new List<SqlWhere>();
                    // ToShortDateString compares calendar days only, ignoring time of day, so any
                    // time on today's date counts as today.
                    if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                    {   //是查询当天日期
                        // When the start date is today, only rows stamped with
                        // JW_SeniorBanner.cDefaultDT are used, and the end date is ignored.
                        var where0 = dalSeniorBannerRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorBannerRpt.StatDate, JW_SeniorBanner.cDefaultDT);
                        wheres.Add(where0);
                    }
                    else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
                    {   //结束日期是查询当天日期。(则起始日期不可能是查询当天日期)
                        var where0 = dalSeniorBannerRpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorBannerRpt.StatDate, JW_SeniorBanner.cDefaultDT);
                        wheres.Add(where0);
                        // When the range ends today, rows up to yesterday come from the date
                        // range, and today's figures come from the cDefaultDT rows joined by OR.
                        // For example, a start of Monday and an end of Wednesday (today) gives
                        // Monday to Tuesday plus the cDefaultDT rows.
                        aEndDate = aEndDate.AddDays(-1);
                        var where1 = dalSeniorBannerRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorBannerRpt.StatDate, aStartDate, aEndDate);
                        wheres.Add(where1);
                    }
                    else
                    {   //即不是查询当天日期，也不是结束日期是查询当天日期。
                        // A range that touches neither case is filtered by StatDate between the
                        // start and end dates.
                        var where0 = dalSeniorBannerRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorBannerRpt.StatDate, aStartDate, aEndDate);
                        wheres.Add(where0);
                    }
                    //--GROUP BY---子句
                    var groups = new List<SqlGroup>();
                    // Grouping by BannerId gives the subquery one row per banner, so the outer
                    // join does not multiply banner rows.
                    var each = new SqlGroup
                    {
                        ColumnName = JW_SeniorBannerRpt.BannerId,
                        TableName = JW_SeniorBannerRpt.TableName
                    };
                    groups.Add(each);

                    // Subquery parameters are added to the shared list first, before the outer
                    // where, so all placeholders end up in one parameter collection.
                    Sql.WhereSingle(sql, wheres, pars);
                    Sql.Group(sql, groups);
                }
            }
            // The outer query repeats the column-building rules of GetSelectUnionCommand and adds
            // the four statistic columns from tableStat.
            var innerSql = new StringBuilder();
            innerSql.Append("select ");
            if (aColumns == null || aColumns.Length == 0)
            {
                innerSql.Append("CHR." + JW_SeniorBanner.TableName + ".*" + ",");
            }
            else
            {
                foreach (var column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        innerSql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        innerSql.Append("CHR." + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }
            innerSql.Append("CHR." + JW_Plan.TableName + ".PlanNumber");
            innerSql.Append(",");
            innerSql.Append("CHR." + JW_Plan.TableName + ".CtrMkts");
            innerSql.Append(",");
            innerSql.Append("CHR." + JW_Plan.TableName + ".JoinFee");
            innerSql.Append(",");
            innerSql.Append("CHR." + JW_Group.TableName + ".IsFixBal");
            innerSql.Append(",");
            innerSql.Append("CHR." + JW_Group.TableName + ".GroupName");
            innerSql.Append(",");
            innerSql.Append("CHR." + JW_Group.TableName + ".NickName");
            innerSql.Append(",");
            // The tableStat columns are null for banners with no report rows in the date range,
            // because the join is an outer join.
            innerSql.Append("tableStat.ClickCount");
            innerSql.Append(",");
            innerSql.Append("tableStat.BocaiCount");
            innerSql.Append(",");
            innerSql.Append("tableStat.LotteryChgCount");
            innerSql.Append(",");
            innerSql.Append("tableStat.Rsb1Count");
            innerSql.Append(" ");
            innerSql.Append("from CHR." + JW_SeniorBanner.TableName + " ");
            innerSql.Append("left outer join CHR." + JW_Plan.TableName + " ");
            innerSql.Append("on CHR." + JW_SeniorBanner.TableName + ".BoundAcId=CHR." + JW_Plan.TableName + ".PlanId ");
            innerSql.Append("left outer join CHR." + JW_Group.TableName + " ");
            innerSql.Append("on CHR." + JW_SeniorBanner.TableName + ".GroupId=CHR." + JW_Group.TableName + ".PlanId ");
            // The subquery text has no trailing semicolon, which lets it be embedded directly as a
            // derived table.
            innerSql.Append("left outer join (" + sql.ToString() + ") as tableStat ");
            innerSql.Append("on CHR." + JW_SeniorBanner.TableName + ".BannerId=tableStat.BannerId ");

            // The caller's where, group and sort clauses are applied to the joined result, after
            // the statistics are attached.
            Sql.WhereSingle(innerSql, aWhere, pars);
            Sql.Group(innerSql, aGroups);
            Sql.Order(innerSql, aSorts);
            innerSql.Append(";");
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = innerSql.ToString();
            command.Parameters.AddRange(pars.ToArray());
            return command;
        }
        #endregion
    }
}
