/*
 * Reads and writes conversion-rate report rows in the JW_ConvRpt table through one static
 * data-access object taken from a factory and shared by all calls. Write methods build a single
 * command from that object, fill its parameters from MConvRpt models and execute it. GetByIndex
 * and GetList run a select and turn each row into a model through ReaderToModel. Every public
 * method wraps its body in a catch that logs the exception and returns a sentinel (-1, null or 0)
 * or nothing, so callers learn of errors from return values rather than from exceptions. Edit and
 * SetAddDefaultBase change in-memory models only and send nothing to the database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.DalInterface.EditorReport;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorReport
{
    /// <summary>
    /// 转化率表(JW_ConvRpt)
    /// </summary>
    public class BConvRpt
    {
        //==================↓SQL实现模式↓===================
        static IConvRpt DALTarget = (IConvRpt)Factory.DalFactory.EditorReport.ConvRpt;
        #region Insert
        /// <summary>
        /// Inserts each item through one command that is built once and refilled by SetParameter
        /// before every run. The result is the sum of the per-item counts: three items that each
        /// report 1 give 3. An empty list returns 0 without executing anything. A null list, a
        /// failed conversion to JW_ConvRpt or a failed execution is logged and gives -1, and this
        /// method does not undo items that were executed before the failure.
        /// </summary>
        public static int Insert(DbConnection aConn, List<MConvRpt> aList)
        {
            try
            {
                int sRes = 0;
                DbCommand _Comm = DALTarget.GetInsertCommand(aConn);
                foreach (MConvRpt item in aList)
                {
                    DALTarget.SetParameter(_Comm, (JW_ConvRpt)item);
                    int sItemRes = DALTarget.ExecuteNonQuery(_Comm);
                    sRes = sRes + sItemRes;
                }
                return sRes;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion
        #region Replace
        /// <summary>
        /// Uses the same loop and return rules as Insert, but with the command from
        /// GetReplaceCommand. Each execution's reported count is added as it comes back, so the
        /// total depends on how the data layer counts a replaced row.
        /// </summary>
        public static int Replace(DbConnection aConn, List<MConvRpt> aList)
        {
            try
            {
                int sRes = 0;
                DbCommand _Comm = DALTarget.GetReplaceCommand(aConn);
                foreach (MConvRpt item in aList)
                {
                    DALTarget.SetParameter(_Comm, (JW_ConvRpt)item);
                    int sItemRes = DALTarget.ExecuteNonQuery(_Comm);
                    sRes = sRes + sItemRes;
                }
                return sRes;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes all rows that match aWheres in a single execution and returns the affected
        /// count, or -1 after logging a failure. GetDeleteCommand decides what an empty or null
        /// where list turns into.
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand _Comm = DALTarget.GetDeleteCommand(aConn, aWheres);
                return DALTarget.ExecuteNonQuery(_Comm);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion
        #region Update
        #region UpdateList
        /// <summary>
        /// Builds one update command from aWheres and the names in aValueColumns. For each model it
        /// fills only those columns' parameters, executes, and adds up the counts. aWheres is used
        /// only when the command is built, not again for each item. Returns 0 for an empty list and
        /// -1 after logging a failure.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MConvRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int sRes = 0;
                DbCommand _Comm = DALTarget.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (MConvRpt item in aValueList)
                {
                    DALTarget.SetParameter(_Comm, (JW_ConvRpt)item, aValueColumns);
                    int sItemRes = DALTarget.ExecuteNonQuery(_Comm);
                    sRes = sRes + sItemRes;
                }
                return sRes;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion
        #region UpdateValue
        /// <summary>
        /// Writes one value into one column for every row that matches aWheres. aValueColumn names
        /// both the column the command updates and the parameter that SetParameter fills, so the
        /// two calls must agree on it.
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                DbCommand _Comm = DALTarget.GetUpdateCommand(aConn, aWheres, aValueColumn);
                DALTarget.SetParameter(_Comm, aValueColumn, aValue);
                return DALTarget.ExecuteNonQuery(_Comm);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }
        #endregion
        #endregion
        #region GetByIndex
        /// <summary>
        /// Looks up a row by keyword ID, report date, device type, idea ID and query word, each
        /// tested for equality and joined with And. PlanID and GroupID are not part of the lookup.
        /// aColumns limits both the selected columns and the fields that are filled in the result.
        /// </summary>
        public static MConvRpt GetByIndex(DbConnection aConn, long aKeywordID, DateTime aReportDate, EDeviceType aDeviceType, long aIdeaID, string aQueryWord, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> sWheres = new List<SqlWhere>();
                SqlWhere sItem;
                sItem = DALTarget.GetWhereEqual(ESqlConnectionSign.And, JW_ConvRpt.Column_KeywordID.ColumnName, aKeywordID);
                sWheres.Add(sItem);
                sItem = DALTarget.GetWhereEqual(ESqlConnectionSign.And, JW_ConvRpt.Column_ReportDate.ColumnName, aReportDate);
                sWheres.Add(sItem);
                sItem = DALTarget.GetWhereEqual(ESqlConnectionSign.And, JW_ConvRpt.Column_DeviceType.ColumnName, aDeviceType);
                sWheres.Add(sItem);
                sItem = DALTarget.GetWhereEqual(ESqlConnectionSign.And, JW_ConvRpt.Column_IdeaID.ColumnName, aIdeaID);
                sWheres.Add(sItem);
                sItem = DALTarget.GetWhereEqual(ESqlConnectionSign.And, JW_ConvRpt.Column_QueryWord.ColumnName, aQueryWord);
                sWheres.Add(sItem);

                List<MConvRpt> list = new List<MConvRpt>();
                // No sort is passed, so if several rows match the five values, the one returned is
                // whichever the database yields first.
                DbCommand _Comm = DALTarget.GetSelectCommand(aConn, sWheres, null, null, aColumns);
                using (DbDataReader reader = DALTarget.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MConvRpt m = new MConvRpt();
                            BConvRpt.ReaderToModel(reader, m, aColumns);
                            list.Add(m);
                            // The break stops after the first row, so the list never holds more
                            // than one model.
                            break;
                        }
                    }
                }
                // An empty list, whether the query matched nothing or the reader was null, gives
                // null. That is the same value a logged error returns.
                if (list.Count == 0) return null;
                return list[0];
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #region GetCount
        /// <summary>
        /// A failure is logged and returns 0, which is the same value a query with no matching rows
        /// gives.
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The select list is COUNT(1) and ExecuteScalar reads only the first column of the
                // first row, so the value converted here is the number of matching rows.
                SqlColumn sColumn = new SqlColumn();
                sColumn.ColumnName = "COUNT(1)";

                DbCommand _Comm = DALTarget.GetSelectCommand(aConn, aWheres, null, null, sColumn);
                return MyConvert.ToInt(DALTarget.ExecuteScalar(_Comm));
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
        }
        #endregion
        #region GetList
        /// <summary>
        /// Returns every matching row as a model and an empty list when nothing matches. It returns
        /// null only when an error was logged, so callers can tell the two cases apart. The same
        /// aColumns go to the select and to ReaderToModel, so one set of names decides what is
        /// queried and what is filled.
        /// </summary>
        public static List<MConvRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MConvRpt> list = new List<MConvRpt>();
                DbCommand _Comm = DALTarget.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = DALTarget.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MConvRpt m = new MConvRpt();
                            BConvRpt.ReaderToModel(reader, m, aColumns);
                            list.Add(m);
                        }
                    }
                }
                return list;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #region GetScalar
        /// <summary>
        /// Passes the select's scalar result through unchanged, with no conversion. The null
        /// returned after a logged error looks the same as a null result from the query.
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = DALTarget.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return DALTarget.ExecuteScalar(_Comm);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion
        #region GetDataReader
        /// <summary>
        /// Hands the reader to aCallback and disposes it as soon as Invoke returns. The callback
        /// must therefore read everything it needs inside Invoke and must not keep the reader.
        /// Exceptions thrown by the callback are also caught and logged here. A null reader skips
        /// the callback without any signal to the caller.
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand _Comm = DALTarget.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = DALTarget.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Behaves like the overload above, but runs a command the caller has already built instead
        /// of building one through GetSelectCommand.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader reader = DALTarget.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region ReaderToModel
        /// <summary>
        /// Copies the reader's current row into aTargetModel through its SqlSet methods. When no
        /// columns are given, all fifteen columns are read by name, so a result that lacks any of
        /// them makes the name lookup throw. That exception is logged here, and the model is left
        /// partly filled with no signal to the caller. A null model returns at once without
        /// reading.
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MConvRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null) return;
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetKeywordID(aReader[JW_ConvRpt.Column_KeywordID.ColumnName]);
                    aTargetModel.SqlSetPlanID(aReader[JW_ConvRpt.Column_PlanID.ColumnName]);
                    aTargetModel.SqlSetGroupID(aReader[JW_ConvRpt.Column_GroupID.ColumnName]);
                    aTargetModel.SqlSetIdeaID(aReader[JW_ConvRpt.Column_IdeaID.ColumnName]);
                    aTargetModel.SqlSetQueryWord(aReader[JW_ConvRpt.Column_QueryWord.ColumnName]);
                    aTargetModel.SqlSetReportDate(aReader[JW_ConvRpt.Column_ReportDate.ColumnName]);
                    aTargetModel.SqlSetDeviceType(aReader[JW_ConvRpt.Column_DeviceType.ColumnName]);
                    aTargetModel.SqlSetConv(aReader[JW_ConvRpt.Column_Conv.ColumnName]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[JW_ConvRpt.Column_LastUpdateTime.ColumnName]);
                    aTargetModel.SqlSetReserved1(aReader[JW_ConvRpt.Column_Reserved1.ColumnName]);
                    aTargetModel.SqlSetReserved2(aReader[JW_ConvRpt.Column_Reserved2.ColumnName]);
                    aTargetModel.SqlSetReserved3(aReader[JW_ConvRpt.Column_Reserved3.ColumnName]);
                    aTargetModel.SqlSetReserved4(aReader[JW_ConvRpt.Column_Reserved4.ColumnName]);
                    aTargetModel.SqlSetReserved5(aReader[JW_ConvRpt.Column_Reserved5.ColumnName]);
                    aTargetModel.SqlSetReserved6(aReader[JW_ConvRpt.Column_Reserved6.ColumnName]);
                    return;
                }
                else
                {
                    // Each name is looked up in the reader before the switch, so even a name the
                    // switch ignores must exist in the result. The switch compares exact strings,
                    // so a name in another case can be read and still match no case. For example,
                    // the columns KeywordID and Conv call only SqlSetKeywordID and SqlSetConv, and
                    // every other field keeps whatever value MConvRpt started with.
                    foreach (SqlColumn mColumn in aColumns)
                    {
                        Object mValue = null;
                        mValue = aReader[mColumn.ColumnName];
                        switch (mColumn.ColumnName)
                        {
                            case "KeywordID":
                                aTargetModel.SqlSetKeywordID(mValue);
                                break;
                            case "PlanID":
                                aTargetModel.SqlSetPlanID(mValue);
                                break;
                            case "GroupID":
                                aTargetModel.SqlSetGroupID(mValue);
                                break;
                            case "IdeaID":
                                aTargetModel.SqlSetIdeaID(mValue);
                                break;
                            case "QueryWord":
                                aTargetModel.SqlSetQueryWord(mValue);
                                break;
                            case "ReportDate":
                                aTargetModel.SqlSetReportDate(mValue);
                                break;
                            case "DeviceType":
                                aTargetModel.SqlSetDeviceType(mValue);
                                break;
                            case "Conv":
                                aTargetModel.SqlSetConv(mValue);
                                break;
                            case "LastUpdateTime":
                                aTargetModel.SqlSetLastUpdateTime(mValue);
                                break;
                            case "Reserved1":
                                aTargetModel.SqlSetReserved1(mValue);
                                break;
                            case "Reserved2":
                                aTargetModel.SqlSetReserved2(mValue);
                                break;
                            case "Reserved3":
                                aTargetModel.SqlSetReserved3(mValue);
                                break;
                            case "Reserved4":
                                aTargetModel.SqlSetReserved4(mValue);
                                break;
                            case "Reserved5":
                                aTargetModel.SqlSetReserved5(mValue);
                                break;
                            case "Reserved6":
                                aTargetModel.SqlSetReserved6(mValue);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region SetAddDefaultBase
        /// <summary>
        /// Resets a model to its insert defaults: zero IDs and counters, an empty query word,
        /// device type PC, and the current local time for ReportDate and LastUpdateTime. The two
        /// times are read separately, so they can differ by a few ticks. PlanID and GroupID are
        /// left unchanged, and a null model is ignored.
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MConvRpt aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.KeywordID = 0;
                    aSource.IdeaID = 0;
                    aSource.QueryWord = string.Empty;
                    aSource.ReportDate = System.DateTime.Now;
                    aSource.DeviceType = EDeviceType.PC;
                    aSource.Conv = 0;
                    aSource.LastUpdateTime = System.DateTime.Now;
                    aSource.Reserved1 = 0;
                    aSource.Reserved2 = 0;
                    aSource.Reserved3 = 0;
                    aSource.Reserved4 = 0;
                    aSource.Reserved5 = 0;
                    aSource.Reserved6 = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region Edit
        /// <summary>
        /// 需要修改的列存入aValueColumns，请传入字段列属性
        /// </summary>
        public static void Edit(MConvRpt aSource, MConvRpt aValue, params string[] aValueColumns)
        {
            try
            {
                // Copies only the named fields from aValue onto aSource, matching names as exact
                // strings, the same ones ReaderToModel uses. Any other name is skipped without
                // notice. If aSource or aValue is null, nothing changes. A column array passed
                // explicitly as null fails in the loop and is logged. For example, passing "Conv"
                // copies aValue.Conv and leaves the other fields alone.
                if (aSource != null && aValue != null)
                {
                    foreach (string mColumn in aValueColumns)
                    {
                        switch (mColumn)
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
                            case "Conv":
                                aSource.Conv = aValue.Conv;
                                break;
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            case "Reserved1":
                                aSource.Reserved1 = aValue.Reserved1;
                                break;
                            case "Reserved2":
                                aSource.Reserved2 = aValue.Reserved2;
                                break;
                            case "Reserved3":
                                aSource.Reserved3 = aValue.Reserved3;
                                break;
                            case "Reserved4":
                                aSource.Reserved4 = aValue.Reserved4;
                                break;
                            case "Reserved5":
                                aSource.Reserved5 = aValue.Reserved5;
                                break;
                            case "Reserved6":
                                aSource.Reserved6 = aValue.Reserved6;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region UpdateBak
        public static void UpdateBak(MConvRpt aSource)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        #region RestoreBak
        public static void RestoreBak(MConvRpt aSource)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
