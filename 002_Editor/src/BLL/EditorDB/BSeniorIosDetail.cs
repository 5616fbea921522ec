/*
 * Static read and write helpers for MSeniorIosDetail rows. Each method asks the shared
 * s_ISeniorIosDetail object to build a DbCommand on the caller's connection, binds values, and
 * executes it. Read methods turn rows into models through ReaderToModel. Every method catches any
 * exception, logs it, and returns a fixed value instead of throwing: -1 for writes, null for
 * single-model, list and scalar reads, and 0 for GetCount. The reader-callback methods simply
 * return. Callers must check these values to notice a failure.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.EditorDB;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using System;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// Every method in the class uses this one data-access object. It is taken from DalFactory
        /// once, when the type is initialized, and all commands are built, bound and run through
        /// it.
        /// </summary>
        private static ISeniorIosDetail s_ISeniorIosDetail = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosDetail;
        
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it stays a separate frame. The
        /// same attribute is on every method here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorIosDetail> aList)
        {
            try
            {
                int result = 0;
                // One insert command is built before the loop and reused. SetParameter rebinds it
                // for each item, and the affected-row counts are added up. For example, three
                // items that each insert one row return 3. An empty list returns 0 without running
                // anything. A null list throws in foreach and ends up as -1.
                DbCommand lComm = s_ISeniorIosDetail.GetInsertCommand(aConn);
                foreach (var item in aList)
                {
                    s_ISeniorIosDetail.SetParameter(lComm, item);
                    int lResult = s_ISeniorIosDetail.ExecuteNonQuery(lComm);
                    result += lResult;
                }                
                return result;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // This method opens no transaction. If a later item fails, items already executed
                // keep their effect unless the connection's own transaction undoes them, and the
                // partial count is lost because -1 is returned.
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorIosDetail> aList)
        {
            try
            {
                int result = 0;
                // Works like Insert but uses the replace command. The summed counts come from
                // whatever the replace statement reports for each item.
                DbCommand lComm = s_ISeniorIosDetail.GetReplaceCommand(aConn);
                foreach (var item in aList)
                {
                    s_ISeniorIosDetail.SetParameter(lComm, item);
                    int lResult = s_ISeniorIosDetail.ExecuteNonQuery(lComm);
                    result += lResult;
                }                
                return result;
            }
            catch (System.Exception ex)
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
                // The whole filter list goes into a single delete statement, and its affected-row
                // count is returned as is.
                DbCommand lComm = s_ISeniorIosDetail.GetDeleteCommand(aConn, aWheres);
                return s_ISeniorIosDetail.ExecuteNonQuery(lComm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorIosDetail> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                // The update command is built once from the shared filter and the named value
                // columns. Each item then binds only those columns and runs against the same
                // filter. The result is the sum of rows affected over all items.
                DbCommand lComm = s_ISeniorIosDetail.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var item in aValueList)
                {
                    s_ISeniorIosDetail.SetParameter(lComm, item, aValueColumns);
                    int lResult = s_ISeniorIosDetail.ExecuteNonQuery(lComm);
                    result += lResult;
                }                
                return result;
            }
            catch (System.Exception ex)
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
                // Sets one column to one value on every row matching aWheres, in a single
                // execution.
                DbCommand lComm = s_ISeniorIosDetail.GetUpdateCommand(aConn, aWheres, aValueColumn);
                s_ISeniorIosDetail.SetParameter(lComm, aValueColumn, aValue);
                return s_ISeniorIosDetail.ExecuteNonQuery(lComm);
            }
            catch (System.Exception ex)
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
                // When aIndexs is null or empty, no row is updated.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return 0;
                }
                List<SqlWhere> lWheres = new List<SqlWhere>();
                if (aIndexs != null)
                {
                    if (aIndexs.Count > 0)
                    {
                        // A single id uses an equality filter on UUID, and several ids use a
                        // contain filter on UUID. For example, [5] matches UUID equal to 5, while
                        // [5, 7] matches either value. Both filters are joined with And.
                        if (aIndexs.Count == 1)
                        {
                            SqlWhere lWhereIndex = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aIndexs[0]);
                            lWheres.Add(lWhereIndex);
                        }
                        else
                        {
                            SqlWhere lWhereIndex = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aIndexs);
                            lWheres.Add(lWhereIndex);
                        }
                    }
                }

                DbCommand lComm = s_ISeniorIosDetail.GetUpdateCommand(aConn, lWheres, aValueColumn);
                s_ISeniorIosDetail.SetParameter(lComm, aValueColumn, aValue);
                return s_ISeniorIosDetail.ExecuteNonQuery(lComm);
            }
            catch (System.Exception ex)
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
                List<SqlWhere> lWheres = new List<SqlWhere>();
                // Matches exactly the row whose UUID equals aIndex.
                SqlWhere lWhereIndex = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aIndex);
                lWheres.Add(lWhereIndex);
                DbCommand lComm = s_ISeniorIosDetail.GetUpdateCommand(aConn, lWheres, aValueColumn);
                s_ISeniorIosDetail.SetParameter(lComm, aValueColumn, aValue);
                return s_ISeniorIosDetail.ExecuteNonQuery(lComm);
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorIosDetail GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> lWheres = new List<SqlWhere>();
                SqlWhere lWhereIndex = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUID);
                lWheres.Add(lWhereIndex);
                List<MSeniorIosDetail> lList = new List<MSeniorIosDetail>();
                // No sorting or grouping is passed. aColumns selects which columns are read and is
                // given to ReaderToModel, so only those fields of the model get filled.
                DbCommand lComm = s_ISeniorIosDetail.GetSelectCommand(aConn, lWheres, null, null, aColumns);

                using (DbDataReader lReader = s_ISeniorIosDetail.ExecuteReader(lComm))
                {
                    if (lReader != null)
                    {
                        while (lReader.Read())
                        {
                            MSeniorIosDetail lModel = new MSeniorIosDetail();
                            ReaderToModel(lReader, lModel, aColumns);
                            lList.Add(lModel);
                            // Stops after the first row, so at most one model is built even if
                            // several rows match.
                            break;
                        }
                    }
                }
                // Returns null both when no row matches and, in the catch below, when an error
                // occurs. The caller cannot tell these two cases apart.
                if (lList.Count != 0)
                {
                    return lList[0];
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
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
                // COUNT(*) is passed as the column name, so the select returns a single count
                // value. MyConvert.ToInt turns the scalar result into an int. An error also
                // returns 0, the same as a count with no matches.
                DbCommand lComm = s_ISeniorIosDetail.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "COUNT(*)" });
                return MyConvert.ToInt(s_ISeniorIosDetail.ExecuteScalar(lComm));
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosDetail> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Every matching row is read into memory. No matches give an empty list, while an
                // error gives null.
                List<MSeniorIosDetail> lList = new List<MSeniorIosDetail>();               
                DbCommand lComm = s_ISeniorIosDetail.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader lReader = s_ISeniorIosDetail.ExecuteReader(lComm))
                {
                    if (lReader != null)
                    {
                        // Each row becomes a new model filled only with the columns in aColumns.
                        while (lReader.Read())
                        {
                            MSeniorIosDetail lModel = new MSeniorIosDetail();
                            ReaderToModel(lReader, lModel, aColumns);
                            lList.Add(lModel);
                        }
                    }
                }                
                return lList;
            }
            catch (System.Exception ex)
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
                DbCommand lComm = s_ISeniorIosDetail.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // ExecuteScalar in ADO.NET returns the first column of the first row. On error
                // this method returns null, which is also the result when no row exists.
                return s_ISeniorIosDetail.ExecuteScalar(lComm);
            }
            catch (System.Exception ex)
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
                DbCommand lComm = s_ISeniorIosDetail.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The reader is disposed when the using block ends. The callback must therefore
                // finish all reading inside Invoke and must not keep the reader. If no reader is
                // returned, the callback is not called.
                using (DbDataReader lReader = s_ISeniorIosDetail.ExecuteReader(lComm))
                {
                    if (lReader != null)
                    {
                        // Exceptions thrown inside the callback are also caught, logged and
                        // swallowed here.
                        aCallback.Invoke(lReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The caller supplies an already built command. Everything else, including
                // disposal of the reader after the callback and the error handling, works as in
                // the overload above.
                using (DbDataReader lReader = s_ISeniorIosDetail.ExecuteReader(_Comm))
                {
                    if (lReader != null)
                    {
                        aCallback.Invoke(lReader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
