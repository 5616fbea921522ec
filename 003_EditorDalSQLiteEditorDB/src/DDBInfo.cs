/*
 * Builds SQLite commands and query-condition objects for the table named by JW_DBInfo.TableName,
 * which has the columns uuid and last_update_time. Command builders assemble SQL text in a
 * StringBuilder, append WHERE, GROUP BY and ORDER BY fragments through SqlClauseBuilder, and
 * return an unexecuted SQLiteCommand bound to the caller's connection. The condition, sort, group
 * and column helpers wrap inherited DBasic factories, tagging each result with this table's name
 * so their output can be fed back into the command builders. Insert, replace and update commands
 * leave their value placeholders unfilled, so a SetParameter overload must run on the command
 * before it executes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text; 
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Pro.Common;
using Sql;
using Editor.DalInterface.EditorReport;
using JW_DBInfo = Editor.Domain.EditorReport.JW_DBInfo;

namespace Editor.DalSQLite.EditorDB
{
	/// <summary>
	/// Data-access object for the JW_DBInfo table; inherits the generic condition, sort, group,
	/// column, scalar and parameter helpers from DBasic and exposes them through IDBInfo.
	/// </summary>
	public class DDBInfo : DBasic, IDBInfo
	{
		/// <summary>
		/// Table name passed to every inherited helper; it starts empty and the constructor
		/// replaces it with JW_DBInfo.TableName, so every helper call sees the real name.
		/// </summary>
		private readonly string tableName = "";

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append("DELETE FROM " + JW_DBInfo.TableName + " ");
			var list = new List<SQLiteParameter>();
			// SqlClauseBuilder turns the condition list into SQL text and collects the matching
			// SQLite parameters into the list, which is attached to the command further down.
			SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
			stringBuilder.Append(";");
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			dbCommand.Parameters.AddRange(list.ToArray());
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append("DELETE FROM " + JW_DBInfo.TableName + " ");
			var list = new List<SQLiteParameter>();
			// Deletes at most the rows whose uuid equals the given value; the value is bound as
			// the named parameter uuid, not written into the SQL text.
			stringBuilder.Append("WHERE uuid = :uuid");
			stringBuilder.Append(";");
			list.Add(new SQLiteParameter
			{
				ParameterName = "uuid",
				Value = aUuid
			});
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			dbCommand.Parameters.AddRange(list.ToArray());
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			var stringBuilder = new StringBuilder();
			// Only the placeholders :uuid and :last_update_time are written; no parameter objects
			// are attached, so values must be supplied afterward through SetParameter.
			stringBuilder.Append("INSERT INTO " + JW_DBInfo.TableName + " (");
			stringBuilder.Append("uuid,");
			stringBuilder.Append("last_update_time");
			stringBuilder.Append(") VALUES (");
			stringBuilder.Append(":uuid,");
			stringBuilder.Append(":last_update_time");
			stringBuilder.Append(");");
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
			var stringBuilder = new StringBuilder();
			// Same text as the insert command except for REPLACE, so in SQLite a row that hits a
			// uniqueness conflict is removed and the new one inserted instead of the statement
			// failing.
			stringBuilder.Append("REPLACE INTO " + JW_DBInfo.TableName + " (");
			stringBuilder.Append("uuid,");
			stringBuilder.Append("last_update_time");
			stringBuilder.Append(") VALUES (");
			stringBuilder.Append(":uuid,");
			stringBuilder.Append(":last_update_time");
			stringBuilder.Append(");");
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			var stringBuilder = new StringBuilder();
			var list = new List<SQLiteParameter>();
			stringBuilder.Append("SELECT ");
			// A null or empty column list selects every column as table.*, which is also what
			// GetColumns returns for no names (null).
			if (aColumns == null || aColumns.Length == 0)
			{
				stringBuilder.Append(JW_DBInfo.TableName + ".*");
			}
			else
			{
				foreach (SqlColumn sqlColumn in aColumns)
				{
					if (string.IsNullOrEmpty(sqlColumn.TableName))
					{
						// A column with no table name is written bare, otherwise qualified; for
						// columns A (no table) and B (table t) the list becomes "A,t.B," before
						// the trailing comma is removed.
						stringBuilder.Append(sqlColumn.ColumnName + ",");
					}
					else
					{
						stringBuilder.Append(sqlColumn.TableName + "." + sqlColumn.ColumnName + ",");
					}
				}
				// Removes the comma left after the last column; this branch always appends at
				// least one column, so the character removed is always that comma.
				stringBuilder.Remove(stringBuilder.Length - 1, 1);
			}
			stringBuilder.Append(" FROM " + JW_DBInfo.TableName + " ");
			// Clauses are appended in the order SQL requires: WHERE, then GROUP BY, then ORDER BY;
			// only the WHERE step contributes parameters.
			SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
			SqlClauseBuilder.AppendGroupBy(stringBuilder, aGroups);
			SqlClauseBuilder.AppendOrderBy(stringBuilder, aSorts);
			stringBuilder.Append(";");
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			dbCommand.Parameters.AddRange(list.ToArray());
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
		{
			// With no columns to set, returns a command whose text is just ";"; the cast requires
			// aConn to actually be a SQLiteConnection.
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand
				{
					Connection = (SQLiteConnection)aConn,
					CommandText = ";"
				};
			}
			var stringBuilder = new StringBuilder();
			var list = new List<SQLiteParameter>();
			stringBuilder.Append("UPDATE " + JW_DBInfo.TableName + " SET ");
			foreach (var text in aColumns)
			{
				// Each column gets a placeholder of the same name, so for columns a and b the SET
				// part reads "a = :a,b = :b,"; only the WHERE parameters are attached here, and
				// values for these placeholders come from SetParameter.
				stringBuilder.Append(text + " = :" + text + ",");
			}
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			SqlClauseBuilder.AppendWhere(stringBuilder, aWhere, list);
			stringBuilder.Append(";");
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			dbCommand.Parameters.AddRange(list.ToArray());
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
		{
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand
				{
					Connection = (SQLiteConnection)aConn,
					CommandText = ";"
				};
			}
			var stringBuilder = new StringBuilder();
			var list = new List<SQLiteParameter>();
			stringBuilder.Append("UPDATE " + JW_DBInfo.TableName + " SET ");
			foreach (var text in aColumns)
			{
				stringBuilder.Append(text + " = :" + text + ",");
			}
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
			// The uuid condition is written literally here instead of going through
			// SqlClauseBuilder, and its value is bound as the parameter uuid.
			stringBuilder.Append(" WHERE ");
			stringBuilder.Append("uuid = :uuid");
			stringBuilder.Append(";");
			list.Add(new SQLiteParameter
			{
				ParameterName = "uuid",
				Value = aUuid
			});
			DbCommand dbCommand = new SQLiteCommand();
			dbCommand.Connection = aConn;
			dbCommand.CommandText = stringBuilder.ToString();
			dbCommand.Parameters.AddRange(list.ToArray());
			return dbCommand;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public long GetMax(DbConnection aConn, string aColumn)
		{
			// Runs a scalar query directly on the connection and converts the result with
			// MyConvert.ToLong; the column name is formatted into the SQL text, not bound as a
			// parameter.
			string commandText = string.Format("select max({0}) from {1};", aColumn, tableName);
			return MyConvert.ToLong(ExecuteScalar(aConn, commandText, new DbParameter[0]));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
		{
			// Each GetWhere call passes this table's name, the column, how the condition joins the
			// previous one, the comparison kind, the value, false, and a tag string, which is
			// empty for value-based conditions.
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
		{
			// The two bounds travel as a two-element array, lower bound first, which the
			// BetweenAnd condition receives as its value.
			var aValue = new[]
			{
				aLeft,
				aRight
			};
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
		{
			var aValue = new[]
			{
				aLeft,
				aRight
			};
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
		{
			var aValue = new[]
			{
				aLeft,
				aRight
			};
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
		{
			var aValue = new[]
			{
				aLeft,
				aRight
			};
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
		{
			// Dates are turned into strings through SqlClauseBuilder before being passed on, so
			// the condition compares text values; the two bounds are formatted by two different
			// methods, FormatDate and FormatDateTime.
			var aValue = new string[]
			{
				SqlClauseBuilder.FormatDate(aLeft),
				SqlClauseBuilder.FormatDateTime(aRight)
			};
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, aValue, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			// The list is copied into an array for the condition; a null list throws on ToArray
			// before any condition is built.
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			// This overload passes no value and carries the tag string in the last argument
			// instead, unlike the list-based NotContain overloads.
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
		{
			// A custom condition has no column name and no value; its content is the tag string.
			return GetWhere(tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			// The value is trimmed and wrapped in percent signs, so " abc " becomes "%abc%" and
			// matches any text containing abc; a null value throws on Trim.
			var aValue2 = "%" + aValue.Trim() + "%";
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, aValue2, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			// Uses the same "%value%" wrapping as GetWhereLike, so rows whose column contains the
			// trimmed text anywhere are excluded.
			var aValue2 = "%" + aValue.Trim() + "%";
			return GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aValue2, false, "");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
		{
			return GetSort(tableName, aColumnName, aOrder);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlGroup GetGroup(string aColumnName)
		{
			return GetGroup(tableName, aColumnName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SqlColumn[] GetColumns(params string[] aColumnName)
		{
			// Returns null rather than an empty array for no names, which GetSelectCommand treats
			// as selecting all columns.
			if (aColumnName == null || aColumnName.Length == 0)
			{
				return null;
			}
			var list = new List<SqlColumn>();
			foreach (var aColumnName2 in aColumnName)
			{
				var column = GetColumn(tableName, aColumnName2);
				list.Add(column);
			}
			return list.ToArray();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_DBInfo aData)
		{
			// Fills both placeholders used by the insert and replace commands; the uuid parameter
			// takes its value from SqlGetVersion.
			SetParameter(aComm, "uuid", aData.SqlGetVersion());
			SetParameter(aComm, "last_update_time", aData.SqlGetLastUpdateTime());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_DBInfo aModel, params string[] aColumns)
		{
			// Fills only the named columns, matching the placeholders GetUpdateCommand wrote for
			// the same column list; names other than uuid and last_update_time are skipped without
			// error.
			foreach (var text in aColumns)
			{
				if (!(text == "uuid"))
				{
					if (text == "last_update_time")
					{
						SetParameter(aComm, "last_update_time", aModel.SqlGetLastUpdateTime());
					}
				}
				else
				{
					SetParameter(aComm, "uuid", aModel.SqlGetVersion());
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DDBInfo()
		{
			// Sets the table name used by all inherited helper calls in this class.
			tableName = JW_DBInfo.TableName;
		}
	}
}
