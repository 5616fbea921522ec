/*
 * Reads SeniorHolography records from the database and shapes them for grids and other callers. It
 * also has small helpers for restoring backed-up values, add defaults and validation. Every read
 * builds a DBHelper from the DBKey and asks the shared dal for a select command in one of three
 * forms: plain; union, which also carries name, pause and online-status columns; or full, which
 * adds report metrics bounded by the filter's start and end dates. Each row is then mapped with
 * ReaderToModel followed by SetViewValue. Overloads taking a UUID list turn it into one condition
 * and forward to the condition-based overloads, and GridLoadData chooses union or full by the
 * filter's IsShowReport flag. Most methods catch and log their own exceptions and return null, an
 * empty list or nothing instead of throwing.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    ///<summary>
    ///SeniorHolography 表数据操作 业务逻辑层
    ///</summary>
    public partial class BSeniorHolography
    {
        /// <summary>
        /// 还原备份
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorHolography aSource)
        {
            // Any exception is logged and swallowed, so a caller cannot tell whether the restore
            // finished or stopped part way.
            try
            {
                // A null model is ignored silently rather than treated as an error.
                if(aSource!=null)
				{
								// Each live property is overwritten from its matching Bak
								// property, undoing edits made since the backup values were
								// captured; a property without a Bak twin in this list is left as
								// it is.
								aSource.Tag=aSource.TagBak;
								aSource.Title=aSource.TitleBak;
								aSource.PicImg=aSource.PicImgBak;
								aSource.DescText=aSource.DescTextBak;
								aSource.ShowUrl=aSource.ShowUrlBak;
								aSource.TargetUrl=aSource.TargetUrlBak;
								aSource.Price=aSource.PriceBak;
								aSource.Attribute2=aSource.Attribute2Bak;
								aSource.Text2=aSource.Text2Bak;
								aSource.Attribute3=aSource.Attribute3Bak;
								aSource.Text3=aSource.Text3Bak;
								aSource.ProUrl=aSource.ProUrlBak;
								aSource.Pause=aSource.PauseBak;
								aSource.Repeat=aSource.RepeatBak;
								aSource.PhoneLibRelations=aSource.PhoneLibRelationsBak;
								aSource.AppLibRelations=aSource.AppLibRelationsBak;
								aSource.ImageLibRelations=aSource.ImageLibRelationsBak;
				}  
            }
            catch (Exception e)
            {
                // Because the assignments are not transactional, a failure here can leave the
                // model with some properties restored and others not.
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Grid报表绑定数据
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Created before the try so that both the early exits and the catch path return a
            // list, never null.
            List<object> list = new List<object>();
            try
            {
                // A null or empty UUID list returns an empty list without touching the database.
                if(aUUIDs==null||aUUIDs.Count == 0)
                {
                    return list;
                }
                #region 判断是否有数据过滤条件
                // Maps each requested UUID to its position in aUUIDs so the database rows can be
                // put back into the caller's order. With a duplicate UUID the later index wins:
                // for [7, 9, 7], 7 maps to 2 and 9 to 1.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorHolography> list2 = new List<MSeniorHolography>();
                // IsShowReport false takes the union query, which has no report metrics. Otherwise
                // the full query runs with the filter's date range. A null filter throws here and
                // ends in the catch, returning the empty list.
                if (aRecordReportFilter.IsShowReport == false)
                {
                    list2 = GetListUnion(aKey,aUUIDs, aColumns);
                }
                else
                {
                    list2 = GetListFull(aKey,aUUIDs, aRecordReportFilter, aColumns);
                }
                // A null result from the called method (its own failure) or no rows leaves the
                // returned list empty.
                if (list2 != null && list2.Count > 0)
                {
                    // Orders rows by the caller's position, not by database order. Example: aUUIDs
                    // [30, 10, 20] with rows returned as 10, 20, 30 gives 30, 10, 20. A row whose
                    // UUID is not in dicpost makes the lookup throw, and the catch then returns
                    // the still-empty list.
                    list2.Sort((a, b) =>
                    {
                        int index_a = dicpost[a.UUID];
                        int index_b = dicpost[b.UUID];
                        return index_a.CompareTo(index_b);
                    });
                    // Items are copied only after sorting succeeds, so the result is either
                    // complete and ordered or empty.
                    foreach (MSeniorHolography item in list2)
                    {
                        list.Add(item);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            // Success, empty input and failure all reach this return; an empty list does not tell
            // them apart.
            return list;
        }


        /// <summary>
        /// 虚拟列名表查询
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The command is built on this helper's connection.
                DBHelper dbhelper = new DBHelper(aKey);
                DbCommand cmd = null;
                // Uses the same union-or-full switch as GridLoadData, so an index query and the
                // data load agree on which query shape is used.
                if (aRecordReportFilter.IsShowReport == false)
                {
                    // No grouping is passed, and aIndexColumn is the only selected column.
                    cmd = dal.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    cmd = dal.GetSelectFullCommand(dbhelper.Conn,aRecordReportFilter.StartDate,aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                // The command is returned undisposed; the caller owns it and must dispose it.
                return cmd;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Null on failure, so callers must check before executing.
                return null;
            }
        }

        /// <summary>
        /// 查找记录集
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The list is created before the query so that a query matching no rows yields an
                // empty list, not null.
                List<MSeniorHolography> list = new List<MSeniorHolography>();
                DBHelper dbhelper = new DBHelper(aKey);
                // The using blocks dispose the reader before the command, also when an exception
                // leaves the loop early.
                using (DbCommand cmd = dal.GetSelectCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = dal.ExecuteReader(cmd))
                    {
                        // A null reader is treated as no rows and gives an empty list.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Each row gets a fresh model. ReaderToModel fills it from the
                                // same aColumns used to build the select, and then SetViewValue
                                // runs on it.
                                MSeniorHolography model = new MSeniorHolography();
                                ReaderToModel(reader, model, aColumns);
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Null means the query failed and an empty list means no rows, so callers need to
                // check both.
                return null;
            }
        }
	    /// <summary>
        /// 根据标识集查找记录集
        /// </summary>
        /// <returns></returns>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty or null input returns an empty list, not null, so only a real failure
                // yields null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHolography>();
                }
                List<SqlWhere> list = new List<SqlWhere>();
                // One UUID becomes an equality condition and several become one containment
                // condition. For example, [5] filters UUID equal to 5, and [5, 8] filters UUID
                // within (5, 8).
                if (aUUIDs.Count == 1)
                {
                    SqlWhere item0 = dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aUUIDs[0]);
                    list.Add(item0);
                }
                else
                {
                    SqlWhere item0 = dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aUUIDs);
                    list.Add(item0);
                }
                // Forwards with no sorts or groups, so row order is whatever the database returns.
                return GetList(aKey, list, null, null, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        /// <summary>
        /// 按标识获取记录集
        /// </summary>
        /// <param name="aID">标识</param>
        /// <param name="aColumns">显示列名</param>
        /// <returns></returns>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static MSeniorHolography GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as no identifier and returns null without querying.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere wherex = dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aID);
                wheres.Add(wherex);
                // Reuses the condition-based GetList, so the row mapping and SetViewValue are
                // identical.
                List<MSeniorHolography> list = GetList(aKey, wheres, null, null, aColumns);
                if (list != null && list.Count > 0)
                {
                    // Only the first row is returned if several match.
                    return list[0];
                }
                return null;
            }
            catch (Exception e)
            {
                // Null is returned for not-found, zero id and failure alike; only the log shows a
                // failure.
                LogContext.GetLogger().Print.Error("BSeniorHolography/GetModelByID",e);
                return null;
            }
        }

        /// <summary>
        /// 查找记录集
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Same read loop as GetList, but over the union command, with six extra columns
                // mapped after ReaderToModel.
                List<MSeniorHolography> list = new List<MSeniorHolography>();
                DBHelper dbhelper = new DBHelper(aKey);
                using (DbCommand cmd = dal.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = dal.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorHolography model = new MSeniorHolography();
                                ReaderToModel(reader, model, aColumns);
                                // Holds each extra column value so it can be compared with DBNull
                                // before conversion. A DBNull leaves the model property at its
                                // default.
                                object obj = null;
                                #region 读取 UUID1 的Name名称
                                // These extra columns are read by name on every row, whatever
                                // aColumns holds, so the union command's result set is expected to
                                // carry them.
                                obj = reader[MSeniorHolography.ColumnName.PName];
                                if (obj != System.DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }
                                #endregion
                                #region 读取 UUID1 的Pause名称
                                obj = reader[MSeniorHolography.ColumnName.PPause];
                                if (obj != System.DBNull.Value)
                                {
                                    // The value goes through MyConvert.ToShort before the enum
                                    // cast, so a stored value outside EPause's members still
                                    // yields an EPause value, just not a named one.
                                    model.PPause = (EPause)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 UUID2 的Name名称
                                obj = reader[MSeniorHolography.ColumnName.GName];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
                                #endregion
                                #region 读取 UUID2 的Pause名称
                                obj = reader[MSeniorHolography.ColumnName.GPause];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 UUID1 的在线状态
                                obj = reader[MSeniorHolography.ColumnName.PPlanOnlineStatus];
                                if (obj != System.DBNull.Value)
                                {
                                    // Online statuses follow the same short-then-enum conversion
                                    // as the pause fields.
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 UUID2 的在线状态
                                obj = reader[MSeniorHolography.ColumnName.GGroupOnlineStatus];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(obj);
                                }
                                #endregion
                                // SetViewValue runs after the extra columns are mapped, so it can
                                // see them.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Null on failure, in contrast to the empty list returned for empty input by the
                // UUID overload.
                return null;
            }
        }
	    /// <summary>
        /// 筛选标识集查找记录集（聚合）
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Same UUID-to-condition conversion as the plain GetList overload, forwarding to
                // the union query instead.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorHolography>();
                }
                List<SqlWhere> list = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere item0 = dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aUUIDs[0]);
                    list.Add(item0);
                }
                else
                {
                    SqlWhere item0 = dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aUUIDs);
                    list.Add(item0);
                }
                return GetListUnion(aKey, list, null, null, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 查找记录集
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // Same mapping as GetListUnion plus five report metric columns. The command is
                // built with the filter's StartDate and EndDate, so a null filter throws and
                // returns null.
                List<MSeniorHolography> list = new List<MSeniorHolography>();
                DBHelper dbhelper = new DBHelper(aKey);
                using (DbCommand cmd = dal.GetSelectFullCommand(dbhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate,aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = dal.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorHolography model = new MSeniorHolography();
                                ReaderToModel(reader, model, aColumns);
                                object obj = null;
                                #region 读取 UUID1 的Name名称
                                obj = reader[MSeniorHolography.ColumnName.PName];
                                if (obj != System.DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }
                                #endregion
                                #region 读取 UUID1 的Pause名称
                                obj = reader[MSeniorHolography.ColumnName.PPause];
                                if (obj != System.DBNull.Value)
                                {
                                    model.PPause = (EPause)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 UUID2 的Name名称
                                obj = reader[MSeniorHolography.ColumnName.GName];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
                                #endregion
                                #region 读取 UUID2 的Pause名称
                                obj = reader[MSeniorHolography.ColumnName.GPause];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 UUID1 的在线状态
                                obj = reader[MSeniorHolography.ColumnName.PPlanOnlineStatus];
                                if (obj != System.DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 UUID2 的在线状态
                                obj = reader[MSeniorHolography.ColumnName.GGroupOnlineStatus];
                                if (obj != System.DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(obj);
                                }
                                #endregion
                                #region 读取 Grid报表绑定字段
                                obj = reader[MSeniorHolography.ColumnName.RCtr];
                                if (obj != System.DBNull.Value)
                                {
                                    model.RCtr= MyConvert.ToDouble(obj);
                                }
                                obj = reader[MSeniorHolography.ColumnName.RImpression]; 
                                if (obj != System.DBNull.Value)
                                {
                                    // Impressions and clicks use a direct unboxing cast, which in
                                    // C# succeeds only when the boxed value is exactly a long; any
                                    // other numeric type throws, and the whole call then returns
                                    // null.
                                    model.RImpression = (long)obj;
                                }
                                obj = reader[MSeniorHolography.ColumnName.RClick]; 
                                if (obj != System.DBNull.Value)
                                {
                                    model.RClick = (long)obj;
                                }
                                obj = reader[MSeniorHolography.ColumnName.RCpc];
                                if (obj != System.DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(obj);
                                }
                                obj = reader[MSeniorHolography.ColumnName.RCost]; 
                                if (obj != System.DBNull.Value)
                                {
                                    model.RCost= MyConvert.ToDouble(obj);
                                }
                                #endregion
                                // SetViewValue runs after the report fields are set, so it can see
                                // them.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
	    /// <summary>
        /// 筛选标识集查找记录集（聚合）
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<MSeniorHolography> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // Empty input returns an empty list before the filter is touched.
                    return new List<MSeniorHolography>();
                }
                List<SqlWhere> list = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere item0 = dal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aUUIDs[0]);
                    list.Add(item0);
                }
                else
                {
                    SqlWhere item0 = dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID, aUUIDs);
                    list.Add(item0);
                }
                // The filter is forwarded unchanged so its date range bounds the full query.
                return GetListFull(aKey, list, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 遍历记录集
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey,List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Results are not collected here; rows go through the callback-based GetDataReader
                // overload.
                DBHelper dbhelper = new DBHelper(aKey);
                using (DbCommand command = dal.GetSelectCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The command is disposed when the callback overload returns, so the callback
                    // must not keep the command or its reader.
                    GetDataReader(command, aCallback);
                }
            }
            catch (Exception e)
            {
                // Failures are only logged; with no return value the caller cannot tell a failed
                // pass from one that saw no rows.
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 遍历记录集
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbhelper = new DBHelper(aKey);
                // Same as GetDataReader but with the union command, so the callback also sees the
                // extra union columns.
                using (DbCommand command = dal.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 遍历记录集
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper dbhelper = new DBHelper(aKey);
                // Uses the full command bounded by the filter's dates; a null filter throws here,
                // and the catch logs it.
                using (DbCommand command = dal.GetSelectFullCommand(dbhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 按标识获取记录集（虚拟数据库）
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static MSeniorHolography GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                // Resolves the connection from the key, then delegates to the connection-based
                // GetByIndex overload.
                DBHelper dbhelper = new DBHelper(aKey);
                return GetByIndex(dbhelper.Conn, aUUID, aColumns);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Null on failure, the same as the connection-based overload's not-found case
                // would look to a caller.
                return null;
            }
        }

        /// <summary>
        /// 设置新增默认值
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorHolography aSource)
        {
            try
            {
                // A null model is skipped; otherwise defaults come from SetAddDefaultBase with the
                // same key.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 是否需要同步重复项
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Returns false for every input, including null; aColumns is not read.
            return false;
        }
        /// <summary>
        /// 更新重复项
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorHolography aSource)
        {
            
        }

        /// <summary>
        /// 检查验证表数据
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHolography aItem)
        {
            // Validates without a column list, passing null for it and true for the flag, through
            // the four-argument ToValid overload.
            return ToValid(aKey, aItem, (List<string>)null, true);
        }
    }
}
