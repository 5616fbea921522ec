/*
 * Runs inserts, replaces, deletes, updates, counts and selects for MCustomRpt records through one
 * static data-access object, and maps result rows back into MCustomRpt models. Each public method
 * follows the same path: ask the data-access object for a DbCommand, bind values for each model
 * where needed, execute, and for queries pass each row to ReaderToModel. The data-access object is
 * fetched once from DalFactory when the type is first used and is shared by every call. Failures
 * are not rethrown: each method logs the exception and returns a sentinel (-1 for writes, null for
 * row and scalar queries, 0 for GetCount).
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using App.Logging;
using Editor.DalInterface.EditorReport;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorReport;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorReport
{
    /// <summary>
    /// Static facade over the ICustomRpt data-access layer; callers supply an open connection or
    /// command, and no instance state is kept.
    /// </summary>
    public class BCustomRpt
    {
        /// <summary>
        /// Shared by every method and assigned only in the static constructor, so all calls in the
        /// process use the same data-access object.
        /// </summary>
        private static ICustomRpt _Dal;

        /// <summary>
        /// Runs once, before the first member access, so _Dal is set before any method uses it.
        /// </summary>
        static BCustomRpt()
        {
            _Dal = DalFactory.EditorReport.CustomRpt;
        }

        #region 添加 删除 编辑和修改 其他相关的常用方法
        /// <summary>
        /// 添加
        /// </summary>
        public static int Insert(DbConnection aConn, List<MCustomRpt> aList)
        {
            try
            {
                // Sum of rows affected across all items; an empty list returns 0 without executing
                // anything.
                int ret = 0;
                // One command is built for the whole batch and SetParameter is called on it again
                // before each execution; for example, three items that each insert one row return
                // 3.
                DbCommand comm = _Dal.GetInsertCommand(aConn);

                foreach (var item in aList)
                {
                    _Dal.SetParameter(comm, item);
                    int c = _Dal.ExecuteNonQuery(comm);
                    ret += c;
                }
                return ret;
            }
            catch (Exception ex)
            {
                // If any item fails, the counts gathered so far are discarded and -1 is returned;
                // the items executed before the failure are not undone here.
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public static int Replace(DbConnection aConn, List<MCustomRpt> aList)
        {
            try
            {
                int ret = 0;
                // Same batch pattern as Insert, with the replace command in place of the insert
                // command.
                DbCommand comm = _Dal.GetReplaceCommand(aConn);

                foreach (var item in aList)
                {
                    _Dal.SetParameter(comm, item);
                    int c = _Dal.ExecuteNonQuery(comm);
                    ret += c;
                }
                return ret;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Runs once and returns the affected-row count from the filter, or -1 if building
                // or executing the command throws.
                DbCommand comm = _Dal.GetDeleteCommand(aConn, aWheres);
                return _Dal.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MCustomRpt> aValueList, params string[] aValueColumns)
        {
            try
            {
                int ret = 0;
                // The filter and the value columns are fixed when the command is built, so every
                // item in aValueList runs against the same filter; only the values bound for
                // aValueColumns change between executions.
                DbCommand comm = _Dal.GetUpdateCommand(aConn, aWheres, aValueColumns);

                // With two items, the command executes twice and ret adds both affected-row
                // counts.
                foreach (var item in aValueList)
                {
                    _Dal.SetParameter(comm, item, aValueColumns);
                    int c = _Dal.ExecuteNonQuery(comm);
                    ret += c;
                }
                return ret;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                // Wraps the single column in an array so the same command builder as the batch
                // overload can be used, then binds one raw value by column name.
                DbCommand comm = _Dal.GetUpdateCommand(aConn, aWheres, new string[] { aValueColumn });

                _Dal.SetParameter(comm, aValueColumn, aValue);
                return _Dal.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// 查询 一行
        /// </summary> 
        public static MCustomRpt GetByIndex(DbConnection aConn, long aKeywordID, DateTime aReportDate, EDeviceType aDeviceType, long aIdeaID, string aQueryWord, params SqlColumn[] aColumns)
        {
            try
            {
                // Five equality filters joined with And, one for each part of the index: keyword,
                // report date, device type, idea and query word.
                List<SqlWhere> wheres = new List<SqlWhere>();

                SqlWhere where = _Dal.GetWhereEqual(ESqlConnectionSign.And, $"{nameof(MCustomRpt.KeywordID)}", aKeywordID);
                wheres.Add(where);
                where = _Dal.GetWhereEqual(ESqlConnectionSign.And, $"{nameof(MCustomRpt.ReportDate)}", aReportDate);
                wheres.Add(where);
                where = _Dal.GetWhereEqual(ESqlConnectionSign.And, $"{nameof(MCustomRpt.DeviceType)}", aDeviceType);
                wheres.Add(where);
                where = _Dal.GetWhereEqual(ESqlConnectionSign.And, $"{nameof(MCustomRpt.IdeaID)}", aIdeaID);
                wheres.Add(where);
                where = _Dal.GetWhereEqual(ESqlConnectionSign.And, $"{nameof(MCustomRpt.QueryWord)}", aQueryWord);
                wheres.Add(where);


                List<MCustomRpt> result = new List<MCustomRpt>();
                // aColumns is passed both to the select and to ReaderToModel; with no columns,
                // ReaderToModel reads every field, so the select must then return all of them.
                DbCommand comm = _Dal.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = _Dal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MCustomRpt model = new MCustomRpt();

                            ReaderToModel(reader, model, aColumns);

                            result.Add(model);

                            // Only the first row is mapped; any further matches are ignored.
                            break;
                        }
                    }
                }
                // Null means no matching row, but it is also returned after a logged exception, so
                // callers cannot tell the two apart.
                if (result.Count > 0)
                {
                    return result[0];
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
        /// 查询 记录数
        /// </summary>
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // Selects Count(1) under the given filters as the only column and converts the
                // single scalar result to int.
                DbCommand comm = _Dal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn() { ColumnName = "Count(1)" });

                return MyConvert.ToInt(_Dal.ExecuteScalar(comm));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // A failure yields 0, the same value as a filter that matches nothing.
                return 0;
            }
        }

        /// <summary>
        /// 查询 
        /// </summary>
        public static List<MCustomRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MCustomRpt> result = new List<MCustomRpt>();

                DbCommand comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = _Dal.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        // Each row gets a fresh model; with no rows, an empty list is returned,
                        // unlike the null returned on error.
                        while (reader.Read())
                        {
                            MCustomRpt model = new MCustomRpt();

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
                // Null only on exception, so a null result signals failure rather than an empty
                // result.
                return null;
            }
        }

        /// <summary>
        /// 查询 从第一行第一列取值
        /// </summary>
        public static Object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return _Dal.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Hands the open reader to aCallback instead of building models, so the caller controls
        /// how rows are read.
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = _Dal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = _Dal.ExecuteReader(comm))
                {

                    if (reader != null)
                    {
                        // The reader is disposed as soon as the callback returns, so the callback
                        // must finish reading and must not keep the reader; exceptions thrown by
                        // the callback are logged and swallowed here.
                        aCallback(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Same as the overload above, but executes a command the caller has already built.
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                // The reader is disposed after the callback returns; the command itself is left to
                // the caller.
                using (DbDataReader reader = _Dal.ExecuteReader(_Comm))
                {

                    if (reader != null)
                    {
                        aCallback(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return;
            }
        }

        /// <summary>
        /// 从Reader中根据aColumns转换Model对象，为null填null，为空填""
        /// </summary>  
        public static void ReaderToModel(DbDataReader aReader, MCustomRpt aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                // With no target, the method returns without touching the reader.
                if (aTargetModel == null)
                {
                    return;
                }

                // With no column list, all twenty fields are read by name; if the reader lacks any
                // of them, the indexer throws, the catch logs it, and fields set before the
                // missing one stay set.
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetKeywordID(aReader[$"{nameof(MCustomRpt.KeywordID)}"]);
                    aTargetModel.SqlSetPlanID(aReader[$"{nameof(MCustomRpt.PlanID)}"]);
                    aTargetModel.SqlSetGroupID(aReader[$"{nameof(MCustomRpt.GroupID)}"]);
                    aTargetModel.SqlSetIdeaID(aReader[$"{nameof(MCustomRpt.IdeaID)}"]);
                    aTargetModel.SqlSetQueryWord(aReader[$"{nameof(MCustomRpt.QueryWord)}"]);
                    aTargetModel.SqlSetReportDate(aReader[$"{nameof(MCustomRpt.ReportDate)}"]);
                    aTargetModel.SqlSetDeviceType(aReader[$"{nameof(MCustomRpt.DeviceType)}"]);
                    aTargetModel.SqlSetUsefulConversation(aReader[$"{nameof(MCustomRpt.UsefulConversation)}"]);
                    aTargetModel.SqlSetSumConversation(aReader[$"{nameof(MCustomRpt.SumConversation)}"]);
                    aTargetModel.SqlSetUsefulCustomer(aReader[$"{nameof(MCustomRpt.UsefulCustomer)}"]);
                    aTargetModel.SqlSetSumCustomer(aReader[$"{nameof(MCustomRpt.SumCustomer)}"]);
                    aTargetModel.SqlSetMessage(aReader[$"{nameof(MCustomRpt.Message)}"]);
                    aTargetModel.SqlSetSumMessage(aReader[$"{nameof(MCustomRpt.SumMessage)}"]);
                    aTargetModel.SqlSetReserved1(aReader[$"{nameof(MCustomRpt.Reserved1)}"]);
                    aTargetModel.SqlSetReserved2(aReader[$"{nameof(MCustomRpt.Reserved2)}"]);
                    aTargetModel.SqlSetReserved3(aReader[$"{nameof(MCustomRpt.Reserved3)}"]);
                    aTargetModel.SqlSetReserved4(aReader[$"{nameof(MCustomRpt.Reserved4)}"]);
                    aTargetModel.SqlSetReserved5(aReader[$"{nameof(MCustomRpt.Reserved5)}"]);
                    aTargetModel.SqlSetReserved6(aReader[$"{nameof(MCustomRpt.Reserved6)}"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader[$"{nameof(MCustomRpt.LastUpdateTime)}"]);

                    return;
                }

                // Only the listed columns are copied; other model fields keep whatever values they
                // already had.
                foreach (var item in aColumns)
                {
                    object _Value = null;

                    // The value is read before the switch, so every listed name must exist in the
                    // reader even when it matches no case below.
                    _Value = aReader[item.ColumnName];

                    // Matching is case-sensitive on the exact property name; a computed column
                    // such as Count(1) matches no case and is skipped.
                    switch (item.ColumnName)
                    {
                        case nameof(MCustomRpt.KeywordID):
                            aTargetModel.SqlSetKeywordID(_Value);
                            break;
                        case nameof(MCustomRpt.PlanID):
                            aTargetModel.SqlSetPlanID(_Value);
                            break;
                        case nameof(MCustomRpt.GroupID):
                            aTargetModel.SqlSetGroupID(_Value);
                            break;
                        case nameof(MCustomRpt.IdeaID):
                            aTargetModel.SqlSetIdeaID(_Value);
                            break;
                        case nameof(MCustomRpt.QueryWord):
                            aTargetModel.SqlSetQueryWord(_Value);
                            break;
                        case nameof(MCustomRpt.ReportDate):
                            aTargetModel.SqlSetReportDate(_Value);
                            break;
                        case nameof(MCustomRpt.DeviceType):
                            aTargetModel.SqlSetDeviceType(_Value);
                            break;
                        case nameof(MCustomRpt.UsefulConversation):
                            aTargetModel.SqlSetUsefulConversation(_Value);
                            break;
                        case nameof(MCustomRpt.SumConversation):
                            aTargetModel.SqlSetSumConversation(_Value);
                            break;
                        case nameof(MCustomRpt.UsefulCustomer):
                            aTargetModel.SqlSetUsefulCustomer(_Value);
                            break;
                        case nameof(MCustomRpt.SumCustomer):
                            aTargetModel.SqlSetSumCustomer(_Value);
                            break;
                        case nameof(MCustomRpt.Message):
                            aTargetModel.SqlSetMessage(_Value);
                            break;
                        case nameof(MCustomRpt.SumMessage):
                            aTargetModel.SqlSetSumMessage(_Value);
                            break;
                        case nameof(MCustomRpt.Reserved1):
                            aTargetModel.SqlSetReserved1(_Value);
                            break;
                        case nameof(MCustomRpt.Reserved2):
                            aTargetModel.SqlSetReserved2(_Value);
                            break;
                        case nameof(MCustomRpt.Reserved3):
                            aTargetModel.SqlSetReserved3(_Value);
                            break;
                        case nameof(MCustomRpt.Reserved4):
                            aTargetModel.SqlSetReserved4(_Value);
                            break;
                        case nameof(MCustomRpt.Reserved5):
                            aTargetModel.SqlSetReserved5(_Value);
                            break;
                        case nameof(MCustomRpt.Reserved6):
                            aTargetModel.SqlSetReserved6(_Value);
                            break;
                        case nameof(MCustomRpt.LastUpdateTime):
                            aTargetModel.SqlSetLastUpdateTime(_Value);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the model partly filled, and the caller is not told.
                LogContext.GetLogger().Print.Error(ex);
                return;
            }
        }

        #endregion

        #region 添加 修改 相关方法
        /// <summary>
        /// 给新增赋值
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MCustomRpt aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Zeroes the counters and key fields of an existing model; PlanID and GroupID
                    // are not assigned here and keep their previous values.
                    aSource.KeywordID = 0;
                    aSource.IdeaID = 0;
                    aSource.QueryWord = string.Empty;
                    // ReportDate and LastUpdateTime both take the local time at the moment of the
                    // call.
                    aSource.ReportDate = DateTime.Now;
                    aSource.DeviceType = 0;
                    aSource.UsefulConversation = 0;
                    aSource.SumConversation = 0;
                    aSource.UsefulCustomer = 0;
                    aSource.SumCustomer = 0;
                    aSource.Message = 0;
                    aSource.SumMessage = 0;
                    aSource.Reserved1 = 0;
                    aSource.Reserved2 = 0;
                    aSource.Reserved3 = 0;
                    aSource.Reserved4 = 0;
                    aSource.Reserved5 = 0;
                    aSource.Reserved6 = 0;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void Edit(MCustomRpt aSource, MCustomRpt aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    // Copies only the named properties from aValue to aSource; names that match no
                    // case are ignored, and passing a null array throws inside the try and is only
                    // logged.
                    foreach (var item in aValueColumns)
                    {
                        switch (item)
                        {
                            // Each case copies one property, so passing aValueColumns in the same
                            // form used for Update keeps the in-memory model consistent with the
                            // columns written to the database.
                            case nameof(MCustomRpt.KeywordID):
                                aSource.KeywordID = aValue.KeywordID;
                                break;
                            case nameof(MCustomRpt.PlanID):
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case nameof(MCustomRpt.GroupID):
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case nameof(MCustomRpt.IdeaID):
                                aSource.IdeaID = aValue.IdeaID;
                                break;
                            case nameof(MCustomRpt.QueryWord):
                                aSource.QueryWord = aValue.QueryWord;
                                break;
                            case nameof(MCustomRpt.ReportDate):
                                aSource.ReportDate = aValue.ReportDate;
                                break;
                            case nameof(MCustomRpt.DeviceType):
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case nameof(MCustomRpt.UsefulConversation):
                                aSource.UsefulConversation = aValue.UsefulConversation;
                                break;
                            case nameof(MCustomRpt.SumConversation):
                                aSource.SumConversation = aValue.SumConversation;
                                break;
                            case nameof(MCustomRpt.UsefulCustomer):
                                aSource.UsefulCustomer = aValue.UsefulCustomer;
                                break;
                            case nameof(MCustomRpt.SumCustomer):
                                aSource.SumCustomer = aValue.SumCustomer;
                                break;
                            case nameof(MCustomRpt.Message):
                                aSource.Message = aValue.Message;
                                break;
                            case nameof(MCustomRpt.SumMessage):
                                aSource.SumMessage = aValue.SumMessage;
                                break;
                            case nameof(MCustomRpt.Reserved1):
                                aSource.Reserved1 = aValue.Reserved1;
                                break;
                            case nameof(MCustomRpt.Reserved2):
                                aSource.Reserved2 = aValue.Reserved2;
                                break;
                            case nameof(MCustomRpt.Reserved3):
                                aSource.Reserved3 = aValue.Reserved3;
                                break;
                            case nameof(MCustomRpt.Reserved4):
                                aSource.Reserved4 = aValue.Reserved4;
                                break;
                            case nameof(MCustomRpt.Reserved5):
                                aSource.Reserved5 = aValue.Reserved5;
                                break;
                            case nameof(MCustomRpt.Reserved6):
                                aSource.Reserved6 = aValue.Reserved6;
                                break;
                            case nameof(MCustomRpt.LastUpdateTime):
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

        public static void UpdateBak(MCustomRpt aSource)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void RestoreBak(MCustomRpt aSource)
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
