/*
 * Builds SQLite commands for reading, updating and resetting rows of the
 * JW_SeniorIosMultiSupremacy table, and returns them unexecuted with the given connection
 * attached. Each method builds the SQL text in a StringBuilder and collects parameters in a list.
 * Where conditions are written by Sql.SqlClauseBuilder.AppendWhere, which adds both the clause
 * text and its parameters, and those parameters are attached to the command at the end. The UUID
 * overloads skip the helper and write a fixed "UUID=@UUID" condition, binding aUuid themselves.
 * Every command text ends with " COLLATE NOCASE".
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB 
{ 
	/// <summary>
	/// JW_SeniorIosMultiSupremacy 数据库操作类.
	/// </summary>
	public partial class DSeniorIosMultiSupremacy : DBasic, ISeniorIosMultiSupremacy
	{
		#region 自动生成的方法.
		/// <summary>
		/// 获取数据库查询的Command.
		/// </summary>
		/// <param name="aConn">数据库连接.</param>
		/// <param name="aWhere">查询条件.</param>
		/// <param name="aSorts">查询排序.</param>
		/// <param name="aGroups">查询分组.</param>
		/// <param name="aColumns">查询列数.</param>
		/// <returns></returns>
		public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			// The text and its parameters are built side by side, because AppendWhere writes into
			// both and the parameters are only attached once the text is finished.
			var vSbSql = new System.Text.StringBuilder();
			var vParams = new List<SQLiteParameter>();

			vSbSql.Append("SELECT ");
			// A null or empty column list selects every column of the table, so callers can pass
			// nothing to get whole rows.
			if (aColumns == null || aColumns.Length == 0)
			{
				vSbSql.Append(JW_SeniorIosMultiSupremacy.TableName + ".* ");
			}
			else
			{
				// Each column is written as "Table.Column, " when it carries a table name, or as a
				// bare "Column, " when it does not.
				foreach (var vItem in aColumns)
				{
					if (string.IsNullOrEmpty(vItem.TableName))
					{
						vSbSql.Append(vItem.ColumnName + ", ");
					}
					else
					{
						vSbSql.Append(vItem.TableName + "." + vItem.ColumnName + ", ");
					}
				}

				// Only the comma is removed and the space is kept, so FROM can follow directly.
				// For example, columns T.A and B give "SELECT T.A, B, ", which becomes "SELECT
				// T.A, B " before "FROM ...".
				vSbSql.Remove(vSbSql.Length - 2, 1);
			}

			vSbSql.Append("FROM " + JW_SeniorIosMultiSupremacy.TableName + " ");

			Sql.SqlClauseBuilder.AppendWhere(vSbSql, aWhere, vParams);
			// The helpers are called in this order: conditions, then grouping, then sort.
			Sql.SqlClauseBuilder.AppendGroupBy(vSbSql, aGroups);
			// Sorting is appended after grouping so that ORDER BY follows GROUP BY in the finished
			// text.
			Sql.SqlClauseBuilder.AppendOrderBy(vSbSql, aSorts);

			// This is added after every clause, so it is the last token of the statement.
			vSbSql.Append(" COLLATE NOCASE");

			var vResult = new SQLiteCommand() as DbCommand;
			vResult.Connection = aConn;
			vResult.CommandText = vSbSql.ToString();
			// Only the parameters produced by the where helper are attached here, since the select
			// list takes no parameters.
			vResult.Parameters.AddRange(vParams.ToArray());

			return vResult;
		}

		/// <summary>
		/// 获取数据库修改的Command.
		/// </summary>
		/// <param name="aConn">数据库连接.</param>
		/// <param name="aWhere">修改条件.</param>
		/// <param name="aColumns">修改列数.</param>
		/// <returns></returns>
		public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
		{
			// With no columns to set, the returned command holds only " COLLATE NOCASE" and no
			// UPDATE. The cast to SQLiteConnection throws InvalidCastException if aConn is another
			// provider's connection.
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = " COLLATE NOCASE" };
			}

			var vSbSql = new System.Text.StringBuilder();
			var vParams = new List<SQLiteParameter>();
			vSbSql.Append("UPDATE " + JW_SeniorIosMultiSupremacy.TableName + " SET ");
			foreach (var vItem in aColumns)
			{
				// Each column becomes "Col=@Col", so its placeholder has the same name as the
				// column. This method never binds these values, so the caller must add a parameter
				// for each column before executing.
				vSbSql.Append(vItem + "=@" + vItem + ", ");
			}

			// The same trailing-comma trim as in the select: "A=@A, B=@B, " becomes "A=@A, B=@B ".
			vSbSql.Remove(vSbSql.Length - 2, 1);

			// The where parameters are the only ones this overload binds.
			Sql.SqlClauseBuilder.AppendWhere(vSbSql, aWhere, vParams);

			vSbSql.Append(" COLLATE NOCASE");

			var vResult = new SQLiteCommand() as DbCommand;
			vResult.Connection = aConn;
			vResult.CommandText = vSbSql.ToString();
			vResult.Parameters.AddRange(vParams.ToArray());

			return vResult;
		}

		/// <summary>
		/// 获取数据库修改的Command.
		/// </summary>
		/// <param name="aConn">数据库连接.</param>
		/// <param name="aUuid">UUID字段.</param>
		/// <param name="aColumns">修改列数.</param>
		/// <returns></returns>
		public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
		{
			// Same empty-column handling and connection cast as the where-list overload.
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = " COLLATE NOCASE" };
			}

			var vSbSql = new System.Text.StringBuilder();
			var vParams = new List<SQLiteParameter>();
			vSbSql.Append("UPDATE " + JW_SeniorIosMultiSupremacy.TableName + " SET ");
			foreach (var vItem in aColumns)
			{
				vSbSql.Append(vItem + "=@" + vItem + ", ");
			}

			vSbSql.Remove(vSbSql.Length - 2, 1);

			// The condition is fixed to the UUID column instead of using the where helper, and its
			// value is bound below.
			vSbSql.Append("WHERE " + " UUID=@UUID");

			vSbSql.Append(" COLLATE NOCASE");

			// @UUID is bound to aUuid. The column placeholders are left for the caller, as in the
			// other overload.
			vParams.Add(new SQLiteParameter() { ParameterName = "@UUID", Value = aUuid });

			var vResult = new SQLiteCommand() as DbCommand;
			vResult.Connection = aConn;
			vResult.CommandText = vSbSql.ToString();
			vResult.Parameters.AddRange(vParams.ToArray());

			return vResult;
		}

		/// <summary>
		/// 获取数据库恢复删除的Command.
		/// </summary>
		/// <param name="aConn">数据库连接.</param>
		/// <param name="aWhere">恢复删除条件.</param>
		/// <returns></returns>
		public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			var vSbSql = new System.Text.StringBuilder();
			var vParams = new List<SQLiteParameter>();
			// Writes a fixed SET list of backquoted columns, each given a placeholder named after
			// it.
			vSbSql.Append("UPDATE " + JW_SeniorIosMultiSupremacy.TableName + " SET ");
			vSbSql.Append("`MAC1`=@MAC1, ");
			vSbSql.Append("`MAC2`=@MAC2, ");
			vSbSql.Append("`KeyStorekeychain`=@KeyStorekeychain, ");
			vSbSql.Append("`TryFreeCount`=@TryFreeCount, ");
			vSbSql.Append("`AllowRegister`=@AllowRegister, ");
			vSbSql.Append("`IsFixedMAC`=@IsFixedMAC, ");
			vSbSql.Append("`IsFixedIP`=@IsFixedIP, ");
			vSbSql.Append("`IsAreaFree`=@IsAreaFree, ");
			vSbSql.Append("`IsClockFree`=@IsClockFree, ");
			vSbSql.Append("`IsResRegMac`=@IsResRegMac, ");
			vSbSql.Append("`IsResRegKeyStorekeychain`=@IsResRegKeyStorekeychain, ");
			vSbSql.Append("`IsQuitFree`=@IsQuitFree, ");
			vSbSql.Append("`IsMacRemovalPasswordNormal`=@IsMacRemovalPasswordNormal, ");
			vSbSql.Append("`IsMacRemovalPasswordClock`=@IsMacRemovalPasswordClock, ");
			vSbSql.Append("`IsAdminPassword`=@IsAdminPassword, ");
			vSbSql.Append("`IsRunings`=@IsRunings, ");
			vSbSql.Append("`IsMaintenanceMode`=@IsMaintenanceMode, ");
			vSbSql.Append("`IsQuitProgrammeMode`=@IsQuitProgrammeMode, ");
			vSbSql.Append("`IsLocatingClient`=@IsLocatingClient, ");
			vSbSql.Append("`IsLocatingProgramme`=@IsLocatingProgramme, ");
			vSbSql.Append("`IsClientUI`=@IsClientUI, ");
			vSbSql.Append("`IsMinWnd`=@IsMinWnd, ");
			vSbSql.Append("`IsMinTray`=@IsMinTray, ");
			vSbSql.Append("`IsStartup`=@IsStartup, ");
			vSbSql.Append("`IsBackstage`=@IsBackstage, ");
			vSbSql.Append("`IsIncognito`=@IsIncognito, ");
			vSbSql.Append("`AdminPasswordName`=@AdminPasswordName, ");
			vSbSql.Append("`AdminPassword`=@AdminPassword, ");
			// Drops the final character of the assembled SET text before the where clause is
			// added.
			vSbSql.Remove(vSbSql.Length - 1, 1);

			// Which rows are reset depends entirely on aWhere.
			Sql.SqlClauseBuilder.AppendWhere(vSbSql, aWhere, vParams);

			vSbSql.Append(" COLLATE NOCASE");

			// Only these placeholders get values here: TryFreeCount and AllowRegister are set to 0
			// and AdminPasswordName to an empty string. The remaining placeholders in the SET list
			// are not bound by this method.
			vParams.Add(new SQLiteParameter() { ParameterName = "@TryFreeCount", Value = 0 });
			vParams.Add(new SQLiteParameter() { ParameterName = "@AllowRegister", Value = 0 });
			vParams.Add(new SQLiteParameter() { ParameterName = "@AdminPasswordName", Value = string.Empty });
			// LastUpdateTime is bound to the current time from MyTools.CurrentDateTime(), although
			// it does not appear in the SET list built above.
			vParams.Add(new SQLiteParameter() { ParameterName = "@LastUpdateTime", Value = MyTools.CurrentDateTime() });

			var vResult = new SQLiteCommand() as DbCommand;
			vResult.Connection = aConn;
			vResult.CommandText = vSbSql.ToString();
			vResult.Parameters.AddRange(vParams.ToArray());

			return vResult;
		}

		/// <summary>
		/// 获取数据库恢复删除的Command.
		/// </summary>
		/// <param name="aConn">数据库连接.</param>
		/// <param name="aUuid">UUID字段.</param>
		/// <returns></returns>
		public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
		{
			var vSbSql = new System.Text.StringBuilder();
			var vParams = new List<SQLiteParameter>();
			// Same fixed SET list as the where-list restore. Only the row selection differs.
			vSbSql.Append("UPDATE " + JW_SeniorIosMultiSupremacy.TableName + " SET ");
			vSbSql.Append("`MAC1`=@MAC1, ");
			vSbSql.Append("`MAC2`=@MAC2, ");
			vSbSql.Append("`KeyStorekeychain`=@KeyStorekeychain, ");
			vSbSql.Append("`TryFreeCount`=@TryFreeCount, ");
			vSbSql.Append("`AllowRegister`=@AllowRegister, ");
			vSbSql.Append("`IsFixedMAC`=@IsFixedMAC, ");
			vSbSql.Append("`IsFixedIP`=@IsFixedIP, ");
			vSbSql.Append("`IsAreaFree`=@IsAreaFree, ");
			vSbSql.Append("`IsClockFree`=@IsClockFree, ");
			vSbSql.Append("`IsResRegMac`=@IsResRegMac, ");
			vSbSql.Append("`IsResRegKeyStorekeychain`=@IsResRegKeyStorekeychain, ");
			vSbSql.Append("`IsQuitFree`=@IsQuitFree, ");
			vSbSql.Append("`IsMacRemovalPasswordNormal`=@IsMacRemovalPasswordNormal, ");
			vSbSql.Append("`IsMacRemovalPasswordClock`=@IsMacRemovalPasswordClock, ");
			vSbSql.Append("`IsAdminPassword`=@IsAdminPassword, ");
			vSbSql.Append("`IsRunings`=@IsRunings, ");
			vSbSql.Append("`IsMaintenanceMode`=@IsMaintenanceMode, ");
			vSbSql.Append("`IsQuitProgrammeMode`=@IsQuitProgrammeMode, ");
			vSbSql.Append("`IsLocatingClient`=@IsLocatingClient, ");
			vSbSql.Append("`IsLocatingProgramme`=@IsLocatingProgramme, ");
			vSbSql.Append("`IsClientUI`=@IsClientUI, ");
			vSbSql.Append("`IsMinWnd`=@IsMinWnd, ");
			vSbSql.Append("`IsMinTray`=@IsMinTray, ");
			vSbSql.Append("`IsStartup`=@IsStartup, ");
			vSbSql.Append("`IsBackstage`=@IsBackstage, ");
			vSbSql.Append("`IsIncognito`=@IsIncognito, ");
			vSbSql.Append("`AdminPasswordName`=@AdminPasswordName, ");
			vSbSql.Append("`AdminPassword`=@AdminPassword, ");
			// Trims the final character, as in the other restore, before the UUID condition is
			// appended.
			vSbSql.Remove(vSbSql.Length - 1, 1);
			vSbSql.Append("WHERE " + " UUID=@UUID");

			vSbSql.Append(" COLLATE NOCASE");

			// Binds the same default values and timestamp as the where-list restore.
			vParams.Add(new SQLiteParameter() { ParameterName = "@TryFreeCount", Value = 0 });
			vParams.Add(new SQLiteParameter() { ParameterName = "@AllowRegister", Value = 0 });
			vParams.Add(new SQLiteParameter() { ParameterName = "@AdminPasswordName", Value = string.Empty });
			vParams.Add(new SQLiteParameter() { ParameterName = "@LastUpdateTime", Value = MyTools.CurrentDateTime() });
			// @UUID chooses the single row matching aUuid, where the other overload uses the where
			// helper.
			vParams.Add(new SQLiteParameter() { ParameterName = "@UUID", Value = aUuid });

			var vResult = new SQLiteCommand() as DbCommand;
			vResult.Connection = aConn;
			vResult.CommandText = vSbSql.ToString();
			vResult.Parameters.AddRange(vParams.ToArray());

			return vResult;
		}
		#endregion
	}
}
