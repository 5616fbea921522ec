/*
 * Builds SQLite commands for one table's select, update and restore, without executing them. Each
 * builder assembles SQL text in a StringBuilder and collects SQLiteParameter objects in a list,
 * then attaches both to a new SQLiteCommand on the caller's connection. Overloads take either a
 * list of SqlWhere conditions, handed to Sql.SqlClauseBuilder to render, or a single uuid that
 * becomes an equality test on the UUID column. The caller owns the returned command and must run
 * and dispose it.
 */
using Editor.DalSQLite.Basic;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.DalSQLite.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;
using Pro.Common;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.SQL.Model;
namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorSupremeGoods : DBasic, ISeniorSupremeGoods, IBasic
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectCommand(DbConnection aConn
			, List<SqlWhere> aWhere
			, List<SqlSort> aSorts
			, List<SqlGroup> aGroups
			, params SqlColumn[] aColumns)
		{
			// The text and the parameter list are built side by side, because AppendWhere writes
			// placeholders into the text and adds their values to params_ in the same call.
			var sqlBuild = new StringBuilder();
			var params_ = new List<SQLiteParameter>();
			sqlBuild.Append($@"SELECT ");
			// A null or empty column list selects every column of the table with table.*, so
			// callers can omit the params argument entirely.
			if (aColumns == null || aColumns.Length == 0)
			{
				sqlBuild.Append($@"{JW_SeniorSupremeGoods.TableName}.* ");
			}
			else
			{
				foreach (var column in aColumns)
				{
					// A column without a table name is written unqualified; one with a table name
					// is written as table.column.
					if (string.IsNullOrEmpty(column.TableName))
					{
						sqlBuild.Append($@"{column.ColumnName},");
					}
					else
					{
						sqlBuild.Append($@"{column.TableName}.{column.ColumnName},");
					}
				}
				// Each column is appended with a trailing comma, so the last one is cut off here;
				// for columns a and b of table t, "t.a,t.b," becomes "t.a,t.b".
				sqlBuild.Remove(sqlBuild.Length - 1, 1);
			}
			// The always-true 1=1 makes the WHERE clause valid on its own, so the statement stays
			// well-formed whatever the condition list adds after it.
			sqlBuild.Append($@" FROM {JW_SeniorSupremeGoods.TableName} WHERE 1=1");
			Sql.SqlClauseBuilder.AppendWhere(sqlBuild, aWhere, params_);
			// Grouping and sorting text is appended in this order after the conditions. Changing
			// the call order changes the generated statement.
			Sql.SqlClauseBuilder.AppendGroupBy(sqlBuild, aGroups);
			Sql.SqlClauseBuilder.AppendOrderBy(sqlBuild, aSorts);
			// The statement is closed with a semicolon only after the where, group and order text
			// are all in place.
			sqlBuild.Append($@";");
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlBuild.ToString();
			// Only the parameters produced while rendering the conditions are attached; the select
			// list itself uses no placeholders.
			cmd.Parameters.AddRange(params_.ToArray());
			return cmd;
		}

		/// <summary>
		/// Builds an UPDATE that sets the named columns on every row matching the condition list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn
			, List<SqlWhere> aWhere
			, params string[] aColumns)
		{
			// With no columns there is nothing to set, so the command returned holds only ";" and
			// no parameters.
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand()
				{
					Connection = (SQLiteConnection)aConn,
					CommandText = $@";"
				};
			}
			var sqlBuild = new StringBuilder();
			var params_ = new List<SQLiteParameter>();
			sqlBuild.Append($@"UPDATE {JW_SeniorSupremeGoods.TableName} SET ");
			foreach (var column in aColumns)
			{
				// Each column gets a placeholder of the same name; for columns Status and Modifier
				// this writes "Status=@Status,Modifier=@Modifier," before the trailing comma is
				// removed.
				sqlBuild.Append($@"{column}=@{column},");
			}
			sqlBuild.Remove(sqlBuild.Length - 1, 1);
			// Unlike the select builder, no WHERE 1=1 is written here, so the text after SET comes
			// entirely from AppendWhere.
			Sql.SqlClauseBuilder.AppendWhere(sqlBuild, aWhere, params_);
			sqlBuild.Append($@";");
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlBuild.ToString();
			// The command carries only the condition parameters; no values for the SET
			// placeholders are added in this method.
			cmd.Parameters.AddRange(params_.ToArray());
			return cmd;
		}

		/// <summary>
		/// Same update as the overload above, but the row is chosen by its uuid instead of a
		/// condition list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn
			, long aUuid
			, params string[] aColumns)
		{
			if (aColumns == null || aColumns.Length == 0)
			{
				return new SQLiteCommand()
				{
					Connection = (SQLiteConnection)aConn,
					CommandText = $@";"
				};
			}
			var sqlBuild = new StringBuilder();
			var params_ = new List<SQLiteParameter>();
			sqlBuild.Append($@"UPDATE {JW_SeniorSupremeGoods.TableName} SET ");
			foreach (var column in aColumns)
			{
				sqlBuild.Append($@"{column}=@{column},");
			}
			sqlBuild.Remove(sqlBuild.Length - 1, 1);
			// The placeholder is the UUID column name prefixed with @, and the parameter added
			// below uses the same name so the two bind together.
			sqlBuild.Append($@" WHERE {CSeniorSupremeGoods.UUID}=@{CSeniorSupremeGoods.UUID}");
			sqlBuild.Append($@";");
			// The uuid is the only parameter attached here; the SET placeholders again get no
			// values in this method.
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@{CSeniorSupremeGoods.UUID}",
				Value = aUuid
			});
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlBuild.ToString();
			cmd.Parameters.AddRange(params_.ToArray());
			return cmd;
		}

		/// <summary>
		/// Builds a restore UPDATE that writes a fixed set of columns on every row matching the
		/// condition list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			var sqlBuild = new StringBuilder();
			var params_ = new List<SQLiteParameter>();
			// The SET list names the table's columns one by one, each qualified with the table
			// name and bound to a placeholder that repeats that qualified name after the @.
			sqlBuild.Append($@"UPDATE {JW_SeniorSupremeGoods.TableName} SET ");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_AllowSea=@JW_SeniorSupremeGoods.JW_AllowSea,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_RMAFee=@JW_SeniorSupremeGoods.JW_RMAFee,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_SupplyType=@JW_SeniorSupremeGoods.JW_SupplyType,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_SOQOption=@JW_SeniorSupremeGoods.JW_SOQOption,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_MinMadeUseCount=@JW_SeniorSupremeGoods.JW_MinMadeUseCount,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_MinMadeUseUnit=@JW_SeniorSupremeGoods.JW_MinMadeUseUnit,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_MinMadeUseCost=@JW_SeniorSupremeGoods.JW_MinMadeUseCost,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ProductName=@JW_SeniorSupremeGoods.JW_ProductName,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_CollectionID=@JW_SeniorSupremeGoods.JW_CollectionID,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_GroupPrice=@JW_SeniorSupremeGoods.JW_GroupPrice,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ProductID=@JW_SeniorSupremeGoods.JW_ProductID,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_CountryOfService=@JW_SeniorSupremeGoods.JW_CountryOfService,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ICActive=@JW_SeniorSupremeGoods.JW_ICActive,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_UID=@JW_SeniorSupremeGoods.JW_UID,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_RecommendedProduct=@JW_SeniorSupremeGoods.JW_RecommendedProduct,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Processing_Time=@JW_SeniorSupremeGoods.JW_Processing_Time,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_AccumulatedAvailableQuantity=@JW_SeniorSupremeGoods.JW_AccumulatedAvailableQuantity,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_DefaultPoolAvailableSupplyQuantity=@JW_SeniorSupremeGoods.JW_DefaultPoolAvailableSupplyQuantity,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Uuid=@JW_SeniorSupremeGoods.JW_Uuid,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_TaskApproval=@JW_SeniorSupremeGoods.JW_TaskApproval,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_BeginDate=@JW_SeniorSupremeGoods.JW_BeginDate,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_EffectiveDate=@JW_SeniorSupremeGoods.JW_EffectiveDate,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_CancellationDate=@JW_SeniorSupremeGoods.JW_CancellationDate,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Status=@JW_SeniorSupremeGoods.JW_Status,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_SupplyClassification=@JW_SeniorSupremeGoods.JW_SupplyClassification,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_RemoteAreaTimesFee=@JW_SeniorSupremeGoods.JW_RemoteAreaTimesFee,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Modifier=@JW_SeniorSupremeGoods.JW_Modifier,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ModificationTime=@JW_SeniorSupremeGoods.JW_ModificationTime,");
			// Removes the comma left after the last assignment, ModificationTime, before the
			// conditions are appended.
			sqlBuild.Remove(sqlBuild.Length - 1, 1);
			// The condition text and its parameters are appended straight after the SET list, with
			// no WHERE 1=1 prefix.
			Sql.SqlClauseBuilder.AppendWhere(sqlBuild, aWhere, params_);
			sqlBuild.Append($@";");
			// Of the columns in the SET list, four get values here: AllowSea and RMAFee are set to
			// 0, SupplyType to string.Empty, and ModificationTime to the current time.
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_AllowSea",
				Value = 0
			});
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_RMAFee",
				Value = 0
			});
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_SupplyType",
				Value = string.Empty
			});
			// The time comes from MyTools.CurrentDateTime() when the command is built, not when it
			// runs, so a command executed later records the build time.
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_ModificationTime",
				Value = MyTools.CurrentDateTime()
			});
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlBuild.ToString();
			// The condition parameters come first in the collection, followed by the four fixed
			// values, because AppendWhere filled params_ before these were added.
			cmd.Parameters.AddRange(params_.ToArray());
			return cmd;
		}

		/// <summary>
		/// Same restore statement as the overload above, but limited to the single row whose UUID
		/// column equals aUuid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
		{
			var sqlBuild = new StringBuilder();
			var params_ = new List<SQLiteParameter>();
			sqlBuild.Append($@"UPDATE {JW_SeniorSupremeGoods.TableName} SET ");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_AllowSea=@JW_SeniorSupremeGoods.JW_AllowSea,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_RMAFee=@JW_SeniorSupremeGoods.JW_RMAFee,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_SupplyType=@JW_SeniorSupremeGoods.JW_SupplyType,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_SOQOption=@JW_SeniorSupremeGoods.JW_SOQOption,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_MinMadeUseCount=@JW_SeniorSupremeGoods.JW_MinMadeUseCount,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_MinMadeUseUnit=@JW_SeniorSupremeGoods.JW_MinMadeUseUnit,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_MinMadeUseCost=@JW_SeniorSupremeGoods.JW_MinMadeUseCost,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ProductName=@JW_SeniorSupremeGoods.JW_ProductName,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_CollectionID=@JW_SeniorSupremeGoods.JW_CollectionID,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_GroupPrice=@JW_SeniorSupremeGoods.JW_GroupPrice,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ProductID=@JW_SeniorSupremeGoods.JW_ProductID,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_CountryOfService=@JW_SeniorSupremeGoods.JW_CountryOfService,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ICActive=@JW_SeniorSupremeGoods.JW_ICActive,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_UID=@JW_SeniorSupremeGoods.JW_UID,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_RecommendedProduct=@JW_SeniorSupremeGoods.JW_RecommendedProduct,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Processing_Time=@JW_SeniorSupremeGoods.JW_Processing_Time,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_AccumulatedAvailableQuantity=@JW_SeniorSupremeGoods.JW_AccumulatedAvailableQuantity,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_DefaultPoolAvailableSupplyQuantity=@JW_SeniorSupremeGoods.JW_DefaultPoolAvailableSupplyQuantity,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Uuid=@JW_SeniorSupremeGoods.JW_Uuid,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_TaskApproval=@JW_SeniorSupremeGoods.JW_TaskApproval,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_BeginDate=@JW_SeniorSupremeGoods.JW_BeginDate,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_EffectiveDate=@JW_SeniorSupremeGoods.JW_EffectiveDate,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_CancellationDate=@JW_SeniorSupremeGoods.JW_CancellationDate,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Status=@JW_SeniorSupremeGoods.JW_Status,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_SupplyClassification=@JW_SeniorSupremeGoods.JW_SupplyClassification,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_RemoteAreaTimesFee=@JW_SeniorSupremeGoods.JW_RemoteAreaTimesFee,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_Modifier=@JW_SeniorSupremeGoods.JW_Modifier,");
			sqlBuild.Append($@"JW_SeniorSupremeGoods.JW_ModificationTime=@JW_SeniorSupremeGoods.JW_ModificationTime,");
			sqlBuild.Remove(sqlBuild.Length - 1, 1);
			// The row is matched on the UUID column through a placeholder named after that column,
			// in the same way as the uuid update overload.
			sqlBuild.Append($@" WHERE {CSeniorSupremeGoods.UUID}=@{CSeniorSupremeGoods.UUID}");
			sqlBuild.Append($@";");
			// The same four fixed values as in the condition-list overload are bound here, by the
			// same placeholder names.
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_AllowSea",
				Value = 0
			});
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_RMAFee",
				Value = 0
			});
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_SupplyType",
				Value = string.Empty
			});
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@JW_SeniorSupremeGoods.JW_ModificationTime",
				Value = MyTools.CurrentDateTime()
			});
			// The uuid is added after the four fixed values; SQLite binds named parameters by
			// name, so their order in the collection does not change the result.
			params_.Add(new SQLiteParameter()
			{
				ParameterName = $@"@{CSeniorSupremeGoods.UUID}",
				Value = aUuid
			});
			DbCommand cmd = new SQLiteCommand();
			cmd.Connection = aConn;
			cmd.CommandText = sqlBuild.ToString();
			cmd.Parameters.AddRange(params_.ToArray());
			return cmd;
		}
	}
}
