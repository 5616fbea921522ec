/*
 * Builds SQLite commands that read short-guide rows joined to their plan and team.
 * GetSelectUnionCommand joins the guide table to JW_Plan on PlanUUID and to JW_Group on TeamUUID =
 * GroupUUID, then has SqlClauseBuilder append the caller's WHERE, GROUP BY and ORDER BY.
 * GetSelectFullCommand makes the same join but also inner-joins a per-project money subquery over
 * the report table, which is filtered by a date range and a device type. In both methods, one
 * parameter list collects every parameter SqlClauseBuilder adds, and it is attached to the
 * returned command. That command is bound to the given connection but not run here.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Sql;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DShortGuides : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.IShortGuides, Editor.DalInterface.Basic.IBasic
	{
        private readonly string shortGuidesTableName;

		public DShortGuides() : base()
		{
			shortGuidesTableName = JW_ShortGuides.TableName;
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
		/// Because both joins are INNER, a guide row appears only when its PlanUUID matches a plan
		/// and its TeamUUID matches a group's GroupUUID.
		/// </summary>
		public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			StringBuilder sb = new StringBuilder();
			// AppendWhere fills this list as it writes the WHERE clause, so it is copied to the
			// command only after the text is complete.
			List<SQLiteParameter> list = new List<SQLiteParameter>();
			sb.Append("SELECT ");
			if (aColumns == null || aColumns.Length == 0)
			{
				sb.Append("[" + JW_ShortGuides.TableName + "].*,");
			}
			else
			{
				foreach (SqlColumn sqlColumn in aColumns)
				{
					// A column without a table name is written bare, otherwise as [Table].Column;
					// the column name itself is never bracketed.
					if (string.IsNullOrEmpty(sqlColumn.TableName))
					{
						sb.Append(sqlColumn.ColumnName + ",");
					}
					else
					{
						sb.Append("[" + sqlColumn.TableName + "]." + sqlColumn.ColumnName + ",");
					}
				}
			}
			// When aColumns is given, each column is written with a trailing comma, so these fixed
			// plan and team columns always follow. With no columns given, they follow the guide
			// table's * and its trailing comma.
			sb.Append("[" + JW_Plan.TableName + "].ProjectName ");
			sb.Append(",");
			sb.Append("[" + JW_Plan.TableName + "].[OrgDate] ");
			sb.Append(",");
			sb.Append("[" + JW_Plan.TableName + "].[OrgGUID] ");
			sb.Append(",");
			sb.Append("[" + JW_Group.TableName + "].Code AS 地铁线别 ");
			sb.Append(",");
			sb.Append("[" + JW_Group.TableName + "].Name AS TeamName ");
			sb.Append(",");
			sb.Append("[" + JW_Group.TableName + "].GroupUUID AS TeamUUID ");
			sb.Append(" FROM ");
			sb.Append("[" + JW_ShortGuides.TableName + "] ");
			sb.Append(" INNER JOIN [" + JW_Plan.TableName + "] ");
			sb.Append(" ON [" + JW_ShortGuides.TableName + "].[PlanUUID]=[" + JW_Plan.TableName + "].[PlanUUID] ");
			sb.Append(" INNER JOIN [" + JW_Group.TableName + "] ");
			sb.Append(" ON [" + JW_ShortGuides.TableName + "].[TeamUUID]=[" + JW_Group.TableName + "].[GroupUUID] ");
			SqlClauseBuilder.AppendWhere(sb, aWhere, list);
			SqlClauseBuilder.AppendGroupBy(sb, aGroups);
			SqlClauseBuilder.AppendOrderBy(sb, aSorts);
			sb.Append(";");
			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sb.ToString();
			command.Parameters.AddRange(list.ToArray());
			return command;
		}

		/// <summary>
		/// Builds the MONEYTABLE subquery first in stringBuilder, then embeds its text in the outer
		/// query built in stringBuilder2. The date and device arguments filter only the subquery,
		/// while aWhere, aGroups and aSorts apply only to the outer query.
		/// </summary>
		public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			List<SQLiteParameter> list = new List<SQLiteParameter>();
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("SELECT ");
			// Per project, WorkMoney is the summed Money times CtrMultiples times WorkType, and
			// DeviceMoney is DeviceType times that sum. For example, a sum of 100 with WorkType 2
			// and DeviceType 3 gives 200 times CtrMultiples and 300.
			string text = "SUM([" + JW_ShortGuidesRpt.TableName + "].Money)";
			string text2 = "[" + JW_ShortGuidesRpt.TableName + "].[DeviceType]";
			string text3 = "[" + JW_ShortGuidesRpt.TableName + "].[WorkType]";
			stringBuilder.Append(text + " AS Money");
			stringBuilder.Append(",");
			stringBuilder.Append(text2 + " AS DeviceType ");
			stringBuilder.Append(",");
			stringBuilder.Append(text3 + " AS WorkType ");
			stringBuilder.Append(",");
			stringBuilder.Append(text + " * " + Pro.Common.MyTools.CtrMultiples.ToString() + " * " + text3 + " AS WorkMoney ");
			stringBuilder.Append(",");
			stringBuilder.Append(text2 + " * " + text + " AS DeviceMoney ");
			stringBuilder.Append(",");
			// DeviceType and WorkType are not in the GROUP BY, so SQLite takes each of them from
			// one row of the ProjectUUID group.
			stringBuilder.Append("ProjectUUID");
			stringBuilder.Append(" FROM ");
			stringBuilder.Append("[" + JW_ShortGuidesRpt.TableName + "] ");
			// The report DAL is used here only to build the SqlWhere conditions for the subquery.
			IShortGuidesRpt gshortGuidesRpt = new DShortGuidesRpt();
			List<SqlWhere> list2 = new List<SqlWhere>();
			// Dates are compared by their short date strings, so only the calendar day counts, not
			// the time. A start date of today yields just the ITime 'now' condition, whatever the
			// end date.
			if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				SqlWhere whereEqual = gshortGuidesRpt.GetWhereEqual(ESqlConnectionSign.And, "ITime", "'now'");
				list2.Add(whereEqual);
			}
			else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
			{
				SqlWhere whereEqual2 = gshortGuidesRpt.GetWhereEqual(ESqlConnectionSign.And, "ITime", "'now'");
				list2.Add(whereEqual2);
				SqlWhere whereBetweenAnd = gshortGuidesRpt.GetWhereBetweenAnd(ESqlConnectionSign.OR, "ITime", aStartDate, aEndDate.AddDays(-1.0));
				list2.Add(whereBetweenAnd);
			}
			else
			{
				// Neither date is today, so a single range from the start date to the end date is
				// used.
				SqlWhere whereBetweenAnd2 = gshortGuidesRpt.GetWhereBetweenAnd(ESqlConnectionSign.And, "ITime", aStartDate, aEndDate);
				list2.Add(whereBetweenAnd2);
			}
			// EDeviceType.All adds no filter; any other value is compared as its integer against
			// PlanType.
			if (aDeviceType != EDeviceType.All)
			{
				SqlWhere whereEqual3 = gshortGuidesRpt.GetWhereEqual(ESqlConnectionSign.And, "PlanType", (int)aDeviceType);
				list2.Add(whereEqual3);
			}
			List<SqlGroup> list3 = new List<SqlGroup>
			{
				new SqlGroup
				{
					ColumnName = "ProjectUUID",
					TableName = JW_ShortGuidesRpt.TableName
				}
			};
			// The subquery's parameters go into the same list as the outer query's, so one command
			// carries both sets.
			SqlClauseBuilder.AppendWhere(stringBuilder, list2, list);
			SqlClauseBuilder.AppendGroupBy(stringBuilder, list3);
			StringBuilder stringBuilder2 = new StringBuilder();
			stringBuilder2.Append("SELECT ");
			if (aColumns == null || aColumns.Length == 0)
			{
				// This fallback keeps the same trailing-comma behaviour as GetSelectUnionCommand
				// when no columns are given.
				stringBuilder2.Append("[" + JW_ShortGuides.TableName + "].*,");
			}
			else
			{
				foreach (SqlColumn sqlColumn in aColumns)
				{
					if (string.IsNullOrEmpty(sqlColumn.TableName))
					{
						stringBuilder2.Append(sqlColumn.ColumnName + ",");
					}
					else
					{
						stringBuilder2.Append("[" + sqlColumn.TableName + "]." + sqlColumn.ColumnName + ",");
					}
				}
			}
			stringBuilder2.Append("[" + JW_Plan.TableName + "].ProjectName ");
			stringBuilder2.Append(",");
			stringBuilder2.Append("[" + JW_Plan.TableName + "].[OrgDate] ");
			stringBuilder2.Append(",");
			stringBuilder2.Append("[" + JW_Plan.TableName + "].[OrgGUID] ");
			stringBuilder2.Append(",");
			stringBuilder2.Append("[" + JW_Group.TableName + "].Code AS 地铁线别 ");
			stringBuilder2.Append(",");
			stringBuilder2.Append("[" + JW_Group.TableName + "].Name AS TeamName ");
			stringBuilder2.Append(",");
			stringBuilder2.Append("[" + JW_Group.TableName + "].GroupUUID AS TeamUUID ");
			stringBuilder2.Append(",");
			// These columns come from the subquery, which has one row per project, so every guide
			// of a project shows the same totals.
			stringBuilder2.Append("MONEYTABLE.Money AS Money");
			stringBuilder2.Append(",");
			stringBuilder2.Append("MONEYTABLE.DeviceType AS DeviceType");
			stringBuilder2.Append(",");
			stringBuilder2.Append("MONEYTABLE.WorkType AS WorkType");
			stringBuilder2.Append(",");
			stringBuilder2.Append("MONEYTABLE.WorkMoney AS WorkMoney");
			stringBuilder2.Append(",");
			stringBuilder2.Append("MONEYTABLE.DeviceMoney AS DeviceMoney ");
			stringBuilder2.Append(" FROM ");
			stringBuilder2.Append("[" + JW_ShortGuides.TableName + "] ");
			stringBuilder2.Append(" INNER JOIN [" + JW_Plan.TableName + "] ");
			stringBuilder2.Append(" ON [" + JW_ShortGuides.TableName + "].[PlanUUID]=[" + JW_Plan.TableName + "].[PlanUUID] ");
			stringBuilder2.Append(" INNER JOIN [" + JW_Group.TableName + "] ");
			stringBuilder2.Append(" ON [" + JW_ShortGuides.TableName + "].[TeamUUID]=[" + JW_Group.TableName + "].[GroupUUID] ");
			// MONEYTABLE is inner-joined on ProjectUUID. Guides whose project has no report rows
			// passing the date and device filters are therefore left out of the result.
			stringBuilder2.Append(" INNER JOIN (" + stringBuilder.ToString() + ") MONEYTABLE ");
			stringBuilder2.Append(" ON [" + JW_ShortGuides.TableName + "].[ProjectUUID]=MONEYTABLE.ProjectUUID ");
			SqlClauseBuilder.AppendWhere(stringBuilder2, aWhere, list);
			// GROUP BY is appended before ORDER BY, the order SQLite requires.
			SqlClauseBuilder.AppendGroupBy(stringBuilder2, aGroups);
			SqlClauseBuilder.AppendOrderBy(stringBuilder2, aSorts);
			stringBuilder2.Append(";");
			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = stringBuilder2.ToString();
			command.Parameters.AddRange(list.ToArray());
			return command;
		}
	}
}
