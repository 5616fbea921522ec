/*
 * Builds SQLite select commands over the senior article detail table, joined to the plan and group
 * tables, and returns them unexecuted on the caller's connection. Both methods emit the same
 * leading column list and the same two LEFT JOINs. The detail variant first builds a grouped
 * subquery over the report table, with a date filter that depends on whether the start or end date
 * is today, and then LEFT JOINs it in. In both methods, the caller's WHERE, GROUP BY and ORDER BY
 * come last through SqlClauseBuilder, which fills the parameter list that is attached to the
 * command.
 */
using System.Collections.Generic;
using Pro.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Data.Common;
using System.Text;
using System.Data.SQLite;
using Editor.Domain.SQL.Enum;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorArticleDetail:DBasic, Editor.DalInterface.EditorDB.ISeniorArticleDetail, Editor.DalInterface.Basic.IBasic
	{
		#region 基本曲线图查询sql
		/// <summary>
		/// Base query: the same text as GetSelectFullCommand without the report join and its five
		/// computed columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			StringBuilder sb = new StringBuilder();
			List<SQLiteParameter> paramS = new List<SQLiteParameter>();
            sb.Append("SELECT ");
            // With no columns given, only the detail oid column is selected. Each column is
            // written with a trailing comma, so the fixed plan and group columns that follow
            // always continue a valid list.
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(" A." + JW_SeniorArticleDetail.TableName + "_oid,");
            }
            else
            {
                foreach (SqlColumn sc in aColumns)
                {
                    // A column with no table name is emitted verbatim. Otherwise it becomes
                    // A.<table>_<column>, so table "X" and column "Name" yield " A.X_Name,".
                    if (string.IsNullOrEmpty(sc.TableName))
                    {
                        sb.Append(sc.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(" A." + sc.TableName + "_" + sc.ColumnName + ",");
                    }
                }
            }
            // These six plan and group columns are appended on every call, whatever the caller
            // asked for.
            sb.Append(" A." + JW_Plan.TableName + "_Flule");
            sb.Append(",");
            sb.Append(" A." + JW_Plan.TableName + "_Spuller");
            sb.Append(",");
            sb.Append(" A." + JW_Plan.TableName + "_Core");
            sb.Append(",");
            sb.Append(" A." + JW_Group.TableName + "_Organization");
            sb.Append(",");
            sb.Append(" A." + JW_Group.TableName + "_Suborganization");
            sb.Append(",");
            sb.Append(" A." + JW_Group.TableName + "_Line");
            sb.Append(" ");
			// The parentheses nest the joins as ((A LEFT JOIN plan) LEFT JOIN group). Each join
			// matches the detail's PlanOid or GroupOid column to that table's oid.
			sb.Append(" FROM (( " + JW_SeniorArticleDetail.TableName + " A ");
			sb.Append(" LEFT JOIN " + JW_Plan.TableName + "  ON");
			sb.Append(" " + JW_SeniorArticleDetail.TableName + "_PlanOid = " + JW_Plan.TableName + "_oid)");
			sb.Append(" LEFT JOIN " + JW_Group.TableName + "  ON");
			sb.Append(" " + JW_SeniorArticleDetail.TableName + "_GroupOid = " + JW_Group.TableName + "_oid)");
			// The clauses are appended in the order SQL requires. AppendWhere is the only helper
			// given paramS, so it is where bound parameters come from.
			Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, paramS);
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append("\n");
			DbCommand aDbCommand = new SQLiteCommand();
			aDbCommand.Connection = aConn;
			aDbCommand.CommandText = sb.ToString();
			// Every parameter that the SqlClauseBuilder helpers add to paramS must reach the command, or
			// the placeholders in the text stay unbound.
			aDbCommand.Parameters.AddRange(paramS.ToArray());
			return aDbCommand;
		}
		#endregion



		#region 详细曲线图查询sql
		/// <summary>
		/// Detail query: sbFrom builds the report subquery first, then sb wraps it as a LEFT JOIN
		/// after the same joins as the base query.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			List<SQLiteParameter> paramS = new List<SQLiteParameter>();
            StringBuilder sbFrom = new StringBuilder();
            sbFrom.Append("SELECT ");
			// The three subquery strings are used as column expressions. The fourth and fifth
			// computed columns combine them arithmetically. The fourth also inlines
			// MyTools.CtrMultiples as text via ToString instead of binding it as a parameter.
			string tableName = "(Select * from " + JW_SeniorArticleDetailRpt.TableName + " )";
            string tableOriName = "(Select * from " + JW_SeniorArticleDetailRpt.TableName + " Ori)";
            string tableSndName = "(Select * from " + JW_SeniorArticleDetailRpt.TableName + " Snd)";
            sbFrom.Append(tableName + " As Ab_Front_Md_Master_OilDiatance");
            sbFrom.Append(",");
            sbFrom.Append(tableOriName + " As Ab_Front_Md_Master_OilOpening");
            sbFrom.Append(",");
            sbFrom.Append(tableSndName + " As Ab_Front_Md_Master_OilPreesure");
            sbFrom.Append(",");
            sbFrom.Append(tableName + " * " + MyTools.CtrMultiples.ToString() + " / " + tableSndName + " As Ab_Front_Md_Master_WorkingTemplate");
            sbFrom.Append(",");
            sbFrom.Append(tableOriName + " - " + tableName + " As Ab_Front_Md_Master_Zspeed");
            sbFrom.Append(",");
            // Rpt_ReportItemOid is both the subquery's grouping column and the key the outer query
            // joins on.
            sbFrom.Append("Rpt_ReportItemOid");
            sbFrom.Append(" ");
            sbFrom.Append(" FROM " + JW_SeniorArticleDetailRpt.TableName + " ");
            // This instance is used only to build the conditions on Rpt_InputTime.
            ISeniorArticleDetailRpt jW_SeniorArticleDetailRpt = new DSeniorArticleDetailRpt();
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            // The comparison uses ToShortDateString, so only the calendar day counts. If start is
            // today, only the equality condition is used. If end is today, the equality condition
            // is ORed with the range from start to the day before. Otherwise a plain start-to-end
            // range applies. For example, start on day 1 and end on day 10 (today) gives: equality
            // OR between day 1 and day 9.
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere sqlWhere = jW_SeniorArticleDetailRpt.GetWhereEqual(ESqlConnectionSign.And, "Rpt_InputTime", "0000000000000000");
                sqlWheres.Add(sqlWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                SqlWhere sqlWhere = jW_SeniorArticleDetailRpt.GetWhereEqual(ESqlConnectionSign.And, "Rpt_InputTime", "0000000000000000");
                sqlWheres.Add(sqlWhere);
                // aEndDate is a value parameter, so this shift only affects the BETWEEN built on
                // the next line. It must come before that call.
                aEndDate = aEndDate.AddDays(-1);
                // The OR connector makes the range an alternative to the equality condition rather
                // than a further restriction.
                SqlWhere sqlWhereDate = jW_SeniorArticleDetailRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "Rpt_InputTime", aStartDate, aEndDate);
                sqlWheres.Add(sqlWhereDate);
            }
            else
            {
                SqlWhere sqlWhere = jW_SeniorArticleDetailRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "Rpt_InputTime", aStartDate, aEndDate);
                sqlWheres.Add(sqlWhere);
            }
            // Grouping by the join key gives the subquery at most one row per report item, so each
            // detail row matches at most one Rpt row.
            List<SqlGroup> sqlGroups = new List<SqlGroup>();
            SqlGroup sqlGroup = new SqlGroup();
            sqlGroup.ColumnName = "Rpt_ReportItemOid";
            sqlGroup.TableName = JW_SeniorArticleDetailRpt.TableName;
            sqlGroups.Add(sqlGroup);
            // The subquery's parameters go into the same paramS as the outer WHERE's, so both sets
            // end up on the single command.
            Sql.SqlClauseBuilder.AppendWhere(sbFrom, sqlWheres, paramS);
            Sql.SqlClauseBuilder.AppendGroupBy(sbFrom, sqlGroups);
            //根据条件判断对拼接要求
            StringBuilder sb = new StringBuilder();
            // The outer select repeats the base query's columns and then adds the five Rpt
            // columns. Detail rows with no matching report row get NULL for those columns through
            // the LEFT JOIN.
            sb.Append("SELECT ");
            if (aColumns == null || aColumns.Length == 0)
            {
                sb.Append(" A." + JW_SeniorArticleDetail.TableName + "_oid,");
            }
            else
            {
                foreach (SqlColumn sc in aColumns)
                {
                    if (string.IsNullOrEmpty(sc.TableName))
                    {
                        sb.Append(sc.ColumnName + ",");
                    }
                    else
                    {
                        sb.Append(" A." + sc.TableName + "_" + sc.ColumnName + ",");
                    }
                }
            }
            sb.Append(" A." + JW_Plan.TableName + "_Flule");
            sb.Append(",");
            sb.Append(" A." + JW_Plan.TableName + "_Spuller");
            sb.Append(",");
            sb.Append(" A." + JW_Plan.TableName + "_Core");
            sb.Append(",");
            sb.Append(" A." + JW_Group.TableName + "_Organization");
            sb.Append(",");
            sb.Append(" A." + JW_Group.TableName + "_Suborganization");
            sb.Append(",");
            sb.Append(" A." + JW_Group.TableName + "_Line");
            sb.Append(",");
            sb.Append(" Rpt.Ab_Front_Md_Master_OilDiatance");
            sb.Append(",");
            sb.Append(" Rpt.Ab_Front_Md_Master_OilOpening");
            sb.Append(",");
            sb.Append(" Rpt.Ab_Front_Md_Master_OilPreesure");
            sb.Append(",");
            sb.Append(" Rpt.Ab_Front_Md_Master_WorkingTemplate");
            sb.Append(",");
            sb.Append(" Rpt.Ab_Front_Md_Master_Zspeed");
            sb.Append(" ");
            sb.Append(" FROM (( " + JW_SeniorArticleDetail.TableName + " A ");
            sb.Append(" LEFT JOIN " + JW_Plan.TableName + "  ON");
            sb.Append(" " + JW_SeniorArticleDetail.TableName + "_PlanOid = " + JW_Plan.TableName + "_oid)");
            sb.Append(" LEFT JOIN " + JW_Group.TableName + "  ON");
            sb.Append(" " + JW_SeniorArticleDetail.TableName + "_GroupOid = " + JW_Group.TableName + "_oid)");
            // The finished subquery is embedded as text under the alias Rpt, which the Rpt.*
            // columns above refer to.
            sb.Append("        LEFT JOIN (" + sbFrom.ToString() + ") Rpt ON ");
            sb.Append(" A.rpt_SeniorArticleDetailOid = "
                  + "Rpt.Rpt_ReportItemOid "+"\n");
            // The caller's filters apply to the joined result, and their parameters are added
            // after the subquery's.
            Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, paramS);
            Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);
            sb.Append("\n");
            DbCommand aDbCommand = new SQLiteCommand();
			aDbCommand.Connection = aConn;
			aDbCommand.CommandText = sb.ToString();
			aDbCommand.Parameters.AddRange(paramS.ToArray());
			return aDbCommand;
		}
		#endregion

	}
}
