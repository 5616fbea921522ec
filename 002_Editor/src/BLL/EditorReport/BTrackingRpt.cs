/*
 * Static data-access operations for tracking report rows (MTrackingRpt): batch insert, replace,
 * delete, column-wise update and several query forms, plus helpers that map reader rows onto
 * models and copy or reset model fields. Every database action goes through one shared
 * ITrackingRpt taken from DalFactory, which builds the commands and runs them on the connection
 * the caller passes in. Write methods build one command, then rebind its parameters and execute it
 * once per model. Read methods build a select command, run it and hand each row to ReaderToModel.
 * Every method catches its own exceptions, logs them and returns a fixed result (-1, 0, null or
 * nothing) instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorReport;
using Pro.Common;

namespace Editor.BLL.EditorReport
{
    /// <summary>
    /// Holds no state besides the shared DAL field. The caller owns the connection: nothing in this
    /// class opens, closes or disposes aConn.
    /// </summary>
    public class BTrackingRpt
    {
        /// <summary>
        /// Resolved once, when the type is initialised, and shared by every method and every thread
        /// that calls into this class; all command building and execution in the file depends on
        /// it.
        /// </summary>
        static ITrackingRpt TrackingRpt = DalFactory.EditorReport.TrackingRpt;

        #region Add

        /// <summary>
        /// Returns the total affected-row count over all items, for example three items affecting
        /// one row each give 3. An empty list returns 0 without executing anything. A null list, or
        /// any failure, returns -1.
        /// </summary>
        public static int Insert(DbConnection aConn, List<MTrackingRpt> aList)
        {
            try
            {
                int vResult = 0;
                // The insert command is built once and reused, so its text is fixed and only its
                // parameter values change from item to item.
                DbCommand _Comm = TrackingRpt.GetInsertCommand(aConn);
                foreach (MTrackingRpt vItem in aList)
                {
                    // Parameters must be rebound before each execution; without this every run
                    // would reuse the previous item's values.
                    TrackingRpt.SetParameter(_Comm, vItem);
                    int _Reslut = TrackingRpt.ExecuteNonQuery(_Comm);
                    // Sums the per-item counts. The result only means success when it is not -1,
                    // because a failure discards the running total.
                    vResult += _Reslut;
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Items executed before the exception are not undone by this method, so -1 can
                // follow partial writes. For example, if the third of three items throws, two have
                // already run.
                return -1;
            }
        }

        #endregion

        #region Replace

        /// <summary>
        /// Same loop as Insert, but over the replace command built by the DAL. Returns the summed
        /// affected rows, 0 for an empty list, or -1 on any failure, with earlier items left as
        /// executed.
        /// </summary>
        public static int Replace(DbConnection aConn, List<MTrackingRpt> aList)
        {
            try
            {
                int vResult = 0;
                DbCommand _Comm = TrackingRpt.GetReplaceCommand(aConn);
                foreach (MTrackingRpt vItem in aList)
                {
                    TrackingRpt.SetParameter(_Comm, vItem);
                    int _Reslut = TrackingRpt.ExecuteNonQuery(_Comm);
                    vResult += _Reslut;
                }
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// A single statement removes every row matching aWheres. Returns its affected-row count,
        /// or -1 if building or executing the command throws.
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _Comm = TrackingRpt.GetDeleteCommand(aConn, aWheres);
                return TrackingRpt.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// 更新针对一个对象属性
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MTrackingRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int vResult = 0;
                // aWheres and aValueColumns are fixed into the command once. Each model then
                // supplies only the values for the listed columns, so every execution uses the
                // same conditions.
                DbCommand _Comm = TrackingRpt.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MTrackingRpt vValue in aValueList)
                {
                    // Binds just the properties named in aValueColumns. The same names are
                    // accepted by Edit, which applies the identical change to an in-memory model.
                    TrackingRpt.SetParameter(_Comm, vValue, aValueColumns);
                    int _Reslut = TrackingRpt.ExecuteNonQuery(_Comm);
                    vResult += _Reslut;
                }
                // Total of affected rows over all models. An empty aValueList gives 0, and any
                // exception gives -1.
                return vResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        /// <summary>
        /// 更新针对一个属性
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Builds a command that sets one column on the rows matching aWheres; aValue is
                // bound next under that column's name.
                DbCommand _Comm = TrackingRpt.GetUpdateCommand(aConn, aWheres, aValueColumn);
                TrackingRpt.SetParameter(_Comm, aValueColumn, aValue);
                // Returns the affected-row count directly, or -1 if building, binding or executing
                // throws.
                return TrackingRpt.ExecuteNonQuery(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// Looks up one row by the five values that the lookup treats as its key. Only the columns
        /// in aColumns are selected and filled, or all of them when none are given. Returns null
        /// when no row matches or on any failure.
        /// </summary>
        public static MTrackingRpt GetByIndex(DbConnection aConn, long aKeywordID, DateTime aReportDate, EDeviceType aDeviceType, long aIdeaID, string aQueryWord, params SqlColumn[] aColumns)
        {
            try
            {
                // The five conditions are all joined with And, so a row must match every value,
                // including QueryWord, to be returned.
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = TrackingRpt.GetWhereEqual(ESqlConnectionSign.And, "KeywordID", aKeywordID);
                _Wheres.Add(_Where);
                _Where = TrackingRpt.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", aReportDate);
                _Wheres.Add(_Where);
                _Where = TrackingRpt.GetWhereEqual(ESqlConnectionSign.And, "DeviceType", aDeviceType);
                _Wheres.Add(_Where);
                _Where = TrackingRpt.GetWhereEqual(ESqlConnectionSign.And, "IdeaID", aIdeaID);
                _Wheres.Add(_Where);
                _Where = TrackingRpt.GetWhereEqual(ESqlConnectionSign.And, "QueryWord", aQueryWord);
                _Wheres.Add(_Where);
                List<MTrackingRpt> vResultList = new List<MTrackingRpt>();
                // Null sorts and groups mean the query has no ORDER BY or GROUP BY, so if several
                // rows matched, which one comes first is up to the database.
                DbCommand _Comm = TrackingRpt.GetSelectCommand(aConn, _Wheres, null, null, aColumns);
                using (DbDataReader _Reader = TrackingRpt.ExecuteReader(_Comm))
                {
                    // A null reader is treated like an empty result, so the method falls through
                    // to return null.
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MTrackingRpt vResult = new MTrackingRpt();
                            ReaderToModel(_Reader, vResult, aColumns);
                            vResultList.Add(vResult);
                            // Leaves the loop after the first row, so at most one model is built
                            // however many rows match.
                            break;
                        }
                    }
                }
                // The list holds zero or one model here. Zero means no match, and null is
                // returned.
                if (vResultList.Count > 0)
                {
                    return vResultList[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Counts the rows matching aWheres by selecting the single expression Count(*) and reading
        /// it as a scalar.
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _Comm = TrackingRpt.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(*)" });
                // MyConvert.ToInt turns the provider's scalar, whose numeric type varies by
                // database, into an int.
                return MyConvert.ToInt(TrackingRpt.ExecuteScalar(_Comm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // A failure returns 0, the same value as "no matching rows", so callers cannot
                // tell the two cases apart from the result.
                return 0;
            }
        }

        /// <summary>
        /// Maps every result row to a new MTrackingRpt with ReaderToModel, passing aColumns so each
        /// model has only the selected fields set.
        /// </summary>
        public static List<MTrackingRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list is created before the query runs, so no rows, or a null reader, yields
                // an empty list rather than null.
                List<MTrackingRpt> vResultList = new List<MTrackingRpt>();
                DbCommand _Comm = TrackingRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = TrackingRpt.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            MTrackingRpt vResult = new MTrackingRpt();
                            ReaderToModel(_Reader, vResult, aColumns);
                            vResultList.Add(vResult);
                        }
                    }
                }
                // Disposing the reader happens before returning, so callers get fully built models
                // and no open reader.
                return vResultList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Null signals failure, unlike the empty list for "no rows". Models read before
                // the exception are discarded.
                return null;
            }
        }

        /// <summary>
        /// Runs the select and returns what ExecuteScalar yields, which in ADO.NET is the first
        /// column of the first row. Useful with aggregate columns such as a sum. Returns null on
        /// failure.
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = TrackingRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return TrackingRpt.ExecuteScalar(_Comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Streams the result to aCallback instead of building models. The callback receives the
        /// open reader and must finish reading before it returns.
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = TrackingRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader _Reader = TrackingRpt.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        // The reader is disposed as soon as the callback returns, so the callback
                        // must not keep it. Exceptions the callback throws are caught and logged
                        // below, and the caller is not told.
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Same as the overload above, but runs a command the caller has already built. Nothing is
        /// returned, so a failure is only visible in the log.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader _Reader = TrackingRpt.ExecuteReader(_Comm))
                {
                    if (_Reader != null)
                    {
                        aCallback(_Reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region Set

        /// <summary>
        /// Copies the current reader row into aTargetModel through its SqlSet methods, which take
        /// the raw column value as an object.
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MTrackingRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // A null target makes the call a no-op, so no column is read.
                if (aTargetModel == null) return;
                // With no column list, all 27 named columns are read, so the reader must contain
                // every one of them. A missing name makes the indexer throw, the exception is
                // logged, and the model keeps only the fields set before that point.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetKeywordID(aReader["KeywordID"]);
                    aTargetModel.SqlSetPlanID(aReader["PlanID"]);
                    aTargetModel.SqlSetGroupID(aReader["GroupID"]);
                    aTargetModel.SqlSetIdeaID(aReader["IdeaID"]);
                    aTargetModel.SqlSetQueryWord(aReader["QueryWord"]);
                    aTargetModel.SqlSetReportDate(aReader["ReportDate"]);
                    aTargetModel.SqlSetDeviceType(aReader["DeviceType"]);
                    aTargetModel.SqlSetClickwx(aReader["Clickwx"]);
                    aTargetModel.SqlSetClickbtnwx(aReader["Clickbtnwx"]);
                    aTargetModel.SqlSetCopywx(aReader["Copywx"]);
                    aTargetModel.SqlSetOpenwx(aReader["Openwx"]);
                    aTargetModel.SqlSetScanwx(aReader["Scanwx"]);
                    aTargetModel.SqlSetSubmit(aReader["Submit"]);
                    aTargetModel.SqlSetPhone(aReader["Phone"]);
                    aTargetModel.SqlSetDownload(aReader["Download"]);
                    aTargetModel.SqlSetRegister(aReader["Register"]);
                    aTargetModel.SqlSetLogin(aReader["Login"]);
                    aTargetModel.SqlSetConsulting(aReader["Consulting"]);
                    aTargetModel.SqlSetCart(aReader["Cart"]);
                    aTargetModel.SqlSetOrder(aReader["Order"]);
                    aTargetModel.SqlSetPayment(aReader["Payment"]);
                    aTargetModel.SqlSetSignup(aReader["Signup"]);
                    aTargetModel.SqlSetActivity(aReader["Activity"]);
                    aTargetModel.SqlSetTConv1(aReader["TConv1"]);
                    aTargetModel.SqlSetTConv2(aReader["TConv2"]);
                    aTargetModel.SqlSetTConv3(aReader["TConv3"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);


                }
                else
                {
                    // Only the requested columns are read, in the order given. For example,
                    // KeywordID and Clickwx set just those two properties and leave the rest of
                    // the model at its defaults.
                    foreach (SqlColumn vColumn in aColumns)
                    {
                        object _Value = null;
                        // The value is read before the name is matched, so every name in aColumns
                        // must exist in the reader. A name that is not a column of the result
                        // throws and is logged.
                        _Value = aReader[vColumn.ColumnName];
                        // Matching is by exact, case-sensitive name. A column that reads fine but
                        // has no case here, such as an alias like Count(*), is silently ignored.
                        switch (vColumn.ColumnName)
                        {
                            case "KeywordID":
                                aTargetModel.SqlSetKeywordID(_Value);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(_Value);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(_Value);
                                break;
                            case "IdeaID":
                                aTargetModel.SqlSetIdeaID(_Value);
                                break;
                            case "QueryWord":
                                aTargetModel.SqlSetQueryWord(_Value);
                                break;
                            case "ReportDate":
                                aTargetModel.SqlSetReportDate(_Value);
                                break;
                            case "DeviceType":
                                aTargetModel.SqlSetDeviceType(_Value);
                                break;
                            case "Clickwx":
                                aTargetModel.SqlSetClickwx(_Value);
                                break;
                            case "Clickbtnwx":
                                aTargetModel.SqlSetClickbtnwx(_Value);
                                break;
                            case "Copywx":
                                aTargetModel.SqlSetCopywx(_Value);
                                break;
                            case "Openwx":
                                aTargetModel.SqlSetOpenwx(_Value);
                                break;
                            case "Scanwx":
                                aTargetModel.SqlSetScanwx(_Value);
                                break;
                            case "Submit":
                                aTargetModel.SqlSetSubmit(_Value);
                                break;
                            case "Phone":
                                aTargetModel.SqlSetPhone(_Value);
                                break;
                            case "Download":
                                aTargetModel.SqlSetDownload(_Value);
                                break;
                            case "Register":
                                aTargetModel.SqlSetRegister(_Value);
                                break;
                            case "Login":
                                aTargetModel.SqlSetLogin(_Value);
                                break;
                            case "Consulting":
                                aTargetModel.SqlSetConsulting(_Value);
                                break;
                            case "Cart":
                                aTargetModel.SqlSetCart(_Value);
                                break;
                            case "Order":
                                aTargetModel.SqlSetOrder(_Value);
                                break;
                            case "Payment":
                                aTargetModel.SqlSetPayment(_Value);
                                break;
                            case "Signup":
                                aTargetModel.SqlSetSignup(_Value);
                                break;
                            case "Activity":
                                aTargetModel.SqlSetActivity(_Value);
                                break;
                            case "TConv1":
                                aTargetModel.SqlSetTConv1(_Value);
                                break;
                            case "TConv2":
                                aTargetModel.SqlSetTConv2(_Value);
                                break;
                            case "TConv3":
                                aTargetModel.SqlSetTConv3(_Value);
                                break;
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(_Value);
                                break;


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region Edit

        /// <summary>
        /// Resets a model to the values used for a new row: zero counters and IDs, an empty
        /// QueryWord, the current local time and EDeviceType.All. PlanID and GroupID are left
        /// unchanged. A null model is ignored.
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MTrackingRpt aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.KeywordID = 0;
                    aSource.IdeaID = 0;
                    aSource.QueryWord = string.Empty;
                    // ReportDate and LastUpdateTime each call DateTime.Now separately, so the two
                    // can differ by the time between the calls.
                    aSource.ReportDate = DateTime.Now;
                    // All is the device type a new row starts with until the caller sets a
                    // specific one.
                    aSource.DeviceType = EDeviceType.All;
                    aSource.Clickwx = 0;
                    aSource.Clickbtnwx = 0;
                    aSource.Copywx = 0;
                    aSource.Openwx = 0;
                    aSource.Scanwx = 0;
                    aSource.Submit = 0;
                    aSource.Phone = 0;
                    aSource.Download = 0;
                    aSource.Register = 0;
                    aSource.Login = 0;
                    aSource.Consulting = 0;
                    aSource.Cart = 0;
                    aSource.Order = 0;
                    aSource.Payment = 0;
                    aSource.Signup = 0;
                    aSource.Activity = 0;
                    aSource.TConv1 = 0;
                    aSource.TConv2 = 0;
                    aSource.TConv3 = 0;
                    aSource.LastUpdateTime=DateTime.Now;


                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Copies only the properties named in aValueColumns from aValue onto aSource, using the
        /// same column names as the column-wise Update. For example, Clickwx and Order copy just
        /// those two counters.
        /// </summary>
        public static void Edit(MTrackingRpt aSource, MTrackingRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // If either model is null, nothing is copied and no error is logged.
                if (aSource != null && aValue != null)
                {
                    // Duplicate names simply copy the same property again. An empty list copies
                    // nothing.
                    foreach (string vColumn in aValueColumns)
                    {
                        // Names are matched exactly and case-sensitively. An unknown name matches
                        // no case and is skipped without an error, so a misspelled column leaves
                        // that property unchanged.
                        switch (vColumn)
                        {
                            case "KeywordID":
                                aSource.KeywordID = aValue.KeywordID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case "IdeaID":
                                aSource.IdeaID = aValue.IdeaID;
                                break;
                            case "QueryWord":
                                aSource.QueryWord = aValue.QueryWord;
                                break;
                            case "ReportDate":
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case "DeviceType":
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case "Clickwx":
                                aSource.Clickwx = aValue.Clickwx;
                                break;
                            case "Clickbtnwx":
                                aSource.Clickbtnwx = aValue.Clickbtnwx;
                                break;
                            case "Copywx":
                                aSource.Copywx = aValue.Copywx;
                                break;
                            case "Openwx":
                                aSource.Openwx = aValue.Openwx;
                                break;
                            case "Scanwx":
                                aSource.Scanwx = aValue.Scanwx;
                                break;
                            case "Submit":
                                aSource.Submit = aValue.Submit;
                                break;
                            case "Phone":
                                aSource.Phone = aValue.Phone;
                                break;
                            case "Download":
                                aSource.Download = aValue.Download;
                                break;
                            case "Register":
                                aSource.Register = aValue.Register;
                                break;
                            case "Login":
                                aSource.Login = aValue.Login;
                                break;
                            case "Consulting":
                                aSource.Consulting = aValue.Consulting;
                                break;
                            case "Cart":
                                aSource.Cart = aValue.Cart;
                                break;
                            case "Order":
                                aSource.Order = aValue.Order;
                                break;
                            case "Payment":
                                aSource.Payment = aValue.Payment;
                                break;
                            case "Signup":
                                aSource.Signup = aValue.Signup;
                                break;
                            case "Activity":
                                aSource.Activity = aValue.Activity;
                                break;
                            case "TConv1":
                                aSource.TConv1 = aValue.TConv1;
                                break;
                            case "TConv2":
                                aSource.TConv2 = aValue.TConv2;
                                break;
                            case "TConv3":
                                aSource.TConv3 = aValue.TConv3;
                                break;
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 对象备份到另外的数据库

        public static void UpdateBak(MTrackingRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void RestoreBak(MTrackingRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion
    }
}
