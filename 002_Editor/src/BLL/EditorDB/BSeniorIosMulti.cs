/*
 * Reads MSeniorIosMulti records for grid display in three query forms, all built through the
 * shared static _idal. The plain form runs a simple select. The "Union" form also fills plan and
 * group names, pause flags and online status. The "Full" form is bounded by the report filter's
 * start and end dates and adds report metrics (ctr, impressions, clicks, cpc, cost). UUID-list
 * overloads turn the list into a single equality or contains condition and delegate to the
 * condition-based methods. GridLoadData chooses Union or Full by the filter's IsShowReport flag
 * and restores the caller's UUID order. Each call creates its own DBHelper from the DBKey, and
 * most methods catch and log exceptions rather than rethrow.
 */
namespace Editor.BLL.EditorDB
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Error;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Pro.Common;
    using Editor.DalInterface.EditorDB;
    using Editor.Domain.Common.Report;

    using Editor.BLL.Factory;
    /// <summary>
    /// -BSeniorIosMulti
    /// </summary>
    public partial class BSeniorIosMulti
    {
        /// <summary>
        /// Static data-access object obtained once from the factory and shared by every method and
        /// thread; each command built below comes from it, always paired with the connection of a
        /// DBHelper created per call.
        /// </summary>
        private static readonly ISeniorIosMulti _idal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIosMulti;

        #region [ 业务逻辑 - Grid 组件 - BSeniorIosMulti.Async ]
        
        /// <summary>
		/// 获取数据集
		/// </summary>
		/// <param name="aUUIDs">批量</param>
        /// <param name="aRecordReportFilter">工具栏数据</param>
		/// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter,
                                                 SqlColumn[] aColumns)
        {
            // Created before the try block, so a logged failure still hands the caller a list
            // instead of null.
            List<object> ret = new List<object>();
            try
            {
                // A null or empty UUID list returns the empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return ret;
                }
                // Maps each UUID to its position in aUUIDs so the rows can be put back in request
                // order; with duplicate UUIDs the last position wins, e.g. [7, 9, 7] gives 7→2 and
                // 9→1.
                System.Collections.Concurrent.ConcurrentDictionary<long, int> dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();

                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorIosMulti> modelsegments = new List<MSeniorIosMulti>(); 
                // IsShowReport false selects the Union query (names and status only), true selects
                // the Full query limited to the filter's date range with metrics; a null
                // aRecordReportFilter throws here, is logged, and yields the empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Both helpers return null on their own logged failure, which the null check
                    // below treats the same as no rows.
                    modelsegments = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    modelsegments = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (modelsegments != null && modelsegments.Count > 0)
                {
                    // The database returns rows in its own order; sorting by the map restores the
                    // caller's order, e.g. aUUIDs [30, 10, 20] gives positions 30→0, 10→1, 20→2,
                    // so rows come out 30, 10, 20. A row whose UUID is not in the map throws
                    // KeyNotFoundException, which is caught below and leaves the result empty.
                    modelsegments.Sort((MSeniorIosMulti x, MSeniorIosMulti y) => { return dicpost[x.UUID] > dicpost[y.UUID] ? 1 : -1; });
                    // Copied one by one because the method returns List<object>, not the typed
                    // list.
                    foreach (MSeniorIosMulti item in modelsegments)
                    {
                        ret.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the caller receives whatever ret holds, with no sign of failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ret;
        }

		/// <summary>
		/// 获取数据集
		/// </summary>
		/// <param name="aKey">数据中心</param>
		/// <param name="aRecordReportFilter">工具栏</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter,
                                                          List<SqlWhere> aWheres,
                                                          List<SqlSort> aSorts,
                                                          
                                                          SqlColumn aIndexColumn)
        {
            try
            {
                // The command is only built here, never executed, and selects just aIndexColumn.
                // The Union-or-Full choice matches GridLoadData for the same filter, so the index
                // column comes from the same query form that later supplies the rows.
                DBHelper dbhelper = new DBHelper(aKey);
                DbCommand ret = null; 
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Groups are passed as null in both branches; only wheres and sorts shape the
                    // index query.
                    ret = _idal.GetSelectUnionCommand(dbhelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    ret = _idal.GetSelectFullCommand(dbhelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }

                // Not wrapped in using: the returned command belongs to the caller, who must
                // dispose it. Null is returned when building fails.
                return ret; 
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        } 

        #endregion 业务逻辑

        #region [ 业务逻辑 - BSeniorIosMulti.Async ]

        /// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aWheres">查询条件集</param>
        /// <param name="aSorts">排序条件集</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMulti> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,List<SqlGroup> aGroups,
                                                     params SqlColumn[] aColumns)
        {
            // Builds the plain select, reads it row by row, and turns each row into a new model; a
            // null reader gives an empty list, while any exception gives null, so callers can tell
            // failure from no rows.
            try
            {
                List<MSeniorIosMulti> ret = new List<MSeniorIosMulti>();
                DBHelper oDBHelper = new DBHelper(aKey);
                // The using blocks dispose the reader first and then the command, once all rows
                // are read.
                using (DbCommand aCommand = _idal.GetSelectCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader oReader = _idal.ExecuteReader(aCommand))
                    {
                        if (oReader != null)
                        {
                            while (oReader.Read())
                            {
                                MSeniorIosMulti model = new MSeniorIosMulti();
                                // Only the columns named in aColumns are copied onto the model
                                // here.
                                ReaderToModel(oReader, model, aColumns);
                                // Runs after the row's fields are assigned, so it works on the
                                // filled model.
                                model.SetViewValue();
                                ret.Add(model);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aUUIDs">aUUIDs列表</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMulti> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list with no query; null is reserved for a
                // logged failure.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMulti>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single UUID becomes an equality condition and two or more become one contains
                // condition on the UUID column, so the query always carries exactly one where
                // clause.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere whereUUID = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID), aUUIDs[0]);
                    wheres.Add(whereUUID);
                }
                else
                {
                    SqlWhere whereUUID = _idal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID),
                                                               aUUIDs);
                    wheres.Add(whereUUID);
                }
                // No sorts or groups are passed, so rows arrive in whatever order the database
                // returns.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据对象主键，获取对象
        /// </summary>
        /// <param name="aID">唯一ID</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorIosMulti GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 returns null without a query, the same result as "not found" or a
                // failure.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // Filters on the ID column, not on UUID as the list overloads do.
                SqlWhere aWhere = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.ID), aID);
                wheres.Add(aWhere);
                List<MSeniorIosMulti> ret = GetList(aKey, wheres, null, null, aColumns);
                if (ret != null && ret.Count > 0)
                {
                    // Only the first matching row is returned; any further matches are dropped.
                    return ret[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("MSeniorIosMulti.GetModelByID", ex);
                return null;
            }
        }

		/// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aWheres">查询条件集</param>
        /// <param name="aSorts">排序条件集</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMulti> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,List<SqlGroup> aGroups,
                                                     params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIosMulti> ret = new List<MSeniorIosMulti>();
                DBHelper oDBHelper = new DBHelper(aKey);
                // Same read loop as GetList but over the union command, which is expected to
                // expose the plan and group columns read below.
                using (DbCommand aCommand = _idal.GetSelectUnionCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader oReader = _idal.ExecuteReader(aCommand))
                    {
                        if (oReader != null)
                        {
                            while (oReader.Read())
                            {
                                MSeniorIosMulti model = new MSeniorIosMulti();
                                ReaderToModel(oReader, model, aColumns);
								// These six columns are read by name for every row regardless of
								// aColumns, so the union result must contain them. A DBNull value
								// leaves the model property at its default.
								object obj = null;
								obj = oReader[nameof(MSeniorIosMulti.PName)];
                                if (obj != DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }
								obj = oReader[nameof(MSeniorIosMulti.PPause)];
                                if (obj != DBNull.Value)
                                {
                                    // Converted through MyConvert.ToShort, widened to Int32 and
                                    // then cast to the enum, so a stored 1 becomes (EPause)1
                                    // whether the column arrives as short, int or another numeric
                                    // type.
                                    model.PPause = (EPause)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.GName)];
                                if (obj != DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
								obj = oReader[nameof(MSeniorIosMulti.GPause)];
                                if (obj != DBNull.Value)
                                {
                                    model.GPause = (EPause)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.PPlanOnlineStatus)];
                                if (obj != DBNull.Value)
                                {
                                    // Online status uses the same short-to-enum conversion as the
                                    // pause flags above.
                                    model.PPlanOnlineStatus = (EOnlineStatus)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.GGroupOnlineStatus)];
                                if (obj != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)(Int32)MyConvert.ToShort(obj);
                                }
								
                                model.SetViewValue();
                                ret.Add(model);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aUUIDs">集合</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMulti> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // Same UUID-to-condition step as GetList, delegating to the union query; GridLoadData
            // relies on this for its non-report path and reorders the result itself.
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMulti>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere whereUUID = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID), aUUIDs[0]);
                    wheres.Add(whereUUID);
                }
                else
                {
                    SqlWhere whereUUID = _idal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID),
                                                               aUUIDs);
                    wheres.Add(whereUUID);
                }
                // Sorts and groups are null here, so the union rows come back unordered.
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
		
        /// <summary>
        /// 获取数据集
        /// </summary>
		/// <param name="aRecordReportFilter">视窗</param>
		/// <param name="aColumns">Model模型</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)] 
       public static List<MSeniorIosMulti> GetListFull(DBKey aKey, List<SqlWhere> aWheres,GridReportFilter aRecordReportFilter, List<SqlSort> aSorts,List<SqlGroup> aGroups,
                                                      params SqlColumn[] aColumns)
        {

            try
            {
                // Failure returns null and an empty result returns an empty list, matching the
                // other list methods.
                List<MSeniorIosMulti> ret = new List<MSeniorIosMulti>();
                DBHelper oDBHelper = new DBHelper(aKey);
                // The filter's StartDate and EndDate go to the command builder next to the where
                // conditions; a null aRecordReportFilter throws here and the method returns null
                // after logging.
                using (DbCommand aCommand = _idal.GetSelectFullCommand(oDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader oReader = _idal.ExecuteReader(aCommand))
                    {
                        if (oReader != null)
                        {
                            while (oReader.Read())
                            {
                                MSeniorIosMulti model = new MSeniorIosMulti();
                                ReaderToModel(oReader, model, aColumns);
								// The same six plan and group columns as in GetListUnion are read
								// first, followed by the report metrics.
								object obj = null;
								obj = oReader[nameof(MSeniorIosMulti.PName)];
                                if (obj != DBNull.Value)
                                {
                                    model.PName = obj.ToString();
                                }
								obj = oReader[nameof(MSeniorIosMulti.PPause)];
                                if (obj != DBNull.Value)
                                {
                                    model.PPause = (EPause)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.GName)];
                                if (obj != DBNull.Value)
                                {
                                    model.GName = obj.ToString();
                                }
								obj = oReader[nameof(MSeniorIosMulti.GPause)];
                                if (obj != DBNull.Value)
                                {
                                    model.GPause = (EPause)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.PPlanOnlineStatus)];
                                if (obj != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.GGroupOnlineStatus)];
                                if (obj != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)(Int32)MyConvert.ToShort(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.RCtr)];
                                if (obj != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.RImpression)];
                                if (obj != DBNull.Value)
                                {
                                    // Impressions and clicks are unboxed straight to Int64, so the
                                    // column must arrive as a 64-bit integer; a boxed int or
                                    // decimal throws InvalidCastException, and the whole call then
                                    // returns null after logging.
                                    model.RImpression = (Int64)obj;
                                }
								obj = oReader[nameof(MSeniorIosMulti.RClick)];
                                if (obj != DBNull.Value)
                                {
                                    model.RClick = (Int64)obj;
                                }
								obj = oReader[nameof(MSeniorIosMulti.RCpc)];
                                if (obj != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(obj);
                                }
								obj = oReader[nameof(MSeniorIosMulti.RCost)];
                                if (obj != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(obj);
                                }

                                // Called after the metrics are set, so the model is complete when
                                // it runs.
                                model.SetViewValue();
                                ret.Add(model);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aUUIDs">aUUIDs集合</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorIosMulti> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty input returns an empty list before the filter is used at all, so a null
                // filter with no UUIDs does not fail.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosMulti>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere whereUUID = _idal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID), aUUIDs[0]);
                    wheres.Add(whereUUID);
                }
                else
                {
                    SqlWhere whereUUID = _idal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID),
                                                               aUUIDs);
                    wheres.Add(whereUUID);
                }
                // Delegates with null sorts and groups; the date range still comes from
                // aRecordReportFilter.
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aCallback">数据返回接口</param>
        /// <param name="aWheres">查询条件集</param>
        /// <param name="aSorts">排序条件集</param>
        /// <param name="aColumns">指定字段集</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,List<SqlGroup> aGroups,IDbDataReaderCallBack aCallback,
                                                     params SqlColumn[] aColumns)
        {
            // Streams the plain select to the callback instead of building models; nothing is
            // returned, so a logged failure looks to the caller the same as no rows.
            try
            {
                DBHelper oDBHelper = new DBHelper(aKey);
                using (DbCommand aCommand = _idal.GetSelectCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The command is disposed as soon as this overload returns, so the callback's
                    // work with the reader has to finish within this call.
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

		/// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aCallback">数据返回接口</param>
        /// <param name="aWheres">查询条件集</param>
        /// <param name="aSorts">排序条件集</param>
        /// <param name="aColumns">指定字段集</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,List<SqlGroup> aGroups,IDbDataReaderCallBack aCallback,
                                                     params SqlColumn[] aColumns)
        {
            try
            {
                // Union variant of the streaming read; it shares the same command lifetime and
                // silent failure as GetDataReader.
                DBHelper oDBHelper = new DBHelper(aKey);
                using (DbCommand aCommand = _idal.GetSelectUnionCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

		/// <summary>
        /// 获取泛型列表
        /// </summary>
        /// <param name="aCallback">数据返回接口</param>
        /// <param name="aWheres">查询条件集</param>
        /// <param name="aSorts">排序条件集</param>
        /// <param name="aColumns">指定字段集</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres,GridReportFilter aRecordReportFilter, List<SqlSort> aSorts,List<SqlGroup> aGroups,IDbDataReaderCallBack aCallback,
                                                     params SqlColumn[] aColumns)
        {
            try
            {
                // Full variant of the streaming read; the filter's date range bounds the query,
                // and a null filter is caught and logged.
                DBHelper oDBHelper = new DBHelper(aKey);
                using (DbCommand aCommand = _idal.GetSelectFullCommand(oDBHelper.Conn,aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(aCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


		/// <summary>
        /// 根据对象主键，获取对象
        /// </summary>
        /// <param name="aUUID">唯一ID</param>
        /// <param name="aColumns">指定字段集</param>
        /// <returns>泛型列表</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorIosMulti GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                // Only builds the DBHelper for aKey and hands its connection to the
                // connection-based overload; unlike GetModelByID there is no zero check on aUUID.
                DBHelper oDBHelper = new DBHelper(aKey);
                return GetByIndex(oDBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion 业务逻辑

        #region 新增


        /// <summary>
        /// 插入前缺省设置
        /// </summary>
        /// <param name="aSource">本对象</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorIosMulti aSource)
        {
            // A null aSource is ignored; otherwise defaults are applied by SetAddDefaultBase, and
            // any exception from it is logged, not rethrown.
            try
            {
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns) 
        {
            bool ret = false;  
            return ret;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorIosMulti aSource) 
        { 
        }

        #endregion

        #region 负责数据校验
        /// <summary>
        /// 验证对象是否成功
        /// </summary>
        /// <param name="aItem">当前对象</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosMulti aItem)
        {
            // Shorthand that validates the default column set with aValidAll set to true.
            return ToValid(aKey, aItem, null, true);
        }

        /// <summary>
        /// 验证对象是否成功
        /// </summary>
        /// <param name="aItem">当前对象</param>
        /// <param name="aColumns">属性</param>
        /// <param name="aValidAll">是否验证全部</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIosMulti aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // When the global IgnoreValidate setting equals 1, validation is skipped and an
                // empty result is returned for any item.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // Null items and items tagged for deletion are not validated, so they also yield
                // an empty list.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return ValidationResultList;
                }
                //当aItem中无aColumns中的属性时，默认加入
                if (aColumns == null || aColumns.Count == 0)
                {
                    // When no columns are named, this fixed set is used; it mixes nameof
                    // properties with MSeniorIosMulti.Fields constants for names that are not read
                    // as properties in this file.
                    aColumns = new List<string>() {
                   nameof(MSeniorIosMulti.PName)
                 ,nameof(MSeniorIosMulti.GName)
                 ,MSeniorIosMulti.Fields.IName
                 ,nameof(MSeniorIosMulti.RCtr)
                 ,nameof(MSeniorIosMulti.RClick)
                 ,nameof(MSeniorIosMulti.RImpression)
                 ,MSeniorIosMulti.Fields.RConversions
                 ,MSeniorIosMulti.Fields.RRefund
                 ,nameof(MSeniorIosMulti.RCost)
                 ,MSeniorIosMulti.Fields.RRefundroi7d
                 ,MSeniorIosMulti.Fields.RRefundroi3d
                 ,MSeniorIosMulti.Fields.RRefundroi3d14drn};
                }
                bool needBreak = false;

                System.Threading.Tasks.Parallel.ForEach(aColumns, (column) =>
                {
                    return;
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // An empty list means no validation results were recorded; exceptions during
            // validation are logged and also yield this list.
            return ValidationResultList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
        

        #endregion
    
    }
}
