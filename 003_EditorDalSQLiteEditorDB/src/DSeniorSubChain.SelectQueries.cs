/*
 * Builds SQLite select commands over the senior sub chain table, joined to the plan and group
 * tables, without running them. GetSelectUnionCommand writes one SELECT: the caller's columns (or
 * every sub-chain column), fixed plan and group columns, and two LEFT JOINs, then appends the
 * caller's where, group and sort clauses through the inherited helpers. GetSelectFullCommand first
 * builds an aggregate query over the report table, grouped by plan date and filtered by a date
 * range that is treated differently when the start or end is today. It then embeds that query as
 * derived table t inside the same joined SELECT. In both methods one parameter list collects every
 * parameter, so the parameters of the subquery and of the outer query end up on the same command.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 连花次组数量
    /// </summary>
    public partial class DSeniorSubChain : DBasic, ISeniorSubChain
    {

        /// <summary>
        /// 生成sql查询SQLite
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder sSql = new StringBuilder();
            // Filled by GetConditionsSQLByWhere and attached to the command only at the end, so
            // every where helper call must happen before the command is built.
            var sParameters = new List<SQLiteParameter>();

            #region 第一段查询

            #region 数据列  计划表列+分组表列
            sSql.Append(Environment.NewLine);
            sSql.Append("SELECT");
            sSql.Append(Environment.NewLine);
            // With no columns given, every sub-chain column is selected. Each column entry ends
            // with a comma because the fixed plan and group columns always follow.
            if (aColumns == null || (aColumns != null && aColumns.Length == 0))
            {
                sSql.Append(Environment.NewLine + "    " + JW_SeniorSubChain.TableName + ".* " + ",");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        // A column without a table name is written unqualified and without the
                        // indent; SQLite resolves it across all three joined tables.
                        sSql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sSql.Append(Environment.NewLine + "    " + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }

            // The fixed columns are aliased with their own names so readers can find them without
            // a table prefix. The last one, group ID, takes no trailing comma because the FROM
            // clause follows.
            sSql.Append(Environment.NewLine + "    " + JW_Plan.TableName + "." + JW_Plan.PlanDate + " AS " + JW_Plan.PlanDate);
            sSql.Append(",");

            sSql.Append(Environment.NewLine + "    " + JW_Plan.TableName + "." + JW_Plan.Chanel + " AS " + JW_Plan.Chanel);
            sSql.Append(",");

            sSql.Append(Environment.NewLine + "    " + JW_Plan.TableName + "." + JW_Plan.Category1 + " AS " + JW_Plan.Category1);
            sSql.Append(",");

            sSql.Append(Environment.NewLine + "    " + JW_Group.TableName + "." + JW_Group.Louceng + " AS " + JW_Group.Louceng);
            sSql.Append(",");
            sSql.Append(Environment.NewLine + "    " + JW_Group.TableName + "." + JW_Group.Yinlt + " AS " + JW_Group.Yinlt);
            sSql.Append(",");
            sSql.Append(Environment.NewLine + "    " + JW_Group.TableName + "." + JW_Group.ID + " AS " + JW_Group.ID);

            #endregion 数据列

            sSql.Append(Environment.NewLine);
            sSql.Append(" FROM " + JW_SeniorSubChain.TableName);
            #region 表Plan
            // LEFT JOIN keeps sub-chain rows that have no matching plan or group; their plan and
            // group columns come back null.
            sSql.Append(Environment.NewLine + "      LEFT JOIN " + JW_Plan.TableName);
            sSql.Append(" ON ");
            sSql.Append(JW_SeniorSubChain.TableName + "." + JW_SeniorSubChain.PlanCode + " = " + JW_Plan.TableName + "." + JW_Plan.ID);
            #endregion

            #region 表Group
            sSql.Append(Environment.NewLine + "      LEFT JOIN " + JW_Group.TableName);
            sSql.Append(" ON ");
            sSql.Append(JW_SeniorSubChain.TableName + "." + JW_SeniorSubChain.GroupCode + " = " + JW_Group.TableName + "." + JW_Group.ID);
            #endregion
            #endregion

            //拼接其他语句
            this.GetConditionsSQLByWhere(sSql, aWhere, sParameters);
            // The where clause is appended just above, then groups, then sorts, which matches the
            // clause order SQL requires.
            this.GetConditionsSQLByGroups(sSql, aGroups);
            this.GetConditionsSQLBySorts(sSql, aSorts);

            // The semicolon closes the statement. No clause may be appended after this line.
            sSql.Append(";");

            // The command is returned unexecuted. The caller supplies the connection and runs the
            // command.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sSql.ToString();
            cmd.Parameters.AddRange(sParameters.ToArray());
            return cmd;
        }
        #region 费比组
        /// <summary>
        /// 生成sql查询SQLite
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aStartDate"></param>
        /// <param name="aEndDate"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // One list serves both the inner aggregate query and the outer query, so all where
            // parameters end up on the single returned command.
            var sParameters = new List<SQLiteParameter>();

            StringBuilder sSql = new StringBuilder();
            sSql.Append(Environment.NewLine);
            sSql.Append("SELECT");
            sSql.Append(Environment.NewLine);

            // These aggregate strings are reused. Rate divides the Amount sum by the Amount_Month
            // sum, and SQLite returns NULL when that divisor is zero.
            string sumAmount = "sum( " + JW_SeniorSubChainRpt.TableName + ".Amount" + ")";
            string sumAmount_Month = "sum( " + JW_SeniorSubChainRpt.TableName + ".Amount_Month" + ")";
            // minDo2 holds the sum of LianJian. It is selected twice: as LianJian and as lianDian,
            // and the outer join matches on lianDian.
            string minDo2 = "sum( " + JW_SeniorSubChainRpt.TableName + ".LianJian" + ")";

            sSql.Append(sumAmount_Month + " as Amount_Month");
            sSql.Append(",");
            sSql.Append(sumAmount + " as Amount");
            sSql.Append(",");
            sSql.Append(minDo2 + " as LianJian");
            sSql.Append(",");

            // MyTools.CtrMultiples is concatenated into the SQL as literal text, not passed as a
            // parameter, so lianMin is the monthly sum divided by that value.
            string minDo = sumAmount_Month + "/" + MyTools.CtrMultiples.ToString() + " as lianMin" + "," + minDo2 + " as lianDian";

            sSql.Append(minDo);
            sSql.Append(",");
            sSql.Append(sumAmount + "/" + sumAmount_Month + " as Rate");
            sSql.Append(",");
            // PlanDate is left unqualified; because the query is grouped by it, the subquery
            // yields one row per plan date.
            sSql.Append(JW_SeniorSubChainRpt.PlanDate);
            sSql.Append(Environment.NewLine);
            sSql.Append(" FROM " + JW_SeniorSubChainRpt.TableName);


            // This instance is used only to build where objects for the report table's PlanDate
            // column.
            ISeniorSubChainRpt dSubChainRpt = new DSeniorSubChainRpt();
            var sWheres = new List<SqlWhere>();
            // Dates are compared through ToShortDateString, so only the calendar day counts. If
            // the start is today, the filter is PlanDate.Today alone and the end date is ignored.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere wherePlanDate = dSubChainRpt.GetWhereEqual(ESqlConnectionSign.None, JW_SeniorSubChainRpt.PlanDate, PlanDate.Today);
                sWheres.Add(wherePlanDate);
            }
            else
            if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere wherePlanDate = dSubChainRpt.GetWhereEqual(ESqlConnectionSign.None, JW_SeniorSubChainRpt.PlanDate, PlanDate.Today);
                sWheres.Add(wherePlanDate);

                // When the range ends today, the between condition stops one day earlier. For a
                // five-day range ending today, the between clause covers the first four days,
                // joined with And to the PlanDate.Today condition.
                aEndDate = aEndDate.AddDays(-1);
                SqlWhere whereStartEndDate = dSubChainRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_SeniorSubChainRpt.PlanDate, aStartDate, aEndDate);
                sWheres.Add(whereStartEndDate);
            }
            else
            {
                // Neither end is today, so the between condition with no connection sign is the
                // only filter.
                SqlWhere whereStartEndDate = dSubChainRpt.GetWhereBetweenAnd(ESqlConnectionSign.None, JW_SeniorSubChainRpt.PlanDate, aStartDate, aEndDate);
                sWheres.Add(whereStartEndDate);
            }

            // Grouping on the report table's plan date gives one aggregate row per date.
            List<SqlGroup> sGroups = new List<SqlGroup>();
            SqlGroup group = new SqlGroup();
            group.ColumnName = JW_SeniorSubChainRpt.PlanDate;
            group.TableName = JW_SeniorSubChainRpt.TableName;
            sGroups.Add(group);

            // The subquery gets its where and group clauses but no sort and no semicolon, so its
            // text can be embedded in the outer query.
            this.GetConditionsSQLByWhere(sSql, sWheres, sParameters);
            this.GetConditionsSQLByGroups(sSql, sGroups);



            // The outer query repeats GetSelectUnionCommand's column and join building, so a
            // change to one should be mirrored in the other.
            StringBuilder sSql2 = new StringBuilder();
            #region 数据列

            #region 第一段查询

            #region 数据列  计划表列+分组表列
            sSql2.Append(Environment.NewLine);
            sSql2.Append("SELECT");
            sSql2.Append(Environment.NewLine);
            if (aColumns == null || (aColumns != null && aColumns.Length == 0))
            {
                sSql2.Append(Environment.NewLine + "    " + JW_SeniorSubChain.TableName + ".* " + ",");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        sSql2.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        sSql2.Append(Environment.NewLine + "    " + column.TableName + "." + column.ColumnName + ",");
                    }
                }
            }

            sSql2.Append(Environment.NewLine + "    " + JW_Plan.TableName + "." + JW_Plan.PlanDate + " AS " + JW_Plan.PlanDate);
            sSql2.Append(",");

            sSql2.Append(Environment.NewLine + "    " + JW_Plan.TableName + "." + JW_Plan.Chanel + " AS " + JW_Plan.Chanel);
            sSql2.Append(",");

            sSql2.Append(Environment.NewLine + "    " + JW_Plan.TableName + "." + JW_Plan.Category1 + " AS " + JW_Plan.Category1);
            sSql2.Append(",");

            sSql2.Append(Environment.NewLine + "    " + JW_Group.TableName + "." + JW_Group.Louceng + " AS " + JW_Group.Louceng);
            sSql2.Append(",");
            sSql2.Append(Environment.NewLine + "    " + JW_Group.TableName + "." + JW_Group.Yinlt + " AS " + JW_Group.Yinlt);
            sSql2.Append(",");
            sSql2.Append(Environment.NewLine + "    " + JW_Group.TableName + "." + JW_Group.ID + " AS " + JW_Group.ID);
            // Unlike the other method, group ID takes a comma here because the columns from t
            // follow; Rate comes last and takes none.
            sSql2.Append(",");


            sSql2.Append(Environment.NewLine + "    t.Amount_Month AS Amount_Month");
            sSql2.Append(",");
            sSql2.Append(Environment.NewLine + "    t.Amount AS Amount");
            sSql2.Append(",");
            sSql2.Append(Environment.NewLine + "    t.lianMin AS lianMin");
            sSql2.Append(",");
            sSql2.Append(Environment.NewLine + "    t.lianDian AS lianDian");
            sSql2.Append(",");
            sSql2.Append(Environment.NewLine + "    t.Rate AS Rate");
            #endregion 数据列

            #endregion 


            sSql2.Append(Environment.NewLine);
            sSql2.Append(" FROM " + JW_SeniorSubChain.TableName);
            #region 表Plan
            sSql2.Append(Environment.NewLine + "      LEFT JOIN " + JW_Plan.TableName);
            sSql2.Append(" ON ");
            sSql2.Append(JW_SeniorSubChain.TableName + "." + JW_SeniorSubChain.PlanCode + " = " + JW_Plan.TableName + "." + JW_Plan.ID);
            #endregion

            #region 表Group
            sSql2.Append(Environment.NewLine + "      LEFT JOIN " + JW_Group.TableName);
            sSql2.Append(" ON ");
            sSql2.Append(JW_SeniorSubChain.TableName + "." + JW_SeniorSubChain.GroupCode + " = " + JW_Group.TableName + "." + JW_Group.ID);
            #endregion
            #endregion
            // The aggregate query becomes derived table t. Its parameters are already in
            // sParameters, so nothing more is needed for it.
            sSql2.Append(Environment.NewLine + "      LEFT JOIN (" + sSql.ToString() + " ) t");

            // A sub-chain row joins to every date whose LianJian sum equals its LianJian value, so
            // several matching dates repeat the row. With no match, the t columns are null.
            string whereChain = JW_SeniorSubChain.TableName + "." + JW_SeniorSubChain.LianJian + " = t.lianDian";
            sSql2.Append(" ON " + whereChain);

            // The caller's where, group and sort clauses apply to the outer query after all joins,
            // not to the subquery.
            this.GetConditionsSQLByWhere(sSql2, aWhere, sParameters);
            this.GetConditionsSQLByGroups(sSql2, aGroups);
            this.GetConditionsSQLBySorts(sSql2, aSorts);

            sSql2.Append(";");


            // Like the other method, this returns an unexecuted command that carries the combined
            // parameter list.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sSql2.ToString();
            cmd.Parameters.AddRange(sParameters.ToArray());
            return cmd;
        }
        #endregion 费比组
    }
}
