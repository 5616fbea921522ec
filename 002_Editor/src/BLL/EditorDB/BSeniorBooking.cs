using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Windows;
using System.Threading.Tasks;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooking
    {
        #region 字段
        /// <summary>
        /// Every method here goes through this data-access object. It must be assigned before any
        /// call, or each call fails and its catch logs the error.
        /// </summary>
        private static ISeniorBooking dalSeniorBooking = Editor.BLL.Factory.DalFactory.EditorDB.SeniorBooking;
        #endregion

        #region 表格专用
        /// <summary>
        /// 表格专用
        /// </summary>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> aResult = new List<object>();
            try
            {
                // An empty or null UUID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return aResult;
                }
                #region 排序计算
                // Records each UUID's position in the caller's list, so the loaded rows can be put
                // back in that order. For example, UUIDs [30, 10, 20] map to 30→0, 10→1, 20→2. If
                // a UUID appears twice, its last position wins.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                #endregion
                List<MSeniorBooking> list = new List<MSeniorBooking>();
                // The report filter picks the query. Without reports, the union query adds plan
                // and group names, pause flags and online status. With reports, the full query
                // also adds performance figures for the filter's date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    list = BSeniorBooking.GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    list = BSeniorBooking.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                // A null list from a failed load is treated like no rows, so the grid gets an
                // empty list.
                if (list != null && list.Count > 0)
                {
                    #region 排序
                    // The database returns rows in its own order, so they are re-sorted into the
                    // caller's order. List.Sort is not stable, so rows with equal positions may
                    // come back in any order.
                    list.Sort((x, y) =>
                    {
                        long key1 = x.UUID;
                        long key2 = y.UUID;
                        #region 排序
                        int ret = 0;
                        int key1post = 0;
                        int key2post = 0;
                        // A row whose UUID is not in the map gets position 0. It then sorts
                        // alongside the first requested record.
                        if (!dicpost.TryGetValue(key1, out key1post))
                        {
                            key1post = 0;
                        }
                        if (!dicpost.TryGetValue(key2, out key2post))
                        {
                            key2post = 0;
                        }
                        ret = key1post.CompareTo(key2post);
                        #endregion

                        return ret;
                    });
                    #endregion
                    foreach (var item in list)
                    {
                        aResult.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown. The grid always receives a list, which is empty
                // if loading failed before the copy.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return aResult;
        }

        /// <summary>
        /// 表格专用,获得索引选择的命令(撤销时重载表格用)
        /// </summary>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper dBHelper = new DBHelper(aKey);
                DbCommand cmd = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Only the index column is selected, with no grouping. The grid can then
                    // re-read record identities in filter and sort order when a change is undone.
                    cmd = dalSeniorBooking.GetSelectUnionCommand(dBHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // The report variant carries the filter's start and end dates, so it matches
                    // the same rows the report grid showed.
                    cmd = dalSeniorBooking.GetSelectFullCommand(dBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                // The command is returned undisposed, and the caller owns it. The connection comes
                // from a helper built for this key.
                return cmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Returns null on failure. Callers must check before executing.
                return null;
            }
        }
        #endregion

        #region GetList
        /// <summary>
        /// GetList
        /// </summary>
        public static List<MSeniorBooking> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooking> aModelList = new List<MSeniorBooking>();
                DBHelper dBHelper = new DBHelper(aKey);
                // The using blocks dispose the reader before the command, once all rows are read.
                using (DbCommand cmd = dalSeniorBooking.GetSelectCommand(dBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = dalSeniorBooking.ExecuteReader(cmd))
                    {
                        // A null reader gives an empty list rather than null.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorBooking aModel = new MSeniorBooking();
                                BSeniorBooking.ReaderToModel(reader, aModel, aColumns);
                                #region 视图值
                                // View values are derived only after every column is read, so they
                                // see the final field values.
                                aModel.SetViewValue();
                                #endregion
                                aModelList.Add(aModel);
                            }
                        }
                    }
                }
                return aModelList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null means the query failed. An empty list means it ran and matched nothing.
                return null;
            }
        }

        /// <summary>
        /// GetList
        /// </summary>
        public static List<MSeniorBooking> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBooking>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // One UUID uses an equality condition. Two or more use a contain condition over
                // the whole list.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.UUID, aUUIDs[0]);
                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.UUID, aUUIDs);
                    aWheres.Add(aWhere);
                }
                return GetList(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// GetModelByID
        /// </summary>
        public static MSeniorBooking GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as "no record" and is never queried.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.ID, aID);
                aWheres.Add(aWhere);
                List<MSeniorBooking> aModelList = GetList(aKey, aWheres, null, null, aColumns);
                if (aModelList != null && aModelList.Count > 0)
                {
                    // Only the first matching row is returned, and any others are ignored.
                    return aModelList[0];
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("根据ID获得对象", ex);
            }
            return null;
        }
        #endregion

        #region GetListUnion
        /// <summary>
        /// GetListUnion
        /// </summary>
        public static List<MSeniorBooking> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooking> aModelList = new List<MSeniorBooking>();
                DBHelper dBHelper = new DBHelper(aKey);
                using (DbCommand cmd = dalSeniorBooking.GetSelectUnionCommand(dBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = dalSeniorBooking.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorBooking aModel = new MSeniorBooking();
                                BSeniorBooking.ReaderToModel(reader, aModel, aColumns);
                                #region 关联表属性
                                object fieldValue = null;

                                // The joined plan and group columns may be DBNull when there is no
                                // matching plan or group row. In that case the model keeps its
                                // default value.
                                fieldValue = reader["PName"] as object;
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.PName = fieldValue.ToString(); ;
                                }

                                fieldValue = reader["PPause"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    // Pause and online status are stored as small integers and
                                    // cast to their enums. A stored value outside the enum is kept
                                    // as the raw number.
                                    aModel.PPause = (EPause)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["GName"] as object;
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.GName = fieldValue.ToString(); ;
                                }

                                fieldValue = reader["GPause"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.GPause = (EPause)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["PPlanOnlineStatus"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["GGroupOnlineStatus"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(fieldValue);
                                }
                                #endregion
                                #region 视图值
                                aModel.SetViewValue();
                                #endregion
                                aModelList.Add(aModel);
                            }
                        }
                    }
                }
                return aModelList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// GetListUnion
        /// </summary>
        public static List<MSeniorBooking> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBooking>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.UUID, aUUIDs[0]);
                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.UUID, aUUIDs);
                    aWheres.Add(aWhere);
                }
                return GetListUnion(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region GetListFull
        /// <summary>
        /// GetListFull
        /// </summary>
        public static List<MSeniorBooking> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooking> aModelList = new List<MSeniorBooking>();
                DBHelper dBHelper = new DBHelper(aKey);
                // The filter's start and end dates limit which performance figures are joined in.
                // The filter must not be null.
                using (DbCommand cmd = dalSeniorBooking.GetSelectFullCommand(dBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = dalSeniorBooking.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorBooking aModel = new MSeniorBooking();
                                BSeniorBooking.ReaderToModel(reader, aModel, aColumns);
                                #region 关联表属性
                                object fieldValue = null;

                                fieldValue = reader["PName"] as object;
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.PName = fieldValue.ToString(); ;
                                }

                                fieldValue = reader["PPause"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.PPause = (EPause)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["GName"] as object;
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.GName = fieldValue.ToString(); ;
                                }

                                fieldValue = reader["GPause"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.GPause = (EPause)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["PPlanOnlineStatus"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["GGroupOnlineStatus"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(fieldValue);
                                }

                                fieldValue = reader["RCtr"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.RCtr = MyConvert.ToDouble(fieldValue);
                                }

                                fieldValue = reader["RImpression"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    // This cast requires the reader to return a boxed Int64.
                                    // Another type throws, and the whole load then returns null.
                                    aModel.RImpression = (long)fieldValue;
                                }

                                fieldValue = reader["RClick"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.RClick = (long)fieldValue;
                                }

                                fieldValue = reader["RCpc"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.RCpc = MyConvert.ToDouble(fieldValue);
                                }

                                fieldValue = reader["RCost"];
                                if (fieldValue != System.DBNull.Value)
                                {
                                    aModel.RCost = MyConvert.ToDouble(fieldValue);
                                }
                                #endregion
                                #region 视图值
                                aModel.SetViewValue();
                                #endregion
                                aModelList.Add(aModel);
                            }
                        }
                    }
                }
                return aModelList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// GetListFull
        /// </summary>
        public static List<MSeniorBooking> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBooking>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.UUID, aUUIDs[0]);
                    aWheres.Add(aWhere);
                }
                else
                {
                    SqlWhere aWhere = BSeniorBooking.dalSeniorBooking.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooking.UUID, aUUIDs);
                    aWheres.Add(aWhere);
                }
                return GetListFull(aKey, aWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region GetDataReader

        /// <summary>
        /// GetDataReader
        /// </summary>
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dBHelper = new DBHelper(aKey);
                // Same as GetList, but rows are streamed to the callback instead of being built
                // into models.
                using (DbCommand cmd = dalSeniorBooking.GetSelectCommand(dBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The command is disposed only after the callback returns. The callback must
                    // finish with the reader inside the call and must not keep it.
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// GetDataReader
        /// </summary>
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dBHelper = new DBHelper(aKey);
                // Uses the union query, so the callback also sees the joined plan and group
                // columns.
                using (DbCommand cmd = dalSeniorBooking.GetSelectUnionCommand(dBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// GetDataReader
        /// </summary>
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dBHelper = new DBHelper(aKey);
                // Uses the report query with the filter's date range. The filter must not be null.
                using (DbCommand cmd = dalSeniorBooking.GetSelectFullCommand(dBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 基础查询
        /// <summary>
        /// 基础查询
        /// </summary>
        public static MSeniorBooking GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dBHelper = new DBHelper(aKey);
                // Delegates to the overload that takes a connection. Any failure is logged and
                // gives null.
                return GetByIndex(dBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
        #endregion

        #region 创建默认值
        public static void SetAddDefault(DBKey aKey, MSeniorBooking aSource)
        {
            try
            {
                // A null source is ignored, and defaults are applied only to an existing model.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 需要重复计算的字段

        /// <summary>
        /// 需要重复计算的字段
        /// </summary>
        public static bool NeedRepeat(List<string> aColumns)
        {
            // No column change requires recalculating other fields, so UpdateRepeat has nothing to
            // do.
            return false;
        }

        /// <summary>
        /// 重复计算
        /// </summary>
        public static void UpdateRepeat(MSeniorBooking aSource)
        {
        }
        #endregion

        #region ToValid
        /// <summary>
        /// ToValid
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorBooking aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

#if BSENIORBOOKING_TOVALID_OTHER
        // Written for another product's keyword columns (data_KeyWord, data_KyWdMatchWay, data_PPrice,
        // data_GClickPrice, data_GOpen, view_Ctr/Clicks/Cost/Price/PClickPrice/Impression/PPFConvert/
        // GBalancePrice/PTotalPrice) that no booking table holds; the 4-argument ToValid of
        // BSeniorBooking.Validate.cs checks the booking's own columns.
        /// <summary>
        /// ToValid
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorBooking aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                #region 不粗验证
                // When the configuration flag is 1, all validation is skipped and an empty result
                // means "valid".
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                #endregion
                // Null items and items tagged for deletion are never validated.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }

                // With no column list, the full default set of data and view columns is checked.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>() { MSeniorBooking.data_KeyWord, MSeniorBooking.data_KyWdMatchWay, MSeniorBooking.data_PPrice, MSeniorBooking.data_GClickPrice, MSeniorBooking.data_GOpen, MSeniorBooking.view_Ctr, MSeniorBooking.view_Clicks, MSeniorBooking.view_Cost, MSeniorBooking.view_Price, MSeniorBooking.view_PClickPrice, MSeniorBooking.view_Impression, MSeniorBooking.view_PPFConvert, MSeniorBooking.view_GBalancePrice, MSeniorBooking.view_PTotalPrice, };
                }
                bool needBreak = false;
                // Columns are checked concurrently. Any code that adds to ValidationResultList or
                // sets needBreak from here must synchronise, because List<T> is not thread-safe.
                Parallel.ForEach(aColumns, x =>
                {
                    if (needBreak || !aValidAll)
                    {
                        return;
                    }
                    switch (x)
                    {
                        case MSeniorBooking.data_KeyWord:
                            #region 关键词名称
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.data_KyWdMatchWay:
                            #region 匹配方式
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.data_PPrice:
                            #region 推广出价
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.data_GClickPrice:
                            #region 组原始出价
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.data_GOpen:
                            #region 分组开关
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_Ctr:
                            #region 点击率
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_Clicks:
                            #region 点击量
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_Cost:
                            #region 消费
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_Price:
                            #region 均价
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_PClickPrice:
                            #region 点击价
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_Impression:
                            #region 展现量
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_PPFConvert:
                            #region 询盘量
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_GClickPrice:
                            #region 计划单次点击
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_GBalancePrice:
                            #region 账户余额
                            {
                            }
                            #endregion;
                            break;
                        case MSeniorBooking.view_PTotalPrice:
                            #region 总消费
                            {
                            }
                            #endregion;
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                // A failure during validation is logged, and whatever results were collected are
                // still returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif
        #endregion

        #region 外键重复验证
        /// <summary>
        /// 外键重复计算
        /// </summary>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
        #endregion
    }
}
