/*
 * Reads rows of the goods table into MSeniorSupremeGoods models through the DAL and a DBHelper
 * built from a DBKey, and snapshots or reverts a model's editable values. GridLoadData is the grid
 * entry point: it picks the union query, which adds product and promotion group columns, or the
 * full query, which also takes the filter's dates and statistics columns, by IsShowReport, then
 * reorders the rows to match the caller's UUID order. GridSelectIndexCommand builds a DbCommand
 * for the same two branches without running it. Every public method logs exceptions instead of
 * throwing. The GetList, GetListUnion and GetListFull readers return null on failure and an empty
 * list when nothing matches.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///表名：JW_SeniorSupremeGoods
    ///描述：产品组指令表
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        #region 备份恢复

        /// <summary>
        /// 备份值
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorSupremeGoods aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Copies each of the 24 editable values onto its Bak counterpart so that a
                    // later RestoreBak can put them back; a null source is ignored. A value added
                    // to the model needs a line here and in RestoreBak, or it will not round-trip.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.PicTitle1Bak = aSource.PicTitle1;
                    aSource.PicTitle2Bak = aSource.PicTitle2;
                    aSource.PicTitle3Bak = aSource.PicTitle3;
                    aSource.ProTitle1Bak = aSource.ProTitle1;
                    aSource.ProPrice1Bak = aSource.ProPrice1;
                    aSource.ProUrl1Bak = aSource.ProUrl1;
                    aSource.ProTitle2Bak = aSource.ProTitle2;
                    aSource.ProPrice2Bak = aSource.ProPrice2;
                    aSource.ProUrl2Bak = aSource.ProUrl2;
                    aSource.CheckMoreBak = aSource.CheckMore;
                    aSource.PicImg1Bak = aSource.PicImg1;
                    aSource.PicImg2Bak = aSource.PicImg2;
                    aSource.PicImg3Bak = aSource.PicImg3;
                    aSource.PicImg4Bak = aSource.PicImg4;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, so the caller cannot tell whether the
                // snapshot finished, and assignments made before the exception keep their new Bak
                // values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 保存成功后还原备份值到值
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorSupremeGoods aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Mirror of UpdateBak: each current value is overwritten from its Bak field,
                    // so edits made since the last UpdateBak are discarded. If UpdateBak was never
                    // called on this instance, the values written are whatever the Bak fields hold
                    // at that moment.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.PicTitle1 = aSource.PicTitle1Bak;
                    aSource.PicTitle2 = aSource.PicTitle2Bak;
                    aSource.PicTitle3 = aSource.PicTitle3Bak;
                    aSource.ProTitle1 = aSource.ProTitle1Bak;
                    aSource.ProPrice1 = aSource.ProPrice1Bak;
                    aSource.ProUrl1 = aSource.ProUrl1Bak;
                    aSource.ProTitle2 = aSource.ProTitle2Bak;
                    aSource.ProPrice2 = aSource.ProPrice2Bak;
                    aSource.ProUrl2 = aSource.ProUrl2Bak;
                    aSource.CheckMore = aSource.CheckMoreBak;
                    aSource.PicImg1 = aSource.PicImg1Bak;
                    aSource.PicImg2 = aSource.PicImg2Bak;
                    aSource.PicImg3 = aSource.PicImg3Bak;
                    aSource.PicImg4 = aSource.PicImg4Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion 备份恢复

        #region 报表

        /// <summary>
        /// 请上级执行BPCDetailed.GridLoadData方法的前端列表调用方法,
        /// 页面的每一行给aUUIDs传入一条数据，aRecordReportFilter给空值，aRecordSortArray给空数组
        /// 根据实际情况，决定aRecordReportFilter传days的天数
        /// 读取列表数据
        /// </summary>
        /// <param name="aUUIDs">数据的ID列表</param>
        /// <param name="aRecordReportFilter">报表搜索参数</param>
        /// <param name="aColumns">要读取的列，0不处理</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // Created before the try, so the method returns this list and never null, even when
            // loading or sorting fails.
            List<object> list = new List<object>();
            try
            {
                // A null or empty ID list returns at once without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0) { return list; }
                // Maps each requested UUID to its position in aUUIDs. This map is the sort key
                // used below to put the rows back in the caller's order.
                ConcurrentDictionary<Int64, Int32> dicpost = new ConcurrentDictionary<Int64, Int32>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // A UUID listed twice keeps the index of its last occurrence. For example, [7,
                    // 9, 7] maps 7 to 2 and 9 to 1.
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorSupremeGoods> data = new List<MSeniorSupremeGoods>();
                // aRecordReportFilter is dereferenced here, so a null filter throws, is logged,
                // and yields the empty list. Outside report mode only the union query runs. In
                // report mode the full variant runs and receives the filter as well.
                if (!aRecordReportFilter.IsShowReport)
                {
                    data = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    data = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                // A null result, such as GetListUnion returns on error, leaves the returned list
                // empty.
                if (data != null && data.Count > 0)
                {
                    // The database returns rows in its own order, and sorting by the recorded
                    // positions restores the aUUIDs order. Example: aUUIDs [30, 10, 20] gives
                    // positions {30:0, 10:1, 20:2}, so rows read as 10, 20, 30 come out as 30, 10,
                    // 20.
                    data.Sort((a, b) =>
                    {
                       // A row whose UUID was not in aUUIDs has no entry, so the lookup throws.
                       // The catch then returns the still-empty list, because rows are copied only
                       // after the sort finishes.
                       return dicpost[a.UUID].CompareTo(dicpost[b.UUID]);
                    });
                    // Rows are copied one by one because a List<MSeniorSupremeGoods> cannot be
                    // returned where List<object> is expected.
                    foreach (MSeniorSupremeGoods item in data)
                    {
                        list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return list;
        }

        #endregion 报表

        #region 获取搜索构造完整SQL的参数

        /// <summary>
        /// //请上级执行BPCDetailed.GridLoadData方法的前端列表调用方法, 返回DbCommand，外部执行.ExecuteScalar可以获取行数
        /// 构造获取索引列ID的Command，用于搜索前端列表下标
        /// 根据实际情况，决定aRecordReportFilter传days的天数
        /// 读取列表数据
        /// </summary>
        /// <param name="aRecordReportFilter">报表搜索参数</param>
        /// <param name="aWheres">搜索参数</param>
        /// <param name="aSorts">排序参数</param>
        /// <param name="aIndexColumn">索引列，传 SeniorSupremeGoods.Name</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres
            , List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);

                DbCommand cmd = null;
                // This uses the same branch as GridLoadData, so the index command searches the
                // same row set that the grid displays. A null filter throws here, and the method
                // returns null.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // No grouping is applied. aIndexColumn goes in the position where the list
                    // readers pass their column array.
                    cmd = DAL.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // The dates go to the same DAL builder that GetListFull uses, so both commands
                    // are built from the same filter dates.
                    cmd = DAL.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                // The command is neither executed nor disposed here, so running and disposing it
                // is left to the caller.
                return cmd;
            }
            catch (Exception ex)
            {
                // On failure the caller gets null instead of a command and must check for it
                // before executing.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion 获取搜索构造完整SQL的参数

        #region 查 默认列和自定义列


        /// <summary>
        /// 读取列表数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres">搜索参数</param>
        /// <param name="aSorts">排序参数</param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns">要读取的列，0不处理</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSupremeGoods> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // This list is built inside the try. An exception therefore returns null, while a
                // query with no matching rows returns this empty list.
                List<MSeniorSupremeGoods> list = new List<MSeniorSupremeGoods>();
                DBHelper helper = new DBHelper(aKey);
                // aColumns goes both to the command builder and to ReaderToModel, so the selected
                // columns and the columns copied onto each model stay the same set.
                using (DbCommand cmd = DAL.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader rd = DAL.ExecuteReader(cmd))
                    {
                        // A null reader from DAL.ExecuteReader is treated as no rows.
                        if (rd != null)
                        {
                            while (rd.Read())
                            {
                                MSeniorSupremeGoods model = new MSeniorSupremeGoods();
                                ReaderToModel(rd, model, aColumns);
                                // SetViewValue runs on every row, only after ReaderToModel has
                                // filled the model.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any failure, even on a later row, discards the rows already read and returns
                // null.
                return null;
            }
        }

        /// <summary>
        /// 根据UUIDs动态获取数据列表
        /// </summary>
        /// <param name="aUUIDs">List of UUIDs</param>
        /// <param name="aColumns">要读取的列，0不处理</param>
        /// <returns>Query results as a List of MSeniorSupremeGoods</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSupremeGoods> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty ID list returns an empty list without building a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorSupremeGoods>();
                }

                List<SqlWhere> aWheres = new List<SqlWhere>();

                // If there is only one UUID, create a SqlWhere with equality comparison.
                if (aUUIDs.Count == 1)
                {
                    var where = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aUUIDs[0]);
                    aWheres.Add(where);
                }
                else
                {
                    // If there are multiple UUIDs, create a SqlWhere with 'IN' clause.
                    var where = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aUUIDs);
                    aWheres.Add(where);
                }

                // No sort or grouping is passed, so rows come back in database order and not in
                // aUUIDs order. Callers that need aUUIDs order must sort the rows themselves, as
                // GridLoadData does with GetListUnion results.
                return GetList(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// 读取单条数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorSupremeGoods GetModelByID(DBKey aKey, Int64 aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as no record and returns null without a query.
                if (aID == 0) { return null; }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                var where = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aID);
                aWheres.Add(where);
                // This reuses the general reader with a UUID equality filter. If several rows
                // matched, only the first in reader order is returned.
                var list = GetList(aKey, aWheres, null, null, aColumns);
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                // The log entry carries a fixed label and the exception; the value of aID itself
                // is not written.
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorSupremeGoods.GetModelByID,aID", ex);
                return null;
            }
        }

        /// <summary>
        /// 只查询产品组和推广组，不查记录
        /// 读取列表数据
        /// 首先uuids必须为产品组ID和推广组ID，表名写B.PName,B.GName
        /// </summary>
        /// <param name="aWheres">搜索参数</param>
        /// <param name="aSorts">排序参数</param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns">要读取的列，0不处理</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSupremeGoods> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorSupremeGoods> list = new List<MSeniorSupremeGoods>();
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand cmd = DAL.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader rd = DAL.ExecuteReader(cmd))
                    {
                        if (rd != null)
                        {
                            while (rd.Read())
                            {
                                MSeniorSupremeGoods model = new MSeniorSupremeGoods();
                                ReaderToModel(rd, model, aColumns);
                                object o = null;
                                // These six group columns are read by name whatever aColumns
                                // holds, so the union command's result set must always contain
                                // them.
                                o = rd[nameof(MSeniorSupremeGoods.PName)];
                                // A DBNull value leaves the model's existing value in place. Names
                                // are taken through ToString.
                                if (o != DBNull.Value) { model.PName = o.ToString(); }

                                o = rd[nameof(MSeniorSupremeGoods.PPause)];
                                // Pause and online-status codes are converted to short with
                                // MyConvert and then cast to their enums. A code with no matching
                                // enum member is kept as its raw number.
                                if (o != DBNull.Value) { model.PPause = (EPause)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.GName)];
                                if (o != DBNull.Value) { model.GName = o.ToString(); }

                                o = rd[nameof(MSeniorSupremeGoods.GPause)];
                                if (o != DBNull.Value) { model.GPause = (EPause)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.PPlanOnlineStatus)];
                                if (o != DBNull.Value) { model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.GGroupOnlineStatus)];
                                if (o != DBNull.Value) { model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o); }

                                // SetViewValue runs only after both the base columns and the group
                                // columns are set.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure on any row discards the rows already read and returns null.
                return null;
            }
        }

        /// <summary>
        /// 根据UUIDs动态获取数据列表
        /// 只查询产品组和推广组，不查记录
        /// 首先uuids必须为产品组ID和推广组ID
        /// </summary>
        /// <param name="aUUIDs">List of UUIDs</param>
        /// <param name="aColumns">要读取的列，0不处理</param>
        /// <returns>Query results as a List of MSeniorSupremeGoods</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSupremeGoods> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty ID list returns an empty list without a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorSupremeGoods>();
                }

                List<SqlWhere> aWheres = new List<SqlWhere>();

                // If there is only one UUID, create a SqlWhere with equality comparison.
                if (aUUIDs.Count == 1)
                {
                    var where = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aUUIDs[0]);
                    aWheres.Add(where);
                }
                else
                {
                    // If there are multiple UUIDs, create a SqlWhere with 'IN' clause.
                    var where = DAL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.UUID), aUUIDs);
                    aWheres.Add(where);
                }

                // No sort is passed, so rows come back in database order, and GridLoadData
                // re-sorts them to match aUUIDs.
                return GetListUnion(aKey, aWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion 查 默认列和自定义列

        #region 查 JW_Records LEFT JOIN JW_SeniorSupremeGoods

        /// <summary>
        /// 联合查询记录表和记录组表
        /// 读取列表数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres">搜索参数</param>
        /// <param name="aRecordReportFilter">报表搜索参数</param>
        /// <param name="aSorts">排序参数</param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns">要读取的列，0不处理</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorSupremeGoods> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter
            , List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorSupremeGoods> list = new List<MSeniorSupremeGoods>();
                DBHelper helper = new DBHelper(aKey);
                // The dates come from aRecordReportFilter, so a null filter throws before any
                // query runs, and the method returns null.
                using (DbCommand cmd = DAL.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader rd = DAL.ExecuteReader(cmd))
                    {
                        if (rd != null)
                        {
                            while (rd.Read())
                            {
                                MSeniorSupremeGoods model = new MSeniorSupremeGoods();
                                // Besides the six group columns that GetListUnion also reads, this
                                // reader takes five statistics columns by name. The full command's
                                // result set must contain all eleven of them.
                                ReaderToModel(rd, model, aColumns);
                                object o = null;
                                o = rd[nameof(MSeniorSupremeGoods.PName)];
                                if (o != DBNull.Value) { model.PName = o.ToString(); }

                                o = rd[nameof(MSeniorSupremeGoods.PPause)];
                                if (o != DBNull.Value) { model.PPause = (EPause)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.GName)];
                                if (o != DBNull.Value) { model.GName = o.ToString(); }

                                o = rd[nameof(MSeniorSupremeGoods.GPause)];
                                if (o != DBNull.Value) { model.GPause = (EPause)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.PPlanOnlineStatus)];
                                if (o != DBNull.Value) { model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.GGroupOnlineStatus)];
                                if (o != DBNull.Value) { model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o); }

                                o = rd[nameof(MSeniorSupremeGoods.RCtr)];
                                if (o != DBNull.Value) { model.RCtr = MyConvert.ToDouble(o); }

                                o = rd[nameof(MSeniorSupremeGoods.RImpression)];
                                // RImpression and RClick are unboxed directly to Int64, so the
                                // provider must return these columns as 64-bit integers. Any other
                                // type raises InvalidCastException, which is logged and makes the
                                // whole result null.
                                if (o != DBNull.Value) { model.RImpression = (Int64)o; }

                                o = rd[nameof(MSeniorSupremeGoods.RClick)];
                                if (o != DBNull.Value) { model.RClick = (Int64)o; }

                                o = rd[nameof(MSeniorSupremeGoods.RCpc)];
                                if (o != DBNull.Value) { model.RCpc = MyConvert.ToDouble(o); }

                                o = rd[nameof(MSeniorSupremeGoods.RCost)];
                                if (o != DBNull.Value) { model.RCost = MyConvert.ToDouble(o); }

                                // SetViewValue runs only after the base, group and statistics
                                // values are all on the model.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure on any row discards the rows already read and returns null.
                return null;
            }
        }

        #endregion 查 JW_Records LEFT JOIN JW_SeniorSupremeGoods
    }
}
