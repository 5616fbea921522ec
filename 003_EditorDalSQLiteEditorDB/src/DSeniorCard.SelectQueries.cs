/*
 * Builds SQLite select commands that return senior card records joined with their plan and group
 * rows. GetSelectUnionCommand returns card columns plus the plan's name, PYM, CYM and price and
 * the group's name, PYM and CYM. GetSelectFullCommand returns the same columns and left-joins a
 * per-group summary of report rows filtered by a date range. Both methods build the text in a
 * StringBuilder and let TransToolsSql append the caller's where, group and sort clauses and
 * collect their parameters into one list. They return an unopened SQLiteCommand bound to the given
 * connection, leaving execution and disposal to the caller.
 */
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data.SQLite;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>老ID证数据访问层</summary>
    public partial class DSeniorCard : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ISeniorCard
    {
        /// <summary>获取根据参数查询的游标命令</summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">where语句集合</param>
        /// <param name="aSorts">排序语句集合</param>
        /// <param name="aGroups">分组语句集合</param>
        /// <param name="aColumns">要查询的列集合</param>
        /// <returns>查询命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            //语句
            StringBuilder zSqlCmd = new StringBuilder();

            //参数
            List<SQLiteParameter> zParas = new List<SQLiteParameter>();


            // Every entry in the select list ends with a comma, so the fixed plan and group
            // columns added afterwards always follow a separator, whether or not custom columns
            // were given.
            zSqlCmd.Append("select ");

            // When no columns are requested, all card columns are returned through the table's
            // star selector.
            if (aColumns == null || aColumns.Length == 0)
            {
                zSqlCmd.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".*, ");
            }
            else
            {
                foreach (SqlColumn zColumn in aColumns)
                {
                    // A column without a table name is written bare, so a caller can pass an
                    // expression or alias; otherwise it is qualified with the jw_SeniorCard prefix
                    // and its table.
                    if (string.IsNullOrEmpty(zColumn.TableName))
                    {
                        zSqlCmd.Append(zColumn.ColumnName + ",");
                    }
                    else
                    {
                        zSqlCmd.Append("jw_SeniorCard." + zColumn.TableName + "." + zColumn.ColumnName + ",");
                    }
                }
            }

            // Plan and group columns get aliases so that their NAME, PYM and CYM fields do not
            // collide with each other or with card columns.
            zSqlCmd.Append("jw_SeniorCard." + JW_Plan.TableName + ".NAME AS planName, ");

            zSqlCmd.Append("jw_SeniorCard." + JW_Plan.TableName + ".PYM AS planPYM, ");

            zSqlCmd.Append("jw_SeniorCard." + JW_Plan.TableName + ".CYM AS planCYM, ");

            zSqlCmd.Append("jw_SeniorCard." + JW_Plan.TableName + ".PRICE1 AS planPrice, ");



            zSqlCmd.Append("jw_SeniorCard." + JW_Group.TableName + ".NAME AS groupName, ");

            zSqlCmd.Append("jw_SeniorCard." + JW_Group.TableName + ".PYM AS groupPYM, ");

            // No trailing comma here because this is the last column before FROM.
            zSqlCmd.Append("jw_SeniorCard." + JW_Group.TableName + ".CYM AS groupCYM ");


            zSqlCmd.Append("FROM ");

            zSqlCmd.Append(JW_SeniorCard.TableName + " INNER JOIN ");

            zSqlCmd.Append(JW_Plan.TableName + " ON  ");

            // Inner joins drop any card whose PLANID or GROUPID has no matching plan or group row.
            zSqlCmd.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".PLANID = " + JW_Plan.TableName + ".ID INNER JOIN ");

            zSqlCmd.Append(JW_Group.TableName + " ON ");

            zSqlCmd.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".GROUPID = " + JW_Group.TableName + ".ID ");




            //生成查询条件语句
            TransToolsSql.GetWhereSql(zSqlCmd, aWhere, zParas);

            //生成分组条件
            TransToolsSql.GetGroupSql(zSqlCmd, aGroups);

            //生成排序语句
            TransToolsSql.GetSortSql(zSqlCmd, aSorts);

            // The where, group and sort clauses are appended in that order, before this
            // terminator, so that the statement is valid SQL.
            zSqlCmd.Append(";");

            //获得命令
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = zSqlCmd.ToString();
            // The parameters gathered by GetWhereSql are attached here, and the command text
            // refers to them, so the text and the list must come from the same build.
            command.Parameters.AddRange(zParas.ToArray());

            return command;
        }

        /// <summary>获取根据参数查询的游标命令</summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aStartDate">开始日期</param>
        /// <param name="aEndDate">结束日期</param>
        /// <param name="aWhere">where语句集合</param>
        /// <param name="aSorts">排序语句集合</param>
        /// <param name="aGroups">分组语句集合</param>
        /// <param name="aColumns">要查询的列集合</param>
        /// <returns>查询命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            //参数
            List<SQLiteParameter> zParas = new List<SQLiteParameter>();

            //报表统计子查询
            StringBuilder zSqlSenior = new StringBuilder();
            // The subquery sums report counts per group. For example, if JZCNT totals 10, CTRCNT
            // totals 25, CZKCNT totals 12 and the multiple is 3, then surplusCount is 10*3-25=5
            // and diffCount is 12-10=2.
            zSqlSenior.Append("select ");
            string zSqlCteTotalJZ = "SUM(" + JW_SeniorCardRpt.TableName + ".JZCNT)";
            string zSqlCteTotalCZK = "SUM(" + JW_SeniorCardRpt.TableName + ".CZKCNT)";
            string zSqlCteSum = "SUM(" + JW_SeniorCardRpt.TableName + ".CTRCNT)";
            zSqlSenior.Append(zSqlCteTotalJZ + " AS jzCount");
            zSqlSenior.Append(",");
            zSqlSenior.Append(zSqlCteTotalCZK + " AS czkCount");
            zSqlSenior.Append(",");
            // The outer query reads this alias as rpt.conut, so both spellings must change
            // together.
            zSqlSenior.Append(zSqlCteSum + " AS conut");
            zSqlSenior.Append(",");
            // CtrMultiples is written into the SQL as literal text, not as a parameter.
            zSqlSenior.Append(zSqlCteTotalJZ + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " - " + zSqlCteSum + " AS surplusCount");
            zSqlSenior.Append(",");
            zSqlSenior.Append(zSqlCteTotalCZK + " - " + zSqlCteTotalJZ + " AS diffCount");
            zSqlSenior.Append(",");
            // GROUPID is selected so that the outer query can join the summary on rpt.GROUPID.
            zSqlSenior.Append(JW_SeniorCardRpt.COLUMN_GROUPID);
            zSqlSenior.Append(" FROM ");
            zSqlSenior.Append("jw_SeniorCard." + JW_SeniorCardRpt.TableName + " ");

            // The report data access object is used only to build SqlWhere objects for the date
            // filter.
            ISeniorCardRpt rpt = new DSeniorCardRpt();
            List<SqlWhere> psql = new List<SqlWhere>();
            List<SqlGroup> groups;
            SqlGroup sqlGroup;
            StringBuilder zSqlCmdAll;
            // The dates are compared as short date strings, so only the calendar day in the
            // current culture matters. When the start is today, the filter is only the equality
            // with datetime('now'), and aEndDate is ignored.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere zWhereEqual = rpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorCardRpt.COLUMN_REPORTTIME, "datetime('now')");
                psql.Add(zWhereEqual);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When the range ends today, the equality matches today's rows and a between range
                // that stops one day earlier matches the earlier days. OR joins the two
                // conditions.
                SqlWhere zWhereEqual = rpt.GetWhereEqual(ESqlConnectionSign.And, JW_SeniorCardRpt.COLUMN_REPORTTIME, "datetime('now')");
                psql.Add(zWhereEqual);
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere zWhere = rpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_SeniorCardRpt.COLUMN_REPORTTIME, aStartDate, aEndDate);
                psql.Add(zWhere);
            }
            else
            {
                //查询参数
                SqlWhere zWhere = rpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorCardRpt.COLUMN_REPORTTIME, aStartDate, aEndDate);
                // When neither date is today, the filter is a plain between range over REPORTTIME.
                psql.Add(zWhere);
            }

            // Grouping by GROUPID gives one summary row per group, which the outer query attaches
            // to each card in that group.
            groups = new List<SqlGroup>();
            sqlGroup = new SqlGroup();
            sqlGroup.ColumnName = JW_SeniorCardRpt.COLUMN_GROUPID;
            sqlGroup.TableName = JW_SeniorCardRpt.TableName;
            groups.Add(sqlGroup);

            //生成查询条件语句
            TransToolsSql.GetWhereSql(zSqlSenior, psql, zParas);
            //生成分组条件
            TransToolsSql.GetGroupSql(zSqlSenior, groups);

            // The outer query repeats the column list and joins of GetSelectUnionCommand and adds
            // the summary columns.
            zSqlCmdAll = new StringBuilder();
            zSqlCmdAll.Append("select ");

            if (aColumns == null || aColumns.Length == 0)
            {
                zSqlCmdAll.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".*, ");
            }
            else
            {
                foreach (SqlColumn zColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(zColumn.TableName))
                    {
                        zSqlCmdAll.Append(zColumn.ColumnName + ",");
                    }
                    else
                    {
                        zSqlCmdAll.Append("jw_SeniorCard." + zColumn.TableName + "." + zColumn.ColumnName + ",");
                    }
                }
            }

            zSqlCmdAll.Append("jw_SeniorCard." + JW_Plan.TableName + ".NAME AS planName, ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_Plan.TableName + ".PYM AS planPYM, ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_Plan.TableName + ".CYM AS planCYM, ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_Plan.TableName + ".PRICE1 AS planPrice, ");


            zSqlCmdAll.Append("jw_SeniorCard." + JW_Group.TableName + ".NAME AS groupName, ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_Group.TableName + ".PYM AS groupPYM, ");

            // Unlike GetSelectUnionCommand, a comma follows here because the summary columns come
            // next.
            zSqlCmdAll.Append("jw_SeniorCard." + JW_Group.TableName + ".CYM AS groupCYM, ");

            zSqlCmdAll.Append("rpt.jzCount");
            zSqlCmdAll.Append(",");
            zSqlCmdAll.Append("rpt.czkCount");
            zSqlCmdAll.Append(",");
            zSqlCmdAll.Append("rpt.conut");
            zSqlCmdAll.Append(",");
            zSqlCmdAll.Append("rpt.surplusCount");
            zSqlCmdAll.Append(",");
            zSqlCmdAll.Append("rpt.diffCount ");

            zSqlCmdAll.Append("FROM ");

            zSqlCmdAll.Append(JW_SeniorCard.TableName + " INNER JOIN ");

            zSqlCmdAll.Append(JW_Plan.TableName + " ON  ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".PLANID = " + JW_Plan.TableName + ".ID INNER JOIN ");

            zSqlCmdAll.Append(JW_Group.TableName + " ON ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".GROUPID = " + JW_Group.TableName + ".ID ");

            // A left join keeps cards whose group has no report rows in the range; for those cards
            // the summary columns come back null.
            zSqlCmdAll.Append("LEFT JOIN (" + zSqlSenior.ToString() + ") rpt ON ");

            zSqlCmdAll.Append("jw_SeniorCard." + JW_SeniorCard.TableName + ".GROUPID = rpt.GROUPID ");

            //生成查询条件语句
            TransToolsSql.GetWhereSql(zSqlCmdAll, aWhere, zParas);

            //生成分组条件
            TransToolsSql.GetGroupSql(zSqlCmdAll, aGroups);

            //生成排序语句
            TransToolsSql.GetSortSql(zSqlCmdAll, aSorts);

            zSqlCmdAll.Append(";");

            //获得命令
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = zSqlCmdAll.ToString();
            // Parameters from the subquery's date filter were added to zParas first and those from
            // aWhere after them, so one list binds both parts of the statement.
            command.Parameters.AddRange(zParas.ToArray());

            return command;
        }
    }
}
