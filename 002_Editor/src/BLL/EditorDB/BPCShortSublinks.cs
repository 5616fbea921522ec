/*
 * Static wrappers run reads and writes for MPCShortSublinks records through a data-access object
 * taken from a factory, on a connection the caller supplies. Each method asks that object for a
 * DbCommand, binds values, executes it, and then either returns row counts or maps the rows to
 * models. Every method catches any exception, logs it, and signals failure with a sentinel: -1 for
 * writes, null or 0 for reads, and nothing for the reader methods. The batch writes prepare one
 * command and rebind it for each item.
 */
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
	{
		/// <summary>
		/// Shared by every method; it is read once from the factory when the class is first
		/// initialised.
		/// </summary>
		private static Editor.DalInterface.EditorDB.IPCShortSublinks pcShortSublinksDal = Editor.BLL.Factory.DalFactory.EditorDB.PCShortSublinks;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Insert(DbConnection aConn, List<MPCShortSublinks> aList)
		{
			try
			{
				int num = 0;
				// One command is prepared and reused, with its values overwritten for each item.
				// The affected-row counts are summed, so three items inserting one row each give
				// 3. An empty list runs nothing and returns 0.
				DbCommand insertCommand = pcShortSublinksDal.GetInsertCommand(aConn);
				foreach (MPCShortSublinks item in aList)
				{
					pcShortSublinksDal.SetParameter(insertCommand, item);
					num += pcShortSublinksDal.ExecuteNonQuery(insertCommand);
				}
				return num;
			}
			catch (Exception err)
			{
				// A failure partway through the list still returns -1. This method does not roll
				// back rows that were executed before the failure.
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Replace(DbConnection aConn, List<MPCShortSublinks> aList)
		{
			try
			{
				int num = 0;
				// Same pattern as Insert, using the replace command built by the data-access
				// object.
				DbCommand replaceCommand = pcShortSublinksDal.GetReplaceCommand(aConn);
				foreach (MPCShortSublinks item in aList)
				{
					pcShortSublinksDal.SetParameter(replaceCommand, item);
					num += pcShortSublinksDal.ExecuteNonQuery(replaceCommand);
				}
				return num;
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
		{
			try
			{
				// The where list is built into a single command that runs once, so the result is
				// the total number of rows it affected.
				DbCommand deleteCommand = pcShortSublinksDal.GetDeleteCommand(aConn, aWheres);
				return pcShortSublinksDal.ExecuteNonQuery(deleteCommand);
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MPCShortSublinks> aValueList, params string[] aValueColumns)
		{
			try
			{
				int num = 0;
				// The filter and the chosen value columns are fixed when the command is built.
				// Only the listed columns are rebound from each item before it executes.
				DbCommand updateCommand = pcShortSublinksDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
				foreach (MPCShortSublinks aValue in aValueList)
				{
					pcShortSublinksDal.SetParameter(updateCommand, aValue, aValueColumns);
					num += pcShortSublinksDal.ExecuteNonQuery(updateCommand);
				}
				return num;
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
		{
			try
			{
				// Binds one value to one column and updates every row that matches aWheres in one
				// execution.
				DbCommand updateCommand = pcShortSublinksDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
				pcShortSublinksDal.SetParameter(updateCommand, aValueColumn, aValue);
				return pcShortSublinksDal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
		{
			try
			{
				List<SqlWhere> list = new List<SqlWhere>();
				// A null or empty list matches no row, so nothing is updated.
				if (aIndexs != null && aIndexs.Count > 0)
				{
					if (aIndexs.Count == 1)
					{
						// A single ID uses an equality filter, several use a contain filter.
						SqlWhere whereEqual = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
						list.Add(whereEqual);
					}
					else
					{
						SqlWhere whereContain = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
						list.Add(whereContain);
					}
				}
				else
				{
					return 0;
				}
				// The UUID filter built above is turned into a single-column update.
				DbCommand updateCommand = pcShortSublinksDal.GetUpdateCommand(aConn, list, aValueColumn);
				pcShortSublinksDal.SetParameter(updateCommand, aValueColumn, aValue);
				return pcShortSublinksDal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
		{
			try
			{
				List<SqlWhere> list = new List<SqlWhere>();
				// Builds an equality filter on UUID, so only rows with that exact ID are updated.
				SqlWhere whereEqual = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
				list.Add(whereEqual);
				DbCommand updateCommand = pcShortSublinksDal.GetUpdateCommand(aConn, list, aValueColumn);
				pcShortSublinksDal.SetParameter(updateCommand, aValueColumn, aValue);
				return pcShortSublinksDal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MPCShortSublinks GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
		{
			try
			{
				List<SqlWhere> list = new List<SqlWhere>();
				SqlWhere whereEqual = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
				list.Add(whereEqual);
				List<MPCShortSublinks> list2 = new List<MPCShortSublinks>();
				// Sorts and groups are passed as null. aColumns is given both to the select and to
				// ReaderToModel, so only those columns are read into the model.
				DbCommand selectCommand = pcShortSublinksDal.GetSelectCommand(aConn, list, null, null, aColumns);
				using (DbDataReader dbDataReader = pcShortSublinksDal.ExecuteReader(selectCommand))
				{
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MPCShortSublinks mPCShortSublinks = new MPCShortSublinks();
							ReaderToModel(dbDataReader, mPCShortSublinks, aColumns);
							list2.Add(mPCShortSublinks);
							// Stops after the first row, so at most one model is built even if
							// several rows share the UUID.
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
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				// Null is returned both for an error and for no match, so callers cannot tell the
				// two apart.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
		{
			try
			{
				// Passes a single "Count(*)" column and reads the first scalar of the result as the
				// count.
				DbCommand selectCommand = pcShortSublinksDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn
				{
					ColumnName = "Count(*)"
				});
				// An error also returns 0, which looks the same as a count of zero rows.
				return Pro.Common.MyConvert.ToInt(pcShortSublinksDal.ExecuteScalar(selectCommand));
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MPCShortSublinks> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				List<MPCShortSublinks> list = new List<MPCShortSublinks>();
				// Filters, sorts, groups and columns all pass through to the command unchanged.
				DbCommand selectCommand = pcShortSublinksDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader dbDataReader = pcShortSublinksDal.ExecuteReader(selectCommand))
				{
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MPCShortSublinks mPCShortSublinks = new MPCShortSublinks();
							// Each row becomes a new model, filled only with the columns that were
							// requested.
							ReaderToModel(dbDataReader, mPCShortSublinks, aColumns);
							list.Add(mPCShortSublinks);
						}
					}
				}
				return list;
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				// A query with no rows returns an empty list, while a failure returns null.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand selectCommand = pcShortSublinksDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				// ExecuteScalar returns the first column of the first row, or null when there are
				// no rows.
				return pcShortSublinksDal.ExecuteScalar(selectCommand);
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand selectCommand = pcShortSublinksDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				// The reader is disposed when the callback returns. The callback must finish
				// reading before then and must not keep a reference to the reader.
				using (DbDataReader aReader = pcShortSublinksDal.ExecuteReader(selectCommand))
				{
					if (aReader != null)
					{
						// The callback is skipped when the data-access object returns no reader.
						aCallback(aReader);
					}
				}
			}
			catch (Exception err)
			{
				LogContext.GetLogger().Print.Error(err);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
		{
			try
			{
				// Runs a command the caller has already built, so filters and columns come from
				// that command rather than from this method.
				using (DbDataReader aReader = pcShortSublinksDal.ExecuteReader(_Comm))
				{
					if (aReader != null)
					{
						aCallback(aReader);
					}
				}
			}
			catch (Exception err)
			{
				// Exceptions thrown inside the callback are also caught and logged here, not
				// passed on to the caller.
				LogContext.GetLogger().Print.Error(err);
			}
		}
	}
}
