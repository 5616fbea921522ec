/*
 * Static data-access operations for MSeniorHeaderAtlas records, each sending work through the
 * shared dal object from the DAL factory. Every method builds a DbCommand on the caller's
 * connection, binds values and then executes it. Every method catches any exception and logs it,
 * then returns a sentinel instead of throwing. The sentinel is -1 for writes, null for lookups and
 * scalars, 0 for counts, and nothing for the reader callbacks. Callers therefore have to check
 * return values, because failures never reach them as exceptions.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorHeaderAtlas
	{
		/// <summary>
		/// Shared by every method and set once in the static initializer, so each operation uses
		/// the same DAL implementation.
		/// </summary>
		private static ISeniorHeaderAtlas dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorHeaderAtlas;

		/// <summary>
		/// Builds one insert command, then rebinds its parameters for each item and runs it again.
		/// The return value is the total of the affected-row counts. An empty list returns 0 and
		/// runs nothing. If any item throws, the method returns -1, and the counts for items
		/// already written are lost from the result.
		/// </summary>
		public static int Insert(DbConnection aConn, List<MSeniorHeaderAtlas> aList)
		{
			try
			{
				int num = 0;
				DbCommand insertCommand = dal.GetInsertCommand(aConn);
				foreach (MSeniorHeaderAtlas aItem in aList)
				{
					dal.SetParameter(insertCommand, aItem);
					num += dal.ExecuteNonQuery(insertCommand);
				}
				return num;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// Works the same way as Insert but uses the DAL's replace command. It returns the summed
		/// row counts, or -1 on any exception.
		/// </summary>
		public static int Replace(DbConnection aConn, List<MSeniorHeaderAtlas> aList)
		{
			try
			{
				int num = 0;
				DbCommand replaceCommand = dal.GetReplaceCommand(aConn);
				foreach (MSeniorHeaderAtlas aItem in aList)
				{
					dal.SetParameter(replaceCommand, aItem);
					num += dal.ExecuteNonQuery(replaceCommand);
				}
				return num;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// The whole filter goes into one command, and the method returns the number of rows it
		/// deleted.
		/// </summary>
		public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
		{
			try
			{
				DbCommand deleteCommand = dal.GetDeleteCommand(aConn, aWheres);
				return dal.ExecuteNonQuery(deleteCommand);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// The where clause is fixed when the command is built. For each entry in aValueList, only
		/// the columns named in aValueColumns are rebound before the command runs again against
		/// that same filter. The counts from each run are added together.
		/// </summary>
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorHeaderAtlas> aValueList, params string[] aValueColumns)
		{
			try
			{
				int num = 0;
				DbCommand updateCommand = dal.GetUpdateCommand(aConn, aWheres, aValueColumns);
				foreach (MSeniorHeaderAtlas aValue in aValueList)
				{
					dal.SetParameter(updateCommand, aValue, aValueColumns);
					num += dal.ExecuteNonQuery(updateCommand);
				}
				return num;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// aValueColumn is used twice, first to build the SET clause and then to bind aValue to
		/// that clause's parameter, so both uses must name the same column.
		/// </summary>
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
		{
			try
			{
				DbCommand updateCommand = dal.GetUpdateCommand(aConn, aWheres, aValueColumn);
				dal.SetParameter(updateCommand, aValueColumn, aValue);
				return dal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// The Index filter comes from aIndexs. One value gives an equality test and several give a
		/// contain test. A null or empty list updates no row and returns 0.
		/// </summary>
		public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
		{
			try
			{
				// When aIndexs is null or empty, no row is updated.
				List<SqlWhere> list = new List<SqlWhere>();
				// With a single index, an equality test is used instead of a contain test over a
				// one-item list.
				if (aIndexs != null && aIndexs.Count() > 0)
				{
					if (aIndexs.Count() == 1)
					{
						SqlWhere item = dal.GetWhereEqual(ESqlConnectionSign.And, "Index", aIndexs[0]);
						list.Add(item);
					}
					else
					{
						SqlWhere item2 = dal.GetWhereContain(ESqlConnectionSign.And, "Index", aIndexs);
						list.Add(item2);
					}
				}
				else
				{
					return 0;
				}
				DbCommand updateCommand = dal.GetUpdateCommand(aConn, list, aValueColumn);
				dal.SetParameter(updateCommand, aValueColumn, aValue);
				return dal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// Equality filter on the Index column. A missing row updates nothing and returns 0.
		/// </summary>
		public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
		{
			try
			{
				List<SqlWhere> list = new List<SqlWhere>();
				SqlWhere item = dal.GetWhereEqual(ESqlConnectionSign.And, "Index", aIndex);
				list.Add(item);
				DbCommand updateCommand = dal.GetUpdateCommand(aConn, list, aValueColumn);
				dal.SetParameter(updateCommand, aValueColumn, aValue);
				return dal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		/// <summary>
		/// aUUID is compared against the Index column. The loop stops after the first row, so any
		/// later matches are ignored. A null result can mean either that no row matched or that an
		/// error was logged.
		/// </summary>
		public static MSeniorHeaderAtlas GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
		{
			try
			{
				List<SqlWhere> list = new List<SqlWhere>();
				SqlWhere item = dal.GetWhereEqual(ESqlConnectionSign.And, "Index", aUUID);
				list.Add(item);
				List<MSeniorHeaderAtlas> list2 = new List<MSeniorHeaderAtlas>();
				DbCommand selectCommand = dal.GetSelectCommand(aConn, list, null, null, aColumns);
				using (DbDataReader dbDataReader = dal.ExecuteReader(selectCommand))
				{
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MSeniorHeaderAtlas modelByReader = new MSeniorHeaderAtlas();
							// Only the columns in aColumns are passed on, so with a narrowed
							// column list the model is only partly filled.
							ReaderToModel(dbDataReader, modelByReader, aColumns);
							list2.Add(modelByReader);
							break;
						}
					}
				}
				if (list2.Count != 0)
				{
					return list2[0];
				}
				return null;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
		{
			try
			{
				// The select list is replaced by the single expression count(`Index`), and
				// ExecuteScalar reads that one value. On error the method returns 0, which cannot
				// be told apart from a filter that matched no rows.
				DbCommand selectCommand = dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn
				{
					ColumnName = "count(`Index`)"
				});
				return ((object)dal.ExecuteScalar(selectCommand)).ToInt();
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return 0;
			}
		}

		/// <summary>
		/// Returns an empty list when no rows match, and null only when an exception was logged.
		/// </summary>
		public static List<MSeniorHeaderAtlas> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MSeniorHeaderAtlas> list = new List<MSeniorHeaderAtlas>();
				DbCommand selectCommand = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader dbDataReader = dal.ExecuteReader(selectCommand))
				{
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MSeniorHeaderAtlas modelByReader = new MSeniorHeaderAtlas();
							ReaderToModel(dbDataReader, modelByReader, aColumns);
							list.Add(modelByReader);
						}
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Returns the first column of the first row from the built select, or null after a logged
		/// error.
		/// </summary>
		public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand selectCommand = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				return dal.ExecuteScalar(selectCommand);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// The callback receives the open reader once and must do all its reading before it
		/// returns, because the using block disposes the reader right after. A null reader means
		/// the callback is never called.
		/// </summary>
		public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand selectCommand = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader obj = dal.ExecuteReader(selectCommand))
				{
					if (obj != null)
					{
						aCallback(obj);
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Runs a command the caller built, with the same rules for reader lifetime and null
		/// readers as the overload above.
		/// </summary>
		public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
		{
			try
			{
				using (DbDataReader obj = dal.ExecuteReader(_Comm))
				{
					if (obj != null)
					{
						aCallback(obj);
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
