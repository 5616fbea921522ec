/*
 * Reads and writes MSeniorAndroidMultiSupremacy records through static methods that all share the
 * mDal data-access object. Each method builds a command from mDal, sets its parameters, runs it
 * and converts the result. Any exception is logged and turned into a sentinel value instead of
 * being thrown: -1 for writes, null for GetByIndex, GetList and GetScalar, and 0 for GetCount.
 * Batch writes build one command, then set its parameters again for each model and add up the
 * affected-row counts. Read methods turn rows into models through ReaderToModel, passing it the
 * same column list that was given to the select.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Pro.Common;

using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite;


using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级安卓机 - 多开 安卓机
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        #region 公共方法

        /// <summary>
        /// Builds one insert command and reuses it for every model, adding each execution's
        /// affected-row count; for example, three models that each insert one row return 3. An
        /// empty list returns 0 without running anything. If any step throws, the result is -1,
        /// which does not tell how many earlier models were already written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorAndroidMultiSupremacy> aList)
        {
            try
            {
                int tRow = 0;
                // The command is created once outside the loop, so each pass only changes its
                // parameter values.
                DbCommand tCommand = mDal.GetInsertCommand(aConn);
                foreach (var tTmp in aList)
                {
                    // Each model is converted explicitly to JW_SeniorAndroidMultiSupremacy before
                    // its values become parameters; if the conversion throws, the catch below
                    // returns -1.
                    mDal.SetParameter(tCommand, (JW_SeniorAndroidMultiSupremacy)tTmp);
                    int tResult = mDal.ExecuteNonQuery(tCommand);
                    tRow = tRow + tResult;
                }
                return tRow;
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }

        /// <summary>
        /// Works the same way as Insert but uses the replace command from mDal; the return value is
        /// the sum of the affected-row counts, or -1 after any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorAndroidMultiSupremacy> aList)
        {
            try
            {
                int tRow = 0;
                DbCommand tCommand = mDal.GetReplaceCommand(aConn);
                foreach (var tTmp in aList)
                {
                    mDal.SetParameter(tCommand, (JW_SeniorAndroidMultiSupremacy)tTmp);
                    int tResult = mDal.ExecuteNonQuery(tCommand);
                    tRow = tRow + tResult;
                }
                return tRow;
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }

        /// <summary>
        /// Builds one delete statement from the where list and returns the affected-row count that
        /// ExecuteNonQuery reports, or -1 if it throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand tCommand = mDal.GetDeleteCommand(aConn, aWheres);
                return mDal.ExecuteNonQuery(tCommand);
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }

        /// <summary>
        /// The where conditions are fixed when the command is built; the loop only resets the
        /// parameters named in aValueColumns from each model before running the command again. The
        /// result adds up the affected rows across all models.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorAndroidMultiSupremacy> aValueList, params string[] aValueColumns)
        {
            try
            {
                int tRow = 0;
                // The value-column names go to both GetUpdateCommand and SetParameter, so the
                // statement's placeholders and the values that get set use the same column list.
                DbCommand tCommand = mDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var tTmp in aValueList)
                {
                    mDal.SetParameter(tCommand, (JW_SeniorAndroidMultiSupremacy)tTmp, aValueColumns);
                    int tResult = mDal.ExecuteNonQuery(tCommand);
                    tRow = tRow + tResult;
                }
                return tRow;
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }

        /// <summary>
        /// Sets one column to aValue on the rows matching aWheres, using a single command that runs
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbCommand tCommand = mDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                mDal.SetParameter(tCommand, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(tCommand);
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }
        /// <summary>
        /// Single-column update keyed by a list of UUIDs: it builds the UUID condition itself and
        /// then follows the same path as the where-based overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // A null or empty id list updates no rows and returns 0.
                // One id uses an equality test; two or more use a contain test.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere tWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        aWheres.Add(tWhere);
                    }
                    else
                    {
                        // For example, ids [5, 7, 9] produce one contain condition on UUID holding
                        // all three values, instead of three equality conditions.
                        SqlWhere tWhere = mDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        aWheres.Add(tWhere);
                    }
                }
                else
                {
                    return 0;
                }
                // From here on this matches the where-list overload: build the command, set the
                // single value parameter, run it once.
                DbCommand tCommand = mDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                mDal.SetParameter(tCommand, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(tCommand);
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }
        /// <summary>
        /// Single-row form of the UUID update: the where list always holds exactly one equality
        /// condition on UUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere tWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                aWheres.Add(tWhere);

                DbCommand tCommand = mDal.GetUpdateCommand(aConn, aWheres, aValueColumn);
                mDal.SetParameter(tCommand, aValueColumn, aValue);
                return mDal.ExecuteNonQuery(tCommand);
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return -1;
            }
        }

        /// <summary>
        /// Selects by UUID equality, with no sort and no grouping, and maps at most the first
        /// returned row. A null result means either that no row matched or that an exception was
        /// logged, so callers cannot tell these two cases apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAndroidMultiSupremacy GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)//根据主键获取记录
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere tWhere = mDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                aWheres.Add(tWhere);

                List<MSeniorAndroidMultiSupremacy> tModelList = new List<MSeniorAndroidMultiSupremacy>();
                DbCommand tCommand = mDal.GetSelectCommand(aConn, aWheres, null, null, aColumns);
                using (DbDataReader aReader = mDal.ExecuteReader(tCommand))
                {
                    // If ExecuteReader hands back null, no rows are read, the list stays empty and
                    // the method returns null.
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorAndroidMultiSupremacy tModel = new MSeniorAndroidMultiSupremacy();
                            ReaderToModel(aReader, tModel, aColumns);
                            tModelList.Add(tModel);
                            // Leaves the loop after the first row, so any further rows that match
                            // the same UUID are ignored.
                            break;
                        }
                    }
                }
                if (tModelList.Count == 0)
                {
                    return null;
                }
                return tModelList[0];
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return null;
            }
        }

        /// <summary>
        /// Uses "Count(UUID)" as the only selected column and converts the scalar result with
        /// MyConvert.ToInt. On an exception the method returns 0, which looks the same as having no
        /// matching rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Sort and group are passed as null, so the count covers every row that matches
                // aWheres.
                DbCommand tCommand = mDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(UUID)" });
                return MyConvert.ToInt(mDal.ExecuteScalar(tCommand));
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return 0;
            }
        }

        /// <summary>
        /// Maps every returned row into a new model, in the order the reader returns them. No match
        /// gives an empty list, while an exception gives null, so callers need to check for both
        /// results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMultiSupremacy> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAndroidMultiSupremacy> tModelList = new List<MSeniorAndroidMultiSupremacy>();
                DbCommand tCommand = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader aReader = mDal.ExecuteReader(tCommand))
                {
                    if (aReader != null)
                    {
                        while (aReader.Read())
                        {
                            MSeniorAndroidMultiSupremacy tModel = new MSeniorAndroidMultiSupremacy();
                            ReaderToModel(aReader, tModel, aColumns);
                            tModelList.Add(tModel);
                        }
                    }
                }
                return tModelList;
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return null;
            }
        }

        /// <summary>
        /// Returns whatever ExecuteScalar yields, which by ADO.NET convention is the first column
        /// of the first row. Null can mean either no result or a logged exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand tCommand = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return mDal.ExecuteScalar(tCommand);
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return null;
            }
        }

        /// <summary>
        /// Passes the open reader to the callback and disposes it when Invoke returns, so the
        /// callback has to finish all its reading inside Invoke. The callback is skipped when the
        /// reader is null, and exceptions it throws are logged and not passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand tCommand = mDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // The using block closes the reader even when the callback throws, before the
                // catch logs the error.
                using (DbDataReader tReader = mDal.ExecuteReader(tCommand))
                {
                    if (tReader != null)
                    {
                        aCallback.Invoke(tReader);
                    }
                }
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
            }
        }

        /// <summary>
        /// Runs a command built by the caller instead of one from GetSelectCommand; the reader
        /// lifetime, the null check and the error handling match the other overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader tReader = mDal.ExecuteReader(_Comm))
                {
                    if (tReader != null)
                    {
                        aCallback.Invoke(tReader);
                    }
                }
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
            }
        }

        #endregion

        /// <summary>
        /// Set once when the type is initialised, from DalFactory.EditorDB; every method in this
        /// class uses this one instance to build and run its commands.
        /// </summary>
        private static ISeniorAndroidMultiSupremacy mDal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMultiSupremacy;


    }

}
