/*
 * Builds, without running, SQLite update commands for the JW_SeniorPanorama table that set five
 * columns to fixed values: ExtentLvE1v and CreateTimeLvE1v to 0, PositionLvE1v to an empty string,
 * RecordStateLvE1v to 0 and UpdateTimeLvE1v to the current time. One overload picks rows through a
 * list of SqlWhere conditions, the other through one ID value. Both return a command tied to the
 * given connection, leaving opening, execution and disposal to the caller.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorPanorama : DBasic, ISeniorPanorama
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			sql.Append("update ");
			sql.Append(JW_SeniorPanorama.TableName);
			sql.Append(" set ");
			sql.Append(JW_SeniorPanorama.ExtentLvE1v);
			sql.Append(" = @nIsNull,");
			sql.Append(JW_SeniorPanorama.CreateTimeLvE1v);
			sql.Append(" = @nIsNull,");
			sql.Append(JW_SeniorPanorama.PositionLvE1v);
			sql.Append(" = @sWhere,");
			sql.Append(JW_SeniorPanorama.RecordStateLvE1v);
			sql.Append(" = @ai,");
			sql.Append(JW_SeniorPanorama.UpdateTimeLvE1v);
			sql.Append(" = @time,");
			// Every assignment above ends with a comma, so the last one is dropped here, turning
			// "= @time," into "= @time", before any where text follows.
			sql.Remove(sql.Length - 1, 1);
			// The where text and its parameters are added by SqlWhereBuilder.AppendWhere into this
			// same builder and list, so they come before the four set parameters in the list.
			SqlWhereBuilder.AppendWhere(sql, aWhere, parameters);
			sql.Append(";");
			// The single @nIsNull parameter feeds both ExtentLvE1v and CreateTimeLvE1v, so both
			// columns get 0.
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@nIsNull",
				Value = 0
			});
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@ai",
				Value = 0
			});
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@sWhere",
				Value = string.Empty
			});
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@time",
				Value = Pro.Common.MyTools.CurrentDateTime()
			});
			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();
			command.Parameters.AddRange(parameters.ToArray());
			return command;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
		{
			StringBuilder sql = new StringBuilder();
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			sql.Append("update ");
			sql.Append(JW_SeniorPanorama.TableName);
			sql.Append(" set ");
			sql.Append(JW_SeniorPanorama.ExtentLvE1v);
			sql.Append(" = @nIsNull,");
			sql.Append(JW_SeniorPanorama.CreateTimeLvE1v);
			sql.Append(" = @nIsNull,");
			sql.Append(JW_SeniorPanorama.PositionLvE1v);
			sql.Append(" = @sWhere,");
			sql.Append(JW_SeniorPanorama.RecordStateLvE1v);
			sql.Append(" = @ai,");
			sql.Append(JW_SeniorPanorama.UpdateTimeLvE1v);
			sql.Append(" = @time,");
			sql.Remove(sql.Length - 1, 1);
			// Only rows whose IDLvE1v equals aUuid are matched.
			sql.Append(" where ");
			sql.Append(JW_SeniorPanorama.IDLvE1v);
			sql.Append(" = @id");
			sql.Append(";");
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@nIsNull",
				Value = 0
			});
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@ai",
				Value = 0
			});
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@sWhere",
				Value = string.Empty
			});
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@time",
				Value = Pro.Common.MyTools.CurrentDateTime()
			});
			// @id is the one parameter this overload adds beyond the four it shares with the
			// list-based overload.
			parameters.Add(new SQLiteParameter
			{
				ParameterName = "@id",
				Value = aUuid
			});
			DbCommand command = new SQLiteCommand();
			command.Connection = aConn;
			command.CommandText = sql.ToString();
			command.Parameters.AddRange(parameters.ToArray());
			return command;
		}
	}
}
