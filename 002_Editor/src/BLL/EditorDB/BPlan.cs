/*
 * Static data-layer helpers for plan records. Each method builds a command through the shared
 * planDal object, runs it on the caller's connection, and either counts affected rows or maps
 * result rows into MPlan models. The write methods build one command per call; the list-based ones
 * re-bind its parameters for each model and add up the affected-row counts. The query methods
 * combine where, sort, group and column lists into one select, then either fill models through
 * ReaderToModel or pass the open reader to a callback. Exceptions never leave these methods: they
 * are logged and turned into a sentinel result, -1 for writes, 0 for counts, and null for models,
 * lists and scalars.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.Domain;
using App.Logging;
using Pro.Common;


using System.Runtime.CompilerServices;
namespace Editor.BLL.EditorDB
{
    public partial class BPlan
    {
        /// <summary>
        /// Held in one static field, so every call on every thread uses this same data-access
        /// object to build and run its commands.
        /// </summary>
        private static IPlan planDal = Editor.BLL.Factory.DalFactory.EditorDB.Plan;

        private static ConcurrentDictionary<long, long> indexMap;



        #region CUD

        /// <summary>
        /// Builds the insert command once and reuses it for every model. The return is the sum of
        /// affected-row counts, so three models that each affect one row give 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MPlan> aList)
        {
            try
            {
                int count = 0;
                // The command is created before the loop, so an empty list returns 0 without
                // executing anything.
                DbCommand _CompSQL = planDal.GetInsertCommand(aConn);

                foreach (var _Model in aList)
                {
                    // Parameters are overwritten on the same command for each model, so binding
                    // must come right before execution in each pass.
                    planDal.SetParameter(_CompSQL, _Model);
                    int result = planDal.ExecuteNonQuery(_CompSQL);
                    count += result;
                }

                return count;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // -1 sets failure apart from a valid 0-row result. Rows written before the
                // exception are not undone here, so a -1 can follow partial work.
                return -1;
            }
        }

        /// <summary>
        /// Follows the same pattern as Insert, but uses the replace command built by planDal: one
        /// command, parameters re-bound per model, and the counts summed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MPlan> aList)
        {
            try
            {
                int count = 0;
                DbCommand _CompSQL = planDal.GetReplaceCommand(aConn);

                foreach (var _Model in aList)
                {
                    planDal.SetParameter(_CompSQL, _Model);
                    int result = planDal.ExecuteNonQuery(_CompSQL);
                    count += result;
                }

                return count;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Runs a single delete built from the where list and returns the affected-row count, or -1
        /// after logging an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _CompSQL = planDal.GetDeleteCommand(aConn, aWheres);
                return planDal.ExecuteNonQuery(_CompSQL);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// The same aValueColumns are passed both when the command is built and when each model is
        /// bound, so only those columns are set from each model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres,
                                List<MPlan> aValueList, params string[] aValueColumns)
        {

            try
            {
                int count = 0;
                // The where conditions are fixed once here for the whole loop, and only the value
                // parameters change per model.
                DbCommand _CompSQL = planDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var _Model in aValueList)
                {
                    planDal.SetParameter(_CompSQL, _Model, aValueColumns);
                    int result = planDal.ExecuteNonQuery(_CompSQL);
                    count += result;
                }
                return count;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <param name="aValue">要更新的字段值</param>
        /// <param name="aValueColumn">要更新的字段名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres,
                                object aValue, string aValueColumn)
        {

            try
            {

                // Only the one named column goes into the update, and the value is then bound
                // under that same column name.
                DbCommand _CompSQL = planDal.GetUpdateCommand(aConn, aWheres, aValueColumn);

                planDal.SetParameter(_CompSQL, aValueColumn, aValue);

                return planDal.ExecuteNonQuery(_CompSQL);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs,
                                object aValue, string aValueColumn)
        {

            try
            {
                // Turns the index list into a single filter on the UUID column.
                List<SqlWhere> _wheres = new List<SqlWhere>();
                // A null or empty index list selects no rows, so nothing is updated.
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // A single index uses an equality filter and several use a contain filter. For
                    // example, [5] gives UUID equal to 5, while [5, 7] gives a contain filter over
                    // both values.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere _where = planDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        _wheres.Add(_where);
                    }
                    else
                    {
                        SqlWhere _where = planDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        _wheres.Add(_where);
                    }
                }
                else
                {
                    // Returns before any command is built, so the connection is not touched for a
                    // null or empty list.
                    return 0;
                }

                DbCommand _CompSQL = planDal.GetUpdateCommand(aConn, _wheres, aValueColumn);

                planDal.SetParameter(_CompSQL, aValueColumn, aValue);

                return planDal.ExecuteNonQuery(_CompSQL);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Shorthand for updating one column of one record matched by an equality filter on UUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                List<SqlWhere> _wheres = new List<SqlWhere>();
                SqlWhere _where = planDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                _wheres.Add(_where);

                DbCommand _CompSQL = planDal.GetUpdateCommand(aConn, _wheres, aValueColumn);

                planDal.SetParameter(_CompSQL, aValueColumn, aValue);

                return planDal.ExecuteNonQuery(_CompSQL);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion


        #region Query


        /// <summary>
        /// 根据索引获取计划信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MPlan GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            // Returns null both when no row matches and when an exception is logged, so a caller
            // cannot tell those two cases apart from the result.
            try
            {
                List<SqlWhere> _wheres = new List<SqlWhere>();
                SqlWhere _where = planDal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                _wheres.Add(_where);

                List<MPlan> result = new List<MPlan>();
                DbCommand sqlComm = planDal.GetSelectCommand(aConn, _wheres, null, null, aColumns);
                using (var reader = planDal.ExecuteReader(sqlComm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPlan _Model = new MPlan();
                            // aColumns is passed on so that only the selected columns are read
                            // into the model.
                            ReaderToModel(reader, _Model, aColumns);
                            result.Add(_Model);
                            // Only the first row is mapped; any further rows from the reader are
                            // ignored.
                            break;
                        }
                    }
                }

                if (result.Count > 0)
                {
                    return result[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {

                // The aggregate expression is passed as a column name, so the select returns a
                // single Total value.
                DbCommand sqlComm = planDal.GetSelectCommand(aConn, aWheres, null, null,
                                                             new SqlColumn() { ColumnName = "count(*) as Total" });

                // The scalar is converted with MyConvert.ToInt rather than cast, so the database's
                // return type for count(*) does not need to match int.
                return MyConvert.ToInt(planDal.ExecuteScalar(sqlComm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // An error also gives 0, the same as when no rows match.
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPlan> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // With no rows, or a null reader, the result is an empty list, while an exception
                // gives null. Callers have to check for both.
                List<MPlan> result = new List<MPlan>();
                DbCommand sqlComm = planDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = planDal.ExecuteReader(sqlComm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MPlan _Model = new MPlan();
                            ReaderToModel(reader, _Model, aColumns);
                            result.Add(_Model);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand sqlComm = planDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                // Returns whatever the scalar call gives for the select built from these
                // arguments, or null after logging an exception.
                return planDal.ExecuteScalar(sqlComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The callback gets the reader while it is still open inside the using block. The reader
        /// is disposed as soon as the callback returns, so the callback must finish reading there
        /// and must not keep the reader. Exceptions thrown by the callback are also logged and
        /// swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand sqlComm = planDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var reader = planDal.ExecuteReader(sqlComm))
                {
                    if (reader != null)
                    {
                        // No callback call is made if the reader comes back null.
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
        /// Same as the overload above, but it runs a command the caller has already built, so any
        /// filters, parameters and connection on that command are the caller's responsibility.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (var reader = planDal.ExecuteReader(_Comm))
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
        #endregion

    }

}
