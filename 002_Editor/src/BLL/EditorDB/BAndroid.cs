using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting;
using System.Threading.Tasks;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 分组表，每个广告系列，会生产多个组 (all_androids) Android
    /// </summary>
    public partial class BAndroid
    {
        static IAndroid Dal = Editor.BLL.Factory.DalFactory.EditorDB.Android;

        #region 表格数据
        /// <summary>
        /// 加载表格数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Always returns a list, never null: it stays empty on null or empty input, when no
            // rows match, or when loading throws.
            List<object> ret = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) { return ret; }

                // Maps each requested UUID to its position so rows can be put back into the
                // caller's order, which the database query does not keep. If a UUID appears twice,
                // its last position wins.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // For example, aUUIDs [30, 10, 20] gives {30:0, 10:1, 20:2}, so rows come back
                    // as 30, 10, 20.
                    dicpost[aUUIDs[i]] = i;
                }

                List<MAndroid> retModelList = new List<MAndroid>();

                // Without report columns the plain joined query is enough. With them, the date
                // range from the filter picks which report figures are joined.
                if (!aRecordReportFilter.IsShowReport)
                {
                    retModelList = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    retModelList = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // GetListUnion and GetListFull return null when they fail, so null is treated the
                // same as no rows.
                if (retModelList != null && retModelList.Count > 0)
                {
                    // Every returned row was selected by one of aUUIDs, so each UUID has an entry
                    // and the lookup finds it.
                    retModelList.Sort((x, y) =>
                    {
                        return dicpost[x.UUID].CompareTo(dicpost[y.UUID]);
                    });
                    foreach (MAndroid tmpItem in retModelList)
                    {
                        ret.Add(tmpItem);
                    }
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            return ret;
        }

        /// <summary>
        /// 只返回搜索SQL，不执行查询
        /// </summary>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // Builds the command without running it. The caller owns the command and must dispose
            // it. Returns null if building fails.
            try
            {
                DBHelper db = new DBHelper(aKey);

                DbCommand ret = null;
                // The branch matches GridLoadData, so the index query and the row load use the
                // same joins and date range.
                if (!aRecordReportFilter.IsShowReport)
                {
                    ret = Dal.GetSelectUnionComm(db.Conn, aWheres, aSorts, null);
                }
                else
                {
                    ret = Dal.GetSelectFullCommand(db.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                return ret;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Returns null on failure but an empty list when nothing matches, so callers can tell
            // the two apart.
            try
            {
                List<MAndroid> ret = new List<MAndroid>();
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = Dal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = Dal.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MAndroid m = new MAndroid();
                                // Fills only the requested columns. Other properties keep their
                                // defaults until SetViewValue derives the display values.
                                ReaderToModel(dr, m, aColumns);
                                m.SetViewValue();
                                ret.Add(m);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty UUID list returns an empty list without querying. Only a failure
                // returns null.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MAndroid>(); }

                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID uses an equality condition and several use a contain condition. Both
                // select the same rows.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = Dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }

                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MAndroid> ret = new List<MAndroid>();
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = Dal.GetSelectUnionComm(dbHelper.Conn, aWheres, aSorts, aGroups))
                {
                    using (DbDataReader dr = Dal.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MAndroid m = new MAndroid();
                                // The joined columns below are read by name, so the union command
                                // must always select them, whatever aColumns holds. A NULL from
                                // the join leaves the model default in place.
                                ReaderToModel(dr, m, aColumns);
                                #region 关联表 高频优先变量 混合查询
                                object dbValue = null;
                                dbValue = dr["PName"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.PName = dbValue.ToString();
                                }

                                dbValue = dr["PPause"];
                                if (dbValue != DBNull.Value)
                                {
                                    // Pause and online-status values are stored as small integers
                                    // and cast straight to their enums.
                                    m.PPause = (EPause)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 普通变量 混合查询
                                dbValue = dr["GName"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.GName = dbValue.ToString();
                                }

                                dbValue = dr["GPause"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.GPause = (EPause)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 高频优先变量 混合查询
                                dbValue = dr["PPlanOnlineStatus"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 普通变量 混合查询
                                dbValue = dr["GGroupOnlineStatus"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                // Runs after the joined fields are set, so derived display values
                                // can use them.
                                m.SetViewValue();
                                ret.Add(m);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Same rule as GetList: an empty input gives an empty list, and only a failure
                // gives null.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MAndroid>(); }

                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = Dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }

                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MAndroid> ret = new List<MAndroid>();
                DBHelper dbHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null, because its StartDate and EndDate bound
                // the joined report figures.
                using (DbCommand cmd = Dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = Dal.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MAndroid m = new MAndroid();
                                ReaderToModel(dr, m, aColumns);
                                #region 关联表 高频优先变量 混合查询
                                object dbValue = null;
                                dbValue = dr["PName"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.PName = dbValue.ToString();
                                }

                                dbValue = dr["PPause"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.PPause = (EPause)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 普通变量 混合查询
                                dbValue = dr["GName"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.GName = dbValue.ToString();
                                }

                                dbValue = dr["GPause"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.GPause = (EPause)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 高频优先变量 混合查询
                                dbValue = dr["PPlanOnlineStatus"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 普通变量 混合查询
                                dbValue = dr["GGroupOnlineStatus"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(dbValue);
                                }
                                #endregion

                                #region 关联表 统计数据 混合查询
                                // Report columns are NULL when there is no report data in the
                                // range. The R* properties then keep their defaults.
                                dbValue = dr["RCtr"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.RCtr = MyConvert.ToDouble(dbValue);
                                }
                                dbValue = dr["RImpression"];
                                if (dbValue != DBNull.Value)
                                {
                                    // Impressions and clicks are unboxed straight to long, so the
                                    // column must come back as a 64-bit integer. Any other type
                                    // throws, and the whole call returns null.
                                    m.RImpression = (long)dbValue;
                                }
                                dbValue = dr["RClick"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.RClick = (long)dbValue;
                                }
                                dbValue = dr["RCpc"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.RCpc = MyConvert.ToDouble(dbValue);
                                }
                                dbValue = dr["RCost"];
                                if (dbValue != DBNull.Value)
                                {
                                    m.RCost = MyConvert.ToDouble(dbValue);
                                }
                                #endregion

                                m.SetViewValue();
                                ret.Add(m);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MAndroid> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // The filter is passed on unchanged, so it is only needed when the list is not
                // empty.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MAndroid>(); }

                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = Dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }

                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }
        #endregion

        #region 读取器
        /// <summary>
        /// 读取（使用后，请释放dr对象）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <param name="aCallback">读取器回调</param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // The command is disposed when the callback returns, so the callback must finish
            // reading inside the call and not keep the reader.
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = Dal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
        }

        /// <summary>
        /// 读取（使用后，请释放dr对象）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <param name="aCallback">读取器回调</param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = Dal.GetSelectUnionComm(dbHelper.Conn, aWheres, aSorts, aGroups))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
        }

        /// <summary>
        /// 读取（使用后，请释放dr对象）
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSqlWhere"></param>
        /// <param name="aSqlOrderBy"></param>
        /// <param name="aCallback">读取器回调</param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                // Uses the same date range as GetListFull, so reader consumers see the same report
                // figures as the grid.
                using (DbCommand cmd = Dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
        }

        #endregion

        #region 获取指定对象
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aIndex"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MAndroid GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            // Opens the connection for the key and hands off to the connection overload. Returns
            // null on failure.
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                return GetByIndex(dbHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return null; }
        }
        #endregion

        #region 设置默认值
        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MAndroid aSource)
        {
            try
            {
                // Null is ignored. Defaults are applied to the passed instance in place.
                if (aSource == null) { return; }

                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return; }
        }
        #endregion

        #region 重复检查
        /// <summary>
        /// 重复
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        /// <summary>
        /// 更新重复检查
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MAndroid aSource)
        {
        }
        #endregion

        #region 验证
        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MAndroid aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

#if BANDROID_PLACEMENT
        // Another product's Android checks: the Platform, PlacementEntityUUID, GroupRefInterestUUID, InputPrice/InputTag
        // and PlanOnlineStatus/GroupOnlineStatus/CampaignUUID columns, placements and EValidResult* codes that no part holds;
        // the callers run BAndroid.Track's ToValid over this product's columns.
        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="aColumns">如果为空，验证所有必填列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MAndroid aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // A setting of 1 turns validation off everywhere and returns an empty list.
                if (EditorConfig.IgnoreValidate == 1) { return ValidationResultList; }
                // Records marked for deletion are never validated.
                if (aItem == null || aItem.Tag == ETagType.Delete) { return ValidationResultList; }

                // With no columns given, the full default set of checks runs.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>() { SqlColumn.Platform, SqlColumn.PlacementEntityUUID, SqlColumn.GroupRefInterestUUID, MAndroid.Field_InputPrice, MAndroid.Field_InputTag, MAndroid.Field_PlanOnlineStatus };
                }

                var needBreak = false;
                // Columns are checked in parallel, so the order of results is not fixed. A return
                // inside this lambda ends only the current column's check.
                Parallel.ForEach(aColumns, (column) =>
                {
                    List<ValidResult> items = null;
                    switch (column)
                    {
                        case SqlColumn.Platform:
                            {
                                // When aValidAll is false, the checks that need list lookups are
                                // skipped so down-list edits get an immediate result.
                                if (!aValidAll) { break; } //DownList需要即时出结果
                                // The record's platform is converted to the group platform form
                                // before it is checked against the platform list.
                                items = BPlatform.ValidDownListNotDelete(aKey, _PlacementPlatform2GroupPlatform(aItem.Platform));
                                lock (ValidationResultList) { ValidationResultList.AddRange(items); }
                                break;
                            }
                        case SqlColumn.PlacementEntityUUID:
                            {
                                if (!aValidAll) { break; } //DownList需要即时出结果
                                // An unset placement (0 or less) has nothing to compare, so no
                                // error is raised.
                                if (aItem.PlacementEntityUUID <= 0) { break; }

                                var itemPlacements = BFactory.Instance.BPlacementBll.DownListNotDelete(aKey);
                                foreach (var itemPlacement in itemPlacements)
                                {
                                    // Only the placement the record refers to is compared.
                                    if (itemPlacement.UUID != aItem.PlacementEntityUUID) { continue; }

                                    var uitemPlacement = (MPlacement)itemPlacement;
                                    // The placement's platform is converted back to the record's
                                    // form before comparing. A mismatch means the placement
                                    // targets another platform.
                                    if (Powder.GroupPlatform2Platform(uitemPlacement.Platform) != aItem.Platform)
                                    {
                                        ValidResult result = new ValidResult();
                                        result.EntityUUID = aItem.UUID;
                                        result.Code = EValidResultCode.PlacementEntityUUID;

                                        result.Message = EValidResultMessage.PlacementEntityUUIDDifferentPlatform;
                                        result.Action = EValidResultAction.Validate;
                                        result.Status = aItem.Status;

                                        lock (ValidationResultList) { ValidationResultList.Add(result); }
                                    }
                                }
                                break;
                            }
                        case SqlColumn.GroupRefInterestUUID:
                            {
                                if (!aValidAll) { break; } //DownList需要即时出结果
                                items = BGroupRefInterest.ValidDownListNotDelete(aKey, aItem.UUID);
                                // Having no interests is reported as its own error. Otherwise, the
                                // interest validation results are passed through.
                                if (items.Count == 0)
                                {
                                    lock (ValidationResultList) { ValidationResultList.Add(new ValidResult(aItem.UUID, false, EValidResultCode.GroupRefInterestUUID, EValidResultMessage.GroupRefInterestUUIDNoValue)); }
                                }
                                else
                                {
                                    lock (ValidationResultList) { ValidationResultList.AddRange(items); }
                                }
                                break;
                            }
                        case MAndroid.Field_InputPrice:
                        // Both column names share this check. If both are in aColumns, the check
                        // runs twice.
                        case MAndroid.Field_InputTag:
                            {
                                // Only records without a manually entered price are checked
                                // against the placement.
                                if (aItem.InputTag != EInputTag.Input)
                                {
                                    decimal value;
                                    bool isdown = BFactory.Instance.BPlacementBll.IsDown(aKey, aItem.CampaignUUID, aItem.PlacementEntityUUID, out value);
                                    if (isdown)
                                    {
                                        lock (ValidationResultList) { ValidationResultList.Add(new ValidResult(aItem.UUID, false, EValidResultCode.InputTag, EValidResultMessage.DownError)); }
                                        // When the placement is down, the price is not refreshed.
                                        // Only this column's check ends.
                                        return;
                                    }
                                    else
                                    {
                                        // A returned price of 0 means no price, so the stored
                                        // price is kept.
                                        if (value != 0)
                                        {
                                            // Side effect of validating: the model and the
                                            // database row are both updated with the placement
                                            // price.
                                            aItem.InputPrice = value;
                                            BGroup.Update(aKey, null, new SqlColumn(MAndroid.Field_InputPrice, (double)aItem.InputPrice), new SqlWhere(SqlWhere.Field_UUID, aItem.UUID));
                                        }
                                    }
                                }
                                break;
                            }
                        case MAndroid.Field_PlanOnlineStatus:
                            {
                                #region 父级不是投放中
                                // The record is flagged unless its parent plan is fully online.
                                if (aItem.PPlanOnlineStatus != EOnlineStatus.OnlineAll)
                                {
                                    ValidResult result = new ValidResult();
                                    result.EntityUUID = aItem.UUID;
                                    result.Code = EValidResultCode.PlanOnlineStatus;

                                    result.Message = EValidResultMessage.ParentIsNotOnline;
                                    result.Action = EValidResultAction.Validate;
                                    result.Status = aItem.Status;

                                    lock (ValidationResultList) { ValidationResultList.Add(result); }
                                }
                                #endregion

                                #region 不是预览状态
                                // Unequal group and plan online statuses on this record are
                                // reported as not being in preview state.
                                if (aItem.GroupOnlineStatus != aItem.PlanOnlineStatus)
                                {
                                    ValidResult result = new ValidResult();
                                    result.EntityUUID = aItem.UUID;
                                    result.Code = EValidResultCode.PlanOnlineStatus;

                                    result.Message = EValidResultMessage.CurrentIsNotPreview;
                                    result.Action = EValidResultAction.Validate;
                                    result.Status = aItem.Status;

                                    lock (ValidationResultList) { ValidationResultList.Add(result); }
                                }
                                #endregion
                                break;
                            }
                        default:
                            break;
                    }
                });
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 重复验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids">父级UUID列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

        /// <summary>
        /// 冲突验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids">父级UUID列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // Skipped under the same global switch as ToValid, and for a null or empty parent
                // list.
                if (EditorConfig.IgnoreValidate == 1) { return; }
                if (aParentUuids == null || aParentUuids.Count == 0) { return; }

                Parallel.ForEach(aParentUuids, (parentUuid) =>
                {
                });
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
        }
        #endregion

        #region 设置默认状态（递归父级）
        /// <summary>
        /// 设置默认状态（递归父级）
        /// </summary>
        /// <param name="aIndexs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // A null or empty list returns at once.
                if (aIndexs == null || aIndexs.Count == 0) { return; }

                // The UUIDs are split into chunks according to EditorConfig.TaskCount, and chunks
                // are processed in parallel. The UUIDs inside a chunk run in order.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (tmpIndexs) =>
                {
                    foreach (var uuid in tmpIndexs)
                    {
                    }
                });
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); return; }
        }
        #endregion
    }
}
