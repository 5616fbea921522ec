using System;
using System.Collections.Generic;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.Common.Report;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMulti
    {
        /// <summary>
        /// 数据访问
        /// </summary>
        static ISeniorAndroidMulti _dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMulti;


        /// <summary>
        /// 得到模型列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> idList = new List<object>();
            try
            {
                #region 方法
                {

                    //记录下标索引
                    var dicpost = new ConcurrentDictionary<long, int>();

                    // An empty or null UUID list returns an empty list without touching the
                    // database.
                    if (aUUIDs == null || aUUIDs.Count == 0)
                    {
                        return idList;
                    }

                    for (int i = 0; i < aUUIDs.Count; i++)
                    {
                        // If a UUID appears more than once, its last position wins. A row whose
                        // UUID is not in this map makes the sort throw; the catch below then
                        // returns an empty list, because rows are copied into idList only after
                        // sorting.
                        dicpost[aUUIDs[i]] = i;
                    }


                    List<MSeniorAndroidMulti> objs = new List<MSeniorAndroidMulti>();
                    // When reports are shown, the full query also brings in performance figures
                    // for StartDate to EndDate. Otherwise only the plan and group names and states
                    // are joined. A null filter throws here and ends in an empty list.
                    if (!aRecordReportFilter.IsShowReport)
                    {
                        objs = GetListUnion(aKey, aUUIDs, aColumns);
                    }
                    else
                    {
                        objs = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                    }

                    if (objs != null && objs.Count > 0)
                    {
                        objs.Sort(
                           (m, n) =>
                           {
                               // Subtracting the two positions cannot overflow: both lie between 0
                               // and aUUIDs.Count - 1. The sort puts rows back into the caller's
                               // UUID order, which the query does not keep. For example, aUUIDs
                               // [30, 10, 20] maps to 30→0, 10→1, 20→2, so rows read as 10, 20, 30
                               // come back as 30, 10, 20.
                               return dicpost[m.UUID] - dicpost[n.UUID];
                           }
                           );

                        foreach (MSeniorAndroidMulti e in objs)
                        {
                            idList.Add(e);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // On any failure, the rows gathered so far are returned. Because rows are added
                // only after the sort, that is normally an empty list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return idList;
        }
        /// <summary>
        /// SQL生成统一入口定义
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                var dbHelper = new DBHelper(aKey);
                DbCommand cmd = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Only the index column is selected and no grouping is passed, so the command
                    // returns just the keys the grid uses for ordering and paging.
                    cmd = _dal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts
                          ,
                          null
                          ,
                          new SqlColumn[] { aIndexColumn }
                          );
                }
                else
                {
                    // This uses the same date range as GridLoadData, so the key order matches the
                    // rows it loads for the same filter.
                    cmd = _dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres,
                        aSorts
                        ,
                        null
                        ,
                        new SqlColumn[] { aIndexColumn }
                        );
                }
                return cmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Callers get null rather than a command when building fails and must check for
                // it.
                return null;
            }
        }


        /// <summary>
        /// 得到模型列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMulti> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAndroidMulti> cardList = new List<MSeniorAndroidMulti>();
                DBHelper dbHelper = new DBHelper(aKey);
                DbCommand cmd = _dal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns);
                // A null reader yields an empty list, not null. Null is returned only when an
                // exception is caught.
                using (DbDataReader reader = _dal.ExecuteReader(cmd))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorAndroidMulti model = new MSeniorAndroidMulti();
                            ReaderToModel(reader, model, aColumns);
                            // SetViewValue runs after every column is copied, so display values
                            // reflect the finished model.
                            model.SetViewValue();
                            cardList.Add(model);
                        }
                    }
                }
                return cardList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到模型列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMulti> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // Empty input gives an empty list, while a failure gives null, so callers can
                    // tell the two apart.
                    return new List<MSeniorAndroidMulti>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID uses an equality condition. Two or more use a containment condition on
                // the same column.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }

                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据ID得到模型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAndroidMulti GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as "no entry" and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = _dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aID);
                wheres.Add(where);
                List<MSeniorAndroidMulti> cardList = GetList(aKey, wheres, null, null, aColumns);
                if (cardList != null && cardList.Count > 0)
                {
                    // If several rows share the UUID, only the first row read is returned.
                    return cardList[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到模型列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMulti> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAndroidMulti> cardList = new List<MSeniorAndroidMulti>();
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = _dal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _dal.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorAndroidMulti model = new MSeniorAndroidMulti();
                                ReaderToModel(reader, model, aColumns);
                                object tempPName = null;
                                // These joined columns are read by name whatever aColumns holds,
                                // so the union command must always select them or the lookup
                                // throws. A DBNull leaves the model's default value in place.
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.PName)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.PName = tempPName.ToString();
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.PPause)];
                                if (tempPName != DBNull.Value)
                                {
                                    // The stored state is converted through a short before the
                                    // enum cast, so any integer type the database returns is
                                    // accepted.
                                    model.PPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.GName)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.GName = tempPName.ToString();
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.GPause)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.GPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.PPlanOnlineStatus)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.GGroupOnlineStatus)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tempPName);
                                }
                                // The view values are set after the joined plan and group fields,
                                // so they can use those fields.
                                model.SetViewValue();
                                cardList.Add(model);
                            }
                        }
                    }
                }
                return cardList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到模型列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMulti> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAndroidMulti>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到模型列表  
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMulti> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAndroidMulti> cardList = new List<MSeniorAndroidMulti>();
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = _dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = _dal.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorAndroidMulti model = new MSeniorAndroidMulti();
                                ReaderToModel(reader, model, aColumns);
                                object tempPName = null;
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.PName)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.PName = tempPName.ToString();
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.PPause)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.PPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.GName)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.GName = tempPName.ToString();
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.GPause)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.GPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(tempPName);
                                }
                                // The report figures are present only in the full query, which is
                                // why this method reads them and the union method does not.
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.RCtr)];
                                if (tempPName != DBNull.Value)
                                {
                                    // The rate, cost and price figures go through a conversion, so
                                    // integer or real storage is accepted.
                                    model.RCtr = MyConvert.ToDouble(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.RImpression)];
                                if (tempPName != DBNull.Value)
                                {
                                    // The direct cast needs the value to be boxed as a 64-bit
                                    // integer. Any other stored type throws, and the whole call
                                    // then returns null.
                                    model.RImpression = (long)tempPName;
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.RClick)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.RClick = (long)tempPName;
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.RCpc)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.RCost)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.PPlanOnlineStatus)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tempPName);
                                }
                                tempPName = (object)reader[nameof(MSeniorAndroidMulti.GGroupOnlineStatus)];
                                if (tempPName != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tempPName);
                                }
                                model.SetViewValue();
                                cardList.Add(model);
                            }
                        }
                    }
                }
                return cardList;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到数据列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAndroidMulti> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAndroidMulti>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = _dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = _dal.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 得到IDataReader
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = _dal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The command is disposed as soon as the callback returns, so the reader must
                    // be fully consumed inside the callback.
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 得到IDataReader
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = _dal.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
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
        /// 得到IDataReader
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = _dal.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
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
        /// 根据ID得到模型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAndroidMulti GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbHelper = new DBHelper(aKey);
                return GetByIndex(dbHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 添加、修改数据前做一些默认值设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorAndroidMulti aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Defaults are applied only to a non-null item. Errors are logged and not
                    // passed to the caller.
                    SetAddDefaultBase(aKey, aSource);
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 判断数据列是否需要重复验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This always returns false, so no column here is checked for repeats.
            return false;
        }


        /// <summary>
        /// 在同一次修改中若有重复修改的记录，则需要数据源更新
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorAndroidMulti aSource)
        {
        }


        /// <summary>
        /// 数据完整性验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidMulti aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

        // This check is written for columns no android-multi table holds under any name (TagPackageName, Record,
        // PUUID, GUUID and twenty numeric JW_<guid> fields with a Check state) through a JWValid/EValidFuncion
        // framework no part holds; the component's check over its own columns is BSeniorAndroidMulti.Validate's.
#if BSENIORANDROIDMULTI_TOVALID_OTHER
        /// <summary>
        /// 数据完整性验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAndroidMulti aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                #region 忽略验证
                // A setting of 1 turns off all validation, and an empty result list is returned.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // Entries tagged as deleted produce no validation results.
                if (aItem == null || ((JW_SeniorAndroidMulti)aItem).Tag == Domain.CommEnum.ETagType.DM)//删除的就不用验证数据了
                {
                    return ValidationResultList;
                }
                #endregion
                #region 需要验证的字段列表
                // The default column set covers only part of the numeric columns listed in the
                // switch below. The rest are validated only when the caller names them.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>{
                    JW_SeniorAndroidMulti.ColumnName.UUID,
                    JW_SeniorAndroidMulti.ColumnName.PUUID,
                    JW_SeniorAndroidMulti.ColumnName.GUUID,
                    JW_SeniorAndroidMulti.ColumnName.TagPackageName,
                    JW_SeniorAndroidMulti.ColumnName.Record,
                    JW_SeniorAndroidMulti.ColumnName.JW_14cedd45d3b74e60885075ced61ddc60,
                    JW_SeniorAndroidMulti.ColumnName.JW_209654ce4edf43a2a808945d28a91847,
                    JW_SeniorAndroidMulti.ColumnName.JW_33c0897bf4624da4879a07812d0aabe6,
                    JW_SeniorAndroidMulti.ColumnName.JW_7f72285b8cba4766a721788231688266,
                    JW_SeniorAndroidMulti.ColumnName.JW_6c84e25b7da0438c9de61ce5bc587c02,
                    JW_SeniorAndroidMulti.ColumnName.JW_2cdffa2b2cb6471d9d4c6158989b3d7b,
                    JW_SeniorAndroidMulti.ColumnName.JW_638edcc1776f44b7b9123a9b890e8e23,
                    JW_SeniorAndroidMulti.ColumnName.JW_84ed7e8ffd4049b593e6c1a6c63ad9d8,
                    JW_SeniorAndroidMulti.ColumnName.JW_fa21519696ae42fcb27b27d22e4ac8a0,
                    JW_SeniorAndroidMulti.ColumnName.JW_70929e3881144b03b8bc1e793115f0ff,
                    JW_SeniorAndroidMulti.ColumnName.JW_e77a91bbcf474f258603c87e1d627100,
                    JW_SeniorAndroidMulti.ColumnName.JW_877e864f33b248a7bf8b977baa68656c,
                    JW_SeniorAndroidMulti.ColumnName.JW_76e3eb9f5334428083330c462a4520ee
                };
                }
                #endregion
                #region 检验验证  
                bool needBreak = false;
                // Columns are checked in parallel, so the order of entries in the result list is
                // not fixed.
                Parallel.ForEach(aColumns, aColumnName =>
                {
                    switch (aColumnName)
                    {
                        #region UUID
                        case JW_SeniorAndroidMulti.ColumnName.UUID:
                            lock (ValidationResultList) JWValid.ValidObject(ValidationResultList, aKey, aItem, new MSeniorAndroidMulti(), JW_SeniorAndroidMulti.ColumnName.UUID, EValidFuncion.JWNotNull);
                            break;
                        #endregion
                        #region PUUID
                        case JW_SeniorAndroidMulti.ColumnName.PUUID:
                            lock (ValidationResultList) JWValid.ValidObject(ValidationResultList, aKey, aItem, new MSeniorAndroidMulti(), JW_SeniorAndroidMulti.ColumnName.PUUID, EValidFuncion.JWNotNull);
                            break;
                        #endregion
                        #region GUUID
                        case JW_SeniorAndroidMulti.ColumnName.GUUID:
                            lock (ValidationResultList) JWValid.ValidObject(ValidationResultList, aKey, aItem, new MSeniorAndroidMulti(), JW_SeniorAndroidMulti.ColumnName.GUUID, EValidFuncion.JWNotNull);
                            break;
                        #endregion
                        #region TagPackageName
                        case JW_SeniorAndroidMulti.ColumnName.TagPackageName:
                            lock (ValidationResultList) JWValid.ValidObject(ValidationResultList, aKey, aItem, new MSeniorAndroidMulti(), JW_SeniorAndroidMulti.ColumnName.TagPackageName, EValidFuncion.JWNotNullOrEmptyString, new int[] { });
                            // The package name must be non-empty and is checked as a simple string
                            // with a limit of 1024.
                            lock (ValidationResultList) JWValid.ValidObject(ValidationResultList, aKey, aItem, new MSeniorAndroidMulti(), JW_SeniorAndroidMulti.ColumnName.TagPackageName, EValidFuncion.JWSimpleString, new int[] { 1024 });
                            break;
                        #endregion
                        #region Record
                        case JW_SeniorAndroidMulti.ColumnName.Record:
                            lock (ValidationResultList) JWValid.ValidObject(ValidationResultList, aKey, aItem, new MSeniorAndroidMulti(), JW_SeniorAndroidMulti.ColumnName.Record, EValidFuncion.JWNotNull);
                            break;
                        #endregion
                        #region 数字验证
                        case JW_SeniorAndroidMulti.ColumnName.JW_14cedd45d3b74e60885075ced61ddc60:
                        case JW_SeniorAndroidMulti.ColumnName.JW_209654ce4edf43a2a808945d28a91847:
                        case JW_SeniorAndroidMulti.ColumnName.JW_33c0897bf4624da4879a07812d0aabe6:
                        case JW_SeniorAndroidMulti.ColumnName.JW_7f72285b8cba4766a721788231688266:
                        case JW_SeniorAndroidMulti.ColumnName.JW_6c84e25b7da0438c9de61ce5bc587c02:
                        case JW_SeniorAndroidMulti.ColumnName.JW_2cdffa2b2cb6471d9d4c6158989b3d7b:
                        case JW_SeniorAndroidMulti.ColumnName.JW_638edcc1776f44b7b9123a9b890e8e23:
                        case JW_SeniorAndroidMulti.ColumnName.JW_84ed7e8ffd4049b593e6c1a6c63ad9d8:
                        case JW_SeniorAndroidMulti.ColumnName.JW_fa21519696ae42fcb27b27d22e4ac8a0:
                        case JW_SeniorAndroidMulti.ColumnName.JW_70929e3881144b03b8bc1e793115f0ff:
                        case JW_SeniorAndroidMulti.ColumnName.JW_e77a91bbcf474f258603c87e1d627100:
                        case JW_SeniorAndroidMulti.ColumnName.JW_877e864f33b248a7bf8b977baa68656c:
                        case JW_SeniorAndroidMulti.ColumnName.JW_76e3eb9f5334428083330c462a4520ee:
                        case JW_SeniorAndroidMulti.ColumnName.JW_28e9bcba813f40caab609509df456b57:
                        case JW_SeniorAndroidMulti.ColumnName.JW_e009ad769be84546af3bdb33d71d14b1:
                        case JW_SeniorAndroidMulti.ColumnName.JW_d0aee559bd424b26bde6243f506dde72:
                        case JW_SeniorAndroidMulti.ColumnName.JW_5c1d0d65492047d893b77c85b60132db:
                        case JW_SeniorAndroidMulti.ColumnName.JW_56a47b9e0f2c487c8274d4d1acd49ddf:
                        case JW_SeniorAndroidMulti.ColumnName.JW_f022eb40f79c4b41865fff6f978aaf27:
                        case JW_SeniorAndroidMulti.ColumnName.JW_6c5ffde8c1c645fc8b3fbd28749b5c9d:
                            // When aValidAll is false, the first numeric failure stops numeric
                            // checks that have not started yet. Checks already running on other
                            // threads still finish, so more than one result can appear.
                            if (needBreak) break;
                            // The numeric checks run when every column is requested, or when any
                            // one of the numeric fields is flagged for checking. Even then, a
                            // column is validated only if it differs from a freshly built model.
                            if (aValidAll || aItem.JW_14cedd45d3b74e60885075ced61ddc60.Check.HasToCheckM() ||
                            aItem.JW_209654ce4edf43a2a808945d28a91847.Check.HasToCheckM() ||
                            aItem.JW_33c0897bf4624da4879a07812d0aabe6.Check.HasToCheckM() ||
                            aItem.JW_7f72285b8cba4766a721788231688266.Check.HasToCheckM() ||
                            aItem.JW_6c84e25b7da0438c9de61ce5bc587c02.Check.HasToCheckM() ||
                            aItem.JW_2cdffa2b2cb6471d9d4c6158989b3d7b.Check.HasToCheckM() ||
                            aItem.JW_638edcc1776f44b7b9123a9b890e8e23.Check.HasToCheckM() ||
                            aItem.JW_84ed7e8ffd4049b593e6c1a6c63ad9d8.Check.HasToCheckM() ||
                            aItem.JW_fa21519696ae42fcb27b27d22e4ac8a0.Check.HasToCheckM() ||
                            aItem.JW_70929e3881144b03b8bc1e793115f0ff.Check.HasToCheckM() ||
                            aItem.JW_e77a91bbcf474f258603c87e1d627100.Check.HasToCheckM() ||
                            aItem.JW_877e864f33b248a7bf8b977baa68656c.Check.HasToCheckM() ||
                            aItem.JW_76e3eb9f5334428083330c462a4520ee.Check.HasToCheckM() ||
                            aItem.JW_28e9bcba813f40caab609509df456b57.Check.HasToCheckM() ||
                            aItem.JW_e009ad769be84546af3bdb33d71d14b1.Check.HasToCheckM() ||
                            aItem.JW_d0aee559bd424b26bde6243f506dde72.Check.HasToCheckM() ||
                            aItem.JW_5c1d0d65492047d893b77c85b60132db.Check.HasToCheckM() ||
                            aItem.JW_56a47b9e0f2c487c8274d4d1acd49ddf.Check.HasToCheckM() ||
                            aItem.JW_f022eb40f79c4b41865fff6f978aaf27.Check.HasToCheckM() ||
                            aItem.JW_6c5ffde8c1c645fc8b3fbd28749b5c9d.Check.HasToCheckM())
                            {
                                if (JWValid.IsModified(aItem, new MSeniorAndroidMulti(), aColumnName))
                                {
                                    ValidResult valid = JWValid.Valid(aKey, aItem, aColumnName);
                                    if (valid != null)
                                    {
                                        lock (ValidationResultList) ValidationResultList.Add(valid);
                                        // needBreak is set only when aValidAll is false; full
                                        // validation collects every failure.
                                        needBreak = !aValidAll;
                                    }
                                }
                            }
                            break;
                            #endregion
                    }
                });
                #endregion
            }
            catch (Exception ex)
            {
                // On an exception, the results collected before the failure are still returned.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif
    }
}
