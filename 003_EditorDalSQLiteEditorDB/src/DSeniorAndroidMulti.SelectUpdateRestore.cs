/*
 * Builds parameterized SQLite commands for the SeniorAndroidMulti table: a select with an optional
 * column list, filters, grouping and sorting; updates of named columns, limited by a filter list
 * or by UUID; and restore updates that rewrite one fixed column list. Each method writes SQL text
 * into a StringBuilder. Sql.SqlClauseBuilder appends clauses to that text and adds their
 * parameters to a shared list. The text and parameters are then attached to a new SQLiteCommand on
 * the given connection. Nothing here opens or runs the command, and the caller must bind values
 * for any placeholders these methods do not bind.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAndroidMulti: DBasic, ISeniorAndroidMulti
    {
		/// <summary>
		/// Builds a select whose column list comes from aColumns. For example, columns (T, a) and
		/// (no table, b) give "select T.a,b from ...". Filter values end up as parameters, while
		/// column and table names are pasted into the text as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectCommand(DbConnection aConn,
							  List<SqlWhere> aWhere,
							  List<SqlSort> aSorts,
							  List<SqlGroup> aGroups,
							  params SqlColumn[] aColumns)
		{
			// The text and the parameter list grow together, so each placeholder that AppendWhere
			// writes has its value in paras.
			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> paras = new List<SQLiteParameter>();

			sql.Append("select ");

			// A null or empty column array selects every column of this table, never columns of
			// other tables.
			if (aColumns == null || aColumns.Length == 0)
			{
				sql.Append(JW_SeniorAndroidMulti.TableName + ".*");
			}
			else
			{
				foreach (SqlColumn sc in aColumns)
				{
					if (string.IsNullOrEmpty(sc.TableName))
					{
						sql.Append(sc.ColumnName + ",");
					}
					else
					{
						sql.Append(sc.TableName + "." + sc.ColumnName + ",");
					}
				}

				// Strips the comma left after the last column. This runs only when at least one
				// column was written, so "select " is never cut.
				sql.Remove(sql.Length - 1, 1);
			}

			// The always-true "where 1=1" keeps the statement valid when aWhere contributes no
			// condition.
			sql.Append(" from " + JW_SeniorAndroidMulti.TableName + " where 1=1");

			// The order where, group by, order by follows SQL grammar, so swapping these calls
			// would produce invalid SQL.
			Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, paras);
			Sql.SqlClauseBuilder.AppendGroupBy(sql, aGroups);
			Sql.SqlClauseBuilder.AppendOrderBy(sql, aSorts);

			// The trailing spaces do not change the meaning of the statement.
			sql.Append("  ");

			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();
			// Parameters are attached only once the text is final, and they are the ones collected
			// by AppendWhere.
			command.Parameters.AddRange(paras.ToArray());

			return command;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
		{
			// With no columns, no update is built and the command text is just spaces. This branch
			// casts to SQLiteConnection, so a connection of another type throws
			// InvalidCastException here.
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand()
				{
					Connection = (SQLiteConnection)aConn,
					CommandText = "  "
				};
			}

			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> paras = new List<SQLiteParameter>();

			sql.Append("update " + JW_SeniorAndroidMulti.TableName + " set ");

			foreach (string str in aColumns)
			{
				sql.Append(str + "=@" + str + ",");
			}

			// Removes the comma after the last "col=@col" pair.
			sql.Remove(sql.Length - 1, 1);

			// Unlike the select, no "where 1=1" is written first, so the whole filter text comes
			// from AppendWhere.
			Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, paras);

			sql.Append("  ");

			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();
			command.Parameters.AddRange(paras.ToArray());

			return command;
		}

		/// <summary>
		/// Same as the filter overload, but limits the update to the single row whose UUID equals
		/// aUuid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
		{
			// Same shortcut as the filter overload: no columns gives a command of blank text on a
			// cast SQLiteConnection.
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand()
				{
					Connection = (SQLiteConnection)aConn,
					CommandText = "  "
				};
			}

			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> paras = new List<SQLiteParameter>();

			sql.Append("update " + JW_SeniorAndroidMulti.TableName + " set ");

			foreach (string str in aColumns)
			{
				sql.Append(str + "=@" + str + ",");
			}

			sql.Remove(sql.Length - 1, 1);

			// The filter is fixed to the key column, so at most the rows with this UUID are
			// changed.
			sql.Append(" where  UUID=@UUID");

			sql.Append("  ");

			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();

			// Only the key value is bound here. Every "col=@col" placeholder still needs a value
			// from the caller.
			paras.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

			command.Parameters.AddRange(paras.ToArray());

			return command;
		}

		/// <summary>
		/// Writes a fixed list of columns plus updateat, whatever the filter is. Four values are
		/// bound here: senstepexpression and minstep as 0, groupname as an empty string, and
		/// updateat as the result of MyTools.CurrentDateTime. The caller must add parameters for
		/// every other placeholder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> paras = new List<SQLiteParameter>();

			sql.Append("update " + JW_SeniorAndroidMulti.TableName + " set ");

			// Each later line starts with its comma, so the list has no leading comma to trim. The
			// spaces inside the lines do not matter to SQL.
			sql.Append("  seniorstyle=@seniorstyle ");
			sql.Append(", windstyle=@windstyle ");
			sql.Append(", timeexpression=@timeexpression ");
			sql.Append(", weatherexpression= @weatherexpression  ");
			sql.Append(", temperatureexpression=@temperatureexpression  ");
			sql.Append(", monthexpression=@monthexpression ");
			sql.Append(", mdayexpression=@mdayexpression  ");
			sql.Append(", dayexpression=@dayexpression  ");
			sql.Append(", locationexpression=@locationexpression ");
			sql.Append(", timesbgfile=@timesbgfile  ");
			sql.Append(", timesbgmiaofile=@timesbgmiaofile ");
			sql.Append(", timesbgalarmfile=@timesbgalarmfile ");
			sql.Append(", textexpression=@textexpression  ");
			sql.Append(", monthexpression2=@monthexpression2 ");
			sql.Append(", wxstyle=@wxstyle  ");
			sql.Append(", voiceexpression=@voiceexpression ");
			sql.Append(", lyricexpression=@lyricexpression ");
			sql.Append(", stockexpression=@stockexpression ");
			sql.Append(", stepexpression=@stepexpression  ");
			sql.Append(", txexpression=@txexpression   ");
			sql.Append(", pressureexpression=@pressureexpression   ");
			sql.Append(", waterexpression=@waterexpression   ");
			sql.Append(", airpressexpression=@airpressexpression   ");
			sql.Append(", fogexpression=@fogexpression   ");
			sql.Append(", tideexpression=@tideexpression   ");
			sql.Append(", goalexpression=@goalexpression ");
			sql.Append(", alignleft=@alignleft  ");
			sql.Append(", stylertl=@stylertl  ");
			sql.Append(", rssexpression=@rssexpression ");
			sql.Append(", fogexpression2=@fogexpression2  ");
			sql.Append(", reserve1expression=@reserve1expression  ");
			sql.Append(", reserve2expression=@reserve2expression ");
			sql.Append(", reserve3expression=@reserve3expression  ");
			sql.Append(", reserve4expression=@reserve4expression   ");
			sql.Append(", reserve5expression=@reserve5expression  ");
			sql.Append(", reserve6expression=@reserve6expression  ");
			sql.Append(", reserve7expression=@reserve7expression  ");
			sql.Append(", reserve8expression=@reserve8expression  ");
			sql.Append(", reserve9expression=@reserve9expression  ");
			sql.Append(", reserve10expression=@reserve10expression  ");
			sql.Append(", hourchange=@hourchange  ");
			sql.Append(", minutechange=@minutechange ");
			sql.Append(", smcalendarexpression=@smcalendarexpression ");
			sql.Append(", senstepexpression=@senstepexpression ");
			sql.Append(", smalarmexpression=@smalarmexpression  ");
			sql.Append(", sunriseexpression=@sunriseexpression  ");
			sql.Append(", groupname=@groupname ");
			sql.Append(", totalstep=@totalstep ");
			sql.Append(", minstep=@minstep ");

			// updateat is set last and gets its value from the parameter bound below, not from the
			// caller.
			sql.Append(", updateat=@updateat ");


			// The list ends in a space rather than a comma, so this removes only that space.
			sql.Remove(sql.Length - 1, 1);

			// AppendWhere's parameters go into paras before the four fixed values are added.
			Sql.SqlClauseBuilder.AppendWhere(sql, aWhere, paras);

			sql.Append("  ");

			// These values are added only after the text is final. The other placeholders, such as
			// seniorstyle, stay unbound until the caller adds them.
			paras.Add(new SQLiteParameter() { ParameterName = "@senstepexpression", Value = 0 });
			paras.Add(new SQLiteParameter() { ParameterName = "@minstep", Value = 0 });
			paras.Add(new SQLiteParameter() { ParameterName = "@groupname", Value = string.Empty });
			// The timestamp is taken when the command is built, not when it runs.
			paras.Add(new SQLiteParameter() { ParameterName = "@updateat", Value = MyTools.CurrentDateTime() });

			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();
			command.Parameters.AddRange(paras.ToArray());

			return command;
		}

		/// <summary>
		/// Same reset as the filter overload, applied to the single row whose UUID equals aUuid.
		/// The same four values are bound here, and the caller still supplies the rest.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
		{
			// Same fixed column list and the same four bound values as the filter overload, with
			// the update limited to the row or rows whose UUID equals aUuid.
			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> paras = new List<SQLiteParameter>();

			sql.Append("update " + JW_SeniorAndroidMulti.TableName + " set ");

			sql.Append("  seniorstyle=@seniorstyle ");
			sql.Append(", windstyle=@windstyle ");
			sql.Append(", timeexpression=@timeexpression ");
			sql.Append(", weatherexpression= @weatherexpression  ");
			sql.Append(", temperatureexpression=@temperatureexpression  ");
			sql.Append(", monthexpression=@monthexpression ");
			sql.Append(", mdayexpression=@mdayexpression  ");
			sql.Append(", dayexpression=@dayexpression  ");
			sql.Append(", locationexpression=@locationexpression ");
			sql.Append(", timesbgfile=@timesbgfile  ");
			sql.Append(", timesbgmiaofile=@timesbgmiaofile ");
			sql.Append(", timesbgalarmfile=@timesbgalarmfile ");
			sql.Append(", textexpression=@textexpression  ");
			sql.Append(", monthexpression2=@monthexpression2 ");
			sql.Append(", wxstyle=@wxstyle  ");
			sql.Append(", voiceexpression=@voiceexpression ");
			sql.Append(", lyricexpression=@lyricexpression ");
			sql.Append(", stockexpression=@stockexpression ");
			sql.Append(", stepexpression=@stepexpression  ");
			sql.Append(", txexpression=@txexpression   ");
			sql.Append(", pressureexpression=@pressureexpression   ");
			sql.Append(", waterexpression=@waterexpression   ");
			sql.Append(", airpressexpression=@airpressexpression   ");
			sql.Append(", fogexpression=@fogexpression   ");
			sql.Append(", tideexpression=@tideexpression   ");
			sql.Append(", goalexpression=@goalexpression ");
			sql.Append(", alignleft=@alignleft  ");
			sql.Append(", stylertl=@stylertl  ");
			sql.Append(", rssexpression=@rssexpression ");
			sql.Append(", fogexpression2=@fogexpression2  ");
			sql.Append(", reserve1expression=@reserve1expression  ");
			sql.Append(", reserve2expression=@reserve2expression ");
			sql.Append(", reserve3expression=@reserve3expression  ");
			sql.Append(", reserve4expression=@reserve4expression   ");
			sql.Append(", reserve5expression=@reserve5expression  ");
			sql.Append(", reserve6expression=@reserve6expression  ");
			sql.Append(", reserve7expression=@reserve7expression  ");
			sql.Append(", reserve8expression=@reserve8expression  ");
			sql.Append(", reserve9expression=@reserve9expression  ");
			sql.Append(", reserve10expression=@reserve10expression  ");
			sql.Append(", hourchange=@hourchange  ");
			sql.Append(", minutechange=@minutechange ");
			sql.Append(", smcalendarexpression=@smcalendarexpression ");
			sql.Append(", senstepexpression=@senstepexpression ");
			sql.Append(", smalarmexpression=@smalarmexpression  ");
			sql.Append(", sunriseexpression=@sunriseexpression  ");
			sql.Append(", groupname=@groupname ");
			sql.Append(", totalstep=@totalstep ");
			sql.Append(", minstep=@minstep ");

			sql.Append(", updateat=@updateat ");
			// Drops the trailing space after "@updateat" before the key filter is appended.
			sql.Remove(sql.Length - 1, 1);
			sql.Append(" where  UUID=@UUID");
			sql.Append("  ");
			paras.Add(new SQLiteParameter() { ParameterName = "@senstepexpression", Value = 0 });
			paras.Add(new SQLiteParameter() { ParameterName = "@minstep", Value = 0 });
			paras.Add(new SQLiteParameter() { ParameterName = "@groupname", Value = string.Empty });
			paras.Add(new SQLiteParameter() { ParameterName = "@updateat", Value = MyTools.CurrentDateTime() });
			// The key parameter is added after the four fixed values. The caller still supplies
			// the remaining column values before execution.
			paras.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();
			command.Parameters.AddRange(paras.ToArray());

			return command;
		}


	}

}
