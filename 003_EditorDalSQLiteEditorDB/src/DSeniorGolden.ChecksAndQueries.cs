using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using JW_SeniorGolden = Editor.Domain.EditorDB.JW_SeniorGolden;
using JW_Plan = Editor.Domain.EditorDB.JW_Plan;
using JW_Group = Editor.Domain.EditorDB.JW_Group;
using ISeniorGolden = Editor.DalInterface.EditorDB.ISeniorGolden;
#if GOLDEN_OTHER_PRODUCT_COLUMNS
using ISeniorGoldenRpt = Editor.DalInterface.EditorDB.ISeniorGoldenRpt;
#endif
using SqlColumn = Editor.Domain.SQL.Model.SqlColumn;
using SqlWhere = Editor.Domain.SQL.Model.SqlWhere;
using SqlGroup = Editor.Domain.SQL.Model.SqlGroup;
using SqlSort = Editor.Domain.SQL.Model.SqlSort;
using DBasic = Editor.DalSQLite.Basic.DBasic;
using ESqlConnectionSign = Editor.Domain.SQL.Enum.ESqlConnectionSign;
#if GOLDEN_OTHER_PRODUCT_COLUMNS
using SQLParameter = Editor.Domain.SQL.SQLParameter;
#endif
using JW_SeniorGoldenRpt = Editor.Domain.EditorDB.JW_SeniorGoldenRpt;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高端精品总表
    /// </summary>
    public partial class DSeniorGolden : DBasic, ISeniorGolden
    {

        /// <summary>
        /// 获取 检查重复的命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUUID">大类UUID</param>
        /// <returns></returns>
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            // Returning null means no repeat check is run for this table. Callers must allow for a
            // null command.
            return null;
        }

        /// <summary>
        /// 获取冲突验证命令（大类序号）
        /// </summary>
        /// <param name="aParentUUID">大类UUID</param>
        /// <returns></returns>
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            // Returning null means no conflict check is run. Callers must allow for a null
            // command.
            return null;
        }

        // The union and full selects read another product's columns (SBMJ, SL, PlanLSPH, PlanSBMJ, GroupUnit, RptContainer ...)
        // that no part has: they stay out of the build (DSeniorGolden.Union holds this table's).
#if GOLDEN_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// Builds a select of the product table, left-joined to its plan and its group, with plan
        /// and group columns aliased. The caller must execute and dispose the command; the
        /// connection is only attached, not opened.
        /// </summary>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts
          , List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder selectStr = new StringBuilder();
            List<SQLiteParameter> listPara = new List<SQLiteParameter>();
            selectStr.Append(SQLParameter.PARASELECT);
            // With no columns given, every product column is selected. The trailing comma in
            // either branch is needed because the fixed plan and group columns always follow.
            if (aColumns == null || aColumns.Length == 0)
            {
                selectStr.Append("[" + JW_SeniorGolden.TableName + "].*,");
            }
            else
            {
                foreach (SqlColumn sqlColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(sqlColumn.TableName))
                    {
                        // A column without a table name is appended as given, with no brackets, so
                        // it may carry its own expression or alias.
                        selectStr.Append(sqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        selectStr.Append("[" + sqlColumn.TableName + "]." + sqlColumn.ColumnName + ",");
                    }
                }
            }

            selectStr.Append("[" + JW_Plan.TableName + "].[" + JW_Plan.SBMJ + "]as PlanSBMJ");
            selectStr.Append(",");
            selectStr.Append("[" + JW_Plan.TableName + "].[" + JW_Plan.SBRQ + "]as PlanSBRQ");
            selectStr.Append(",");
            selectStr.Append("[" + JW_Plan.TableName + "].[" + JW_Plan.LSPH + "]as PlanLSPH");
            selectStr.Append(",");
            selectStr.Append("[" + JW_Group.TableName + "].[" + JW_Group.Name + "]as GroupName ");
            selectStr.Append(",");
            selectStr.Append("[" + JW_Group.TableName + "].[" + JW_Group.Code + "]as GroupCode");
            selectStr.Append(",");
            selectStr.Append("[" + JW_Group.TableName + "].[" + JW_Group.Unit + "]as GroupUnit");
            selectStr.Append(SQLParameter.PARASPACE);
            // 从
            selectStr.Append(SQLParameter.PARAFROM + " [" + JW_SeniorGolden.TableName + "] ");
            // 第一次连接
            selectStr.Append(" left join " + "[" + JW_Plan.TableName + "] ");
            // Left joins keep products whose PlanUUID or GroupUUID has no match; the plan and
            // group fields are then NULL.
            selectStr.Append(" on [" + JW_SeniorGolden.TableName + "].[PlanUUID] = [" + JW_Plan.TableName + "].[UUID]");
            // 第二次连接
            selectStr.Append(" left join " + "[" + JW_Group.TableName + "] ");
            selectStr.Append(" on [" + JW_SeniorGolden.TableName + "].[GroupUUID] = [" + JW_Group.TableName + "].[UUID]");

            DaoHelper.GetWhereSQL(selectStr, aWhere, listPara);
            // Group by is appended before sort, so a query using both sort and group gets GROUP BY
            // ahead of ORDER BY, as SQLite requires.
            DaoHelper.GetGroupSQL(selectStr, aGroups);
            DaoHelper.GetSortSQL(selectStr, aSorts);

            // 结束SQL
            selectStr.Append(SQLParameter.PARAEND);

            DbCommand result = new SQLiteCommand();
            result.Connection = aConn;
            result.CommandText = selectStr.ToString();
            result.Parameters.AddRange(listPara.ToArray());
            return result;
        }
        /// <summary>
        /// Builds a select like GetSelectUnionCommand's and also inner-joins a per-COMPCS summary
        /// of the report table, named RptSum, for the given date range. RptSum's columns are
        /// exposed with Rpt prefixes.
        /// </summary>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate
          , List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            List<SQLiteParameter> listPara = new List<SQLiteParameter>();
            StringBuilder sbFullSQL = new StringBuilder();
            sbFullSQL.Append(SQLParameter.PARASELECT);

            string tableNameAll = "sum([" + JW_SeniorGoldenRpt.TableName + "].SL)";
            string tableNameMin = "sum([" + JW_SeniorGoldenRpt.TableName + "].SBMJ)";
            string tableNameJoin = "sum([" + JW_SeniorGoldenRpt.TableName + "].DefaultContainer)";

            sbFullSQL.Append(tableNameAll + " as SL");
            sbFullSQL.Append(",");
            sbFullSQL.Append(tableNameMin + " as SBMJ");
            sbFullSQL.Append(",");
            sbFullSQL.Append(tableNameJoin + " as DefaultContainer");
            sbFullSQL.Append(",");
            // CtrSL is the quantity sum scaled by CtrMultiples and divided by the DefaultContainer
            // sum, per COMPCS group. Example: SL sum 40, multiple 10, container sum 8 gives 50. A
            // zero container sum makes this division yield NULL in SQLite rather than an error.
            sbFullSQL.Append(tableNameAll + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " / " + tableNameJoin + " as CtrSL");
            sbFullSQL.Append(",");
            // AvgSBMJ is the SBMJ sum divided by the SL sum. If both sums are integers, SQLite
            // divides them as integers, so 7 / 2 gives 3.
            sbFullSQL.Append(tableNameMin + " / " + tableNameAll + " as AvgSBMJ");
            sbFullSQL.Append(",");
            sbFullSQL.Append(JW_SeniorGoldenRpt.COMPCS);
            sbFullSQL.Append(SQLParameter.PARASPACE);
            sbFullSQL.Append(SQLParameter.PARAFROM + " [" + JW_SeniorGoldenRpt.TableName + "] ");
            // 基础查询
            ISeniorGoldenRpt iSeniorGoldenRpt = new DSeniorGoldenRpt();
            // 条件
            List<SqlWhere> listWhereComPCS = new List<SqlWhere>();
            // The start date is compared with today by short date string, so time of day is
            // ignored; the string form follows the current culture, and both sides use it.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // 进行当天统计：开始日期即为今天
                SqlWhere sqlWhere = iSeniorGoldenRpt.GetWhereEqual(ESqlConnectionSign.NOTHING
                  , JW_SeniorGoldenRpt.SBRQ, SQLParameter.PARA0);
                listWhereComPCS.Add(sqlWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // 结束日期为今天，统计范围：之前一天，到日期前一月
                SqlWhere sqlWhere = iSeniorGoldenRpt.GetWhereEqual(ESqlConnectionSign.NOTHING
                  , JW_SeniorGoldenRpt.SBRQ, SQLParameter.PARA0);
                // This equality condition is added with NOTHING as its connector, and the BETWEEN
                // condition that follows is joined with AND. The equality is bound to PARA0, not
                // to a date.
                listWhereComPCS.Add(sqlWhere);
                // 结束日期为今天，统计范围：之前一天，到日期前一月
                aEndDate = aEndDate.AddDays(-1);
                // SBRQ between  @startSBRQ and @endSBRQ
                SqlWhere sqlWhereB = iSeniorGoldenRpt.GetWhereBetweenAnd(ESqlConnectionSign.And
                  , JW_SeniorGoldenRpt.SBRQ, aStartDate, aEndDate);
                listWhereComPCS.Add(sqlWhereB);
            }
            else
            {
                // With no today in the range, a single BETWEEN on SBRQ covers start to end
                // inclusive.
                SqlWhere sqlWhereB = iSeniorGoldenRpt.GetWhereBetweenAnd(ESqlConnectionSign.NOTHING
                  , JW_SeniorGoldenRpt.SBRQ, aStartDate, aEndDate);
                listWhereComPCS.Add(sqlWhereB);
            }

            // 按合并产品代码分组
            List<SqlGroup> listGroup = new List<SqlGroup>();
            SqlGroup sqlGroup = new SqlGroup();
            sqlGroup.ColumnName = JW_SeniorGoldenRpt.COMPCS;
            sqlGroup.TableName = JW_SeniorGoldenRpt.TableName;
            listGroup.Add(sqlGroup);

            // The where conditions of the summary subquery go into the same parameter list as the
            // outer query. They are added first, so their parameters come before those of aWhere.
            DaoHelper.GetWhereSQL(sbFullSQL, listWhereComPCS, listPara);
            DaoHelper.GetGroupSQL(sbFullSQL, listGroup);

            // 右侧查询
            StringBuilder sbSelectStr = new StringBuilder();
            sbSelectStr.Append(SQLParameter.PARASELECT);
            if (aColumns == null || aColumns.Length == 0)
            {
                sbSelectStr.Append("[" + JW_SeniorGolden.TableName + "].*,");
            }
            else
            {
                foreach (SqlColumn sqlColumn in aColumns)
                {
                    if (string.IsNullOrEmpty(sqlColumn.TableName))
                    {
                        sbSelectStr.Append(sqlColumn.ColumnName + ",");
                    }
                    else
                    {
                        sbSelectStr.Append("[" + sqlColumn.TableName + "]." + sqlColumn.ColumnName + ",");
                    }
                }
            }

            sbSelectStr.Append("[" + JW_Plan.TableName + "].[" + JW_Plan.SBMJ + "]as PlanSBMJ");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[" + JW_Plan.TableName + "].[" + JW_Plan.SBRQ + "]as PlanSBRQ");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[" + JW_Plan.TableName + "].[" + JW_Plan.LSPH + "]as PlanLSPH");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[" + JW_Group.TableName + "].[" + JW_Group.Name + "]as GroupName ");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[" + JW_Group.TableName + "].[" + JW_Group.Code + "]as GroupCode");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[" + JW_Group.TableName + "].[" + JW_Group.Unit + "]as GroupUnit");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[RptSum].[SL] as RptSL");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[RptSum].[SBMJ] as RptSBMJ");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[RptSum].[DefaultContainer] as RptContainer");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[RptSum].[CtrSL] as RptCtrSL");
            sbSelectStr.Append(",");
            sbSelectStr.Append("[RptSum].[AvgSBMJ] as RptAvgSBMJ");
            sbSelectStr.Append(SQLParameter.PARASPACE);
            // 从
            sbSelectStr.Append(SQLParameter.PARAFROM + " [" + JW_SeniorGolden.TableName + "] ");
            // 第一次连接
            sbSelectStr.Append(" left join " + "[" + JW_Plan.TableName + "] ");
            sbSelectStr.Append(" on [" + JW_SeniorGolden.TableName + "].[PlanUUID] = [" + JW_Plan.TableName + "].[UUID]");
            // 第二次连接
            sbSelectStr.Append(" left join " + "[" + JW_Group.TableName + "] ");
            sbSelectStr.Append(" on [" + JW_SeniorGolden.TableName + "].[GroupUUID] = [" + JW_Group.TableName + "].[UUID]");
            // 将两次查询连接
            sbSelectStr.Append(SQLParameter.PARAINNERJOIN + "(" + sbFullSQL.ToString() + ")" + " as RptSum");
            sbSelectStr.Append(" on [" + JW_SeniorGolden.TableName + "].[" + JW_SeniorGoldenRpt.COMPCS + "] = [RptSum].[" + JW_SeniorGoldenRpt.COMPCS + "]");

            // The caller's conditions apply to the outer query only, not to the summary subquery.
            DaoHelper.GetWhereSQL(sbSelectStr, aWhere, listPara);
            DaoHelper.GetGroupSQL(sbSelectStr, aGroups);
            DaoHelper.GetSortSQL(sbSelectStr, aSorts);

            // 结束SQL
            sbSelectStr.Append(SQLParameter.PARAEND);

            DbCommand result = new SQLiteCommand();
            result.Connection = aConn;
            result.CommandText = sbSelectStr.ToString();
            result.Parameters.AddRange(listPara.ToArray());
            return result;
        }
#endif

    }
}
