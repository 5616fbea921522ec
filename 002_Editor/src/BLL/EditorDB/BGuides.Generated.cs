/*
 * Business-layer access to guide records: every method asks a shared guide data-access object for
 * a DbCommand on the caller's connection, runs it, and returns rows affected, mapped MGuides
 * models, a scalar, or an open reader passed to a callback. Batch writes build one command and
 * rebind its parameters for each item. Every method catches any exception, logs it and returns a
 * fallback value instead of throwing: -1 for writes, null for row and scalar reads, 0 for counts,
 * and nothing for the reader callbacks.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.DalSQLite.EditorDB;

namespace Editor.BLL.EditorDB
{
	public partial class BGuides
    {
		/// <summary>
		/// Set once when the class is first used and shared by every method, so all calls go
		/// through the same data-access object from the factory.
		/// </summary>
		private static IGuides guideDal = Editor.BLL.Factory.DalFactory.EditorDB.Guides;
		
		/// <summary>
		/// NoInlining stops the JIT from merging this method into its caller, so it keeps its own
		/// frame in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Insert(DbConnection aConn, List<MGuides> aList)
		{
			try
			{
				int iResult = 0;
				
				// The command is built once and reused; SetParameter overwrites the values for
				// each item. An empty list runs nothing and returns 0, and three items that each
				// insert one row return 3.
				DbCommand tComm = guideDal.GetInsertCommand(aConn);
				
				foreach (MGuides aItem in aList)
				{
					guideDal.SetParameter(tComm, aItem);
					
					int tResult = guideDal.ExecuteNonQuery(tComm);
					iResult += tResult;
				}
				
				return iResult;
			}
			catch (Exception ex)
			{
				// A failure after some items were written still returns -1, so the count of rows
				// already inserted is lost. Callers must treat -1 as an error, not a row count.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Replace(DbConnection aConn, List<MGuides> aList)
		{
			try
			{
				int iResult = 0;
				
				// Same per-item loop as Insert, with the replace statement the data-access object
				// builds.
				DbCommand tComm = guideDal.GetReplaceCommand(aConn);
				
				foreach (MGuides aItem in aList)
				{
					guideDal.SetParameter(tComm, aItem);
					
					int tResult = guideDal.ExecuteNonQuery(tComm);
					iResult += tResult;
				}
				
				return iResult;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Delete(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
		{
			try
			{
				// One statement built from the where list, so the result is the total number of
				// rows it deleted.
				DbCommand tComm = guideDal.GetDeleteCommand(aConn, aWheres);
				return guideDal.ExecuteNonQuery(tComm);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<MGuides> aValueList, params string[] aValueColumns)
		{
			try
			{
				int iResult = 0;
				
				// The where list is fixed in the command, so each item's values for aValueColumns
				// are applied to the same matching rows. Results are summed across items.
				DbCommand tComm = guideDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
				
				foreach (MGuides aItem in aValueList)
				{
					guideDal.SetParameter(tComm, aItem, aValueColumns);
					
					int tResult = guideDal.ExecuteNonQuery(tComm);
					iResult += tResult;
				}
				
				return iResult;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, object aValue, string aValueColumn)
		{
			try
			{
				// The single column is wrapped in a one-element array so the same update builder
				// as the batch overload can be used.
				DbCommand tComm = guideDal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
				guideDal.SetParameter(tComm, aValueColumn, aValue);

				return guideDal.ExecuteNonQuery(tComm);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<Int64> aIndexs, object aValue, string aValueColumn)
		{
			try
			{
				List<Editor.Domain.SQL.Model.SqlWhere> tWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
				// A null or empty id list matches no rows, so the update is skipped and 0 is returned.
				if((null == aIndexs) || (aIndexs.Count == 0))
				{
					return 0;
				}
				if((null != aIndexs) && (aIndexs.Count > 0))
				{
					// One id gives an equality filter on the uuid column, for example [7] gives
					// uuid equal to 7. Two or more, such as [7, 9], use a contain filter over the
					// whole list.
					if (aIndexs.Count == 1)
					{
						Editor.Domain.SQL.Model.SqlWhere tWhere = guideDal.GetWhereEqual(ESqlConnectionSign.And, "uuid", aIndexs[0]);
						tWheres.Add(tWhere);
					}
					else
					{
						Editor.Domain.SQL.Model.SqlWhere tWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, "uuid", aIndexs);
						tWheres.Add(tWhere);
					}
				}
				
				DbCommand tComm = guideDal.GetUpdateCommand(aConn, tWheres, new string[] { aValueColumn });
				guideDal.SetParameter(tComm, aValueColumn, aValue);
				
				return guideDal.ExecuteNonQuery(tComm);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, Int64 aIndex, object aValue, string aValueColumn)
		{
			try
			{
				List<Editor.Domain.SQL.Model.SqlWhere> tWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
				// The filter targets the uuid column, so at most the rows with that id are
				// updated.
				Editor.Domain.SQL.Model.SqlWhere tWhere = guideDal.GetWhereEqual(ESqlConnectionSign.And, "uuid", aIndex);
				tWheres.Add(tWhere);

				DbCommand tComm = guideDal.GetUpdateCommand(aConn, tWheres, new string[] { aValueColumn });
				guideDal.SetParameter(tComm, aValueColumn, aValue);
				
				return guideDal.ExecuteNonQuery(tComm);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return -1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MGuides GetByIndex(DbConnection aConn, Int64 aUUID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
				List<Editor.Domain.SQL.Model.SqlWhere> tWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
				Editor.Domain.SQL.Model.SqlWhere tWhere = guideDal.GetWhereEqual(ESqlConnectionSign.And, "uuid", aUUID);
				tWheres.Add(tWhere);
				
				List<MGuides> tResult = new List<MGuides>();
				
				// No sorting or grouping. The same aColumns go to both the select and
				// ReaderToModel, so mapping uses the column set that was queried.
				DbCommand tComm = guideDal.GetSelectCommand(aConn, tWheres, null, null, aColumns);
				
				using (DbDataReader aReader = guideDal.ExecuteReader(tComm))
				{
					if (null != aReader)
					{
						while(aReader.Read())
						{
							MGuides aItem = new MGuides();
							ReaderToModel(aReader, aItem, aColumns);
							
							tResult.Add(aItem);
							
							// Only the first row is mapped. Any further rows with the same uuid
							// are ignored.
							break;
						}
					}
				}
				
				if(tResult.Count != 0)
				{
					return tResult[0];
				}
				
				// A missing row and a caught exception both return null, so the caller cannot tell
				// them apart.
				return null;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetCount(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
		{
			try
			{
				// The column name is passed as the literal text count(*), so the select returns a
				// single count value that ExecuteScalar reads.
				Editor.Domain.SQL.Model.SqlColumn tCount = new Editor.Domain.SQL.Model.SqlColumn(){ ColumnName = "count(*)"};
				
				DbCommand tComm = guideDal.GetSelectCommand(aConn, aWheres, null, null, tCount);
				
				return Pro.Common.MyConvert.ToInt(guideDal.ExecuteScalar(tComm));
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				// Zero on error looks the same as a filter that matches nothing.
				return 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MGuides> GetList(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
				List<MGuides> tResult = new List<MGuides>();
				
				DbCommand tComm = guideDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				
				// The reader is disposed when the using block ends, after every row has been
				// copied into a model.
				using (DbDataReader aReader = guideDal.ExecuteReader(tComm))
				{
					if (null != aReader)
					{
						while(aReader.Read())
						{
							MGuides aItem = new MGuides();
							ReaderToModel(aReader, aItem, aColumns);
							
							tResult.Add(aItem);
						}
					}
				}
				
				return tResult;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				// No matching rows gives an empty list, while an error gives null.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Object GetScalar(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
				DbCommand tComm = guideDal.GetSelectCommand(aConn, aWheres,  aSorts, aGroups, aColumns);
				
				// ExecuteScalar returns the first column of the first row, or null when there are
				// no rows.
				return guideDal.ExecuteScalar(tComm);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
				DbCommand tComm = guideDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				
				using (DbDataReader aReader = guideDal.ExecuteReader(tComm))
				{
					if (null != aReader)
					{
						// The callback runs while the reader is open and must finish reading
						// before it returns, because the reader is disposed right after.
						aCallback(aReader);
					}
				}
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
		{
			try
			{
				// Runs a command the caller built, so the where, sort and group builders of this
				// class are not applied.
				using (DbDataReader aReader = guideDal.ExecuteReader(_Comm))
				{
					if (null != aReader)
					{
						aCallback(aReader);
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
