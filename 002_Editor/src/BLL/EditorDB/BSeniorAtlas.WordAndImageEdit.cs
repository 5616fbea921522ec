/*
 * Applies batch edits to SeniorAtlas records chosen by UUID: inserting text, clearing fields,
 * applying the common word edit, setting image paths and rewriting the target URL. Each public
 * method opens one DBHelper transaction and splits the UUID list by EditorConfig.TaskCount. It
 * then runs the chunks with Parallel.ForEach: each record is loaded, or created blank when
 * missing, its group is registered with the tree status, it is optionally backed up, and it is
 * changed in memory by a private helper. UpdateRow runs only when that helper reports a change. At
 * the end, cancellation or any failed write rolls everything back; otherwise the database, then
 * (for backup runs) the grid index, then the tree status are committed, and the writer is released
 * in finally.
 */
using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级图谱数据库数据处理
    /// </summary>
    public partial class BSeniorAtlas
    {
        #region 插入词语

        /// <summary>
        /// 插入词语
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey,
         List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            // The transaction is opened before the try, so every exit from the try releases the
            // writer in finally. All parallel workers share this one helper and its connection.
            var _DBHelper = new DBHelper(aKey); _DBHelper.BeginTransaction();//事务相关
            // The grid index agent is not passed to any per-record call here. Its only use is the
            // Commit after the database commit on backup runs.
            var _GridAgent = new GridIndexFactory(aKey);//索引代理
            // Collects the group UUID of every visited record, including records later skipped as
            // unchanged. It is committed only when the whole batch succeeds.
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // A cancellation seen before any record is read returns false at once; the finally
                // still releases the writer.
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                // Every written row gets these three string-table columns plus the columns the
                // caller asked for, so UpdateRow always receives at least three names.
                var _UpdateColumns = new List<string>() { StringTable.StringTable.Get(122804), StringTable.StringTable.Get(142736), StringTable.StringTable.Get(142762) };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is taken before the loop and passed to every UpdateRow call, so
                // all rows in this batch share it.
                var _UpdateTime = DateTime.Now;
                #region 分任务执行
                // This total is the progress denominator. For example, with 10 selected UUIDs of
                // which 3 are unchanged, the last report is 7 of 10.
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                // Shared failure flag: after any UpdateRow returns false, each chunk stops at its
                // next check and the whole batch is rolled back below.
                var _TaskResult = true;
                // The selection is split into sub-lists according to EditorConfig.TaskCount. Each
                // sub-list is walked in order by a single Parallel.ForEach worker.
                var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                // Parallel.ForEach returns only after every chunk has finished, so the check below
                // sees the final flag. An exception in a worker arrives as an AggregateException
                // and is handled by the general catch, which rolls back.
                Parallel.ForEach(_TaskList, u =>
                {
                    foreach (var _UUID in u)
                    {
                        // This return leaves only the current chunk's lambda. The other chunks
                        // stop when they next test the same condition.
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        // A UUID with no stored record yields a new object carrying only that
                        // UUID. It still goes through the edit and is written if the edit reports
                        // a change.
                        var _DBObj = GetByIndex(_DBHelper.Conn, _UUID) ?? new MSeniorAtlas() { UUID = _UUID };
                        // The group is registered before the edit is tried, so groups of records
                        // that turn out unchanged are recorded as well.
                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, _DBObj.GroupUUID);
                        //备份记录索引信息
                        if (aData.NeedBackup) { UpdateBak(_DBObj); }
                        //数据替换
                        if (!WordInsert(_DBObj, aData)) { continue; }
                        //修改数据
                        _TaskResult = _TaskResult && UpdateRow(_DBHelper, _DBObj, _UpdateColumns, _UpdateTime);
                        // Records skipped by the continue above do not advance this count.
                        _TaskCurrentCount++; aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                });
                #endregion
                // Cancelling mid-run also discards rows already written in this transaction,
                // because none of them has been committed yet.
                if (aComm.IsCancel || !_TaskResult)//检测是否整体成功
                { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                // Commit order: the database first, then the grid index agent, but only when
                // backups were requested.
                _DBHelper.Commit(); if (aData.NeedBackup) { _GridAgent.Commit(); }
                // The tree status is committed last, after both the database and index commits
                // have returned without throwing.
                _TreeStatus.Commit(); _EditResult.Result = true; return _EditResult;
            }
            catch (Exception ex) { _DBHelper.Rollback(); App.Logging.LogContext.GetLogger().Print.Error(ex); _EditResult.Result = false; return _EditResult; }
            finally { _DBHelper.ReleaseWriter(); }
        }
        /// <summary>
        /// 进行一个对象的词插入操作
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordInsert(MSeniorAtlas aSource, WordInsertEditModel aModel)
        {
            // Returns true if at least one requested field changed. False makes the caller skip
            // UpdateRow and the progress report for this record.
            bool _Result = false;
            try
            {
                // Columns are handled in request order. An entry matching none of the four keys
                // changes nothing here, though it is still in the update column list.
                for (int i = 0; i < aModel.Coloums.Count; i++)
                {
                    var item = aModel.Coloums[i];
                    // The entry equal to StringTable.Get(178) selects Title. The branches below
                    // map 426 to DescText, 240 to ShowUrl and 258 to TargetUrl.
                    if (item == StringTable.StringTable.Get(178))
                    {
                        // When IsSkipNull is set, a null or empty field is left alone. Otherwise
                        // an empty field is still passed to the helper and can receive the
                        // inserted text.
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title)) { continue; }
                        var Title_Result = WordEditHelper.WordEditInsert(aSource.Title, aModel.InsertString, aModel.Post);
                        // When the helper reports false, the field keeps its value and nothing is
                        // marked as changed for this column.
                        if (!Title_Result.Result) { continue; }
                        aSource.Title = Title_Result.NewValue; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(426))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText)) { continue; }
                        var DescText_Result = WordEditHelper.WordEditInsert(aSource.DescText, aModel.InsertString, aModel.Post);
                        if (!DescText_Result.Result) { continue; }
                        aSource.DescText = DescText_Result.NewValue; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(240))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }
                        var ShowUrl_Result = WordEditHelper.WordEditInsert(aSource.ShowUrl, aModel.InsertString, aModel.Post);
                        if (!ShowUrl_Result.Result) { continue; }
                        aSource.ShowUrl = ShowUrl_Result.NewValue; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(258))
                    {
                        //跳过判断时验证来源URL是否为空
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }
                        // TargetUrl uses the Http variant of the insert helper, unlike the other
                        // three fields; it receives the same InsertString and Post.
                        var SourceUrl_Result =
                         WordEditHelper.WordEditInsertHttp(aSource.TargetUrl, aModel.InsertString, aModel.Post);
                        if (!SourceUrl_Result.Result) { continue; }
                        aSource.TargetUrl = SourceUrl_Result.NewValue; _Result = true;
                    }
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            // Exceptions are logged and swallowed. Fields changed before the exception keep their
            // new values, and if any set _Result the record is still written.
            return _Result;
        }
        #endregion

        #region 删除词语

        /// <summary>
        /// 删除词语
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordDelete(TaskCommand aComm, DBKey aKey,
         List<long> aSelectedUuid, WordDeleteEditModel aData)
        {
            // Same transaction, parallel and commit pattern as WordInsert; only the per-record
            // edit differs.
            var _DBHelper = new DBHelper(aKey); _DBHelper.BeginTransaction();//事务相关
            var _GridAgent = new GridIndexFactory(aKey);//索引代理
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // Cancellation before any work returns false without reading records.
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                var _UpdateColumns = new List<string>() { StringTable.StringTable.Get(122804), StringTable.StringTable.Get(142736), StringTable.StringTable.Get(142762) };
                _UpdateColumns.AddRange(aData.Coloums);
                var _UpdateTime = DateTime.Now;
                #region 分任务执行
                // The progress denominator is the full selection, even though records whose
                // selected fields are all empty are never counted.
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // Chunks come from the same EditorConfig.TaskCount split used by the other batch
                // methods.
                var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_TaskList, u =>
                {
                    foreach (var _UUID in u)
                    {
                        // Leaves only this chunk's lambda; the other chunks check the same
                        // condition on their own.
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        // A missing record is replaced by a blank object. Its fields are null, so
                        // WordDelete finds nothing to clear and the record is not written.
                        var _DBObj = GetByIndex(_DBHelper.Conn, _UUID) ?? new MSeniorAtlas() { UUID = _UUID };
                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, _DBObj.GroupUUID);
                        //备份记录索引信息
                        if (aData.NeedBackup) { UpdateBak(_DBObj); }
                        //数据替换
                        if (!WordDelete(_DBObj, aData)) { continue; }
                        //修改数据
                        _TaskResult = _TaskResult && UpdateRow(_DBHelper, _DBObj, _UpdateColumns, _UpdateTime);
                        // Unchanged records do not advance the count.
                        _TaskCurrentCount++; aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                });
                #endregion
                // A failed write in any chunk, or a cancellation, discards the entire batch.
                if (aComm.IsCancel || !_TaskResult)//检测是否整体成功
                { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                // The grid index agent is committed only on backup runs, after the database
                // commit.
                _DBHelper.Commit(); if (aData.NeedBackup) { _GridAgent.Commit(); }
                _TreeStatus.Commit(); _EditResult.Result = true; return _EditResult;
            }
            catch (Exception ex) { _DBHelper.Rollback(); App.Logging.LogContext.GetLogger().Print.Error(ex); _EditResult.Result = false; return _EditResult; }
            finally { _DBHelper.ReleaseWriter(); }
        }
        /// <summary>
        /// 进行一个对象的词的删除
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordDelete(MSeniorAtlas aSource, WordDeleteEditModel aModel)
        {
            // True only if at least one selected field held text that was cleared.
            bool _Result = false;
            try
            {
                // Only Coloums on the model is read; no other setting affects deletion.
                for (int i = 0; i < aModel.Coloums.Count; i++)
                {
                    var item = aModel.Coloums[i];
                    if (item == StringTable.StringTable.Get(178))
                    {
                        // Deletion ignores IsSkipNull. An already empty field counts as unchanged,
                        // and a non-empty one is replaced by an empty string, not null.
                        if (string.IsNullOrEmpty(aSource.Title)) { continue; }
                        aSource.Title = ""; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(426))
                    {
                        // DescText follows the same rule: the whole value is cleared, not a part
                        // of it.
                        if (string.IsNullOrEmpty(aSource.DescText)) { continue; }
                        aSource.DescText = ""; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(240))
                    {
                        // ShowUrl is cleared the same way when it holds any text.
                        if (string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }
                        aSource.ShowUrl = ""; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(258))
                    {
                        // TargetUrl has no Http-specific handling on delete; it is simply emptied.
                        if (string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }
                        aSource.TargetUrl = ""; _Result = true;
                    }
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            // Logged exceptions leave _Result as it was, so fields cleared before the exception
            // are still saved.
            return _Result;
        }
        #endregion

        #region 词处理
        /// <summary>
        /// 词替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey,
         List<long> aSelectedUuid, WordCommonEditModel aData)
        {
            // Same transaction and commit structure as the insert and delete batches, with
            // WordCommonEditModel driving the edit.
            var _DBHelper = new DBHelper(aKey); _DBHelper.BeginTransaction();//事务相关
            var _GridAgent = new GridIndexFactory(aKey);//索引代理
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // Returns before any reads if the task was already cancelled.
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                var _UpdateColumns = new List<string>() { StringTable.StringTable.Get(122804), StringTable.StringTable.Get(142736), StringTable.StringTable.Get(142762) };
                _UpdateColumns.AddRange(aData.Coloums);
                var _UpdateTime = DateTime.Now;
                #region 分任务执行
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // The UUID list is split with EditorConfig.TaskCount, as in the other batches.
                var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_TaskList, u =>
                {
                    foreach (var _UUID in u)
                    {
                        // Ends only this chunk once cancellation or an earlier write failure is
                        // seen.
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        // Missing records become blank objects. With IsSkipNull set, their empty
                        // fields are skipped.
                        var _DBObj = GetByIndex(_DBHelper.Conn, _UUID) ?? new MSeniorAtlas() { UUID = _UUID };
                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, _DBObj.GroupUUID);
                        //备份记录索引信息
                        if (aData.NeedBackup) { UpdateBak(_DBObj); }
                        //数据替换
                        if (!WordCommon(_DBObj, aData)) { continue; }
                        //修改数据
                        _TaskResult = _TaskResult && UpdateRow(_DBHelper, _DBObj, _UpdateColumns, _UpdateTime);
                        // Only records the helper changed reach this point, so the count can
                        // finish below the total.
                        _TaskCurrentCount++; aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                });
                #endregion
                // Rollback covers rows already written by other chunks.
                if (aComm.IsCancel || !_TaskResult)//检测是否整体成功
                { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                // On backup runs the grid index agent is committed after the database.
                _DBHelper.Commit(); if (aData.NeedBackup) { _GridAgent.Commit(); }
                // The tree status is committed after the database, recording every visited group.
                _TreeStatus.Commit(); _EditResult.Result = true; return _EditResult;
            }
            catch (Exception ex) { _DBHelper.Rollback(); App.Logging.LogContext.GetLogger().Print.Error(ex); _EditResult.Result = false; return _EditResult; }
            finally { _DBHelper.ReleaseWriter(); }
        }
        /// <summary>
        /// 进行一个对象的词替换
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WordCommon(MSeniorAtlas aSource, WordCommonEditModel aModel)
        {
            // True when WordEditCommon reported a change for at least one selected field.
            bool _Result = false;
            try
            {
                for (int i = 0; i < aModel.Coloums.Count; i++)
                {
                    var item = aModel.Coloums[i];
                    if (item == StringTable.StringTable.Get(178))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Title)) { continue; }
                        // The common edit takes only the field value and CommonString, with no
                        // position argument as in insert.
                        var Title_Result = WordEditHelper.WordEditCommon(aSource.Title, aModel.CommonString);
                        if (!Title_Result.Result) { continue; }
                        aSource.Title = Title_Result.NewValue; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(426))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.DescText)) { continue; }
                        // DescText goes through the same helper, with the same skip rule for empty
                        // values.
                        var DescText_Result = WordEditHelper.WordEditCommon(aSource.DescText, aModel.CommonString);
                        if (!DescText_Result.Result) { continue; }
                        aSource.DescText = DescText_Result.NewValue; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(240))
                    {
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }
                        // ShowUrl uses the plain helper, not the Http variant.
                        var ShowUrl_Result = WordEditHelper.WordEditCommon(aSource.ShowUrl, aModel.CommonString);
                        if (!ShowUrl_Result.Result) { continue; }
                        aSource.ShowUrl = ShowUrl_Result.NewValue; _Result = true;
                    }
                    else if (item == StringTable.StringTable.Get(258))
                    {
                        //跳过判断时验证来源URL是否为空
                        if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }
                        var TargetUrl_Result =
                         WordEditHelper.WordEditCommonHttp(aSource.TargetUrl, aModel.CommonString);
                        if (!TargetUrl_Result.Result) { continue; }
                        aSource.TargetUrl = TargetUrl_Result.NewValue; _Result = true;
                    }
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            // Errors are logged and the changes made so far are kept.
            return _Result;
        }
        #endregion

        #region 图像编辑操作
        /// <summary>
        /// 图像编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey,
         List<long> aSelectedUuid, ImageEditModel aData)
        {
            // Image edits make no backup and create no grid index agent, so only the database and
            // the tree status are committed.
            var _DBHelper = new DBHelper(aKey); _DBHelper.BeginTransaction();//事务相关
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // Early cancellation returns false before any reads.
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                var _UpdateColumns = new List<string>() { StringTable.StringTable.Get(122804), StringTable.StringTable.Get(142736), StringTable.StringTable.Get(142762) };
                // The image column names the caller chose are appended to the three fixed columns.
                _UpdateColumns.AddRange(aData.Coloums);
                var _UpdateTime = DateTime.Now;
                #region 分任务执行
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // Chunking follows EditorConfig.TaskCount, as in the word batches.
                var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_TaskList, u =>
                {
                    foreach (var _UUID in u)
                    {
                        // Stops this chunk on cancellation or after another chunk's failed write.
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        // A missing record becomes a blank object whose image fields differ from a
                        // non-null ImagePath, so it is usually written with the new path.
                        var _DBObj = GetByIndex(_DBHelper.Conn, _UUID) ?? new MSeniorAtlas() { UUID = _UUID };
                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, _DBObj.GroupUUID);
                        //数据替换
                        if (!ImageEditFun(_DBObj, aData)) { continue; }
                        //修改数据
                        _TaskResult = _TaskResult && UpdateRow(_DBHelper, _DBObj, _UpdateColumns, _UpdateTime);
                        // Records whose selected slots already held ImagePath do not advance
                        // progress.
                        _TaskCurrentCount++; aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                });
                #endregion
                // A single failed row write, or a cancellation, rolls back the whole image batch.
                if (aComm.IsCancel || !_TaskResult)//检测是否整体成功
                { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                // The database commits before the tree status.
                _DBHelper.Commit(); _TreeStatus.Commit(); _EditResult.Result = true; return _EditResult;
            }
            catch (Exception ex) { _DBHelper.Rollback(); App.Logging.LogContext.GetLogger().Print.Error(ex); _EditResult.Result = false; return _EditResult; }
            finally { _DBHelper.ReleaseWriter(); }
        }
        /// <summary>
        /// 进行一个对象的图像替换
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageEditFun(MSeniorAtlas aSource, ImageEditModel aModel)
        {
            // True if any selected image slot received a different path.
            bool _Result = false;
            try
            {
                // All selected slots get the same ImagePath. For example, selecting slots 1 and 3
                // writes that one path into both.
                for (int i = 0; i < aModel.Coloums.Count; i++)
                {
                    var item = aModel.Coloums[i];
                    // StringTable.Get(7186) selects PicImg1; 7204 selects PicImg2 and 7222 selects
                    // PicImg3.
                    if (item == StringTable.StringTable.Get(7186))
                    {
                        // C# string != is an ordinal comparison, so a slot already holding exactly
                        // this path is not counted as a change.
                        if (aSource.PicImg1 != aModel.ImagePath) { aSource.PicImg1 = aModel.ImagePath; _Result = true; }
                    }
                    else if (item == StringTable.StringTable.Get(7204))
                    {
                        if (aSource.PicImg2 != aModel.ImagePath) { aSource.PicImg2 = aModel.ImagePath; _Result = true; }
                    }
                    else if (item == StringTable.StringTable.Get(7222))
                    {
                        if (aSource.PicImg3 != aModel.ImagePath) { aSource.PicImg3 = aModel.ImagePath; _Result = true; }
                    }
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            // Exceptions are logged and the function returns whatever it had marked before the
            // failure.
            return _Result;
        }
        #endregion

        #region URL链接编辑操作
        /// <summary>
        /// URL链接编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey,
         List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // Same transaction pattern, with no backup or grid index step.
            var _DBHelper = new DBHelper(aKey); _DBHelper.BeginTransaction();//事务相关
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // Returns false at once if the task was already cancelled.
                if (aComm.IsCancel) { _EditResult.Result = false; return _EditResult; }
                var _UpdateColumns = new List<string>() { StringTable.StringTable.Get(122804), StringTable.StringTable.Get(142736), StringTable.StringTable.Get(142762) };
                // When URLModel.Coloums is null, only the fixed three columns are listed.
                // URLEditFun then throws when reading its Count, logs the error and returns false,
                // so no record is written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                var _UpdateTime = DateTime.Now;
                #region 分任务执行
                var _TaskTotalCount = UUIDs.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // The UUID list is split according to EditorConfig.TaskCount.
                var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);
                Parallel.ForEach(_TaskList, u =>
                {
                    foreach (var _UUID in u)
                    {
                        // Ends only this chunk; the other chunks test the same condition.
                        if (aComm.IsCancel || !_TaskResult) { return; }
                        // A missing record becomes a blank object, and its null TargetUrl is still
                        // handed to URLEditHttp.
                        var _DBObj = GetByIndex(_DBHelper.Conn, _UUID) ?? new MSeniorAtlas() { UUID = _UUID };
                        _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorAtlas, _DBObj.GroupUUID);
                        //数据替换
                        if (!URLEditFun(_DBObj, aTemplate)) { continue; }
                        //修改数据
                        _TaskResult = _TaskResult && UpdateRow(_DBHelper, _DBObj, _UpdateColumns, _UpdateTime);
                        // Only rewritten records advance the count.
                        _TaskCurrentCount++; aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                    }
                });
                #endregion
                // Cancellation or any failed write discards every URL change in the batch.
                if (aComm.IsCancel || !_TaskResult)//检测是否整体成功
                { _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult; }
                // The database commits first, then the tree status.
                _DBHelper.Commit(); _TreeStatus.Commit(); _EditResult.Result = true; return _EditResult;
            }
            catch (Exception ex) { _DBHelper.Rollback(); App.Logging.LogContext.GetLogger().Print.Error(ex); _EditResult.Result = false; return _EditResult; }
            finally { _DBHelper.ReleaseWriter(); }
        }
        /// <summary>
        /// 进行一个对象的URL链接编辑
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorAtlas aSource, MConditionTemplate aModel)
        {
            // True when URLEditHttp rewrote TargetUrl.
            bool _Result = false;
            try
            {
                // Several entries may be listed, but only the one matching StringTable.Get(258)
                // has any effect.
                for (int i = 0; i < aModel.URLModel.Coloums.Count; i++)
                {
                    var item = aModel.URLModel.Coloums[i];
                    // This key selects TargetUrl, the same key the word edits use for that field.
                    if (item == StringTable.StringTable.Get(258))
                    {
                        // The whole template, not just URLModel, is passed to URLEditHttp, which
                        // gets the current TargetUrl even when it is null or empty.
                        var TargetUrl_Result =
                         URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                        // A false result keeps the old URL, and the record is not marked as
                        // changed.
                        if (!TargetUrl_Result.Result) { continue; }
                        aSource.TargetUrl = TargetUrl_Result.NewValue; _Result = true;
                    }
                }

            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            // Errors are logged, and false is returned unless TargetUrl was already rewritten.
            return _Result;
        }
        #endregion
    }
}
