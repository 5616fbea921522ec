using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.DalInterface;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.Common.Report;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooth
    {
        static ISeniorBooth bl = Editor.BLL.Factory.DalFactory.EditorDB.SeniorBooth;

        #region 持久化方法

        /// <summary>
        /// Loads grid rows for the given UUIDs in the same order as aUUIDs. An empty or null list
        /// returns an empty result without querying. Any failure is logged and yields whatever rows
        /// were collected so far, never null.
        /// </summary>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> viewModels = new List<object>();
            try
            {
                //这样可以是aUUIDs排序和数据库返回的数据一致
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return viewModels;
                }
                // Maps each requested UUID to its position so rows read back from the database can
                // be put into the caller's order. If a UUID appears twice, the later position
                // wins, because the indexer overwrites.
                var dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorBooth> vms = new List<MSeniorBooth>();
                // Without report figures, the union query supplies plan and group names, pause
                // flags and online status. With report figures, the full query adds click,
                // impression and cost totals for the filter's date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    vms = BSeniorBooth.GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    vms = BSeniorBooth.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                if (vms != null && vms.Count > 0)
                {
                    // Orders rows by their UUID's position in aUUIDs. For example, with aUUIDs =
                    // [30, 10, 20], rows come out as 30, 10, 20 whatever order the query returned.
                    // List.Sort is not stable, so rows that share a position keep no fixed
                    // relative order.
                    vms.Sort(delegate (MSeniorBooth x, MSeniorBooth y)
                    {
                        int xIndex;
                        int yIndex;
                        // A row whose UUID was not requested gets -1, so it sorts ahead of every
                        // requested row.
                        if (!dicpost.TryGetValue(x.UUID, out xIndex))
                        {
                            xIndex = -1;
                        }
                        if (!dicpost.TryGetValue(y.UUID, out yIndex))
                        {
                            yIndex = -1;
                        }
                        return xIndex.CompareTo(yIndex);
                    });
                    foreach (MSeniorBooth vm in vms)
                    {
                        viewModels.Add(vm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so the grid receives an empty or partial
                // list instead of an exception.
                LogContext.GetLogger().Print.Error(ex);
            }
            return viewModels;
        }

        /// <summary>
        /// Builds, without executing, the command the grid uses to read its index column. The
        /// choice between the union and full query follows the same IsShowReport rule as
        /// GridLoadData. Returns null if building fails.
        /// </summary>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper dbh = new DBHelper(aKey);
                DbCommand cmd = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    cmd = bl.GetSelectUnionCommand(dbh.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // The report date range is passed through so the full query can total report
                    // figures for only that period.
                    cmd = bl.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                return cmd;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        #region 基础属性

        /// <summary>
        /// 获取SeniorBooth列表
        /// </summary>
        /// <returns>MSeniorBooth列表</returns>
        public static List<MSeniorBooth> GetList(DBKey aKey, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooth> result = new List<MSeniorBooth>();
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = bl.GetSelectCommand(dbh.Conn, aWheres,
                   aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = bl.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorBooth model = new MSeniorBooth();
                                ReaderToModel(dr, model, aColumns);
                                model.SetViewValue();
                                result.Add(model);
                            }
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
        /// A single UUID uses an equality condition and several use a containment condition. An
        /// empty or null list returns an empty list without touching the database.
        /// </summary>
        public static List<MSeniorBooth> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBooth>();
                }
                var wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    var per = bl.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUIDs[0]);
                    wheres.Add(per);
                }
                else
                {
                    var per = bl.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUIDs);
                    wheres.Add(per);
                }
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// An ID of 0 is treated as "no record" and returns null without a query. Only the first
        /// matching row is returned.
        /// </summary>
        public static MSeniorBooth GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                if (aID == 0)
                {
                    return null;
                }
                var wheres = new List<SqlWhere>();
                var per = bl.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.ID, aID);
                wheres.Add(per);
                List<MSeniorBooth> aList = GetList(aKey, wheres, null, null, aColumns);
                if (aList != null && aList.Count > 0)
                {
                    return aList[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("获取traget相关数据报错:", ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the union query. Besides the requested columns, it always reads PName, PPause,
        /// GName, GPause, PPlanOnlineStatus and GGroupOnlineStatus by name, so the query must
        /// return those columns.
        /// </summary>
        public static List<MSeniorBooth> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooth> result = new List<MSeniorBooth>();
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = bl.GetSelectUnionCommand(dbh.Conn, aWheres,
                   aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = bl.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorBooth model = new MSeniorBooth();
                                ReaderToModel(dr, model, aColumns);
                                object objvalue = null;
                                // A DBNull value leaves the model property at its default, not an
                                // empty or zero value.
                                objvalue = dr["PName"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.PName = (objvalue.ToString());
                                }
                                objvalue = dr["PPause"];
                                if (objvalue != DBNull.Value)
                                {
                                    // Pause and online-status columns are stored as small integers
                                    // and cast to their enums.
                                    model.PPause = (EPause)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["GName"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.GName = (objvalue.ToString());
                                }
                                objvalue = dr["GPause"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["PPlanOnlineStatus"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["GGroupOnlineStatus"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objvalue);
                                }
                                model.SetViewValue();
                                result.Add(model);
                            }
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

        public static List<MSeniorBooth> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBooth>();
                }
                var wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    var per = bl.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUIDs[0]);
                    wheres.Add(per);
                }
                else
                {
                    var per = bl.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUIDs);
                    wheres.Add(per);
                }
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Same as GetListUnion, but it also reads the report figures RCtr, RImpression, RClick,
        /// RCpc and RCost, so the full query must return them as well.
        /// </summary>
        public static List<MSeniorBooth> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooth> result = new List<MSeniorBooth>();
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = bl.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres,
                   aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = bl.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorBooth model = new MSeniorBooth();
                                ReaderToModel(dr, model, aColumns);
                                object objvalue = null;
                                objvalue = dr["PName"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.PName = (objvalue.ToString());
                                }
                                objvalue = dr["PPause"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.PPause = (EPause)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["GName"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.GName = (objvalue.ToString());
                                }
                                objvalue = dr["GPause"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["PPlanOnlineStatus"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["GGroupOnlineStatus"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(objvalue);
                                }
                                objvalue = dr["RCtr"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.RCtr = (MyConvert.ToDouble(objvalue));
                                }
                                objvalue = dr["RImpression"];
                                if (objvalue != DBNull.Value)
                                {
                                    // Impression and click counts are unboxed directly as Int64,
                                    // so these columns must come back as 64-bit integers. Any
                                    // other numeric type throws, and the whole load then returns
                                    // null.
                                    model.RImpression = (((Int64)objvalue));
                                }
                                objvalue = dr["RClick"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.RClick = (((Int64)objvalue));
                                }
                                objvalue = dr["RCpc"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.RCpc = (MyConvert.ToDouble(objvalue));
                                }
                                objvalue = dr["RCost"];
                                if (objvalue != DBNull.Value)
                                {
                                    model.RCost = (MyConvert.ToDouble(objvalue));
                                }
                                model.SetViewValue();
                                result.Add(model);
                            }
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

        public static List<MSeniorBooth> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBooth>();
                }
                var wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    var per = bl.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUIDs[0]);
                    wheres.Add(per);
                }
                else
                {
                    var per = bl.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, aUUIDs);
                    wheres.Add(per);
                }
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Passes the reader to the callback instead of building models. The command is disposed
        /// once the callback's reader overload returns.
        /// </summary>
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = bl.GetSelectCommand(dbh.Conn, aWheres,
                    aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = bl.GetSelectUnionCommand(dbh.Conn, aWheres,
                    aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// The full variant needs the report filter for the date range used by its report totals.
        /// </summary>
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres,
            GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = bl.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres,
                    aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Opens a helper for the key and looks up one record by UUID on its connection. Returns
        /// null on failure.
        /// </summary>
        public static MSeniorBooth GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbh = new DBHelper(aKey);
                return GetByIndex(dbh.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion
        #endregion

        #region 添加默认值

        /// <summary>
        /// 添加记录时默认值
        /// </summary>

        public static void SetAddDefault(DBKey aKey, MSeniorBooth aSource)
        {
            try
            {
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);

                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 验证相关

        /// <summary>
        /// No column of this record type takes part in duplicate checks, so this always answers
        /// false.
        /// </summary>
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        public static void UpdateRepeat(MSeniorBooth aSource)
        {

        }

        public static List<ValidResult> ToValid(DBKey aKey, MSeniorBooth aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

#if BSENIORBOOTH_TOVALID_OTHER
        // Written for another product's bid and budget columns (UUIDRaw, Pid/Gpid, RegionId, PCPCBid,
        // P/G CPCBidAdjustment(Mode), P/G BudgetAdjustment(Mode), P/G WordPacketAdjustment(Mode), PPath,
        // P/G PCTFlag, CreateTime/EditTime) that no booth table holds; the 4-argument ToValid of
        // BSeniorBooth.Validate.cs checks the booth's own columns.
        /// <summary>
        /// Returns one entry per failed rule. When aColumns is null or empty, a fixed set of
        /// columns is checked. When aValidAll is false, a column is checked only if the record is
        /// new or that column was modified.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorBooth aItem
            , List<string> aColumns, bool aValidAll)
        {

            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                //根据列表判断,如果不需要验证,就跳过*******************
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // Deleted records, and a missing record, are never validated.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }
                if (aColumns == null || aColumns.Count == 0)
                {
                    // The default set leaves out UUIDRaw and PPath, so their length checks run
                    // only when the caller names those columns.
                    aColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, MSeniorBooth.rowPid, MSeniorBooth.rowGpid, MSeniorBooth.rowPCPCBid, MSeniorBooth.rowGCPCBidAdjustmentMode, MSeniorBooth.rowPCPCBidAdjustment, MSeniorBooth.rowGCPCBidAdjustment, MSeniorBooth.rowPBudgetAdjustmentMode, MSeniorBooth.rowPBudgetAdjustment, MSeniorBooth.rowGBudgetAdjustmentMode, MSeniorBooth.rowGBudgetAdjustment, MSeniorBooth.rowPWordPacketAdjustmentMode, MSeniorBooth.rowPWordPacketAdjustment, MSeniorBooth.rowGWordPacketAdjustmentMode, MSeniorBooth.rowGWordPacketAdjustment };
                }
                bool needBreak = false;
                // Columns are checked in parallel, so results are added in no fixed order.
                Parallel.ForEach(aColumns, column =>
                {
                    if (needBreak)
                    {
                        return;
                    }
                    switch (column)
                    {
                        case MSeniorBooth.rowSeniorBooth:
                            break;
                        case MSeniorBooth.rowUUID:
                            break;
                        case MSeniorBooth.rowUUIDRaw:
                            {
                                //验证UUIDRaw长度不能大于32
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.UUIDRawModify)
                                {
                                    // UUIDRaw may be at most 32 characters long.
                                    ValidResult result = ValidFuncColumn.ValidLength(aItem.UUIDRaw, 32);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        // In partial mode, the first column that is actually
                                        // checked sets the flag that lets the remaining columns
                                        // skip.
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowTag:
                            break;
                        case MSeniorBooth.rowCreateTime:
                            break;
                        case MSeniorBooth.rowEditTime:
                            break;
                        case MSeniorBooth.rowPid:
                            break;
                        case MSeniorBooth.rowGpid:
                            break;
                        case MSeniorBooth.rowRegionId:
                            break;
                        case MSeniorBooth.rowPCPCBid:
                            break;
                        case MSeniorBooth.rowGCPCBidAdjustmentMode:
                            break;
                        case MSeniorBooth.rowPCPCBidAdjustment:
                            {
                                //验证PCPCBidAdjustment在0.1~300之间
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.PCPCBidAdjustmentModify)
                                {
                                    // The bid adjustment must lie between 0.1 and 300. The
                                    // word-package adjustments below use the same bounds.
                                    ValidResult result = ValidFuncColumn.ValidRange(aItem.PCPCBidAdjustment, 0.1, 300);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowGCPCBidAdjustment:
                            {
                                //验证GCPCBidAdjustment在0.1~300之间
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.GCPCBidAdjustmentModify)
                                {
                                    ValidResult result = ValidFuncColumn.ValidRange(aItem.GCPCBidAdjustment, 0.1, 300);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowPBudgetAdjustmentMode:
                            break;
                        case MSeniorBooth.rowPBudgetAdjustment:
                            {
                                //验证PBudgetAdjustment在1~99999999.9之间
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.PBudgetAdjustmentModify)
                                {
                                    // The double bound is cast to long, so the range actually
                                    // checked is 1 to 99999999. For example, 99999999.9 becomes
                                    // 99999999.
                                    ValidResult result = ValidFuncColumn.ValidRange(aItem.PBudgetAdjustment, (long)1, (long)99999999.9);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowGBudgetAdjustmentMode:
                            break;
                        case MSeniorBooth.rowGBudgetAdjustment:
                            {
                                //验证GBudgetAdjustment在1~99999999.9之间
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.GBudgetAdjustmentModify)
                                {
                                    ValidResult result = ValidFuncColumn.ValidRange(aItem.GBudgetAdjustment, (long)1, (long)99999999.9);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowPWordPacketAdjustmentMode:
                            break;
                        case MSeniorBooth.rowPWordPacketAdjustment:
                            {
                                //验证PWordPacketAdjustment在0.1~300之间
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.PWordPacketAdjustmentModify)
                                {
                                    ValidResult result = ValidFuncColumn.ValidRange(aItem.PWordPacketAdjustment, 0.1, 300);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowGWordPacketAdjustmentMode:
                            break;
                        case MSeniorBooth.rowGWordPacketAdjustment:
                            {
                                //验证GWordPacketAdjustment在0.1~300之间
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.GWordPacketAdjustmentModify)
                                {
                                    ValidResult result = ValidFuncColumn.ValidRange(aItem.GWordPacketAdjustment, 0.1, 300);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                        case MSeniorBooth.rowPPCTFlag:
                            break;
                        case MSeniorBooth.rowGPCTFlag:
                            break;
                        case MSeniorBooth.rowPPath:
                            {
                                //验证PPath长度不能大于255
                                if (aValidAll || aItem.Tag == ETagType.Add || aItem.PPathModify)
                                {
                                    // PPath may be at most 255 characters long.
                                    ValidResult result = ValidFuncColumn.ValidLength(aItem.PPath, 255);
                                    if (result != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(result);
                                    }
                                    if (!aValidAll)
                                    {
                                        needBreak = true;
                                    }
                                }
                                break;
                            }
                    }
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        #endregion

        #region 重复性验证

        /// <summary>
        /// 重复性验证，用于批量化验证等情况下
        /// </summary>
        /// <param name="aConn">数据库原始连接</param>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {

        }
        #endregion
    }
}
