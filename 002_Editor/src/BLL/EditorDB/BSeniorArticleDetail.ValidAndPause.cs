/*
 * Validates senior article detail records column by column, orders records by a supplied position
 * map, and runs batch updates that either set the pause value or rewrite one column together with
 * its local status for a set of UUIDs. All database work goes through the shared iObject, which
 * the static constructor sets from the data-access factory before any member runs. Both batch
 * methods follow the same path: select the rows listed in taskUuid, build one update command and
 * one default-tag command, then for each row load a model, change it, write it back, queue its
 * group for status propagation and advance the shared progress counter. Callers that pass the same
 * ref _TaskResult and _TaskCurrentCount to several batches share one failure flag and one running
 * count. Errors are logged, not thrown.
 */
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using System.Linq;
using Editor.Domain.Config;
using Editor.BLL.Validate.Template;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 类功能：高级版文章明细  的源代码。
    /// </summary>
    public partial class BSeniorArticleDetail
    {
        #region 表名
        /// <summary>
        /// Runs once before the first use of the type and binds iObject to the factory's
        /// SeniorArticleDetail data-access object, which every method below uses for commands,
        /// parameters and execution.
        /// </summary>
        static BSeniorArticleDetail()
        {
            iObject = Editor.BLL.Factory.DalFactory.EditorDB.SeniorArticleDetail;
        }
        #endregion
        #region 对象过滤排序，核心功能
        /// <summary>
        /// 文章排序
        /// </summary>
        /// <param name="toBePostData">待排序文章</param>
        /// <param name="dicpost">文章UUID对应的排序序号</param>
        /// <returns></returns>
        private static List<Editor.Domain.EditorDB.MSeniorArticleDetail> DataSort(List<Editor.Domain.EditorDB.MSeniorArticleDetail> toBePostData, ConcurrentDictionary<long, int> dicpost)
        {
            // Sorts the list in place and returns the same instance, so the caller's list is
            // reordered as well. List.Sort is not stable, so records with equal positions may swap
            // places.
            toBePostData.Sort((xm, ym) =>
            {
                // Any UUID missing from dicpost keeps -1. For example, with positions {A:2, B:0}
                // and an unlisted C, the order becomes C(-1), B(0), A(2), so unlisted records sort
                // ahead of every listed one.
                int x = -1;
                int xa = x;
                int xb = x;
                // The out variable x is reused for both lookups, so xa and xb are captured
                // separately before the comparison.
                if (dicpost.TryGetValue(xm.UUID, out x))
                {
                    xa = x;
                }
                if (dicpost.TryGetValue(ym.UUID, out x))
                {
                    xb = x;
                }
                if (xa > xb)
                {
                    return 1;
                }
                else if (xa < xb)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            });
            return toBePostData;
        }
        #endregion

        #region 验证数据
        /// <summary>
        /// 校验单列数据
        /// </summary>
        /// <param name="aKey">数据键</param>
        /// <param name="aItem">待校验数据</param>
        /// <param name="ValidationResultList">校验结果</param>
        /// <param name="aValidAll">是否校验全部</param>
        /// <param name="needBreak">是否终止校验</param>
        /// <param name="column">校验列</param>
        private static void ValidColumn(DBKey aKey, MSeniorArticleDetail aItem, List<ValidResult> ValidationResultList, bool aValidAll, ref bool needBreak, string column)
        {
            try
            {
                // When an earlier column has already failed and full validation was not requested,
                // the remaining columns are skipped without being validated.
                if (needBreak)
                {
                    return;
                }
                ValidResult result = null;
                // Only the eleven columns listed here are validated. Any other name, "DescText"
                // for example, leaves result null, so nothing is recorded for it.
                switch (column)
                {
                    case "Title": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Title, column); break;
                    case "TargetUrl": result = SeniorArticleDetailValidate.Validate(aKey, aItem.TargetUrl, column); break;
                    case "ShowUrl": result = SeniorArticleDetailValidate.Validate(aKey, aItem.ShowUrl, column); break;
                    case "Article1Title": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article1Title, column); break;
                    case "Article1Url": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article1Url, column); break;
                    case "Article1Pic": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article1Pic, column); break;
                    case "Article1Text": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article1Text, column); break;
                    case "Article2Title": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article2Title, column); break;
                    case "Article2Url": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article2Url, column); break;
                    case "Article2Pic": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article2Pic, column); break;
                    case "Article2Text": result = SeniorArticleDetailValidate.Validate(aKey, aItem.Article2Text, column); break;
                }
                // The flag is checked a second time after validation. A result found once the
                // break has already been requested is therefore dropped instead of being added.
                if (needBreak)
                {
                    return;
                }
                // Only failing results are kept. Each one is stamped with the record UUID and the
                // column name so it can be traced back to its row and field.
                if (result != null && result.IsError)
                {
                    result.UUID = aItem.UUID;
                    result.ColumnName = column.ToString();
                    // The lock makes additions to the shared result list safe when more than one
                    // caller adds to it at the same time.
                    lock (ValidationResultList)
                    {
                        ValidationResultList.Add(result);
                    }
                    // Without aValidAll, the first error sets needBreak through the ref parameter,
                    // and later calls for the same record then return early.
                    if (!aValidAll)
                    {
                        needBreak = true;
                    }
                }
            }
            catch (Exception ee)
            {
                // Exceptions are logged and swallowed. A validator that throws leaves no entry in
                // the result list and does not set needBreak.
                App.Logging.LogContext.GetLogger().Print.Error(ee);
            }
        }
        #endregion



        #region 核心方法，供框架直接调用
        /// <summary>
        /// 按上级UUID执行冲突校验命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="ParentUuid">上级uuid(父文章UUID)</param>
        private void ChinaNet_SeniorArticleDetail(DbConnection aConn, long ParentUuid)
        {
            try
            {
                // The conflict-validation command is bound only to ParentUuid, so one call runs
                // the check for all rows under one parent article. Failures are logged and not
                // reported to the caller.
                using (DbCommand comm = iObject.GetConflictValidCommand(aConn, 0))
                {
                    iObject.SetParameter(comm, "ParentUuid", ParentUuid);
                    iObject.ExecuteNonQuery(comm);
                }
            }
            catch (Exception ee)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ee);
            }
        }

       

        /// <summary>
        /// 默认标记数据
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aIndexs">数据序列</param>
        public void DefaultTagData(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // The command is built from the whole aIndexs list, so one execution marks every
                // listed row. Errors are logged only.
                using (DbCommand comm = iObject.GetDefaultTagCommand(aConn, aIndexs))
                {
                    iObject.ExecuteNonQuery(comm);
                }
            }
            catch (Exception ee)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ee);
            }
        }

       

        /// <summary>
        /// 批量状态标记
        /// </summary>
        /// <param name="aComm">任务参数</param>
        /// <param name="_DBHelper">数据库助手工厂</param>
        /// <param name="aData">终止设置</param>
        /// <param name="_TreeStatus">状态传播</param>
        /// <param name="_TaskResult">运行结果</param>
        /// <param name="_SelectColumns">查询列</param>
        /// <param name="_TaskTotalCount">总数量</param>
        /// <param name="_UpdateColumns">更新列</param>
        /// <param name="taskUuid">本批数据UUID</param>
        public void SetPause(TaskCommand aComm, DBHelper _DBHelper, EPause aData, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, DateTime _UpdateTime, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
        {
            try
            {
                // Both checks run before any query. A batch started after an earlier batch failed
                // (_TaskResult false) or after cancellation therefore does nothing.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                // The filter limits the select to the UUIDs in taskUuid. The rows read back drive
                // the loop, so UUIDs with no matching row are skipped without any error.
                List<SqlWhere> aSqlWheres = new List<SqlWhere>();
                aSqlWheres.Add(iObject.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                  "UUID",
                  taskUuid));
                // The update and default-tag commands are created once per batch and reused for
                // each row, with new parameter values set before each execution.
                using (DbCommand comm = iObject.GetSelectCommand(_DBHelper.Conn,
                                                               aSqlWheres,
                                                               null, null, _SelectColumns))
                using (DbCommand commUpdate = iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                using (DbCommand commDefaultTag = iObject.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader dr = iObject.ExecuteReader(comm))
                {
                    // A null reader is treated as an empty batch. The method returns without
                    // changing _TaskResult.
                    if (dr == null)
                    {
                        return;
                    }
                    while (dr.Read())
                    {
                        // Both conditions are checked again for each row, so a cancellation or a
                        // failure in another batch stops this one part-way through. Rows already
                        // written stay written.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        MSeniorArticleDetail model = new MSeniorArticleDetail();
                        ReaderToModel(dr, model, _SelectColumns);
                        // 只有未标记或已标记时数据才会修改为已标记，检出或新增数据数据时状态不修改
                        if (model.Tag == ETagType.Default)
                        {
                            model.Tag = ETagType.Update;
                        }
                        // Pause and LastUpdateTime are set on every row regardless of its tag, and
                        // all rows in the batch get the same _UpdateTime.
                        model.Pause = aData;
                        model.LastUpdateTime = _UpdateTime;
                        // The UUID parameter selects the row to update. SetParameter then copies
                        // the listed _UpdateColumns from the model, so fields not named in that
                        // list are not written.
                        iObject.SetParameter(commUpdate, "UUID", model.UUID);
                        iObject.SetParameter(commUpdate, model, _UpdateColumns);
                        iObject.ExecuteNonQuery(commUpdate);
                        // The default-tag command runs only when IgnoreTagCheck is 0. Any other
                        // value skips it for every row.
                        if (EditorConfig.IgnoreTagCheck == 0)
                        {
                            iObject.SetParameter(commDefaultTag, "UUID", model.UUID);
                            iObject.ExecuteNonQuery(commDefaultTag);
                        }
                        // 向上传播状态
                        _TreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);
                        // 报告进度
                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                        // The total is passed in by the caller and the current count comes from
                        // the shared ref counter, so the reported progress covers all batches, not
                        // just this one.
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any exception clears the shared _TaskResult. That stops this batch, and every
                // later batch returns at its entry check.
                _TaskResult = false;
            }
        }

        /// <summary>
        /// 本地状态检查
        /// </summary>
        /// <param name="aComm">任务参数</param>
        /// <param name="_DBHelper">数据库助手工厂</param>
        /// <param name="aColumn">校验列</param>
        /// <param name="aData">校验数据</param>
        /// <param name="_TreeStatus">状态传播</param>
        /// <param name="_TaskResult">运行结果</param>
        /// <param name="_SelectColumns">查询列</param>
        /// <param name="_TaskTotalCount">总数量</param>
        /// <param name="_UpdateColumns">更新列</param>
        /// <param name="taskUuid">本批数据UUID</param>
        public void SetLocalStatus(TaskCommand aComm, DBHelper _DBHelper, string aColumn, string aData, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, List<string> _UpdateColumns, LocalStatusModel _ErrorModel, string ValidColumn, DateTime _UpdateTime, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid)
        {
            try
            {
                // This follows the same guard, select and per-row write sequence as SetPause. The
                // difference is that each row's local status list and the column named in aColumn
                // are changed instead of Pause.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }
                List<SqlWhere> aSqlWheres = new List<SqlWhere>();
                aSqlWheres.Add(iObject.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And,
                  "UUID",
                  taskUuid));
                using (DbCommand comm = iObject.GetSelectCommand(_DBHelper.Conn,
                                                               aSqlWheres,
                                                               null, null, _SelectColumns))
                using (DbCommand commUpdate = iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                using (DbCommand commDefaultTag = iObject.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader dr = iObject.ExecuteReader(comm))
                {
                    if (dr == null)
                    {
                        return;
                    }
                    while (dr.Read())
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        MSeniorArticleDetail model = new MSeniorArticleDetail();
                        ReaderToModel(dr, model, _SelectColumns);
                        #region 本地状态含特定信息则清除
                        // LocalStatus holds a JSON list of per-column status entries and may
                        // deserialize to null when it is empty.
                        List<LocalStatusModel> Status = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                        // With an error model, any entries for ValidColumn are replaced by the new
                        // one. Without one, they are only removed. For example, [Title, ShowUrl]
                        // with ValidColumn "Title" and no error model leaves [ShowUrl].
                        if (_ErrorModel != null)
                        {
                            if (Status == null)
                            {
                                Status = new List<LocalStatusModel>();
                            }
                            else
                            {
                                Status.RemoveAll(e => e.ColumnName == ValidColumn);
                            }
                            Status.Add(_ErrorModel);
                        }
                        else
                        {
                            //仅在设置状态中等于该
                            if (Status != null)
                            {
                                Status.RemoveAll(e => e.ColumnName == ValidColumn);
                            }
                        }
                        // An empty or missing list is stored as an empty string rather than as
                        // "[]". Removing the last entry therefore clears the field completely.
                        if (Status == null || Status.Count == 0)
                        {
                            model.LocalStatus = "";
                        }
                        else
                        {
                            model.LocalStatus = JsonHelper.SerializeObject(Status);
                        }
                        #endregion
                        // 只有未标记或已标记时数据才会修改为已标记，检出或新增数据数据时状态不修改
                        if (model.Tag == ETagType.Default)
                        {
                            model.Tag = ETagType.Update;
                        }
                        // aColumn picks which field receives aData. A name that is not listed here
                        // leaves every field unchanged, but the row is still written and counted.
                        switch (aColumn)
                        {
                            case "Title": model.Title = aData; break;
                            case "DescText": model.DescText = aData; break;
                            case "TargetUrl": model.TargetUrl = aData; break;
                            case "ShowUrl": model.ShowUrl = aData; break;
                            case "Article1Title": model.Article1Title = aData; break;
                            case "Article1Url": model.Article1Url = aData; break;
                            case "Article1Pic": model.Article1Pic = aData; break;
                            case "Article1Text": model.Article1Text = aData; break;
                            case "Article2Title": model.Article2Title = aData; break;
                            case "Article2Url": model.Article2Url = aData; break;
                            case "Article2Pic": model.Article2Pic = aData; break;
                            case "Article2Text": model.Article2Text = aData; break;

                        }
                        // The timestamp is shared by the whole batch, the same as in SetPause.
                        model.LastUpdateTime = _UpdateTime;
                        iObject.SetParameter(commUpdate, "UUID", model.UUID);
                        iObject.SetParameter(commUpdate, model, _UpdateColumns.ToArray());
                        iObject.ExecuteNonQuery(commUpdate);
                        // The default-tag step and the upward propagation through GroupUUID happen
                        // for each row, so each changed row marks its group for a later status
                        // update.
                        if (EditorConfig.IgnoreTagCheck == 0)
                        {
                            iObject.SetParameter(commDefaultTag, "UUID", model.UUID);
                            iObject.ExecuteNonQuery(commDefaultTag);
                        }
                        // 向上传播状态
                        _TreeStatus.Add(EDataType.SeniorArticleDetail, model.GroupUUID);
                        // 报告进度
                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                        // Progress is advanced for each row that is read, whether or not its
                        // values actually changed.
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A failure clears the shared result flag, as in SetPause, so later batches that
                // share the flag skip their work.
                _TaskResult = false;
            }
        }
        #endregion

    }
}
