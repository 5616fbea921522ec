using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Model;
using System.Runtime.CompilerServices;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DWindows : DBasic, IWindows
	{
		// WINDOWS_PLACEMENT_COLUMNS: the first-row select and the insert below name a placement machine's columns that JW_Windows holds under no name (No, WINDOWSNO, NAME, ISENABLE, HASMOVING, NEUTRAL_X/Y/Z/THETA, SEARCHPOS_*, Z_BASE/START/TIP/END/SENSOR, EDGE_X_*/EDGE_Y_*, ROATE_*, INSERT*, PICKEVENT, Z_TIP_COMPENSATE_*, NOTCHANGE_CHUCK, Z_CALIBRATION_*, NOZZLE_STATION_NO_SIDE: JW_Windows/CWindows hold Title1-4, Description1-4, Url1-4, Image1-4); the insert over JW_Windows' columns is DWindows.Commands'.
#if WINDOWS_PLACEMENT_COLUMNS
		/// <summary>
		/// "First" here is the row with the largest No value, because the sort is descending and
		/// only one row is kept. If the table is empty, no row comes back.
		/// </summary>
		private readonly string SQL_GET_FIRST = "SELECT * FROM " + JW_Windows.TableName + " ORDER BY " + JW_Windows.cnst_column_No + " DESC LIMIT 1";
#endif


		/// <summary>
		/// NoInlining keeps this method from being inlined, so it stays a separate frame in stack
		/// traces. The other two builders do the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("DELETE FROM " + JW_Windows.TableName + " ");

			var ls = new List<SQLiteParameter>();

			// 組 SQL _ Where
			SqlClauseBuilder.AppendWhere(sb, aWhere, ls);

			sb.Append(";");

			// The connection is only attached, never opened here. The caller owns the returned
			// command and is responsible for opening the connection, running the command and
			// disposing of it.
			var cmd = new SQLiteCommand();
			cmd.Connection = (SQLiteConnection)aConn;
			cmd.CommandText = sb.ToString();
			// These are the parameters collected by the WHERE builder. They are attached after the
			// text is complete, so every placeholder in it is covered.
			cmd.Parameters.AddRange(ls.ToArray());

			return cmd;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("DELETE FROM " + JW_Windows.TableName + " ");

			var ls = new List<SQLiteParameter>();

			// The row is chosen only by UUID. The value goes in as a parameter and is never pasted
			// into the SQL text.
			sb.AppendFormat("WHERE  [{0}] = @UUID ;", "UUID");


			// This parameter name must stay matched to the @UUID placeholder in the text above.
			ls.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUuid });

			var cmd = new SQLiteCommand();
			cmd.Connection = (SQLiteConnection)aConn;
			cmd.CommandText = sb.ToString();
			cmd.Parameters.AddRange(ls.ToArray());

			return cmd;
		}
		// WINDOWS_PLACEMENT_COLUMNS: this insert names the placement machine's columns given above; JW_Windows' insert is DWindows.Commands'.
#if WINDOWS_PLACEMENT_COLUMNS
		/// <summary>
		/// The command comes back with no parameters. Before running it, the caller must add one
		/// parameter for each of the 50 placeholders, named after the same column constants. Any
		/// placeholder left unbound makes the insert fail or store wrong data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetInsertCommand(DbConnection aConn)
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append("INSERT INTO " + JW_Windows.TableName + "( ");
			// UUID is written as a literal here, unlike the other columns. The literal must stay
			// matched with the "@UUID" placeholder in the VALUES list.
			sb.Append("UUID");
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_WINDOWSNO);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NAME);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ISENABLE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_HASMOVING);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NEUTRAL_Y);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NEUTRAL_X);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NEUTRAL_THETA);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NEUTRAL_Z);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_SEARCHPOS_Y);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_SEARCHPOS_X);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_SEARCHPOS_THETA);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_BASE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_START);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_END);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_SENSOR);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_Y_BASE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_Y_START);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_Y_TIP);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_Y_END);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_X_BASE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_X_START);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_X_TIP);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_EDGE_X_END);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ROATE_BASE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ROATE_START);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ROATE_TIP);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ROATE_END);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ROATE_SENSOR);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_INSERT);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_INSERT_LESS_Y);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_INSERT_LESS_X);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_PICKEVENT);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ENABLE_Z_TIP_COMPENSATE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_OFFSET);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_INTERVAL);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_INTERVAL_MIN);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_INTERVAL_MAX);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_PIN_NUM);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_RANGE_MIN);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_TIP_COMPENSATE_RANGE_MAX);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NOTCHANGE_CHUCK);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ENABLE_Z_CALIBRATION);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_ENABLE_Z_CALIBRATION_DISTANCE);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_CALIBRATION_OFFSET);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_CALIBRATION_INTERVAL);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_CALIBRATION_INTERVAL_MIN);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_Z_CALIBRATION_INTERVAL_MAX);
			sb.Append(",");
			sb.Append(JW_Windows.cnst_column_NOZZLE_STATION_NO_SIDE);
			// VALUES lists its placeholders in the same order as the column list. Adding, removing
			// or moving a column means making the same change in both lists.
			sb.Append(") VALUES (");
			sb.Append("@UUID");
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_WINDOWSNO);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NAME);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ISENABLE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_HASMOVING);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NEUTRAL_Y);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NEUTRAL_X);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NEUTRAL_THETA);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NEUTRAL_Z);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_SEARCHPOS_Y);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_SEARCHPOS_X);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_SEARCHPOS_THETA);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_BASE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_START);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_END);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_SENSOR);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_Y_BASE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_Y_START);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_Y_TIP);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_Y_END);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_X_BASE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_X_START);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_X_TIP);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_EDGE_X_END);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ROATE_BASE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ROATE_START);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ROATE_TIP);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ROATE_END);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ROATE_SENSOR);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_INSERT);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_INSERT_LESS_Y);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_INSERT_LESS_X);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_PICKEVENT);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ENABLE_Z_TIP_COMPENSATE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_OFFSET);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_INTERVAL);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_INTERVAL_MIN);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_INTERVAL_MAX);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_PIN_NUM);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_RANGE_MIN);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_TIP_COMPENSATE_RANGE_MAX);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NOTCHANGE_CHUCK);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ENABLE_Z_CALIBRATION);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_ENABLE_Z_CALIBRATION_DISTANCE);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_CALIBRATION_OFFSET);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_CALIBRATION_INTERVAL);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_CALIBRATION_INTERVAL_MIN);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_Z_CALIBRATION_INTERVAL_MAX);
			sb.Append(",");
			sb.Append("@" + JW_Windows.cnst_column_NOZZLE_STATION_NO_SIDE);
			sb.Append(")");

			sb.Append(";");

			var cmd = new SQLiteCommand();
			cmd.Connection = (SQLiteConnection)aConn;
			cmd.CommandText = sb.ToString();

			return cmd;
		}
#endif
	}
}
