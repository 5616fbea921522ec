/*
 * Wraps a shared data-access object in static write and query helpers for MMobileShortSublinks
 * rows, all run on a connection the caller supplies. Each method asks that object to build a
 * command, binds parameters, executes the command and turns the result into a count, a model, a
 * list or a reader passed to a callback. Batch writes build one command and rebind it for each
 * item. Every method catches exceptions and logs them. Instead of throwing, it returns -1 for
 * writes, null or 0 for reads, or nothing for the reader callbacks, so callers must check return
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// One data-access instance, taken from the factory when the type is first used and shared
        /// by every method here; all command building and execution goes through it.
        /// </summary>
        private static IMobileShortSublinks mobileShortSublinksDal = Editor.BLL.Factory.DalFactory.EditorDB.MobileShortSublinks;

        /// <summary>
        /// Builds one insert command and executes it once per list item, returning the sum of
        /// affected-row counts: for example, three items that each insert one row give 3. An empty
        /// list returns 0 without executing anything. On any exception the method logs and returns
        /// -1, which does not report how many items were already written.
        /// </summary>
        public static int Insert(DbConnection aConn, List<Editor.Domain.EditorDB.MMobileShortSublinks> aList)
        {
            try
            {
                int result = 0;
                DbCommand idCommand = mobileShortSublinksDal.GetInsertCommand(aConn);
                foreach (var item in aList)
                {
                    // Rebinding before each execution lets the single command built before the
                    // loop serve the whole list.
                    mobileShortSublinksDal.SetParameter(idCommand, item);
                    int temp = mobileShortSublinksDal.ExecuteNonQuery(idCommand);
                    result += temp;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Same loop as Insert but with the replace command, so the sum adds whatever row count the
        /// replace reports for each item; an empty list gives 0 and any exception gives -1.
        /// </summary>
        public static int Replace(DbConnection aConn, List<Editor.Domain.EditorDB.MMobileShortSublinks> aList)
        {
            try
            {
                int result = 0;
                DbCommand idCommand = mobileShortSublinksDal.GetReplaceCommand(aConn);
                foreach (var item in aList)
                {
                    mobileShortSublinksDal.SetParameter(idCommand, item);
                    int temp = mobileShortSublinksDal.ExecuteNonQuery(idCommand);
                    result += temp;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Runs one delete built from aWheres and returns its affected-row count, or -1 after
        /// logging an exception.
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand idCommand = mobileShortSublinksDal.GetDeleteCommand(aConn, aWheres);
                return mobileShortSublinksDal.ExecuteNonQuery(idCommand);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// The where clause and the set columns are fixed once in the command, and each item only
        /// supplies values for aValueColumns, so every item is applied to the same rows matched by
        /// aWheres. The result adds the counts: two items each hitting 4 rows yield 8.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<Editor.Domain.EditorDB.MMobileShortSublinks> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                DbCommand idCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var item in aValueList)
                {
                    mobileShortSublinksDal.SetParameter(idCommand, item, aValueColumns);
                    int temp = mobileShortSublinksDal.ExecuteNonQuery(idCommand);
                    result += temp;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Sets one column to one value on every row matched by aWheres in a single execution.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbCommand idCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });
                mobileShortSublinksDal.SetParameter(idCommand, aValueColumn, aValue);
                return mobileShortSublinksDal.ExecuteNonQuery(idCommand);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                // A null or empty index list matches no row, so nothing is updated.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One index becomes an equality test, as with [5]; two or more become a
                    // containment test on the same column, as with [5, 7, 9], so one statement
                    // covers the whole set.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), aIndexs[0]);
                        sqlWheres.Add(where);
                    }
                    else
                    {
                        SqlWhere where = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), aIndexs);
                        sqlWheres.Add(where);
                    }
                }
                else
                {
                    return 0;
                }
                DbCommand idCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, sqlWheres, new string[] { aValueColumn });
                mobileShortSublinksDal.SetParameter(idCommand, aValueColumn, aValue);
                return mobileShortSublinksDal.ExecuteNonQuery(idCommand);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Single-index form of the list overload: an equality test on the same column, then one
        /// execution.
        /// </summary>
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                SqlWhere where = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), aIndex);
                sqlWheres.Add(where);
                DbCommand idCommand = mobileShortSublinksDal.GetUpdateCommand(aConn, sqlWheres, new string[] { aValueColumn });
                mobileShortSublinksDal.SetParameter(idCommand, aValueColumn, aValue);
                return mobileShortSublinksDal.ExecuteNonQuery(idCommand);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Filters by equality on the same column the index updates use and returns the first row
        /// read as a model, or null when no row matches or an exception occurs.
        /// </summary>
        public static Editor.Domain.EditorDB.MMobileShortSublinks GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                SqlWhere where = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), aUUID);
                sqlWheres.Add(where);
                List<Editor.Domain.EditorDB.MMobileShortSublinks> result = new List<Editor.Domain.EditorDB.MMobileShortSublinks>();
                DbCommand idCommand = mobileShortSublinksDal.GetSelectCommand(aConn, sqlWheres, null, null, aColumns);
                using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(idCommand))
                {
                    // A null reader is skipped and leaves the result empty, so the method returns
                    // null.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            Editor.Domain.EditorDB.MMobileShortSublinks model = new Editor.Domain.EditorDB.MMobileShortSublinks();
                            // ReaderToModel receives the same aColumns that shaped the select.
                            ReaderToModel(reader, model, aColumns);
                            result.Add(model);
                            // Stops after the first row, so any further matches are ignored.
                            break;
                        }
                    }
                }
                if (result.Count == 0)
                    return null;
                return result[0];
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Selects a single column whose name comes from the string table and converts the scalar
        /// with MyConvert.ToInt. A failure is logged and yields 0, so callers cannot tell a failure
        /// from a zero result.
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand idCommand = mobileShortSublinksDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn[] { new SqlColumn() {  ColumnName = StringTable.StringTable.dFpVGWpYY4(155186) } });
                return Pro.Common.MyConvert.ToInt(mobileShortSublinksDal.ExecuteScalar(idCommand));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Reads every row into a new model. No match gives an empty list, while an exception gives
        /// null, so the two cases stay distinct.
        /// </summary>
        public static List<Editor.Domain.EditorDB.MMobileShortSublinks> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<Editor.Domain.EditorDB.MMobileShortSublinks> result = new List<Editor.Domain.EditorDB.MMobileShortSublinks>();
                DbCommand idCommand = mobileShortSublinksDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(idCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            Editor.Domain.EditorDB.MMobileShortSublinks model = new Editor.Domain.EditorDB.MMobileShortSublinks();
                            ReaderToModel(reader, model, aColumns);
                            result.Add(model);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the scalar of the built select, or null after logging an exception.
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand idCommand = mobileShortSublinksDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return mobileShortSublinksDal.ExecuteScalar(idCommand);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Hands the open reader to aCallback once and disposes of it when the callback returns, so
        /// the callback must finish reading before returning and must not keep the reader.
        /// Exceptions from the query or the callback are logged and swallowed, and the caller gets
        /// no signal.
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand idCommand = mobileShortSublinksDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(idCommand))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Works like the other overload but runs a command the caller has already built, so its
        /// filters, sorts and columns are whatever the caller set on it.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader reader = mobileShortSublinksDal.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
