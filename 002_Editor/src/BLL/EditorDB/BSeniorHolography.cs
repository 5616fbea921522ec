/*
 * Business-layer static wrapper around one data-access object for MSeniorHolography rows, which it
 * takes once from a factory into the field dal. Each method asks dal to build a DbCommand on the
 * caller's connection, binds parameters, executes the command and turns any exception into a
 * logged error plus a sentinel result: -1 for writes, null or 0 for reads, and nothing for the
 * reader callbacks. Batch writes reuse one command, rebind its parameters for each model and sum
 * the affected-row counts. Reads either build models through ReaderToModel, return a raw scalar,
 * or hand the open reader to a callback before disposing it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB {
    public partial class BSeniorHolography {
        /// <summary>
        /// All methods share this field; it is resolved once, when the class is first used.
        /// </summary>
        private static Editor.DalInterface.EditorDB.ISeniorHolography dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorHolography;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorHolography> aList) {
            try {
                int ret = 0;
                // The command is built once before the loop and rebound for each model, so each
                // model in aList costs one execution. For example, three models that each insert
                // one row return 3, and an empty list returns 0 without executing anything.
                DbCommand aComm = dal.GetInsertCommand(aConn);
                foreach (MSeniorHolography model in aList) {
                    dal.SetParameter(aComm, model);
                    int result = dal.ExecuteNonQuery(aComm);
                    ret += result;
                }
                return ret;
            }
            catch (Exception exception) {
                // Any failure, including one on a later model, returns -1 instead of the count
                // accumulated so far, so callers cannot tell how many models were executed before
                // the error.
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorHolography> aList) {
            try {
                int ret = 0;
                // Same flow as Insert, but with the command from GetReplaceCommand.
                DbCommand aComm = dal.GetReplaceCommand(aConn);
                foreach (MSeniorHolography model in aList) {
                    dal.SetParameter(aComm, model);
                    int result = dal.ExecuteNonQuery(aComm);
                    ret += result;
                }
                return ret;
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres) {
            try {
                // A single execution covers every row matched by aWheres, and the result comes
                // straight from ExecuteNonQuery.
                DbCommand aComm = dal.GetDeleteCommand(aConn, aWheres);
                return dal.ExecuteNonQuery(aComm);
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorHolography> aValueList, params string[] aValueColumns) {
            try {
                int ret = 0;
                // The command names only aValueColumns, and SetParameter gets the same list, so
                // only those properties of each model are bound. The same aWheres apply to every
                // execution. For example, two models whose updates each hit 4 rows return 8.
                DbCommand aComm = dal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MSeniorHolography aValue in aValueList) {
                    dal.SetParameter(aComm, aValue, aValueColumns);
                    int result = dal.ExecuteNonQuery(aComm);
                    ret += result;
                }
                return ret;
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn) {
            try {
                DbCommand aComm = dal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // The value is bound under its column name, which matches the single column the
                // command was built for.
                dal.SetParameter(aComm, aValueColumn, aValue);
                return dal.ExecuteNonQuery(aComm);
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn) {
            try {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0) {
                    // One index gives an equality filter. Two or more indexes go through
                    // GetWhereContain, which receives the whole list on the same column.
                    if (aIndexs.Count == 1) {
                        SqlWhere where = dal.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aIndexs[0]);
                        wheres.Add(where);
                    }
                    else {
                        SqlWhere where = dal.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aIndexs);
                        wheres.Add(where);
                    }
                } else {
                    // Returning 0 here means no update is ever built without a filter.
                    return 0;
                }
                DbCommand aComm = dal.GetUpdateCommand(aConn, wheres, aValueColumn);
                dal.SetParameter(aComm, aValueColumn, aValue);
                return dal.ExecuteNonQuery(aComm);
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn) {
            try {
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Uses the same column lookup as the list overload and GetByIndex.
                SqlWhere where = dal.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aIndex);
                wheres.Add(where);
                DbCommand aComm = dal.GetUpdateCommand(aConn, wheres, aValueColumn);
                dal.SetParameter(aComm, aValueColumn, aValue);
                return dal.ExecuteNonQuery(aComm);
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return -1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorHolography GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns) {
            try {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = dal.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aUUID);
                wheres.Add(where);
                List<MSeniorHolography> results = new List<MSeniorHolography>();
                // Sorts and groups are passed as null. aColumns limits what is selected and is
                // also passed to ReaderToModel, so the model reads the same columns.
                DbCommand aComm = dal.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = dal.ExecuteReader(aComm)) {
                    if (reader != null) {
                        while (reader.Read()) {
                            MSeniorHolography model = new MSeniorHolography();
                            ReaderToModel(reader, model, aColumns);
                            results.Add(model);
                            // Only the first row is turned into a model; any further matches are
                            // ignored.
                            break;
                        }
                    }
                }
                // A null result means either no match or a failure caught below, and callers
                // cannot tell the two apart.
                if (results.Count != 0) return results[0];
                return null;
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres) {
            try {
                // Selects the one column given by the lookup call and reads the first cell with
                // ExecuteScalar, then MyConvert.ToInt converts it. On failure the result is 0, the
                // same as an empty count.
                DbCommand aComm = dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(188402) });
                return Pro.Common.MyConvert.ToInt(dal.ExecuteScalar(aComm));
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                // An empty list means no rows matched, while null means an exception was logged.
                List<MSeniorHolography> results = new List<MSeniorHolography>();
                DbCommand aComm = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = dal.ExecuteReader(aComm)) {
                    if (reader != null) {
                        while (reader.Read()) {
                            MSeniorHolography model = new MSeniorHolography();
                            ReaderToModel(reader, model, aColumns);
                            results.Add(model);
                        }
                    }
                }
                return results;
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns) {
            try {
                DbCommand aComm = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The raw object is returned without conversion, so callers must handle its type.
                return dal.ExecuteScalar(aComm);
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns) {
            try {
                DbCommand aComm = dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The callback must consume the reader during Invoke, because the reader is
                // disposed as soon as the callback returns. Exceptions thrown by the callback are
                // also logged and swallowed here.
                using (DbDataReader aReader = dal.ExecuteReader(aComm)) {
                    if (aReader != null) {
                        aCallback.Invoke(aReader);
                    }
                }
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback) {
            try {
                using (DbDataReader aReader = dal.ExecuteReader(_Comm)) {
                    if (aReader != null) {
                        aCallback.Invoke(aReader);
                    }
                }
            }
            catch (Exception exception) {
                App.Logging.LogContext.GetLogger().Print.Error(exception);
            }
        }
    }
}
