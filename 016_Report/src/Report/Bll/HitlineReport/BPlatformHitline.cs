/*
 * Static data-access helpers for MPlatformHitline rows. Each public method resolves a connection
 * from a DBKey (or takes one from the caller), asks the shared _platformHitline object to build a
 * command, executes it and, for reads, maps each row into a model through ReaderToModel. Batch
 * writes build one command, rebind its parameters for every model in the list and add up the
 * affected-row counts. Each public method catches its own exceptions, logs them through BllLog and
 * then returns -1, null or nothing, so callers must check those values instead of expecting an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Report.DataInterface.ReportDB;
using Report.DataInterface.ReportDB.Basic;
using Report.Model.Common;
using Editor.Domain.Common;
using Report.Model.MHitline;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Report.Bll.HitlineReport
{
    /// <summary>
    /// 平台预算动作
    /// </summary>
    public class BPlatformHitline
    {
        /// <summary>
        /// Shared by every method. It is set once by the static constructor, so every call depends
        /// on that factory lookup having returned a usable object.
        /// </summary>
        static IPlatformHitline _platformHitline;
        
        /// <summary>
        /// Connection lookup is delegated entirely to the DB manager for the given key. This helper
        /// adds no error handling, so failures surface inside the caller's try block.
        /// </summary>
        static DbConnection GetConn(DBKey aKey)
        {
            return BLLManager.BLLFactory.DBManager.DbCon.GetConn(aKey);
        }
        
        /// <summary>
        /// Builds one insert command and runs it once per model, returning the summed row counts.
        /// An empty list returns 0 without executing anything. If the third of five models throws,
        /// the method returns -1 even though the first two inserts have already executed.
        /// </summary>
        public static  int Insert(DBKey aKey, List<MPlatformHitline> aList)
        {
            try
            {
                int result = 0;

                DbConnection conn = GetConn(aKey);

                DbCommand comm = _platformHitline.GetInsertCommand(conn);

                foreach (var t in aList)
                {
                    // The same command object is reused, so its parameters must be rebound from
                    // the current model before every execution.
                    _platformHitline.SetParameter(comm, t);

                    int num = _platformHitline.ExecuteNonQuery(comm);

                    result += num;
                }
                return result;
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return -1;
        }

        /// <summary>
        /// Follows the same loop and return rules as Insert, but uses the replace command. Two
        /// models affecting 1 row each return 2; any exception returns -1.
        /// </summary>
        public static  int Replace(DBKey aKey, List<MPlatformHitline> aList)
        {
            try
            {
                int result = 0;

                DbConnection conn = GetConn(aKey);

                DbCommand comm =_platformHitline.GetReplaceCommand(conn);

                foreach (var t in aList)
                {
                    _platformHitline.SetParameter(comm, t);

                    int num = _platformHitline.ExecuteNonQuery(comm);

                    result += num;
                }

                return result;
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
            return -1;
        }

        /// <summary>
        /// The where list is turned into a single delete command and executed once. The result is
        /// that command's affected-row count, or -1 after a logged exception.
        /// </summary>
        public static  int Delete(DBKey aKey,List<SqlWhere> aWheres)
        {
            try
            {
                DbConnection conn = GetConn(aKey);

                DbCommand comm = _platformHitline.GetDeleteCommand(conn, aWheres);
                return _platformHitline.ExecuteNonQuery(comm);
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return -1;
        }

        /// <summary>
        /// The where list and aValueColumns fix the command text once. Each model then supplies
        /// values for just those columns before executing. Counts are summed, so two models that
        /// each touch 4 rows return 8.
        /// </summary>
        public static  int Update(DBKey aKey,List<SqlWhere> aWheres, List<MPlatformHitline> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;

                DbConnection conn = GetConn(aKey);

                DbCommand comm = _platformHitline.GetUpdateCommand(conn, aWheres, aValueColumns);
                foreach (MPlatformHitline target in aValueList)
                {
                    // This passes the same aValueColumns that built the command, which keeps the
                    // bound parameters matched to the columns in the update text.
                    _platformHitline.SetParameter(comm, target, aValueColumns);

                    int num = _platformHitline.ExecuteNonQuery(comm);
                    result += num;
                }

                return result;
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return -1;
        }

        /// <summary>
        /// Updates a single column to a single value for the rows matched by aWheres. It executes
        /// once and returns the affected count, or -1 on error.
        /// </summary>
        public static  int Update(DBKey aKey, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbConnection conn = GetConn(aKey);

                DbCommand comm = _platformHitline.GetUpdateCommand(conn, aWheres, aValueColumn);

                // The value is bound under aValueColumn, the same name used when the command was
                // generated.
                _platformHitline.SetParameter(comm, aValueColumn, aValue);

                return _platformHitline.ExecuteNonQuery(comm);
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return -1;
        }

        /// <summary>
        /// Uses the caller's open connection instead of a DBKey. It filters with two equality
        /// conditions joined by And and returns the first matching model. It returns null both when
        /// no row matches and when an exception was logged.
        /// </summary>
        public static  MPlatformHitline GetByIndex(DbConnection aConn,string aPlatType, DateTime aTime, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new  List<SqlWhere>();

                SqlWhere where =_platformHitline.GetWhereEqual(ESqlConnectionSign.And, "平台", aPlatType);
                wheres.Add(where);

                where = _platformHitline.GetWhereEqual(ESqlConnectionSign.And, "Time", aTime);
                wheres.Add(where);

                List<MPlatformHitline> models = new  List<MPlatformHitline>();
                // Null sort and group lists are passed through, so the query is a plain filtered
                // select.
                DbCommand comm =_platformHitline.GetSelectCommand(aConn, wheres, null, null, aColumns);

                using (var dbReader = _platformHitline.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        while (dbReader.Read())
                        {
                            MPlatformHitline amod = new  MPlatformHitline();
                            ReaderToModel(dbReader, amod, aColumns);
                            models.Add(amod);
                            // The break leaves the loop after the first row, so at most one model
                            // is ever read from the reader.
                            break;
                        }
                    }
                }

                if (models.Count > 0)
                {
                    return models[0];
                }
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return null;
        }

        /// <summary>
        /// Returns a list with one model per row. If the reader is null or has no rows the list is
        /// empty, and null is returned only after a logged exception, so callers can tell "no data"
        /// apart from "failed".
        /// </summary>
        public static  List<MPlatformHitline> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,List<SqlGroup> aGroups,  params SqlColumn[] aColumns)
        {
            try
            {
                List<MPlatformHitline> result = new List<MPlatformHitline>();

                DbConnection conn = GetConn(aKey);

                // aColumns goes both to the select builder and to ReaderToModel, so the mapping
                // reads only the columns the query requested.
                DbCommand comm = _platformHitline.GetSelectCommand(conn, aWheres, aSorts,aGroups,  aColumns);

                using (var dbReader = _platformHitline.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        while (dbReader.Read())
                        {
                            MPlatformHitline target = new  MPlatformHitline();
                            ReaderToModel(dbReader, target, aColumns);
                            result.Add(target);
                        }
                    }
                }
                return result;
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return null;
        }

        /// <summary>
        /// Returns the first column of the first row from ExecuteScalar, or null after a logged
        /// exception.
        /// </summary>
        public static  object GetScalar(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,List<SqlGroup> aGroups,  params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = GetConn(aKey);

                DbCommand comm = _platformHitline.GetSelectCommand(conn, aWheres, aSorts,aGroups,  aColumns);

                return _platformHitline.ExecuteScalar(comm);
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }

            return null;
        }

        /// <summary>
        /// The callback receives the reader while it is still open. The reader is disposed as soon
        /// as the callback returns, so all reading must happen inside the callback.
        /// </summary>
        public static  void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbConnection conn = GetConn(aKey);

                DbCommand comm = _platformHitline.GetSelectCommand(conn, aWheres, aSorts, aGroups, aColumns);
                using (var dbReader = _platformHitline.ExecuteReader(comm))
                {
                    if (dbReader != null)
                    {
                        aCallback(dbReader);
                    }
                }
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }

        /// <summary>
        /// Same callback contract, but runs a command the caller already built. Errors from the
        /// command or the callback are logged and not rethrown.
        /// </summary>
        public static  void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (var dbReader = _platformHitline.ExecuteReader(_Comm))
                {
                    if (dbReader != null)
                    {
                        aCallback(dbReader);
                    }
                }
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }

        /// <summary>
        /// With no columns given, it reads the fixed set "平台", "预算", "预算提示" and "时间". Otherwise it
        /// reads each requested column and dispatches on its name. A null target returns before the
        /// reader is touched. An exception partway through is logged and can leave the model partly
        /// filled.
        /// </summary>
        public static  void ReaderToModel(DbDataReader aReader, MPlatformHitline aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }

                if (aColumns == null || 0 == aColumns.Length)
                {
                    aTargetModel.SetPlatType(aReader["平台"]);
                    aTargetModel.SetQuota(aReader["预算"]);
                    aTargetModel.SetBudgetTips(aReader["预算提示"]);
                    aTargetModel.SetTime(aReader["时间"]);
                }
                else
                {
                    foreach (SqlColumn col in aColumns)
                    {
                        System.Object value = null;
                        // The value is read before the switch, so a column name absent from the
                        // reader throws even if it has no matching case.
                        value = aReader[col.ColumnName];

                        // Names without a case are read but ignored, leaving the model unchanged
                        // for them.
                        switch (col.ColumnName)
                        {
                            case "平台":
                                aTargetModel.SetPlatType(value);
                                break;
                            case "预算":
                                aTargetModel.SetQuota(value);
                                break;
                            case "预算提示":
                                aTargetModel.SetBudgetTips(value);
                                break;
                            case "时间":
                                aTargetModel.SetTime(value);
                                break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }

        
        /// <summary>
        /// Resets a model to its add-time defaults: empty PlatType, zero Quota and BudgetTips, and
        /// Time set to the current local time. A null source is ignored.
        /// </summary>
        public static  void SetAddDefault(DBKey aKey, MPlatformHitline aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.PlatType = string.Empty;
                    aSource.Quota = 0;
                    aSource.BudgetTips = 0;
                    aSource.Time = DateTime.Now;
                }
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }


        /// <summary>
        /// Copies into aSource only the fields named in aValueColumns, using the same column-name
        /// keys as ReaderToModel. If either model is null nothing happens, and unknown keys are
        /// skipped. For example, passing "预算" copies Quota alone.
        /// </summary>
        public static  void Edit(MPlatformHitline aSource, MPlatformHitline aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    foreach (var key in aValueColumns)
                    {
                        switch (key)
                        {
                            case "平台":
                                aSource.PlatType = aValue.PlatType;
                                break;
                            case "预算":
                                aSource.Quota = aValue.Quota;
                                break;
                            case "预算提示":
                                aSource.BudgetTips = aValue.BudgetTips;
                                break;
                            case "时间":
                                aSource.Time = aValue.Time;
                                break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }

        public static  void UpdateBak(MPlatformHitline aSource)
        {
            try
            {
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }

        public static  void RestoreBak(MPlatformHitline aSource)
        {
            try
            {
            }
            catch (Exception exp)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(exp);
            }
        }
        /// <summary>
        /// 静态构造
        /// </summary>
        static BPlatformHitline()
        {
            // This runs once, before the first use of any static member. If the factory access
            // throws, the type fails to initialize and every later call raises
            // TypeInitializationException instead of reaching the try blocks.
            _platformHitline = BLLManager.BLLFactory.PlatformHitline;
        }
    }
}
