/*
 * Builds SQLite SELECT commands for the link table without running them. One command joins each
 * link to its plan and group rows. The other also joins, per link, totals from the report table,
 * filtered by date range and device type. Both methods build the SQL text in a StringBuilder and
 * let SqlClauseBuilder write the WHERE, GROUP BY and ORDER BY clauses into one shared parameter
 * list. They then put the text and parameters on a new SQLiteCommand tied to the caller's
 * connection, and the caller executes and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
	/// <summary>
	/// 业务数据表 - 【推修链表】 数据访问
	/// </summary>
	public partial class DPCShortSublinks : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.IPCShortSublinks
	{
		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DPCShortSublinks() : base()
		{
			// Points the inherited tableName field at the link table.
			this.tableName = JW_PCShortSublinks.TableName;
		}

		#endregion

		#region 存在处理

		/// <summary>
		/// 创建【推修链表】联合查询-Command
		/// </summary>
		/// <param name="aConn">数据库访问连接</param>
		/// <param name="aWhere">查询条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条件</param>
		/// <param name="aColumns">输出列（为空则输出所有列）</param>
		/// <returns>查询-Command</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectUnionCommand(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere,
			List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
			params Editor.Domain.SQL.Model.SqlColumn[] aColumns)

		{
			#region 输出列

			StringBuilder sc = new StringBuilder();
			List<SQLiteParameter> sp = new List<SQLiteParameter>();

			sc.Append("SELECT ");

			// With no columns requested, every link column is selected. Either way each item ends
			// with ", ", so the plan and group columns below are written without a leading comma.
			if (aColumns == null || aColumns.Length == 0)
			{
				sc.Append(" " + JW_PCShortSublinks.TableName + ".*, ");
			}
			else
			{
				foreach (Editor.Domain.SQL.Model.SqlColumn col in aColumns)
				{
					// A column with no table name is written bare, and SQLite reports it as
					// ambiguous if more than one joined table has that column, such as Name or
					// Pause.
					if (string.IsNullOrEmpty(col.TableName))
					{
						sc.Append(col.ColumnName + ", ");
					}
					else
					{
						sc.Append("" + col.TableName + "." + col.ColumnName + ", ");
					}
				}
			}

			// The plan's and group's name, pause and online status, under the aliases that
			// BPCShortSublinks' union readers read (PName, PPause, PPlanOnlineStatus, GName, ...).
			sc.Append("" + JW_Plan.TableName + ".Name" + " AS " + "PName");
			sc.Append(", ");
			sc.Append("" + JW_Plan.TableName + ".Pause" + " AS " + "PPause");
			sc.Append(", ");
			sc.Append("" + JW_Plan.TableName + ".OnlineStatus" + " AS " + "PPlanOnlineStatus");
			sc.Append(", ");
			sc.Append("" + JW_Group.TableName + ".Name" + " AS " + "GName");
			sc.Append(", ");
			sc.Append("" + JW_Group.TableName + ".Pause" + " AS " + "GPause");
			sc.Append(", ");
			sc.Append("" + JW_Group.TableName + ".OnlineStatus" + " AS " + "GGroupOnlineStatus");

			#endregion

			#region 表、视图

			sc.Append(" ");
			sc.Append(" FROM " + JW_PCShortSublinks.TableName + " ");
			// LEFT JOIN keeps links that have no matching plan or group row. Their plan and
			// group columns come back as NULL.
			sc.Append(" LEFT JOIN " + JW_Plan.TableName + " ON ");
			// Plans and groups are matched by UUID here, while GetSelectFullCommand matches them
			// on ID columns.
			sc.Append(" " + JW_PCShortSublinks.TableName + ".PlanUUID = " + JW_Plan.TableName + ".UUID");
			sc.Append(" LEFT JOIN " + JW_Group.TableName + " ON ");
			sc.Append(" " + JW_PCShortSublinks.TableName + ".GroupUUID = " + JW_Group.TableName + ".UUID");

			#endregion

			#region 查询条件、排序、分组

			// AppendWhere writes the conditions into the text and adds their values to sp, which
			// become the command's parameters.
			SqlClauseBuilder.AppendWhere(sc, aWhere, sp);
			// The clauses are appended in the order WHERE, GROUP BY, ORDER BY, the order SQLite
			// requires when callers pass both sorts and groups.
			SqlClauseBuilder.AppendGroupBy(sc, aGroups);
			SqlClauseBuilder.AppendOrderBy(sc, aSorts);

			#endregion

			#region 定义Command

			sc.Append(";");

			// The command is returned unexecuted: this method neither opens the connection nor
			// disposes the command.
			DbCommand lc = new SQLiteCommand();
			lc.Connection = aConn;
			lc.CommandText = sc.ToString(); // 定义查询SQL语句 
			lc.Parameters.AddRange(sp.ToArray()); // 定义查询参数

			#endregion

			return lc;
		}


		/// <summary>
		/// 创建【推修链表】全称查询-Command
		/// </summary>
		/// <param name="aConn">数据库访问连接</param>
		/// <param name="aStartDate">统计起始时间</param>
		/// <param name="aEndDate">统计结束时间</param>
		/// <param name="aDeviceType">设备类型</param>
		/// <param name="aWhere">查询条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条件</param>
		/// <param name="aColumns">输出列（为空则输出所有列）</param>
		/// <returns>查询-Command</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectFullCommand(System.Data.Common.DbConnection aConn,
			System.DateTime aStartDate, System.DateTime aEndDate, EDeviceType aDeviceType,
			List<Editor.Domain.SQL.Model.SqlWhere> aWhere, List<Editor.Domain.SQL.Model.SqlSort> aSorts,
			List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			#region 统计子查询

			List<SQLiteParameter> sp = new List<SQLiteParameter>();
			StringBuilder InnerSql = new StringBuilder();

			InnerSql.Append("SELECT ");

			// The SUM expressions are kept as strings so the ratio columns below can recompute
			// from the same sums instead of from the aliases.
			string sqlSumCtrlCode = "SUM(" + JW_PCShortSublinksRpt.TableName + ".CTRLCODEMM)";
			string sqlSumRunTime = "SUM(" + JW_PCShortSublinksRpt.TableName + ".RUNTIMEMM)";
			string sqlSumConsumption = "SUM(" + JW_PCShortSublinksRpt.TableName + ".CONSUMPTIONLINE)";

			InnerSql.Append(sqlSumCtrlCode + " AS CTRLCODEMM");
			InnerSql.Append(", ");
			InnerSql.Append(sqlSumRunTime + " AS RUNTIMEMM");
			InnerSql.Append(", ");
			InnerSql.Append(sqlSumConsumption + " AS CONSUMPTIONLINE");
			InnerSql.Append(", ");
			// CTMMMVALUE is the control-code total scaled by MyTools.CtrMultiples per unit of
			// consumption. For example, totals 30 and 600 with a multiple of 100 give 30*100/600 =
			// 5. SQLite gives NULL when the divisor is 0, and it truncates when both operands are
			// integers.
			InnerSql.Append(sqlSumCtrlCode + " * " + MyTools.CtrMultiples.ToString() + " / " + sqlSumConsumption +
			                " AS CTMMMVALUE");
			InnerSql.Append(", ");
			// RUNTIMEMMVALUE is the run-time total per control code, for example 120 / 30 = 4. It
			// is also NULL when the control-code total is 0.
			InnerSql.Append(sqlSumRunTime + " / " + sqlSumCtrlCode + " AS RUNTIMEMMVALUE");
			InnerSql.Append(", ");
			// FRMID is both the grouping key and the key matched against the link's ID in the
			// outer join.
			InnerSql.Append("FRMID");
			InnerSql.Append(" ");
			InnerSql.Append(" FROM " + JW_PCShortSublinksRpt.TableName + " ");

			//基础部分
			List<Editor.Domain.SQL.Model.SqlWhere> lcWhere = new List<Editor.Domain.SQL.Model.SqlWhere>();
			// The report data-access object is used here only for its condition-building helpers.
			// The conditions go into lcWhere and reach the SQL through AppendWhere below.
			IPCShortSublinksRpt cIPCShortSublinksRpt = new DPCShortSublinksRpt();

			// Dates are compared as short-date strings, so time of day is ignored. If the range
			// starts today, only rows whose CREATEDATE equals the "TODAY" value are matched, and
			// aEndDate is not used.
			if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				SqlWhere lcWhere1 = cIPCShortSublinksRpt.GetWhereEqual(ESqlConnectionSign.And, "CREATEDATE",
					"TODAY");
				lcWhere.Add(lcWhere1);
			}
			else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				// When the range ends today, today's rows are matched by the "TODAY" value and
				// OR-ed with a BETWEEN that stops one day earlier. For example, a range starting
				// three days back takes those three days by stored date, plus the "TODAY" rows.
				SqlWhere lcWhere1 = cIPCShortSublinksRpt.GetWhereEqual(ESqlConnectionSign.And, "CREATEDATE",
					"TODAY");
				lcWhere.Add(lcWhere1);
				SqlWhere lcWhere2 = cIPCShortSublinksRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "CREATEDATE",
					aStartDate, aEndDate.AddDays(-1));
				lcWhere.Add(lcWhere2);
			}
			else
			{
				//其它日期，俩个日期间
				SqlWhere lcWhere1 = cIPCShortSublinksRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "CREATEDATE",
					aStartDate, aEndDate);
				lcWhere.Add(lcWhere1);
			}

			//设备
			if (aDeviceType != EDeviceType.All)
			{
				// EDeviceType.All adds no device condition; any other value is compared as its
				// integer.
				SqlWhere lcWhere3 =
					cIPCShortSublinksRpt.GetWhereEqual(ESqlConnectionSign.And, "DEVICETYPE", (int) aDeviceType);
				lcWhere.Add(lcWhere3);
			}

			// Grouping the report rows by FRMID yields one totals row per link.
			List<Editor.Domain.SQL.Model.SqlGroup> llsWhere = new List<Editor.Domain.SQL.Model.SqlGroup>();
			Editor.Domain.SQL.Model.SqlGroup llsWhere2 = new Editor.Domain.SQL.Model.SqlGroup();
			llsWhere2.ColumnName = "FRMID";
			llsWhere2.TableName = JW_PCShortSublinksRpt.TableName;
			llsWhere.Add(llsWhere2);

			// The subquery's parameters go into sp first, and the outer WHERE later adds to the
			// same list, so one parameter collection serves both queries.
			SqlClauseBuilder.AppendWhere(InnerSql, lcWhere, sp);
			SqlClauseBuilder.AppendGroupBy(InnerSql, llsWhere);

			#endregion

			#region 输出列

			StringBuilder sc = new StringBuilder();

			sc.Append("SELECT ");

			if (aColumns == null || aColumns.Length == 0)
			{
				sc.Append(" " + JW_PCShortSublinks.TableName + ".*, ");
			}
			else
			{
				foreach (Editor.Domain.SQL.Model.SqlColumn col in aColumns)
				{
					if (string.IsNullOrEmpty(col.TableName))
					{
						sc.Append(col.ColumnName + ", ");
					}
					else
					{
						sc.Append("" + col.TableName + "." + col.ColumnName + ", ");
					}
				}
			}

			// The plan and group control columns share names, so the PLAN_ and GROUP_ prefixes
			// keep both readable in one row.
			sc.Append("" + JW_Plan.TableName + ".CTRLCODE" + " AS " + "PLAN_CTRLCODE");
			sc.Append(", ");
			sc.Append("" + JW_Plan.TableName + ".CTRLTYPE" + " AS " + "PLAN_CTRLTYPE");
			sc.Append(", ");
			sc.Append("" + JW_Plan.TableName + ".CTRLVAL" + " AS " + "PLAN_CTRLVAL");
			sc.Append(", ");
			sc.Append("" + JW_Group.TableName + ".CTRLCODE" + " AS " + "GROUP_CTRLCODE");
			sc.Append(", ");
			sc.Append("" + JW_Group.TableName + ".CTRLTYPE" + " AS " + "GROUP_CTRLTYPE");
			sc.Append(", ");
			sc.Append("" + JW_Group.TableName + ".CTRLVAL" + " AS " + "GROUP_CTRLVAL");
			sc.Append(", ");
			sc.Append("RPT.CTRLCODEMM");
			sc.Append(", ");
			sc.Append("RPT.RUNTIMEMM");
			sc.Append(", ");
			sc.Append("RPT.CONSUMPTIONLINE");
			sc.Append(", ");
			sc.Append("RPT.CTMMMVALUE");
			sc.Append(", ");
			sc.Append("RPT.RUNTIMEMMVALUE");

			#endregion

			#region 表、视图

			sc.Append(" ");
			sc.Append(" FROM " + JW_PCShortSublinks.TableName + " ");
			sc.Append(" LEFT JOIN " + JW_Plan.TableName + " ON ");
			// Here plans are joined through FRMID and groups through FRMCONSUMPTIONLINE against
			// their ID columns, not by UUID.
			sc.Append(" " + JW_PCShortSublinks.TableName + ".FRMID = " + JW_Plan.TableName + ".ID");
			sc.Append(" LEFT JOIN " + JW_Group.TableName + " ON ");
			sc.Append(" " + JW_PCShortSublinks.TableName + ".FRMCONSUMPTIONLINE = " + JW_Group.TableName + ".ID");
			// The totals subquery is left-joined as RPT, so links with no matching report rows
			// still appear, with NULL totals and ratios.
			sc.Append(" LEFT JOIN (" + InnerSql.ToString() + ") AS RPT ON");
			sc.Append(" " + JW_PCShortSublinks.TableName + ".ID = RPT.FRMID");

			#endregion

			#region 查询条件、排序、分组

			// The caller's conditions filter only the outer rows; they do not narrow which report
			// rows are summed inside RPT.
			SqlClauseBuilder.AppendWhere(sc, aWhere, sp);
			SqlClauseBuilder.AppendGroupBy(sc, aGroups);
			SqlClauseBuilder.AppendOrderBy(sc, aSorts);

			#endregion

			#region 定义Command

			sc.Append(";");

			// As in GetSelectUnionCommand, the command is only built here, with the subquery
			// inline and the parameters of both queries attached.
			DbCommand lc = new SQLiteCommand();
			lc.Connection = aConn;
			lc.CommandText = sc.ToString(); // 定义查询SQL语句 
			lc.Parameters.AddRange(sp.ToArray()); // 定义查询参数

			#endregion

			return lc;
		}

		#endregion
	}
}
