/*
 * Wraps the windows table's data-access object in static read and write methods that run against a
 * connection the caller supplies. Each method builds a DbCommand through the shared windowsDal,
 * binds parameters and executes it. Exceptions are logged and turned into return values instead of
 * being thrown: -1 for writes, null or 0 for reads, nothing for the reader callbacks. The batch
 * writes build one command and rebind its parameters for each model. Selected rows are mapped into
 * MWindows through ReaderToModel, limited to the requested columns.
 */
namespace Editor.BLL.EditorDB
{
	using System.Collections.Generic;
	using System.Data.Common;
	using App.Logging;
	using Editor.DalInterface.Basic;
	using Editor.DalInterface.EditorDB;
	using Editor.Domain.EditorDB;
	using Editor.Domain.SQL.Enum;
	using Editor.Domain.SQL.Model;
	using Pro.Common;
	public partial class BWindows
	{
		/// <summary>
		/// Resolved once, when the type is initialized, so every method here goes through this one
		/// DAL instance.
		/// </summary>
		private static IWindows windowsDal = Editor.BLL.Factory.DalFactory.EditorDB.Windows;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Insert(DbConnection aConn, List<MWindows> aList)
		{
			try
			{
				int tRowCount = 0;
				// The command is built once and reused, and SetParameter rebinds each model's
				// values before it runs. The result is the sum of affected rows, so three models
				// that each insert one row give 3.
				DbCommand tCmd = windowsDal.GetInsertCommand(aConn);
				// An empty list returns 0. A null list throws inside the try and returns -1. This
				// method does not undo rows written before a failure partway through the loop.
				foreach (MWindows tModel in aList)
				{
					(windowsDal as IWindows).SetParameter(tCmd, (JW_Windows)tModel);
					int tValue = windowsDal.ExecuteNonQuery(tCmd);
					tRowCount += tValue;
				}

				return tRowCount;
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				// -1 marks failure, which keeps it apart from a valid result of 0 affected rows.
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Replace(DbConnection aConn, List<MWindows> aList)
		{
			try
			{
				int tRowCount = 0;
				// Follows the same pattern as Insert, with the DAL's replace command in place of
				// the insert command.
				DbCommand tCmd = windowsDal.GetReplaceCommand(aConn);
				foreach (MWindows tModel in aList)
				{
					(windowsDal as IWindows).SetParameter(tCmd, (JW_Windows)tModel);
					int tValue = windowsDal.ExecuteNonQuery(tCmd);
					tRowCount += tValue;
				}

				return tRowCount;
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
		{
			try
			{
				// A single statement covers every row matching aWheres. The result is the affected
				// count reported by the DAL.
				DbCommand tCmd = windowsDal.GetDeleteCommand(aConn, aWheres);
				return windowsDal.ExecuteNonQuery(tCmd);
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MWindows> aValueList, params string[] aValueColumns)
		{
			try
			{
				int tRowCount = 0;
				// The where clause and aValueColumns are fixed when the command is built. For each
				// model, only the values of those columns are rebound before the command runs
				// again.
				DbCommand tCmd = windowsDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
				foreach (MWindows tModel in aValueList)
				{
					(windowsDal as IWindows).SetParameter(tCmd, (JW_Windows)tModel, aValueColumns);
					int tValue = windowsDal.ExecuteNonQuery(tCmd);
					tRowCount += tValue;
				}

				return tRowCount;
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
		{
			try
			{
				DbCommand tCmd = windowsDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
				// The single value is bound under the name of the column it updates.
				windowsDal.SetParameter(tCmd, aValueColumn, aValue);
				return windowsDal.ExecuteNonQuery(tCmd);
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
		{
			try
			{
				// When aIndexs is null or empty, no row is updated.
				List<SqlWhere> tWheres = new List<SqlWhere>();
				if (aIndexs != null && aIndexs.Count > 0)
				{
					// One id uses an equality condition on UUID, and several use a contain
					// condition. For example, [5] becomes UUID equal to 5, while [5, 7] becomes
					// one contain condition over both ids.
					if (aIndexs.Count == 1)
					{
						SqlWhere tWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, aIndexs[0]);
						tWheres.Add(tWhere);
					}
					else
					{
						SqlWhere tWhere = windowsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, aIndexs);
						tWheres.Add(tWhere);
					}
				}
				else
				{
					return 0;
				}
				DbCommand tCmd = windowsDal.GetUpdateCommand(aConn, tWheres, aValueColumn);
				windowsDal.SetParameter(tCmd, aValueColumn, aValue);
				return windowsDal.ExecuteNonQuery(tCmd);
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
		{
			try
			{
				List<SqlWhere> tWheres = new List<SqlWhere>();
				// Matches exactly one UUID, so at most the rows with that key are updated.
				SqlWhere tWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, aIndex);
				tWheres.Add(tWhere);
				DbCommand tCmd = windowsDal.GetUpdateCommand(aConn, tWheres, aValueColumn);
				windowsDal.SetParameter(tCmd, aValueColumn, aValue);
				return windowsDal.ExecuteNonQuery(tCmd);
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static MWindows GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
		{
			try
			{
				List<SqlWhere> tWheres = new List<SqlWhere>();
				SqlWhere tWhere = windowsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, aUUID);
				tWheres.Add(tWhere);
				List<MWindows> tList = new List<MWindows>();
				// No sort or group is applied. aColumns both limits the select and tells
				// ReaderToModel which fields to fill.
				DbCommand tCmd = windowsDal.GetSelectCommand(aConn, tWheres, null, null, aColumns);
				using (DbDataReader tReader = windowsDal.ExecuteReader(tCmd))
				{
					if (tReader != null)
					{
						while (tReader.Read())
						{
							MWindows tModel = new MWindows();
							ReaderToModel(tReader, tModel, aColumns);
							tList.Add(tModel);
							// Stops after the first row, so only one model is mapped even if
							// several rows share the UUID.
							break;
						}
					}
				}

				if (tList.Count != 0)
				{
					return tList[0];
				}
				// Null is returned both when no row matches and when an error was caught, so
				// callers cannot tell the two apart.
				return null;
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
		{
			try
			{
				// Count(*) is passed as a column name, so the scalar result is the number of
				// matching rows, converted by MyConvert.ToInt.
				DbCommand tCmd = windowsDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn { ColumnName = "Count(*)" });
				return MyConvert.ToInt(windowsDal.ExecuteScalar(tCmd));
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				// A failure returns 0, the same value as a query that matches nothing.
				return 0;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static List<MWindows> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MWindows> tList = new List<MWindows>();
				DbCommand tCmd = windowsDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				// The reader is disposed when the using block ends. If the DAL returns a null
				// reader, the result is an empty list.
				using (DbDataReader tReader = windowsDal.ExecuteReader(tCmd))
				{
					if (tReader != null)
					{
						while (tReader.Read())
						{
							MWindows tModel = new MWindows();
							ReaderToModel(tReader, tModel, aColumns);
							tList.Add(tModel);
						}
					}
				}

				return tList;
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				// Null signals failure, while a query with no rows returns an empty list.
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand tCmd = windowsDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				// The result is the first column of the first row, as ExecuteScalar returns.
				return windowsDal.ExecuteScalar(tCmd);
			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
				return null;
			}
		}
		/// <summary>
		/// The callback runs while the reader is open, and the reader is disposed as soon as the
		/// callback returns. The callback must therefore finish reading before it returns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand tCmd = windowsDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader tReader = windowsDal.ExecuteReader(tCmd))
				{
					if (tReader != null)
					{
						// An exception thrown by the callback is caught and logged below, and the
						// caller never sees it.
						aCallback(tReader);
					}
				}

			}
			catch (System.Exception wEx)
			{
				LogContext.GetLogger().Print.Error(wEx);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
		{
			try
			{
				// Runs a command the caller built elsewhere. When the DAL returns a null reader,
				// the callback is skipped without notice.
				using (DbDataReader tReader = windowsDal.ExecuteReader(_Comm))
				{
					if (tReader != null)
					{
						aCallback(tReader);
					}
				}

			}
			catch (System.Exception wEx)
			{
				// Failures return nothing to the caller. The only sign of an error is that the
				// callback may not have run.
				LogContext.GetLogger().Print.Error(wEx);

			}
		}
	}
}
