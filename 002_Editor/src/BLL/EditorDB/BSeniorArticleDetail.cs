/*
 * Loads article detail records for an editor grid in one of three read modes: a plain select, a
 * "Union" select that also yields partition and ad group names, pause switches and online states,
 * and a "Full" select that adds report metrics for a date range. Each mode builds its command
 * through the shared iObject, opens a reader, maps each row into a new model and calls
 * SetViewValue before adding it. GridSelectIndexCommand and GridLoadData form a pair: the first
 * builds the query that yields an ordered set of UUIDs, and the second loads the records for those
 * UUIDs and puts them back into that order. The GridReportFilter's IsShowReport flag picks the
 * Union or the Full path in both methods. The class also holds add defaults, duplicate and save
 * validation hooks, and methods that pass a reader to a callback instead of building models.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 商业新闻明细(BSeniorArticleDetail) - 编辑器,V7版
    /// </summary>
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// Data access object shared by every static method here; it builds select commands and
        /// where conditions and executes readers, so it holds no per-call state.
        /// </summary>
        private static ISeniorArticleDetail iObject = Editor.BLL.Factory.DalFactory.EditorDB.SeniorArticleDetail;

        #region 页面展示
        /// <summary>
        /// 获取表格多条记录
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aUUIDs">uuids</param>
        /// <param name="aRecordReportFilter">报表筛选器</param>
        /// <param name="aColumns">检索列</param>
        /// <returns>Model列表</returns>
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Created before the try so that the catch path can also return it; a caller always
            // gets a list, never null.
            List<object> reList = new List<object>();
            try
            {
                #region 索引
                // With no UUIDs no query is made, so an empty input gives an empty list at no
                // database cost.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return reList;
                }
                // Maps each UUID to its position in aUUIDs so the rows, which come back in
                // database order, can be sorted back into the caller's order.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // With duplicate UUIDs the later index overwrites the earlier one, so only the
                    // last position of a repeated id is kept.
                    dicpost[aUUIDs[i]] = i;
                }
                #endregion

                #region 指定查询
                List<MSeniorArticleDetail> reSourceList = new List<MSeniorArticleDetail>();
                // The same flag that GridSelectIndexCommand uses picks the source here, so the
                // loaded records come from the same query kind as the index that produced aUUIDs.
                if (!aRecordReportFilter.IsShowReport)
                {
                    reSourceList = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    reSourceList = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                #endregion

                #region 排序展示
                // Both loaders return null when they fail, so the null check covers that case and
                // leaves reList empty.
                if (reSourceList != null && reSourceList.Count > 0)
                {
                    // Example: aUUIDs [30, 10, 20] gives the positions {30:0, 10:1, 20:2}, so rows
                    // read as 10, 20, 30 are sorted to 30, 10, 20. A row whose UUID is not in the
                    // map throws here, which sends control to the catch before anything is added.
                    reSourceList.Sort((x, y) => dicpost[x.UUID].CompareTo(dicpost[y.UUID]));
                    foreach (MSeniorArticleDetail item in reSourceList)
                    {
                        reList.Add(item);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown; the caller gets whatever reList holds,
                // which is empty unless the failure came during the copy loop.
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
            return reList;
        }
        #endregion

        #region 底层API
        /// <summary>
        /// 获取索引SQL
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aRecordReportFilter">报表筛选器</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aIndexColumn">检索的索引</param>
        /// <returns>连接</returns>
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                #region 准备
                // The helper resolves the key into a connection that the command is bound to; the
                // command is returned undisposed, so the caller owns it and its lifetime.
                DBHelper reHelper = new DBHelper(aKey);
                DbCommand reDbCommand = null;
                #endregion

                #region 查询
                // Without a report the Union command is built; with a report the Full command is
                // built for the filter's StartDate to EndDate range. Grouping is null in both
                // branches and only aIndexColumn is selected.
                if (!aRecordReportFilter.IsShowReport)
                {
                    reDbCommand = iObject.GetSelectUnionCommand(reHelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // The date range comes only from the filter here, so a filter without dates is
                    // passed on as it stands.
                    reDbCommand = iObject.GetSelectFullCommand(reHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                #endregion

                return reDbCommand;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // A null return means building the command failed; callers must check before
                // executing it.
                return null;
            }
        }
        /// <summary>
        /// 依据检索条件，返回Model List (Select)
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">组别</param>
        /// <param name="aColumns">检索列名</param>
        /// <returns>商业新闻明细(BSeniorArticleDetail)列表</returns>
        public static List<MSeniorArticleDetail> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                // An empty list, not null, means the query ran and matched no rows; null is kept
                // for a failed call.
                List<MSeniorArticleDetail> reList = new List<MSeniorArticleDetail>();
                #endregion

                #region  查询SQL
                DBHelper reHelper = new DBHelper(aKey);
                // The command and its reader are both disposed by the using blocks as soon as the
                // rows are read.
                using (DbCommand reDbCommand = iObject.GetSelectCommand(reHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var reDbDataReader = iObject.ExecuteReader(reDbCommand))
                    {
                        // A null reader is treated as no rows, so the method then returns the
                        // empty list.
                        if (reDbDataReader != null)
                        {
                            while (reDbDataReader.Read())
                            {
                                MSeniorArticleDetail reObj = new MSeniorArticleDetail();
                                // Only the requested columns are copied, so properties outside
                                // aColumns keep their default values.
                                ReaderToModel(reDbDataReader, reObj, aColumns);
                                // Called after all fields are filled, because the view values are
                                // derived from the mapped data.
                                reObj.SetViewValue();
                                reList.Add(reObj);
                            }
                        }
                    }
                }
                #endregion

                return reList;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Any exception in building, executing or mapping yields null rather than a
                // partial list.
                return null;
            }
        }
        /// <summary>
        /// 依据检索条件集合，返回Model List (Select)
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aUUIDs">id集合</param>
        /// <param name="aColumns">检索列名</param>
        /// <returns>商业新闻明细(BSeniorArticleDetail)列表</returns>
        public static List<MSeniorArticleDetail> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                // A null or empty id list returns an empty list without a query, unlike a failure,
                // which returns null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorArticleDetail>();
                }
                List<SqlWhere> reWheres = new List<SqlWhere>();
                #endregion

                #region 条件
                // One id uses an equality condition on UUID and two or more use a containment
                // condition on the whole list; both are joined with And.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere reWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    reWheres.Add(reWhere);
                }
                else
                {
                    SqlWhere reWhere = iObject.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    reWheres.Add(reWhere);
                }
                #endregion

                // No sort or grouping is applied, so rows come back in database order;
                // GridLoadData reorders them afterwards.
                return GetList(aKey, reWheres, null, null, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        /// <summary>
        /// 依据编号，返回单个Model
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aID">ID</param>
        /// <param name="aColumns">检索列名</param>
        /// <remarks>
        /// 用到了GetList； 不存在则返回null；
        /// </remarks>
        /// <returns>商业新闻明细(BSeniorArticleDetail)</returns>
        public static MSeniorArticleDetail GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                // Zero is treated as "no record" and returns null without touching the database.
                if (aID == 0) { return null; }
                List<SqlWhere> reWheres = new List<SqlWhere>();
                #endregion

                #region 条件
                // The UUID equality condition is the only filter, so at most the first matching
                // row is used.
                SqlWhere reWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, "UUID", aID);
                reWheres.Add(reWhere);
                #endregion

                #region  查找Model
                List<MSeniorArticleDetail> reList = GetList(aKey, reWheres, null, null, aColumns);
                // Both a failed query (null) and no match (empty) end in the null return below.
                if (reList != null && reList.Count > 0)
                {
                    return reList[0];
                }
                #endregion

                return null;
            }
            catch (Exception e)
            {
                // The method name is passed with the exception to the logger so this failure can
                // be told apart from the other methods' errors.
                App.Logging.LogContext.GetLogger().Print.Error("GetModelByID", e);
                return null;
            }
        }

        /// <summary>
        /// 依据检索条件，返回Model List (查询特殊表)
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">组别</param>
        /// <param name="aColumns">检索列名</param>
        /// <returns>商业新闻明细(BSeniorArticleDetail)列表</returns>
        public static List<MSeniorArticleDetail> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                List<MSeniorArticleDetail> reList = new List<MSeniorArticleDetail>();
                #endregion

                #region  查询SQL
                DBHelper reHelper = new DBHelper(aKey);
                // The Union command supplies extra columns that are mapped by name below, in
                // addition to the requested ones.
                using (DbCommand reDbCommand = iObject.GetSelectUnionCommand(reHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var reDbDataReader = iObject.ExecuteReader(reDbCommand))
                    {
                        if (reDbDataReader != null)
                        {
                            while (reDbDataReader.Read())
                            {
                                MSeniorArticleDetail reObj = new MSeniorArticleDetail();
                                ReaderToModel(reDbDataReader, reObj, aColumns);


                                #region 特殊映射字段

                                // The six extra fields are read by name whatever aColumns asked
                                // for, so the reader must expose them; an exception here ends in
                                // the catch, which returns null rather than a partial list.
                                object reValue = null;

                                #region 分区名称
                                // A DBNull value leaves the model property at its default instead
                                // of setting it to a string.
                                reValue = reDbDataReader["PName"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.PName = reValue.ToString();
                                }
                                #endregion

                                #region 分区开关
                                reValue = reDbDataReader["PPause"];
                                if (reValue != DBNull.Value)
                                {
                                    // The value is converted to short, widened to int and cast to
                                    // the enum; a value with no enum member still casts without
                                    // error.
                                    reObj.PPause = (Domain.CommEnum.EPause)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion

                                #region 广告组名称
                                reValue = reDbDataReader["GName"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.GName = reValue.ToString();
                                }
                                #endregion
                                #region 广告组开关
                                reValue = reDbDataReader["GPause"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.GPause = (Domain.CommEnum.EPause)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion

                                #region 分区状态
                                // Online states follow the same short-to-enum path as the pause
                                // switches above, with DBNull again leaving the default.
                                reValue = reDbDataReader["PPlanOnlineStatus"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion

                                #region 广告组状态
                                reValue = reDbDataReader["GGroupOnlineStatus"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion


                                #endregion
                                // View values are set only after the extra fields are filled, so
                                // they can depend on the partition and ad group data.
                                reObj.SetViewValue();
                                reList.Add(reObj);
                            }
                        }
                    }
                }
                #endregion

                return reList;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Returns null on failure, which GridLoadData checks before sorting.
                return null;
            }
        }
        /// <summary>
        /// 依据检索条件集合，返回Model List (查询特殊表)
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aUUIDs">id集合</param>
        /// <param name="aColumns">检索列名</param>
        /// <returns>商业新闻明细(BSeniorArticleDetail)列表</returns>
        public static List<MSeniorArticleDetail> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                // Same id rules as the plain GetList: empty input gives an empty list with no
                // query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorArticleDetail>();
                }
                List<SqlWhere> reWheres = new List<SqlWhere>();
                #endregion

                #region 条件
                // One id builds an equality condition on UUID; two or more build a containment
                // condition over all of them.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere reWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    reWheres.Add(reWhere);
                }
                else
                {
                    SqlWhere reWhere = iObject.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    reWheres.Add(reWhere);
                }
                #endregion

                // Delegates with no sort or grouping, leaving the order to the caller.
                return GetListUnion(aKey, reWheres, null, null, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Reads the Full query for the filter's date range and maps the requested columns, the
        /// same six partition and ad group fields as the Union path and five report metrics; it
        /// returns an empty list when nothing matches and null on failure.
        /// </summary>
        public static List<MSeniorArticleDetail> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                List<MSeniorArticleDetail> reList = new List<MSeniorArticleDetail>();
                #endregion

                #region  查询SQL
                DBHelper reHelper = new DBHelper(aKey);
                // StartDate and EndDate are read from the filter here, so a null filter throws and
                // the catch returns null.
                using (DbCommand reDbCommand = iObject.GetSelectFullCommand(reHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var reDbDataReader = iObject.ExecuteReader(reDbCommand))
                    {
                        if (reDbDataReader != null)
                        {
                            while (reDbDataReader.Read())
                            {
                                MSeniorArticleDetail reObj = new MSeniorArticleDetail();
                                ReaderToModel(reDbDataReader, reObj, aColumns);

                                #region 特殊映射字段
                                // The extra fields repeat the Union mapping exactly; a change to
                                // one of them must be made in both methods to keep the two paths
                                // in step.
                                object reValue = null;

                                #region 分区名称

                                reValue = reDbDataReader["PName"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.PName = reValue.ToString();
                                }
                                #endregion

                                #region 分区开关

                                reValue = reDbDataReader["PPause"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.PPause = (Domain.CommEnum.EPause)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion


                                #region 广告组名称

                                reValue = reDbDataReader["GName"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.GName = reValue.ToString();
                                }
                                #endregion
                                #region 广告组开关

                                reValue = reDbDataReader["GPause"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.GPause = (Domain.CommEnum.EPause)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion

                                #region 分区状态
                                reValue = reDbDataReader["PPlanOnlineStatus"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion

                                #region 广告组状态
                                reValue = reDbDataReader["GGroupOnlineStatus"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)(int)MyConvert.ToShort(reValue);
                                }
                                #endregion

                                #region 报表数据
                                reValue = reDbDataReader["RCtr"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.RCtr = MyConvert.ToDouble(reValue);
                                }

                                reValue = reDbDataReader["RImpression"];
                                if (reValue != DBNull.Value)
                                {
                                    // Impressions and clicks are unboxed directly, which succeeds
                                    // only when the provider returns a boxed Int64; any other
                                    // numeric type throws and lands in the catch.
                                    reObj.RImpression = (long)reValue;
                                }

                                reValue = reDbDataReader["RClick"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.RClick = (long)reValue;
                                }

                                reValue = reDbDataReader["RCpc"];
                                if (reValue != DBNull.Value)
                                {
                                    // DBNull leaves each metric at its default, so a row without
                                    // report data shows default values rather than failing.
                                    reObj.RCpc = MyConvert.ToDouble(reValue);
                                }

                                reValue = reDbDataReader["RCost"];
                                if (reValue != DBNull.Value)
                                {
                                    reObj.RCost = MyConvert.ToDouble(reValue);
                                }
                                #endregion


                                #endregion
                                reObj.SetViewValue();
                                reList.Add(reObj);
                            }
                        }
                    }
                }
                #endregion

                // Rows keep database order; GridLoadData sorts them into the requested UUID order
                // afterwards.
                return reList;
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                // Null marks a failed read, which callers tell apart from an empty result.
                return null;
            }
        }

        /// <summary>
        /// Turns a UUID list into one And condition, equality for one id and containment for two or
        /// more, then delegates to the condition-based Full loader with the same date filter.
        /// </summary>
        public static List<MSeniorArticleDetail> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                #region 变量
                // No ids means no query and an empty list, so the filter is not read on this path.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorArticleDetail>();
                }
                List<SqlWhere> reWheres = new List<SqlWhere>();
                #endregion

                #region 条件
                if (aUUIDs.Count == 1)
                {
                    SqlWhere reWhere = iObject.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    reWheres.Add(reWhere);
                }
                else
                {
                    SqlWhere reWhere = iObject.GetWhereContain(ESqlConnectionSign.And, "UUID", aUUIDs);
                    reWheres.Add(reWhere);
                }
                #endregion

                // Sort and grouping are null, so only the UUID condition and the filter's date
                // range shape the query.
                return GetListFull(aKey, reWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        /// <summary>
        /// 依据检索条件集合，返回数据Reader
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">组别</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">检索列名</param>
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                #region  查询SQL
                DBHelper reHelper = new DBHelper(aKey);
                // The plain select is built and the reader is passed to the callback instead of
                // mapping models here.
                using (DbCommand reDbCommand = iObject.GetSelectCommand(reHelper.Conn, aWheres, aSorts, aGroups as List<SqlGroup>, aColumns))
                {
                    // The command is disposed when this call returns, so the callback must finish
                    // with the reader during the call.
                    GetDataReader(reDbCommand, aCallback);
                }
                #endregion
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 依据检索条件集合，返回数据Reader (指定查询)
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">组别</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">检索列名</param>
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                #region  查询SQL
                DBHelper reHelper = new DBHelper(aKey);
                // Union variant of the callback read: the reader also carries the partition and ad
                // group columns, which the callback must map itself.
                using (DbCommand reDbCommand = iObject.GetSelectUnionCommand(reHelper.Conn, aWheres, aSorts, aGroups as List<SqlGroup>, aColumns))
                {
                    GetDataReader(reDbCommand, aCallback);
                }
                #endregion
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// 依据检索条件集合，返回数据Reader (指定查询)
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aWheres">条件列表</param>
        /// <param name="aRecordReportFilter">报表筛选器</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">组别</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">检索列名</param>
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                #region  查询SQL
                DBHelper reHelper = new DBHelper(aKey);
                // Full variant: the filter's date range is applied and the reader includes the
                // report metric columns.
                using (DbCommand reDbCommand = iObject.GetSelectFullCommand(reHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups as List<SqlGroup>, aColumns))
                {
                    GetDataReader(reDbCommand, aCallback);
                }
                #endregion
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 获取基本索引
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aUUID">索引值</param>
        /// <param name="aColumns">检索列名</param>
        /// <returns>结果</returns>
        public static MSeniorArticleDetail GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper iHelper = new DBHelper(aKey);
                // Resolves the key into a connection and delegates to the connection-based
                // overload; any failure is logged and yields null.
                return GetByIndex(iHelper.Conn, aUUID, aColumns);
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }
        #endregion

        #region 基础方法
        /// <summary>
        /// 保存新增时，字段的默认值
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aSource">模型数据</param>
        public static void SetAddDefault(DBKey aKey, MSeniorArticleDetail aSource)
        {
            try
            {
                // A null model is skipped without error, so no defaults are set and nothing is
                // thrown.
                if (aSource != null)
                {
                    // The base defaults are applied to the model in place; nothing is returned.
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }
        }
        #endregion

        #region 唯一性验证
        /// <summary>
        /// 是否需要提前验证重复字段
        /// </summary>
        /// <param name="aColumns">验证字段列表</param>
        /// <returns>结果</returns>
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Returns false for any column list, so callers that check it do not run an early
            // duplicate check for this entity.
            return false;
        }
        /// <summary>
        /// 更新特殊验证字段的值
        /// </summary>
        /// <param name="aSource">模型数据</param>
        /// <remarks>
        /// 用于数据库层面因为字段重复无法验证的问题。
        /// 注意：验证时有可能数据并没有，需要通过数据库进行验证填充。
        ///       BValidDB.DecideRepeatForWeight
        /// </remarks>
        public static void UpdateRepeat(MSeniorArticleDetail aSource) { }
        #endregion

        #region 保存验证
        /// <summary>
        /// 保存验证
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aItem">验证对象</param>
        /// <returns>验证结果</returns>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorArticleDetail aItem)
        {
            // Validates the default column set with aValidAll set to true.
            return ToValid(aKey, aItem, null, true);
        }
        /// <summary>
        /// 保存验证
        /// </summary>
        /// <param name="aKey">连接</param>
        /// <param name="aItem">验证对象</param>
        /// <param name="aColumns">验证属性</param>
        /// <param name="aValidAll">是否全部验证，第一个错就跳出</param>
        /// <returns>验证结果</returns>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorArticleDetail aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidResultList = new List<ValidResult>();

            try
            {
                #region 快速验证
                // When validation is turned off in configuration, an empty result is returned,
                // which callers read as valid.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidResultList;
                }
                // Null items and items tagged for delete pass without any checks, since a deleted
                // record needs no field validation.
                if (aItem == null || aItem.Tag == Domain.CommEnum.ETagType.Delete)
                {
                    return ValidResultList;
                }
                // An empty or null column list is replaced by the default set. Names such as
                // UserAdd and InputDateView have no case in the switch below and pass through with
                // no action.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>()
                        {
                            #region SeniorArticleDetail
                            "UserAdd", "UserUpdate", "ContentTemplate",
                            "InputDate", "OutputDate",
                            "InputDateView", "OutputDateView",
                            "Remark1", "Remark2", "Remark3",
                            #endregion

                        };
                }
                #endregion

                #region 逐项验证
                bool needBreak = false;
                // Columns are handled in parallel, so the order in which columns are checked is
                // not fixed and must not be relied on.
                Parallel.ForEach(aColumns, aItem2 =>
                {
                    // Handling of a column is skipped only when aValidAll is true and needBreak
                    // has been set.
                    if (!(aValidAll && needBreak == true))
                    {
                        // Each listed case leaves the switch without adding a ValidResult, and
                        // names with no case do the same.
                        switch (aItem2)
                        {
                            #region SeniorArticleDetail

                            #region ContentTemplate
                            case "ContentTemplate":
                                break;
                            #endregion

                            #region InputDate
                            case "InputDate":
                                break;
                            #endregion

                            #region OutputDate
                            case "OutputDate":
                                break;
                            #endregion

                            #region Remark1
                            case "Remark1":
                                break;
                            #endregion

                            #region Remark2
                            case "Remark2":
                                break;
                            #endregion

                            #region Remark3
                            case "Remark3":
                                break;
                                #endregion

                                #endregion
                        }
                    }
                });
                #endregion
            }
            catch (Exception e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(e);
            }

            // An empty list means no errors were found; exceptions are logged and also end here
            // with the list as built so far.
            return ValidResultList;
        }

        /// <summary>
        /// 重复性验证
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aParentUuids">上级ID集合</param>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }
        #endregion
    }
}
