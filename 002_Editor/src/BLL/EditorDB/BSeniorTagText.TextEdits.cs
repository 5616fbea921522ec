/*
 * Runs four bulk edits over WT_SeniorTagText records (AppearReplace, FIABToText,
 * FabToAppearTextAll, FabToAppearTextList), and all four follow the same pipeline. Each one counts
 * the target records and gets a start index from _DBHelper.QueryCount. It then fetches UUID
 * batches from _DBHelper.SqlCache.GetNextUuid and processes the batches with Parallel.ForEach.
 * Inside a batch every record is read, passed to a per-record edit function, and skipped if
 * unchanged; a changed record is revalidated into its LocalStatus JSON, loses a Pass tag, and is
 * written back either by an in-place update or, when NeedBackup is set, by inserting it as a new
 * row. Workers share a local failure flag, a progress counter, the cancel flag on TaskCommand, and
 * the class-level _EditResult, _GridAgent and _TreeStatus.
 */
using System; // 基本系统类
using System.Collections.Generic; // 使用集合类
using System.Data.Common; // 数据查询结果集
using System.Diagnostics;
using System.Linq; // c#常用类
using System.Text; // Stringbuilder类型引用
using System.Threading.Tasks; // 异步方法接口文件
using Editor.DalInterface.Basic; // 数据访问接口
using Pro.Common; // 导入公共Model引用
using Editor.Domain.Common; // 参数类引用
using Editor.Domain.Error; // 重复性错误接口
using Editor.Domain.CommEnum; // 公共枚举
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory; // 读取配置文件工具类
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务逻辑BSeniorTagText
    /// </summary>
    public partial class BSeniorTagText
    {
        #region 高级编辑###替换

        /// <summary>
        /// 高级编辑 文章替换
        /// </summary>
        /// <param name="aComm">进度值和取消变量</param>
        /// <param name="aData">标签替换 文章替换</param>
        /// <param name="aKey">异步查询参数</param>
        /// <returns></returns>
        public AdvEditResult AppearReplace(TaskCommand aComm, WordReplaceEditModel aData, DBKey aKey)
        {

            // rel is returned as constructed; the per-record success totals accumulate in the
            // shared _EditResult.SuccessCount field instead, so callers read the outcome of the
            // run from there.
            AdvEditResult rel = new AdvEditResult();
            // Failure flag captured by every parallel batch. An exception in any batch sets it
            // false, and each batch checks it on entry and before every record, so the remaining
            // work stops soon after the first failure.
            bool _TaskResult = true;//是否通过
            // _TaskCurrentCount counts every record read, whether or not the edit changed it, and
            // is reported against _TaskTotalCount as progress.
            int _TotalCount = 0;
            int _StartIndex = 0;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            // Columns written on the in-place update path. The same array is used both to build
            // the update command and to bind the model's values, so the two calls always agree on
            // the column set.
            List<string> _UpdateColumns = new List<string>();
            bool copyTag = aData.NeedBackup || !string.IsNullOrWhiteSpace(aData.TagUUID);
            string FIABTag = string.Concat(CommConfig.InlinePre, CommConfig.InlinePost);
            _UpdateColumns.Clear();
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.TagText));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.Tag));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LocalStatus));

            List<string> addUuids = MyTools.NewGuids((uint)(20000));
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // QueryCount returns the number of matching records and sets _StartIndex through its
            // out parameter. Both values then bound the UUID batches fetched below and the
            // progress denominator.
            _TotalCount = _DBHelper.QueryCount(aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists, out _StartIndex);
            // Example: 500 matches with a start index of 100 gives 400, so progress is reported as
            // current/400. It reaches 1.0 once every remaining record, changed or skipped, has
            // been counted.
            _TaskTotalCount = _TotalCount - _StartIndex;
            // The TagText column style is set in the grid before any record is edited. When
            // aKey.Task is set, the MustCheck column is styled as well.
            _GridAgent.SetStyle(EDataType.SeniorTagText, "TagText", Status.ETag);
            if (aKey.Task)
            {
                _GridAgent.SetStyle(EDataType.SeniorTagText, "MustCheck", Status.ETask);
            }
            // The pattern is built once here and passed into AppearReplaceFun for every record, so
            // all batches reuse one instance rather than constructing it per row.
            Regex _Regex = new Regex(@"([^<]*)<([^<!\-=&]+)(-*)([^&<]*)&([^&<]*)<(/?)([^<]*)");
            // Each inner list is one batch of record UUIDs taken from the SQL cache for the range
            // from _StartIndex to _TotalCount. A batch is the unit of work handed to one parallel
            // iteration.
            List<List<long>> taskUuids = _DBHelper.SqlCache.GetNextUuid(_StartIndex, _TotalCount, aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists);
            // One timestamp for the whole run, so every record touched by this call carries the
            // same LastUpdateTime on the model.
            DateTime _UpdateTime = DateTime.Now;
            // No ParallelOptions are passed here, so the degree of parallelism is left to the
            // default scheduler. The other three methods cap it at EditorConfig.MaxTaskCount.
            Parallel.ForEach(taskUuids, (taskUuid) =>
            {
                try
                {
                    // A batch that starts after another batch has failed exits at once. Records
                    // that were already written are not rolled back.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancellation is checked once per batch here and again for each record in the
                    // read loop. Records written before the flag was seen stay written.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // The select filter matches any UUID in this batch, so each worker reads only
                    // its own rows.
                    SqlWhere TagCheckwhere = FWT_SeniorTagText.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres.Add(TagCheckwhere);
                    DbCommand commUpdate;
                    // With NeedBackup, each edited record is written as a new row through an
                    // insert command. Otherwise the existing row is updated in place on the
                    // columns in _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        commUpdate = FWT_SeniorTagText.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        commUpdate = FWT_SeniorTagText.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    // The select command, the default-tag command and the reader are disposed by
                    // these using blocks on every exit, including the early returns inside the
                    // loop.
                    using (DbCommand commTag = FWT_SeniorTagText.GetSelectCommand(_DBHelper.Conn,
                                                                            sqlWheres, null, null))
                    {
                        using (DbCommand commDefaultTag = FWT_SeniorTagText.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = FWT_SeniorTagText.ExecuteReader(commTag))
                            {
                                // A null reader leaves the batch with nothing to process, and no
                                // progress is reported for it.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Re-checked for each record so that a failure in another
                                        // batch stops this batch partway through. The return
                                        // leaves only this lambda invocation, not the whole
                                        // method.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorTagText model = new MSeniorTagText();
                                        ReaderToModel(reader, model);

                                        // AppearReplaceFun edits the model in place and returns
                                        // false when it made no change. Unchanged records still
                                        // advance progress but are never validated, written or
                                        // counted as successes.
                                        if (!AppearReplaceFun(model, _Regex, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                            continue;
                                        }


                                        // Backup path: SetAddDefault fills defaults from aKey and
                                        // UpdateBak adjusts the model before it is inserted as a
                                        // new record. The update path only stamps the shared run
                                        // timestamp.
                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, model);
                                            UpdateBak(model);
                                        }
                                        else
                                        {
                                            model.LastUpdateTime = _UpdateTime;
                                        }

                                        // Revalidates only the columns listed in aData.Coloums
                                        // against the edited model. Each ValidResult becomes a
                                        // LocalStatusModel carrying the same column name and error
                                        // code.
                                        List<ValidResult> MessageCheck = ToValid(aKey, model, aData.Coloums, true);
                                        List<LocalStatusModel> NoEmptyList = null;
                                        if (MessageCheck != null && MessageCheck.Count > 0)
                                        {
                                            NoEmptyList = new List<LocalStatusModel>();
                                            foreach (ValidResult item in MessageCheck)
                                            {
                                                LocalStatusModel modelStatus = new LocalStatusModel();
                                                modelStatus.ColumnName = item.ColumnName;
                                                modelStatus.ErrorCode = item.ErrorCode;
                                                NoEmptyList.Add(modelStatus);
                                            }
                                        }

                                        // LocalStatus stores a JSON list of per-column errors.
                                        // Example: stored [{TagText,e1},{Other,e2}], Coloums
                                        // [TagText] and new errors [{TagText,e3}] give
                                        // [{Other,e2},{TagText,e3}]; with no new errors the result
                                        // is [{Other,e2}]. Entries for columns outside Coloums are
                                        // always kept.
                                        List<LocalStatusModel> result = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (NoEmptyList != null && NoEmptyList.Count > 0)
                                        {
                                            if (result == null)
                                            {
                                                result = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old entries for the revalidated columns are
                                                // dropped before the fresh ones are appended, so a
                                                // column never holds both stale and new errors.
                                                result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            result.AddRange(NoEmptyList);
                                        }
                                        else if (result != null)
                                        {
                                            result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // An absent or empty list is stored as an empty string, so
                                        // a record with no errors ends up with a blank LocalStatus
                                        // rather than a serialized empty list.
                                        if (result == null || result.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(result);
                                        }

                                        // A record tagged Pass falls back to Default once its text
                                        // has been edited. Any other tag value is left as it is.
                                        if (model.Tag == ETagType.Pass)
                                        {
                                            model.Tag = ETagType.Default;
                                        }

                                        // The insert binds every field of the model. The update
                                        // binds the UUID key first and then only the values named
                                        // in _UpdateColumns.
                                        if (aData.NeedBackup)
                                        {
                                            FWT_SeniorTagText.SetParameter(commUpdate, model);
                                            FWT_SeniorTagText.ExecuteNonQuery(commUpdate);
                                        }
                                        else
                                        {
                                            FWT_SeniorTagText.SetParameter(commUpdate, "UUID", model.UUID);
                                            FWT_SeniorTagText.SetParameter(commUpdate, model, _UpdateColumns.ToArray());
                                            FWT_SeniorTagText.ExecuteNonQuery(commUpdate);
                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // runs for the same UUID right after the update. This
                                            // happens only on the update path, never for backup
                                            // inserts.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                FWT_SeniorTagText.SetParameter(commDefaultTag, "UUID", model.UUID);
                                                FWT_SeniorTagText.ExecuteNonQuery(commDefaultTag);
                                            }
                                        }

                                        // Inserted rows are registered with the grid agent under
                                        // their group and UUID. Every written record's group,
                                        // inserted or updated, is added to _TreeStatus.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.SeniorTagText, model.GroupUUID, model.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                                        // The progress and success counters are shared by all
                                        // workers and are incremented through
                                        // MyTools.CountIncrement by reference. Progress is then
                                        // reported against the total computed before the loop.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception in a batch is logged and flips _TaskResult, which stops the
                    // other batches. It is not rethrown, so the method still returns rel normally
                    // after Parallel.ForEach completes.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }

            });

            stopwatch.Stop();
            return rel;
        }


        /// <summary>
        /// 高级编辑 编辑规则 URL转换
        /// </summary>
        /// <param name="aComm">进度值和取消变量</param>
        /// <param name="aData">标签替换规则</param>
        /// <param name="aKey">异步查询参数</param>
        /// <returns></returns>
        public AdvEditResult FIABToText(TaskCommand aComm, WordReplaceEditModel aData, DBKey aKey)
        {

            // Follows the same flow as AppearReplace, except that URLEditFun edits each record and
            // every change is written as an in-place update. There is no backup insert path, so
            // NeedBackup is not consulted.
            AdvEditResult rel = new AdvEditResult();
            bool _TaskResult = true;//是否通过
            int _TotalCount = 0;
            int _StartIndex = 0;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            List<string> _UpdateColumns = new List<string>();
            string FIABTag = string.Concat(CommConfig.InlinePre, CommConfig.InlinePost);
            _UpdateColumns.Clear();
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.TagText));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.Tag));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LocalStatus));
            // LastUpdateTime is part of the column list here, so the shared run timestamp assigned
            // to each record is bound and written by the update.
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LastUpdateTime));

            // The number of batches running at once is capped at EditorConfig.MaxTaskCount.
            ParallelOptions options = new ParallelOptions() { MaxDegreeOfParallelism = EditorConfig.MaxTaskCount };
            List<string> addUuids = MyTools.NewGuids((uint)(20000));
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Same count and start-index lookup as AppearReplace, so progress again runs over
            // _TotalCount minus _StartIndex records.
            _TotalCount = _DBHelper.QueryCount(aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists, out _StartIndex);
            _TaskTotalCount = _TotalCount - _StartIndex;
            _GridAgent.SetStyle(EDataType.SeniorTagText, "TagText", Status.ETag);
            if (aKey.Task)
            {
                _GridAgent.SetStyle(EDataType.SeniorTagText, "MustCheck", Status.ETask);
            }
            // Batches of record UUIDs for the range from the start index to the total, each
            // processed by one parallel iteration.
            List<List<long>> taskUuids = _DBHelper.SqlCache.GetNextUuid(_StartIndex, _TotalCount, aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists);
            // Single timestamp shared by every record updated in this run.
            DateTime _UpdateTime = DateTime.Now;
            Parallel.ForEach(taskUuids, options, (taskUuid) =>
            {
                try
                {
                    // Skip the whole batch once any other batch has failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // Restricts the select to this batch's UUIDs.
                    SqlWhere TagCheckwhere = FWT_SeniorTagText.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres.Add(TagCheckwhere);


                    using (DbCommand commTag = FWT_SeniorTagText.GetSelectCommand(_DBHelper.Conn,
                                                                               sqlWheres, null, null))
                    {
                        // The update command is created once per batch and reused for every record
                        // by rebinding its parameters, and it is disposed with the batch.
                        using (DbCommand commUpdate = FWT_SeniorTagText.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand commDefaultTag = FWT_SeniorTagText.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = FWT_SeniorTagText.ExecuteReader(commTag))
                                {
                                    if (reader != null)
                                    {
                                        // These lists are declared once per batch and reused
                                        // across records. That is why NoEmptyList is reset to null
                                        // for each record below: without the reset, the previous
                                        // record's errors would be merged into the next one.
                                        List<ValidResult> MessageCheck = null;
                                        List<LocalStatusModel> NoEmptyList = null;
                                        List<LocalStatusModel> result = null;
                                        while (reader.Read())
                                        {
                                            // Per-record stop check for failures in other batches
                                            // or cancellation; return ends only this batch.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorTagText model = new MSeniorTagText();
                                            ReaderToModel(reader, model);
                                            // URLEditFun changes the model in place and returns
                                            // false when nothing changed. Unchanged records are
                                            // only counted toward progress.
                                            if (!URLEditFun(model, aData))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                                continue;
                                            }

                                            // Revalidates the columns in aData.Coloums for the
                                            // edited record.
                                            MessageCheck = ToValid(aKey, model, aData.Coloums, true);

                                            NoEmptyList = null;
                                            if (MessageCheck != null && MessageCheck.Count > 0)
                                            {
                                                NoEmptyList = new List<LocalStatusModel>();
                                                foreach (ValidResult item in MessageCheck)
                                                {
                                                    LocalStatusModel modelStatus = new LocalStatusModel();
                                                    modelStatus.ColumnName = item.ColumnName;
                                                    modelStatus.ErrorCode = item.ErrorCode;
                                                    NoEmptyList.Add(modelStatus);
                                                }
                                            }

                                            // result is reassigned from the stored JSON for every
                                            // record, so unlike NoEmptyList it needs no explicit
                                            // reset.
                                            result = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (NoEmptyList != null && NoEmptyList.Count > 0)
                                            {
                                                if (result == null)
                                                {
                                                    result = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                result.AddRange(NoEmptyList);
                                            }
                                            else if (result != null)
                                            {
                                                result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            // Stored as an empty string when no error entries
                                            // remain.
                                            if (result == null || result.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(result);
                                            }

                                            // An edited record loses a Pass tag and returns to
                                            // Default.
                                            if (model.Tag == ETagType.Pass)
                                            {
                                                model.Tag = ETagType.Default;
                                            }
                                            // The run timestamp is stamped before binding, because
                                            // LastUpdateTime is one of the columns written.
                                            model.LastUpdateTime = _UpdateTime;
                                            FWT_SeniorTagText.SetParameter(commUpdate, "UUID", model.UUID);
                                            FWT_SeniorTagText.SetParameter(commUpdate, model, _UpdateColumns.ToArray());
                                            FWT_SeniorTagText.ExecuteNonQuery(commUpdate);

                                            // When IgnoreTagCheck is 0, the default-tag command is
                                            // run for this record's UUID after each update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                FWT_SeniorTagText.SetParameter(commDefaultTag, "UUID", model.UUID);
                                                FWT_SeniorTagText.ExecuteNonQuery(commDefaultTag);
                                            }

                                            // Only the group's tree status is marked here. No rows
                                            // are added, so nothing is registered with the grid
                                            // agent.
                                            _TreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Stops the remaining batches after logging; the exception does not propagate
                    // out of the method.
                    _TaskResult = false;
                }

            });

            stopwatch.Stop();
            return rel;
        }
        /// <summary>
        /// Runs the AppearReplace flow with a WordInsertEditModel: AppearInsertFun edits each
        /// record, NeedBackup chooses between insert-as-new and in-place update, and the batches
        /// run under the MaxTaskCount cap.
        /// </summary>
        public AdvEditResult FabToAppearTextAll(TaskCommand aComm, WordInsertEditModel aData, DBKey aKey)
        {
            AdvEditResult rel = new AdvEditResult();
            bool _TaskResult = true;//是否通过
            int _TotalCount = 0;
            int _StartIndex = 0;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;

            List<string> _UpdateColumns = new List<string>();
            string FIABTag = string.Concat(CommConfig.InlinePre, CommConfig.InlinePost);
            _UpdateColumns.Clear();
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.TagText));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.Tag));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LocalStatus));
            // LastUpdateTime is included, so updated rows get the shared run timestamp written.
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LastUpdateTime));

            ParallelOptions options = new ParallelOptions() { MaxDegreeOfParallelism = EditorConfig.MaxTaskCount };
            List<string> addUuids = MyTools.NewGuids((uint)(20000));
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // The count and start index define which records this run covers and the progress
            // total.
            _TotalCount = _DBHelper.QueryCount(aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists, out _StartIndex);
            _TaskTotalCount = _TotalCount - _StartIndex;
            _GridAgent.SetStyle(EDataType.SeniorTagText, "TagText", Status.ETag);
            if (aKey.Task)
            {
                _GridAgent.SetStyle(EDataType.SeniorTagText, "MustCheck", Status.ETask);
            }
            // UUID batches for the selected range; each becomes one parallel iteration.
            List<List<long>> taskUuids = _DBHelper.SqlCache.GetNextUuid(_StartIndex, _TotalCount, aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists);
            DateTime _UpdateTime = DateTime.Now;
            Parallel.ForEach(taskUuids, options, (taskUuid) =>
            {
                try
                {
                    // Batch-level exit after another batch has failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere TagCheckwhere = FWT_SeniorTagText.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres.Add(TagCheckwhere);
                    DbCommand commUpdate;
                    // Chosen per batch: an insert command when NeedBackup is set, otherwise an
                    // update over _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        commUpdate = FWT_SeniorTagText.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        commUpdate = FWT_SeniorTagText.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    using (DbCommand commTag = FWT_SeniorTagText.GetSelectCommand(_DBHelper.Conn,
                                                                               sqlWheres, null, null))
                    {
                        using (DbCommand commDefaultTag = FWT_SeniorTagText.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = FWT_SeniorTagText.ExecuteReader(commTag))
                            {
                                if (reader != null)
                                {
                                    // Reused across the records of this batch; NoEmptyList is
                                    // reset to null for each record before validation.
                                    List<ValidResult> MessageCheck = null;
                                    List<LocalStatusModel> NoEmptyList = null;
                                    List<LocalStatusModel> result = null;
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorTagText model = new MSeniorTagText();
                                        ReaderToModel(reader, model);

                                        // AppearInsertFun applies the insert edit to the model in
                                        // place and returns false when it made no change. Such
                                        // records only advance progress.
                                        if (!AppearInsertFun(model, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                            continue;
                                        }
                                        // Backup records get defaults from aKey and pass through
                                        // UpdateBak before they are inserted. Updated records get
                                        // the run timestamp.
                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, model);
                                            UpdateBak(model);
                                        }
                                        else
                                        {
                                            model.LastUpdateTime = _UpdateTime;
                                        }

                                        // Validation covers only aData.Coloums. The merge below
                                        // replaces those columns' entries and keeps all others.
                                        MessageCheck = ToValid(aKey, model, aData.Coloums, true);

                                        NoEmptyList = null;
                                        if (MessageCheck != null && MessageCheck.Count > 0)
                                        {
                                            NoEmptyList = new List<LocalStatusModel>();
                                            foreach (ValidResult item in MessageCheck)
                                            {
                                                LocalStatusModel modelStatus = new LocalStatusModel();
                                                modelStatus.ColumnName = item.ColumnName;
                                                modelStatus.ErrorCode = item.ErrorCode;
                                                NoEmptyList.Add(modelStatus);
                                            }
                                        }

                                        // Reads the stored error list, which is then merged with
                                        // the fresh validation results exactly as in
                                        // AppearReplace.
                                        result = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (NoEmptyList != null && NoEmptyList.Count > 0)
                                        {
                                            if (result == null)
                                            {
                                                result = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            result.AddRange(NoEmptyList);
                                        }
                                        else if (result != null)
                                        {
                                            result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        // No remaining entries means a blank LocalStatus.
                                        if (result == null || result.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(result);
                                        }

                                        // Edited Pass records return to Default.
                                        if (model.Tag == ETagType.Pass)
                                        {
                                            model.Tag = ETagType.Default;
                                        }

                                        // Insert binds the whole model; update binds the UUID key
                                        // and the listed columns.
                                        if (aData.NeedBackup)
                                        {
                                            FWT_SeniorTagText.SetParameter(commUpdate, model);
                                            FWT_SeniorTagText.ExecuteNonQuery(commUpdate);
                                        }
                                        else
                                        {
                                            FWT_SeniorTagText.SetParameter(commUpdate, "UUID", model.UUID);
                                            FWT_SeniorTagText.SetParameter(commUpdate, model, _UpdateColumns.ToArray());
                                            FWT_SeniorTagText.ExecuteNonQuery(commUpdate);

                                            // The default-tag command runs only after an in-place
                                            // update and only while IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                FWT_SeniorTagText.SetParameter(commDefaultTag, "UUID", model.UUID);
                                                FWT_SeniorTagText.ExecuteNonQuery(commDefaultTag);
                                            }
                                        }

                                        // New rows from the backup path are added to the grid
                                        // agent. All written records mark their group in
                                        // _TreeStatus.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.SeniorTagText, model.GroupUUID, model.UUID);
                                        }

                                        _TreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);

                                        // Counted for progress and as a success only after the
                                        // write has run without throwing.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and sets the shared flag so that other batches stop.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }

            });
            stopwatch.Stop();
            return rel;
        }

        /// <summary>
        /// 高级编辑 文章插入
        /// </summary>
        /// <param name="aComm">进度值和取消变量</param>
        /// <param name="aData">标签替换 文章插入替换</param>
        /// <param name="aKey">异步查询参数</param>
        /// <returns></returns>
        public AdvEditResult FabToAppearTextList(TaskCommand aComm, WordDeleteEditModel aData, DBKey aKey)
        {
            // Runs the same flow for a WordDeleteEditModel, using TagInsertFun to edit each
            // record. Like the other edits, it either inserts backup copies or updates rows in
            // place, with batches capped at EditorConfig.MaxTaskCount.
            AdvEditResult rel = new AdvEditResult();
            bool _TaskResult = true;//是否通过
            int _TotalCount = 0;
            int _StartIndex = 0;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;

            List<string> _UpdateColumns = new List<string>();
            string FIABTag = string.Concat(CommConfig.InlinePre, CommConfig.InlinePost);
            _UpdateColumns.Clear();
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.TagText));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.Tag));
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LocalStatus));
            // The update path writes these four columns, including the shared run timestamp.
            _UpdateColumns.Add(nameof(FWT_SeniorTagText.LastUpdateTime));

            ParallelOptions options = new ParallelOptions() { MaxDegreeOfParallelism = EditorConfig.MaxTaskCount };
            List<string> addUuids = MyTools.NewGuids((uint)(20000));
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Counts the matching records and returns the start index used for batching and
            // progress.
            _TotalCount = _DBHelper.QueryCount(aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists, out _StartIndex);
            _TaskTotalCount = _TotalCount - _StartIndex;
            _GridAgent.SetStyle(EDataType.SeniorTagText, "TagText", Status.ETag);
            if (aKey.Task)
            {
                _GridAgent.SetStyle(EDataType.SeniorTagText, "MustCheck", Status.ETask);
            }
            // Batches of UUIDs for this run, each handled by one parallel iteration.
            List<List<long>> taskUuids = _DBHelper.SqlCache.GetNextUuid(_StartIndex, _TotalCount, aKey.GroupUUID, aData.AppearArticle, "WT_SeniorTagText", aKey.Uuids, aKey.IsContainGroup, aKey.UuidLists);
            DateTime _UpdateTime = DateTime.Now;
            Parallel.ForEach(taskUuids, options, (taskUuid, loop) =>
            {
                try
                {
                    // Exit the batch at once if another batch has already failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // Select only the rows whose UUID is in this batch.
                    SqlWhere TagCheckwhere = FWT_SeniorTagText.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    sqlWheres.Add(TagCheckwhere);


                    using (DbCommand commTag = FWT_SeniorTagText.GetSelectCommand(_DBHelper.Conn,
                                                                               sqlWheres, null, null))
                    {
                        // The insert or update command is chosen per batch and disposed with it,
                        // then reused for each record in the batch.
                        using (DbCommand commUpdate = aData.NeedBackup ? FWT_SeniorTagText.GetInsertCommand(_DBHelper.Conn) : FWT_SeniorTagText.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand commDefaultTag = FWT_SeniorTagText.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = FWT_SeniorTagText.ExecuteReader(commTag))
                                {
                                    if (reader != null)
                                    {
                                        // Declared per batch and reused for each record;
                                        // NoEmptyList is cleared before each validation.
                                        List<ValidResult> MessageCheck = null;
                                        List<LocalStatusModel> NoEmptyList = null;
                                        List<LocalStatusModel> result = null;
                                        while (reader.Read())
                                        {
                                            // Per-record check for failure or cancellation, ending
                                            // only this batch.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorTagText model = new MSeniorTagText();
                                            ReaderToModel(reader, model);

                                            // TagInsertFun takes the edit model first and the
                                            // record second, and returns false when the record is
                                            // unchanged. Such records advance progress only.
                                            if (!TagInsertFun(aData, model))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                                continue;
                                            }
                                            // Backup copies get defaults from aKey and go through
                                            // UpdateBak; in-place updates get the run timestamp.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, model);
                                                UpdateBak(model);
                                            }
                                            else
                                            {
                                                model.LastUpdateTime = _UpdateTime;
                                            }

                                            // Revalidates the columns in aData.Coloums; the
                                            // results replace only those columns' entries in
                                            // LocalStatus.
                                            MessageCheck = ToValid(aKey, model, aData.Coloums, true);

                                            NoEmptyList = null;
                                            if (MessageCheck != null && MessageCheck.Count > 0)
                                            {
                                                NoEmptyList = new List<LocalStatusModel>();
                                                foreach (ValidResult item in MessageCheck)
                                                {
                                                    LocalStatusModel modelStatus = new LocalStatusModel();
                                                    modelStatus.ColumnName = item.ColumnName;
                                                    modelStatus.ErrorCode = item.ErrorCode;
                                                    NoEmptyList.Add(modelStatus);
                                                }
                                            }

                                            // Merges the stored error list with the fresh results,
                                            // dropping the stale entries for the revalidated
                                            // columns.
                                            result = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (NoEmptyList != null && NoEmptyList.Count > 0)
                                            {
                                                if (result == null)
                                                {
                                                    result = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                result.AddRange(NoEmptyList);
                                            }
                                            else if (result != null)
                                            {
                                                result.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            // Stored as an empty string once no error entries
                                            // remain.
                                            if (result == null || result.Count == 0)
                                            {
                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(result);
                                            }

                                            // An edited Pass record is reset to Default.
                                            if (model.Tag == ETagType.Pass)
                                            {
                                                model.Tag = ETagType.Default;
                                            }

                                            // Insert binds the full model; update binds the UUID
                                            // key and then the four listed columns.
                                            if (aData.NeedBackup)
                                            {
                                                FWT_SeniorTagText.SetParameter(commUpdate, model);
                                                FWT_SeniorTagText.ExecuteNonQuery(commUpdate);
                                            }
                                            else
                                            {
                                                FWT_SeniorTagText.SetParameter(commUpdate, "UUID", model.UUID);
                                                FWT_SeniorTagText.SetParameter(commUpdate, model, _UpdateColumns.ToArray());
                                                FWT_SeniorTagText.ExecuteNonQuery(commUpdate);

                                                // The default-tag command follows each in-place
                                                // update while IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    FWT_SeniorTagText.SetParameter(commDefaultTag, "UUID", model.UUID);
                                                    FWT_SeniorTagText.ExecuteNonQuery(commDefaultTag);
                                                }
                                            }

                                            // Inserted copies are registered with the grid agent,
                                            // and every written record's group is marked in
                                            // _TreeStatus.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.SeniorTagText, model.GroupUUID, model.UUID);
                                            }

                                            _TreeStatus.Add(EDataType.SeniorTagText, model.GroupUUID);

                                            // Shared progress and success counters, updated only
                                            // after a successful write.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue((double)_TaskCurrentCount, (double)_TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged and recorded in the shared flag; the method still returns rel
                    // normally.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }

            });
            stopwatch.Stop();
            return rel;
        }
        #endregion
    }


}
