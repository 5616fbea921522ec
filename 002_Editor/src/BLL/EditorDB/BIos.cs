/*
 * Static helpers that turn lists of MIos models and SqlWhere, SqlSort, SqlGroup and SqlColumn
 * filters into database commands and run them on a caller-supplied connection. Each method asks
 * the shared _iosDal object to build a command, fills in its parameters, and executes it as a
 * non-query, scalar or reader. Reader results are mapped into MIos objects by ReaderToModel or
 * passed to a callback. Every method catches all exceptions and logs them. Write methods then
 * return -1, and read methods return null, 0 or nothing.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
namespace Editor.BLL.EditorDB;

public partial class BIos
{
	/// <summary>
	/// Fetched once from the factory when the type initializes, and then shared by every method, so
	/// all calls go through the same DAL object.
	/// </summary>
	private static IIos _iosDal = Editor.BLL.Factory.DalFactory.EditorDB.Ios;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Insert(DbConnection aConn, List<MIos> aList)
	{
		try
		{
			int num = 0;
			// The command is built once and reused: each item only resets its parameters before
			// running. Three items that each affect one row return 3. An empty list returns 0
			// without running anything. A null list throws and is reported as -1.
			DbCommand insertCommand = _iosDal.GetInsertCommand(aConn);
			foreach (MIos aMod in aList)
			{
				_iosDal.SetParameter(insertCommand, aMod);
				int num2 = _iosDal.ExecuteNonQuery(insertCommand);
				num += num2;
			}
			return num;
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			// -1 does not say how many items had already run before the failure.
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Replace(DbConnection aConn, List<MIos> aList)
	{
		try
		{
			int num = 0;
			// Same loop as Insert, using the replace command: one command, parameters reset per
			// item, and affected-row counts summed.
			DbCommand replaceCommand = _iosDal.GetReplaceCommand(aConn);
			foreach (MIos aMod in aList)
			{
				_iosDal.SetParameter(replaceCommand, aMod);
				int num2 = _iosDal.ExecuteNonQuery(replaceCommand);
				num += num2;
			}
			return num;
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
	{
		try
		{
			// All conditions go into one command, so the result is the total number of rows it
			// affected.
			DbCommand deleteCommand = _iosDal.GetDeleteCommand(aConn, aWheres);
			return _iosDal.ExecuteNonQuery(deleteCommand);
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MIos> aValueList, params string[] aValueColumns)
	{
		try
		{
			int num = 0;
			// The WHERE conditions are fixed when the command is built. Only the parameters for
			// aValueColumns change per item, so every item's values are applied to the same
			// matched rows, and the counts are summed.
			DbCommand updateCommand = _iosDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
			foreach (MIos aValue in aValueList)
			{
				_iosDal.SetParameter(updateCommand, aValue, aValueColumns);
				int num2 = _iosDal.ExecuteNonQuery(updateCommand);
				num += num2;
			}
			return num;
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
	{
		try
		{
			DbCommand updateCommand = _iosDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
			// The single value is bound to aValueColumn after the command is built, because the
			// command must exist before it can take parameters.
			_iosDal.SetParameter(updateCommand, aValueColumn, aValue);
			return _iosDal.ExecuteNonQuery(updateCommand);
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
	{
		try
		{
			// A null or empty aIndexs matches no row, so nothing is updated.
			List<SqlWhere> list = new List<SqlWhere>();
			if (aIndexs != null && aIndexs.Count > 0)
			{
				// The filter form depends on the count. [5] becomes an equality on the column from
				// StringResource.Get(42344). [5, 7] becomes a contain condition over the whole
				// list.
				if (aIndexs.Count == 1)
				{
					SqlWhere whereEqual = _iosDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringResource.Get(42344), aIndexs[0]);
					list.Add(whereEqual);
				}
				else
				{
					SqlWhere whereContain = _iosDal.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringResource.Get(42344), aIndexs);
					list.Add(whereContain);
				}
			}
			else
			{
				return 0;
			}
			DbCommand updateCommand = _iosDal.GetUpdateCommand(aConn, list, aValueColumn);
			_iosDal.SetParameter(updateCommand, aValueColumn, aValue);
			return _iosDal.ExecuteNonQuery(updateCommand);
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
	{
		try
		{
			List<SqlWhere> list = new List<SqlWhere>();
			// Same as the list overload with one id, but the filter is always an equality and
			// there is no empty-input guard.
			SqlWhere whereEqual = _iosDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringResource.Get(42344), aIndex);
			list.Add(whereEqual);
			DbCommand updateCommand = _iosDal.GetUpdateCommand(aConn, list, aValueColumn);
			_iosDal.SetParameter(updateCommand, aValueColumn, aValue);
			return _iosDal.ExecuteNonQuery(updateCommand);
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return -1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static MIos GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
	{
		try
		{
			List<SqlWhere> list = new List<SqlWhere>();
			SqlWhere whereEqual = _iosDal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, StringResource.Get(42344), aUUID);
			list.Add(whereEqual);
			List<MIos> list2 = new List<MIos>();
			// aColumns is passed both to the query and to ReaderToModel, so the model fills only
			// the columns that were selected.
			DbCommand selectCommand = _iosDal.GetSelectCommand(aConn, list, null, null, aColumns);
			using (DbDataReader dbDataReader = _iosDal.ExecuteReader(selectCommand))
			{
				if (dbDataReader != null)
				{
					while (dbDataReader.Read())
					{
						MIos mIos = new MIos();
						ReaderToModel(dbDataReader, mIos, aColumns);
						list2.Add(mIos);
						// The break stops after the first row, even if the filter matches several.
						break;
					}
				}
			}
			if (list2.Count == 0)
			{
				// Null here covers a missing row and a null reader. Null is also returned from the
				// catch, so callers cannot tell "not found" from an error.
				return null;
			}
			return list2[0];
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
	{
		try
		{
			// The select lists only the column named by StringResource.Get(188402). Its scalar
			// result is converted with MyConvert.ToInt, and a failure returns 0 rather than -1.
			DbCommand selectCommand = _iosDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn
			{
				ColumnName = StringResource.Get(188402)
			});
			return MyConvert.ToInt(_iosDal.ExecuteScalar(selectCommand));
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<MIos> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
	{
		try
		{
			List<MIos> list = new List<MIos>();
			DbCommand selectCommand = _iosDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
			using (DbDataReader dbDataReader = _iosDal.ExecuteReader(selectCommand))
			{
				if (dbDataReader != null)
				{
					while (dbDataReader.Read())
					{
						MIos mIos = new MIos();
						ReaderToModel(dbDataReader, mIos, aColumns);
						list.Add(mIos);
					}
				}
			}
			// A null reader or no matching rows gives an empty list. Only an exception gives null.
			return list;
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
	{
		try
		{
			DbCommand selectCommand = _iosDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
			// Returns whatever ExecuteScalar yields, without converting it. Null can mean an error
			// as well as a null result.
			return _iosDal.ExecuteScalar(selectCommand);
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
	{
		try
		{
			DbCommand selectCommand = _iosDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
			using (DbDataReader obj = _iosDal.ExecuteReader(selectCommand))
			{
				if (obj != null)
				{
					// The reader is disposed as soon as the callback returns, so the callback must
					// finish reading inside Invoke and must not keep the reader. Exceptions thrown
					// by the callback are caught and logged here too.
					aCallback.Invoke(obj);
				}
			}
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
	{
		try
		{
			// Runs a command the caller has already built, so no WHERE, sort or column handling
			// happens here. Reader lifetime and error handling are the same as in the other
			// overload.
			using (DbDataReader obj = _iosDal.ExecuteReader(_Comm))
			{
				if (obj != null)
				{
					aCallback.Invoke(obj);
				}
			}
		}
		catch (Exception ex)
		{
			App.Logging.LogContext.GetLogger().Print.Error(ex);
		}
	}
}
