/*
 * Reads, checks and converts rows of the Links table. The reader methods build a select command
 * through the shared linkDal on the connection supplied by a DBHelper created from a DBKey, then
 * pass it to the command-based GetDataReader, which feeds the caller's callback; the lookup
 * methods return a single MLinks or null. Per-item checks go through LinksValidate, and per-parent
 * conflict checks run with Parallel.ForEach; both stop early when EditorConfig.IgnoreValidate is
 * 1. UpdateDefaultTag splits its indexes into blocks and resets default tags in parallel, and
 * ConvertToDBModel flattens up to ten link items into the numbered Dece, Text and Url fields of
 * one model. Most methods catch exceptions, log them and return null, an empty result or nothing
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Table:Links数据逻辑
    /// </summary>
    public partial class BLinks
    {
        #region 数据操作
        /// <summary>
        /// 获得分页记录数据集
        /// 辅助方法-30.18.01
        /// </summary>
        /// <param name="aKey">数据库链接对象</param>
        /// <param name="aWheres">查询条件规则集合</param>
        /// <param name="aSorts">排序规则集合</param>
        /// <param name="aColumns">要查询的列规则集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Any failure while creating the helper, building the command or reading is logged and
            // swallowed, so the caller gets no exception and can only judge the outcome from what
            // its callback received.
            try
            {
                // The helper is built from the DBKey, and its Conn is the connection the select
                // command is bound to.
                DBHelper aHelper = new DBHelper(aKey);
                // The command is built from the where, sort and group rules and the requested
                // columns, and the using block disposes it once the reader overload returns.
                using (DbCommand cmd = linkDal.GetSelectCommand(aHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // Execution and row delivery go to the overload that takes a ready command, so
                    // all three reader variants share one read path and differ only in how their
                    // command is built.
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获得分页记录数据集
        /// 辅助方法-30.18.01
        /// </summary>
        /// <param name="aKey">数据库链接对象</param>
        /// <param name="aWheres">查询条件规则集合</param>
        /// <param name="aSorts">排序规则集合</param>
        /// <param name="aColumns">要查询的列规则集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)

        {
            try
            {
                DBHelper aHelper = new DBHelper(aKey);
                // Same flow as GetDataReader, except that the statement comes from
                // GetSelectUnionCommand, so only the shape of the SQL differs.
                using (DbCommand cmd = linkDal.GetSelectUnionCommand(aHelper.Conn, aWheres, aSorts, aGroups, aColumns))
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
        /// 获得分页记录数据集
        /// 辅助方法-30.18.01
        /// </summary>
        /// <param name="aKey">数据库链接对象</param>
        /// <param name="aWheres">查询条件规则集合</param>
        /// <param name="aRecordReportFilter">GridReport获取当前月份参数</param>
        /// <param name="aSorts">排序规则集合</param>
        /// <param name="aColumns">要查询的列规则集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)

        {
            try
            {
                DBHelper aHelper = new DBHelper(aKey);
                // The filter's start date, end date and device type are passed ahead of the usual
                // rules; a null filter throws here and ends in the catch below before the callback
                // is ever used.
                using (DbCommand cmd = linkDal.GetSelectFullCommand(aHelper.Conn,aRecordReportFilter.StartDate,aRecordReportFilter.EndDate,aRecordReportFilter.DeviceType, aWheres,aSorts, aGroups, aColumns))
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
        /// 获取详情信息
        /// 辅助方法-37.23.02
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MLinks GetByIndex(DBKey aKey, Int64 aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper aHelper = new DBHelper(aKey);
                // The lookup is done by the overload that takes a connection; any exception
                // reaching this method becomes a logged null, so a null result means either no
                // matching row or a failure.
                return GetByIndex(aHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据唯一键获取详情信息
        /// 辅助方法-37.23.02
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aPlanUuid"></param>
        /// <param name="aGroupUuid"></param>
        /// <param name="aRepeat"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MLinks GetByRepeat(DBKey aKey, Int64 aPlanUuid, Int64 aGroupUuid, Int64 aRepeat, params string[] aColumns)
        {
            try
            {
                DBHelper aHelper = new DBHelper(aKey);

                // The inner handler covers query building and reading, while the outer one catches
                // failures from creating the DBHelper; both log the exception and return null.
                try
                {
                    //组装where条件
                    var whs = new List<SqlWhere>();
                    // All three conditions are joined with And, so a row must match the repeat
                    // value, the plan UUID and the group UUID at once; for example, plan 5, group
                    // 7 and repeat 2 match only rows holding exactly those three values.
                    var whRepeat = linkDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.Repeat, aRepeat);
                    whs.Add(whRepeat);
                    var whPlan = linkDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.PlanUUID, aPlanUuid);
                    whs.Add(whPlan);
                    var whGroup = linkDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLinks.GroupUUID, aGroupUuid);
                    whs.Add(whGroup);
                    //组装返回列
                    var cols = new List<SqlColumn>();
                    // Each requested column name is wrapped as a SqlColumn bound to the Links
                    // table name.
                    foreach (string item in aColumns)
                    {
                        cols.Add(new SqlColumn() { ColumnName = item, TableName = JW_Links.TableName });
                    }
                    //走自己的连接查询
                    var items = new List<MLinks>();
                    // No sort or group rules are passed, so which matching row comes first is left
                    // to the database.
                    using (DbCommand cmd = linkDal.GetSelectCommand(aHelper.Conn, whs, null, null, cols.ToArray()))
                    {
                        using (System.Data.Common.DbDataReader reader = linkDal.ExecuteReader(cmd))
                        {
                            // A null reader from ExecuteReader is handled like an empty result and
                            // leads to a null return.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    MLinks model = new MLinks();
                                    // Mapping uses the same column list that built the select, so
                                    // only those fields are filled and the rest keep their
                                    // defaults.
                                    ReaderToModel(reader, model, cols.ToArray());
                                    items.Add(model);
                                    // The loop stops after the first row, so at most one model is
                                    // built even when several rows match the three keys.
                                    break;
                                }
                            }
                        }
                    }
                    // Null is returned when no row matched.
                    if (items.Count > 0)
                    {
                        return items[0];
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 插入完整字段的数据，主键由外部手动维护
        /// 辅助方法-37.23.10
        /// </summary>
        /// <param name="aKey">数据链接</param>
        /// <param name="aSource">数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MLinks aSource)
        {
            try
            {
                // A null source is skipped without any logging; otherwise the insert is left to
                // SetAddDefaultBase, and any exception it raises is logged and not rethrown.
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

        /// <summary>
        /// 解析数据重复数据
        /// 辅助方法-04.07.08
        /// </summary>
        /// <param name="aColumns">要求解析的字段</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Always returns false whatever columns are passed, so no column of this table is
            // reported as needing repeat parsing.
            return false;
        }

        /// <summary>
        /// 解析数据重复数据
        /// 辅助方法-04.07.08
        /// </summary>
        /// <param name="aSource">要解析的数据</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MLinks aSource)
        {
        }

        /// <summary>
        /// 数据有效性验证
        /// 辅助方法-36.02.02
        /// </summary>
        /// <param name="aItem">数据集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MLinks aItem)
        {
            //分类验证错误信息集合
            List<ValidResult> aValidResultItems = new List<ValidResult>();
            // The list is returned on every exit and is never null: it is empty when validation is
            // switched off, when the item is null or tagged Delete, when the check passes, or when
            // an exception occurs.
            try
            {
                //自定义忽略校验开关（不影响已存在数据，只影响复杂数据校验）
                if (EditorConfig.IgnoreValidate == 1) { return aValidResultItems; }

                //空对象忽略
                if (aItem == null) { return aValidResultItems; }

                //删除对象过滤
                if (aItem.Tag == ETagType.Delete) { return aValidResultItems; }

                //通用验证
                ValidResult ret = LinksValidate.Validate(aKey, aItem);
                // Only an error result is kept; a null or non-error result leaves the list empty.
                if (ret != null && ret.IsError)
                {
                    // The error is stamped with the item's UUID and always attributed to the Url9
                    // column, so each item yields at most one entry.
                    ret.UUID = aItem.UUID;
                    ret.ColumnName = Editor.Domain.EditorDB.TableColumn.CLinks.Url9;
                    lock (aValidResultItems)
                        aValidResultItems.Add(ret);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return aValidResultItems;
        }

        /// <summary>
        /// 重复校验
        /// 辅助方法-36.02.17
        /// </summary>
        /// <param name="aConn"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

        /// <summary>
        /// 冲突性验证
        /// 辅助方法-36.17.18
        /// </summary>
        /// <param name="aConn">数据库链接</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            // One state object carries the connection and is shared by every parallel worker, so
            // ValidateConflicts runs concurrently against the same connection.
            ConflictValidState state = new ConflictValidState();
            state.aConn = aConn;
            try
            {
                // Nothing runs when validation is switched off.
                if (EditorConfig.IgnoreValidate == 1) { return; }
                // A null list is handled like an empty one; otherwise each parent UUID is handed
                // once to ValidateConflicts, in parallel, and an exception from any worker
                // surfaces as an AggregateException that is logged below.
                if (aParentUuids == null || aParentUuids.Count == 0) { return; }
                //并行处理 - 线程安全操作
                Parallel.ForEach(aParentUuids, new Action<long>(state.ValidateConflicts));
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller cannot tell a finished
                // check from a failed one.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #region 默认标志位数据更新支持
        /// <summary>
        /// 更新默认标志位
        /// 辅助方法-36.16.01
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            // The job holds the connection and the full index list, and every parallel block
            // shares that same connection.
            DefaultTagResetJob job = new DefaultTagResetJob();
            job.aConn = aConn;
            job.aIndexs = aIndexs;
            try
            {
                // A null or empty index list ends the call before any splitting.
                if (job.aIndexs == null || job.aIndexs.Count == 0) { return; }
                // The indexes are split according to EditorConfig.TaskCount, and each resulting
                // block is passed whole to ResetDefaultTags, with the blocks running in parallel.
                var aBlockQes = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(job.aIndexs, EditorConfig.TaskCount);
                //并行处理 - 线程安全操作
                Parallel.ForEach(aBlockQes, new Action<List<long>>(job.ResetDefaultTags));
            }
            catch (Exception ex)
            {
                // As in ConflictValid, a failure in any block arrives as an AggregateException and
                // is only logged.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region FengWu 单元处理
        /// <summary>
        /// 转换器
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MLinks ConvertToDBModel(List<Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem> aValue)
        {
            try
            {
                // A fresh model is returned even for a null or empty list, so in that case callers
                // get an all-default MLinks; null comes back only after an exception.
                MLinks model = new MLinks();
                if (aValue != null && aValue.Count > 0)
                {
                    if (aValue.Count > 0)
                    {
                        // Item i of the list fills slot i+1; for example, a list of three items
                        // sets Dece1 to Dece3, Text1 to Text3 and Url1 to Url3, and leaves slots 4
                        // to 10 at their defaults.
                        model.Dece1 = aValue[0].dece;
                        model.Text1 = aValue[0].text;
                        model.Url1 = aValue[0].url;
                    }
                    if (aValue.Count > 1)
                    {
                        model.Dece2 = aValue[1].dece;
                        model.Text2 = aValue[1].text;
                        model.Url2 = aValue[1].url;
                    }
                    if (aValue.Count > 2)
                    {
                        model.Dece3 = aValue[2].dece;
                        model.Text3 = aValue[2].text;
                        model.Url3 = aValue[2].url;
                    }
                    if (aValue.Count > 3)
                    {
                        model.Dece4 = aValue[3].dece;
                        model.Text4 = aValue[3].text;
                        model.Url4 = aValue[3].url;
                    }
                    if (aValue.Count > 4)
                    {
                        model.Dece5 = aValue[4].dece;
                        model.Text5 = aValue[4].text;
                        model.Url5 = aValue[4].url;
                    }
                    if (aValue.Count > 5)
                    {
                        model.Dece6 = aValue[5].dece;
                        model.Text6 = aValue[5].text;
                        model.Url6 = aValue[5].url;
                    }
                    if (aValue.Count > 6)
                    {
                        model.Dece7 = aValue[6].dece;
                        model.Text7 = aValue[6].text;
                        model.Url7 = aValue[6].url;
                    }
                    if (aValue.Count > 7)
                    {
                        model.Dece8 = aValue[7].dece;
                        model.Text8 = aValue[7].text;
                        model.Url8 = aValue[7].url;
                    }
                    if (aValue.Count > 8)
                    {
                        model.Dece9 = aValue[8].dece;
                        model.Text9 = aValue[8].text;
                        model.Url9 = aValue[8].url;
                    }
                    if (aValue.Count > 9)
                    {
                        // Slot 10 is the last one, so any items after the tenth are dropped
                        // without notice.
                        model.Dece10 = aValue[9].dece;
                        model.Text10 = aValue[9].text;
                        model.Url10 = aValue[9].url;
                    }
                }
                return model;
            }
            catch (Exception ex)
            {
                // A null entry inside the list throws when its fields are read and lands here, so
                // the whole conversion returns null rather than a partly filled model.
                LogContext.GetLogger().Print.Error("转换业务对象出现异常：", ex);
                return null;
            }
        }
        #endregion



        #endregion

    }
}
