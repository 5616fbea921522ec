/*
 * Static data-access helpers for MSeniorPanorama records. They turn model lists, where-clauses and
 * column lists into DbCommands through one DAL object from the factory, run them on the caller's
 * connection, and map rows back to models with ReaderToModel. Write methods build one command and
 * rebind its parameters for each item, summing the affected-row counts. Reads either build models
 * or pass an open reader to a callback. Every method catches exceptions and logs them, then
 * returns -1 for writes, 0 for counts and null for model reads instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// One DAL instance, resolved once when the class is first used and shared by every call;
        /// it builds the commands, binds the parameters and executes them.
        /// </summary>
        private static DalInterface.EditorDB.ISeniorPanorama iDao = Editor.BLL.Factory.DalFactory.EditorDB.SeniorPanorama;

		/// <summary>
		/// Prepares the insert command once and rebinds it for each item, so an empty list returns
		/// 0 without executing anything. On an exception the partial sum is dropped and -1 is
		/// returned, although rows from earlier items may already have been executed.
		/// </summary>
		public static int Insert(DbConnection aConn, List<Domain.EditorDB.MSeniorPanorama> aList)
        {
            try
            {
                int _Result = 0;
                DbCommand _Comm = iDao.GetInsertCommand(aConn);
                foreach (var _Item in aList)
                {
                    iDao.SetParameter(_Comm, _Item);
                    int _Num = iDao.ExecuteNonQuery(_Comm);
                    _Result += _Num;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// Same loop as Insert but with the replace command. For example, two items each reporting
		/// 1 affected row return 2; a failure on the second item returns -1.
		/// </summary>
		public static int Replace(DbConnection aConn, List<Domain.EditorDB.MSeniorPanorama> aList)
        {
            try
            {
                int _Result = 0;
                DbCommand _Comm = iDao.GetReplaceCommand(aConn);
                foreach (var _Item in aList)
                {
                    iDao.SetParameter(_Comm, _Item);
                    int _Num = iDao.ExecuteNonQuery(_Comm);
                    _Result += _Num;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// A single statement built from the where list; the return value is the DAL's affected-row
		/// count, or -1 after a logged failure.
		/// </summary>
		public static int Delete(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
                DbCommand _Comm = iDao.GetDeleteCommand(aConn, aWheres);
                return iDao.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// aValueColumns shapes both the SET clause and which properties SetParameter binds. Every
		/// value runs against the same aWheres, so each execution targets the same rows. With 3
		/// values and a filter matching 2 rows, the result is 6, and the last value's data is what
		/// remains.
		/// </summary>
		public static int Update(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres, List<Domain.EditorDB.MSeniorPanorama> aValueList, params String[] aValueColumns)
        {
            try
            {
                int _Result = 0;
                DbCommand _Comm = iDao.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var _Value in aValueList)
                {
                    iDao.SetParameter(_Comm, _Value, aValueColumns);
                    int _Num = iDao.ExecuteNonQuery(_Comm);
                    _Result += _Num;
                }
                return _Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// Sets one column to one value on every row matching aWheres. SetParameter here binds by
		/// column name rather than from a model.
		/// </summary>
		public static int Update(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbCommand _Comm = iDao.GetUpdateCommand(aConn, aWheres, aValueColumn);
                iDao.SetParameter(_Comm, aValueColumn, aValue);
                return iDao.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// Builds its own filter on the column whose name Translate.Text returns for code 42344,
		/// matching it against the given indexes.
		/// </summary>
		public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<Domain.SQL.Model.SqlWhere> _Wheres = new List<Domain.SQL.Model.SqlWhere>();
                if ((aIndexs != null) && (aIndexs.Count > 0))
                {
                    // A single index uses an equality condition; two or more use a containment
                    // condition over the whole list. For example, [5] gives an equality on 5,
                    // while [5, 7] gives one containment condition with both values.
                    if (aIndexs.Count == 1)
                    {
                        var _SqlWhere = iDao.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, OperationingLogSQLite.API.Api.Translate.Text(42344/*UUID*/), aIndexs[0]);
						_Wheres.Add(_SqlWhere);
                    }
                    else
                    {
                        var _SqlWhere = iDao.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, OperationingLogSQLite.API.Api.Translate.Text(42344/*UUID*/), aIndexs);
						_Wheres.Add(_SqlWhere);
                    }
                }
                else
                {
                    return 0;
                }
                DbCommand _Comm = iDao.GetUpdateCommand(aConn, _Wheres, aValueColumn);
                iDao.SetParameter(_Comm, aValueColumn, aValue);
                return iDao.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// Single-index form of the overload above; it always applies exactly one equality
		/// condition, with no empty-input shortcut.
		/// </summary>
		public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<Domain.SQL.Model.SqlWhere> _Wheres = new List<Domain.SQL.Model.SqlWhere>();
				
                var _SqlWhere = iDao.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, OperationingLogSQLite.API.Api.Translate.Text(42344/*UUID*/), aIndex);
				_Wheres.Add(_SqlWhere);

                DbCommand _Comm = iDao.GetUpdateCommand(aConn, _Wheres, aValueColumn);
                iDao.SetParameter(_Comm, aValueColumn, aValue);
                return iDao.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

		/// <summary>
		/// Returns the first matching row mapped with only aColumns filled, or null. Null comes
		/// back both when nothing matches and after a logged error, so a caller cannot tell the two
		/// apart.
		/// </summary>
		public static Domain.EditorDB.MSeniorPanorama GetByIndex(DbConnection aConn, long aUUID, params Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
                List<Domain.SQL.Model.SqlWhere> _Wheres = new List<Domain.SQL.Model.SqlWhere>();
                var _SqlWhere = iDao.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, OperationingLogSQLite.API.Api.Translate.Text(42344/*UUID*/), aUUID);
				_Wheres.Add(_SqlWhere);

				List<Domain.EditorDB.MSeniorPanorama> _List = new List<Domain.EditorDB.MSeniorPanorama>();
				DbCommand _Comm = iDao.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
				using (DbDataReader r = iDao.ExecuteReader(_Comm))
				{
					if (r != null)
					{
						while (r.Read())
						{
							Domain.EditorDB.MSeniorPanorama _Model = new Domain.EditorDB.MSeniorPanorama();
							ReaderToModel(r, _Model, aColumns);
							_List.Add(_Model);
							// Stops after the first row, so _List holds at most one model even if
							// several rows match.
							break;
						}
					}
				}
				if (_List.Count == 0)
					return null;
				return _List[0];
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Selects a single column named through Translate.Text code 188402 and converts the scalar
		/// to int. An error also yields 0, which looks the same as an empty match.
		/// </summary>
		public static int GetCount(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres)
        {
            try
            {
				DbCommand _Comm = iDao.GetSelectCommand(aConn, aWheres, null, null, new Domain.SQL.Model.SqlColumn() { ColumnName = OperationingLogSQLite.API.Api.Translate.Text(188402/*Count(*)*/) });
				return Pro.Common.MyConvert.ToInt(iDao.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

		/// <summary>
		/// Each row becomes a new model filled by ReaderToModel for the requested columns. No rows
		/// or a null reader give an empty list, while an exception gives null, so callers must
		/// check for both.
		/// </summary>
		public static List<Domain.EditorDB.MSeniorPanorama> GetList(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
                List<Domain.EditorDB.MSeniorPanorama> _List = new List<Domain.EditorDB.MSeniorPanorama>();
				DbCommand _Comm = iDao.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader r = iDao.ExecuteReader(_Comm))
                {
					if (r != null)
					{
						while (r.Read())
						{
							Domain.EditorDB.MSeniorPanorama _Model = new Domain.EditorDB.MSeniorPanorama();
							ReaderToModel(r, _Model, aColumns);
							_List.Add(_Model);
						}
					}
				}
				return _List;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Returns the raw first-column value of the first row from the DAL, or null after a logged
		/// error.
		/// </summary>
		public static object GetScalar(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, params Domain.SQL.Model.SqlColumn[] aColumns)
		{
			try
			{
				DbCommand _Comm = iDao.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				return iDao.ExecuteScalar(_Comm);
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// The callback runs while the reader is open, and the reader is disposed as soon as the
		/// callback returns, so all reading must happen inside it. Exceptions thrown by the
		/// callback are caught and logged here as well.
		/// </summary>
		public static void GetDataReader(DbConnection aConn, List<Domain.SQL.Model.SqlWhere> aWheres, List<Domain.SQL.Model.SqlSort> aSorts, List<Domain.SQL.Model.SqlGroup> aGroups, Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
				DbCommand _Comm = iDao.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader r = iDao.ExecuteReader(_Comm))
                {
					if (r != null)
					{
						aCallback(r);
					}
				}
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

		/// <summary>
		/// Same reader handling as the overload above, but for a command the caller has already
		/// built.
		/// </summary>
		public static void GetDataReader(DbCommand _Comm, Domain.SQL.Model.IDbDataReaderCallBack aCallback)
		{
			try
			{
				using (DbDataReader r = iDao.ExecuteReader(_Comm))
				{
					if (r != null)
					{
						aCallback(r);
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
