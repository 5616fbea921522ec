/*
 * Runs the keyword bulk jobs: revalidating a plan's keywords, recomputing prices, copying or
 * moving keywords into a group, and copying them into another plan. Every task method except
 * SearchSqlFromConditionTemplate follows the same path. It reports a list-building message,
 * fetches batches of UUIDs with a GetTaskUuid overload and totals them with Sum. It then reports
 * either the total or a no-data message, reads each batch's rows through a DbDataReader, and
 * writes through a prepared command reused by resetting its parameters, reporting progress after
 * each row. A failure flag and the TaskCommand cancel flag stop the loops early, and a final
 * report carries a success or database-problem message. The outer catch reports an exception and
 * returns false, and the finally block logs the elapsed milliseconds on every exit.
 */
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using iBoxDB.LocalServer;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// 根据CondictionTemplate生成搜索条件
        /// </summary>
        /// <param name="listWhere"></param>
        /// <param name="aTemplate"></param>
        protected void SearchSqlFromConditionTemplate(List<SqlWhere> listWhere, MConditionTemplate aTemplate)
        {
            // Passes the caller's list and template straight to KeywordConditionTemplateFactory;
            // this method adds no logic of its own, so any change in how conditions are built
            // belongs in that factory.
            KeywordConditionTemplateFactory.SearchSqlFromConditionTemplate(listWhere, aTemplate);
        }

        /// <summary>
        /// 修改推广计划内Keyword错误
        /// </summary>
        /// <param name="taskGuid"></param>
        /// <param name="aKey"></param>
        /// <param name="aDBHelper"></param>
        /// <returns></returns>
        public bool UpdateFixValidTaskInPlan(TaskCommand taskGuid, DBKey aKey, DBHelper aDBHelper, long aPlanUUID)
        {
            // Started before the try so the finally block can log the elapsed time on every exit:
            // early cancel returns, normal completion and the exception path.
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // Columns the reused update command writes; it is prepared once below from this
                // list, so a value set on the model but not named here is not written by that
                // command.
                string[] UpdateColumns = new string[] { nameof(MKeyword.LocalStatus), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime), };
                // UUID and GroupUUID are given as plain strings that convert to SqlColumn; the
                // rest use nameof so renames of MKeyword properties follow automatically. Only
                // these columns are copied into each model by ReaderToModel.
                SqlColumn[] SelectColumns = new SqlColumn[] { "UUID", "GroupUUID", nameof(MKeyword.LocalStatus), nameof(MKeyword.Tag) };
                // Runs before the first cancel check, so this preparation for the plan is done
                // even when the task is cancelled right away.
                aDBHelper.CreateTableManyToSQLite(aKey, aPlanUUID, null, false);
                // A cancel at this point returns false without a final report, so the last message
                // the user saw is the one sent before the cancel.
                if (taskGuid.IsCancel)
                {
                    return false;
                }
                // First report has current and maximum both zero, because the total is not known
                // until the UUID batches are fetched.
                taskGuid.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // The predicate passed here accepts every entry, so the batches cover whatever
                // GetTaskUuid yields for this plan with the trailing argument 0.
                var taskUuids = GetTaskUuid(valid => true, aDBHelper, aPlanUUID,0);
                if (taskGuid.IsCancel)
                {
                    return false;
                }
                // The total is the progress maximum for every later report in this method; a
                // cancel between fetching and summing is caught by the check that follows.
                taskTotalCount = Sum(taskUuids);
                // Both branches report progress 0 against the total; only the message differs.
                // With a total of 0 the read loop still runs but finds no rows, and the final
                // success message is sent with 0 of 0.
                if (taskTotalCount > 0)
                {
                    taskGuid.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount,0, nameof(TranslationDB.UpdateValidas_SelectTotalDes)));
                }
                else
                {
                    taskGuid.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount,0, nameof(TranslationDB.UpdateValidas_NoDataNeedChange)));
                }

                if (taskGuid.IsCancel)
                {
                    return false;
                }
                // Starts true and decides between the success and database-problem messages at the
                // end; the per-row check on it returns false as soon as it is false.
                bool taskResult = true;
                int taskCurrentCount = 0;
                // Created once and handed to Validate1Factory.Validate for every row, so each
                // row's results come from that shared list rather than a fresh one.
                List<ValidResult> validResultList = new List<ValidResult>();
                // Prepared once with a placeholder key of 0; each row sets the real UUID parameter
                // before executing, which avoids building a command per row.
                using (var updateCommand = keywordDal.GetUpdateCommand(aDBHelper.Conn, 0, UpdateColumns))
                {
                    // Unlike the batch-based tasks, all UUID batches go into one union select, so
                    // the whole plan is read through a single reader.
                    var selectCommand = keywordDal.GetSelectUnionCommand(aDBHelper.Conn, taskUuids, null, null, SelectColumns);
                    using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                    {
                        // A null reader skips the loop, and the method then reports success with a
                        // current count of 0.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // Checked before reading the row's values so a stop takes effect
                                // at the next row; the using blocks dispose the reader and update
                                // command on these early returns.
                                if (!taskResult)
                                {
                                    return false;
                                }
                                // Cancel is polled once per row; returning here skips the final
                                // report, so progress stays at the last per-row value.
                                if (taskGuid.IsCancel)
                                {
                                    return false;
                                }
                                ETagType aTag;
                                string aStatusDesc;
                                string aLocalStatus;
                                long UUID;
                                {
                                    // A fresh model per row holds only the selected columns; other
                                    // properties keep their defaults and must not be relied on
                                    // below.
                                    var aData = new MKeyword();
                                    ReaderToModel(reader, aData, SelectColumns);
                                    // Only a true result leads to a write; a false result means
                                    // the row is counted for progress and left unchanged in the
                                    // database.
                                    if (Validate1Factory.Validate(aKey, aData, validResultList))
                                    {
                                        // In agent mode with the PlanKeywordLTableManyValid
                                        // handler the validation still runs, but the row is only
                                        // counted, so validation results are never written in that
                                        // mode.
                                        if (aKey.IsAgent && aKey.AgentType == EHandlerType.PlanKeywordLTableManyValid)
                                        {
                                            //不进行更新
                                            MyTools.CountIncrement(ref taskCurrentCount);
                                            taskGuid.ReportValue(taskCurrentCount, taskTotalCount, null);
                                            continue;
                                        }
                                        // The stored LocalStatus JSON is parsed, the new
                                        // validation results are merged into it by SetLocalStatus,
                                        // and it is serialized back, so entries for columns not in
                                        // this validation run are kept.
                                        var aLocalStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                        ValidateInfo.SetLocalStatus(validResultList, aLocalStatusModels);
                                        aData.LocalStatus = JsonHelper.SerializeObject(aLocalStatusModels);
                                        // Status text and tag are both derived from the same
                                        // validation results; GetTag also receives the row's
                                        // current tag as input.
                                        aData.StatusDesc = ValidateInfo.GetStatusDesc(validResultList);
                                        aData.Tag = ValidateInfo.GetTag(validResultList, aData.Tag);
                                    }
                                    else
                                    {
                                        //不进行更新
                                        MyTools.CountIncrement(ref taskCurrentCount);
                                        taskGuid.ReportValue(taskCurrentCount, taskTotalCount, null);
                                        continue;
                                    }
                                    // The values are copied out so the update block below depends
                                    // only on these four locals and not on the model's scope.
                                    aTag = aData.Tag;
                                    aStatusDesc = aData.StatusDesc;
                                    aLocalStatus = aData.LocalStatus;
                                    UUID = aData.UUID;
                                }
                                {
                                    // The UUID parameter picks the row to update; LastUpdateTime
                                    // is taken per row here, so rows updated in one run can carry
                                    // slightly different times.
                                    keywordDal.SetParameter(updateCommand, nameof(MKeyword.UUID), UUID);
                                    keywordDal.SetParameter(updateCommand, LocalStatus: aLocalStatus, StatusDesc: aStatusDesc, Tag: aTag, LastUpdateTime: DateTime.Now);
                                    keywordDal.ExecuteNonQuery(updateCommand);
                                }
                                {
                                    // Counted after a successful write, just as skipped rows are
                                    // counted before their continue, so the current count reaches
                                    // the total once every row has been read.
                                    MyTools.CountIncrement(ref taskCurrentCount);
                                    taskGuid.ReportValue(taskCurrentCount, taskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                if (taskResult)
                {
                    // Sent only after the reader is exhausted; early returns for cancel or failure
                    // never reach this report.
                    taskGuid.ReportValue(taskCurrentCount, taskTotalCount, GlobalConfig.BuildMsg(nameof(TranslationDB.FixedCountSomeEntity)));
                }
                else
                {
                    taskGuid.ReportValue(taskCurrentCount, taskTotalCount, GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return taskResult;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the update of a single row, ends the whole
                // task here: it is logged, progress is reset to 0 of 0 with an exception message,
                // and false is returned.
                LogContext.GetLogger().Print.Error(ex);
                taskGuid.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the loops.
                LogContext.GetLogger().Print.Info("UpdateFixValidTaskInPlan watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aTemplate"></param>
        /// <param name="aKey"></param>
        /// <param name="_DBHelper"></param>
        /// <returns></returns>
        public bool PriceEditTask(TaskCommand aComm, MConditionTemplate aTemplate, PriceEditModel aData, DBKey aKey, DBHelper _DBHelper, AdvEditResult _EditResult)
        {
            // Started before the try so the time is logged from the finally block however the
            // method exits.
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // Price is written together with LocalStatus, Tag and LastUpdateTime; these are
                // taken from the model by name when the command parameters are set.
                string[] UpdateColumns = new string[] { nameof(MKeyword.LocalStatus), nameof(MKeyword.Price), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime), };
                // GPrice is read so a keyword whose own Price is 0 can derive its new price from
                // it instead.
                SqlColumn[] SelectColumns = new SqlColumn[] { "UUID", nameof(MKeyword.GroupUUID), nameof(MKeyword.LocalStatus), nameof(MKeyword.GPrice), nameof(MKeyword.Price), nameof(MKeyword.Tag) };
                // Collects the group UUIDs of changed keywords during the run; its collected
                // entries are committed only when every batch has succeeded.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                bool _TaskResult = true;
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Rows are chosen from the condition template here, not from a plan UUID as in the
                // other tasks.
                var taskUuids = GetTaskUuid(_DBHelper, aTemplate);
                if (aComm.IsCancel)
                {
                    return false;
                }
                // The total is the progress maximum used in every later report of this method.
                taskTotalCount = Sum(taskUuids);
                if (taskTotalCount > 0)
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationDB.UpdateValid_SelectTotal)));
                }
                else
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.UpdateValid_NoDataNeedChange)));
                }
                int _TaskCurrentCount = 0;
                // Taken once so every row written by this task gets the same LastUpdateTime.
                DateTime UpdateTime = DateTime.Now;
                // Local function run once per UUID batch; an exception inside it is caught below
                // and only clears _TaskResult, so the loop over batches keeps calling it and each
                // later call returns at its first check.
                void ProcessBatch(List<long> taskUuid)
                {
                    try
                    {
                        // Lets batches after a failed one return without opening commands or a
                        // reader.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        // Limits the select to the UUIDs of this batch, so each batch opens and
                        // disposes its own commands and reader.
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuid);
                        whereSqlParams.Add(updateConditonWhere);
                        using (var selectCommand = keywordDal.GetSelectUnionCommand(_DBHelper.Conn, whereSqlParams, null, null, SelectColumns))
                        {
                            // Both write commands are prepared once per batch with a placeholder
                            // key of 0 and reused per row by resetting the UUID parameter.
                            using (var updateCommand = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, UpdateColumns))
                            {
                                using (var tagCommand = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                                    {
                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                string ValidColumn;
                                                {
                                                    // Re-checked per row because a failure flag or a
                                                    // cancel can arrive while a batch is being read.
                                                    if (!_TaskResult)
                                                    {
                                                        return;
                                                    }
                                                    if (aComm.IsCancel)
                                                    {
                                                        return;
                                                    }
                                                    var aKeyword = new MKeyword();
                                                    ReaderToModel(reader, aKeyword, SelectColumns);
                                                    // The base for the new price is the stored Price, or
                                                    // GPrice when Price is exactly 0. For example, Price
                                                    // 0 and GPrice 2.5 pass 2.5 to
                                                    // PriceEditHelper.GetPrice together with the edit
                                                    // settings in aData.
                                                    double preNPrice = aKeyword.Price;
                                                    if (preNPrice == 0)
                                                    {
                                                        preNPrice = PriceEditHelper.GetPrice(aKeyword.GPrice, aData);
                                                        // Any result at or below zero is stored as 0, so a
                                                        // rule that would drive the price negative clamps it
                                                        // to 0 instead.
                                                        if (preNPrice <= 0)
                                                        {
                                                            preNPrice = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A non-zero Price is always the base here, so
                                                        // GPrice is ignored for keywords that already have
                                                        // their own price.
                                                        preNPrice = PriceEditHelper.GetPrice(aKeyword.Price, aData);
                                                        if (preNPrice <= 0)
                                                        {
                                                            preNPrice = 0;
                                                        }
                                                    }
                                                    // Exact comparison of the old and new values: a row
                                                    // whose price would not change is counted for
                                                    // progress but not written, not added to the tree
                                                    // status and not counted in SuccessCount. For
                                                    // example, Price 0 with a GetPrice result of -1
                                                    // clamps to 0 and is skipped.
                                                    if (aKeyword.Price == preNPrice)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, taskTotalCount, null);
                                                        continue;
                                                    }
                                                    aKeyword.Price = preNPrice;
                                                    // Names the column whose LocalStatus entries this
                                                    // row's validation replaces.
                                                    ValidColumn = nameof(MKeyword.Price);
                                                    // Only the new price is validated; an error result
                                                    // becomes a LocalStatusModel entry carrying the
                                                    // Price column and the error code.
                                                    var aValid = KeywordPriceValidate.Validate(aKeyword.Price);
                                                    LocalStatusModel aEditor = null;
                                                    if (aValid.IsError)
                                                    {
                                                        aEditor = new LocalStatusModel();
                                                        aEditor.ColumnName = ValidColumn;
                                                        aEditor.ErrorCode = aValid.ErrorCode;
                                                    }

                                                    // Existing LocalStatus JSON is parsed so entries for
                                                    // other columns survive the price edit.
                                                    var aLocalStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(aKeyword.LocalStatus);
                                                    if (aEditor != null)
                                                    {
                                                        // With no stored entries a new list is started;
                                                        // otherwise all old Price entries are removed before
                                                        // the new error is added, so at most one entry for
                                                        // Price remains.
                                                        if (aLocalStatusModels == null)
                                                        {
                                                            aLocalStatusModels = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            aLocalStatusModels.RemoveAll(e => e.ColumnName == ValidColumn);
                                                        }
                                                        aLocalStatusModels.Add(aEditor);
                                                    }
                                                    else if (aLocalStatusModels != null)
                                                    {
                                                        // A valid price clears any earlier Price error while
                                                        // leaving other columns' entries in place.
                                                        aLocalStatusModels.RemoveAll(e => e.ColumnName == ValidColumn);
                                                    }
                                                    // An empty or missing list is stored as an empty
                                                    // string rather than serialized JSON.
                                                    if (aLocalStatusModels == null || aLocalStatusModels.Count == 0)
                                                    {
                                                        aKeyword.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        aKeyword.LocalStatus = JsonHelper.SerializeObject(aLocalStatusModels);
                                                    }
                                                    // Only a Default tag becomes Update; any other tag
                                                    // is left as it was read.
                                                    if (aKeyword.Tag == ETagType.Default)
                                                    {
                                                        aKeyword.Tag = ETagType.Update;
                                                    }
                                                    aKeyword.LastUpdateTime = UpdateTime;
                                                    // The UUID parameter selects the row, and the
                                                    // columns named in UpdateColumns are filled from the
                                                    // model.
                                                    keywordDal.SetParameter(updateCommand, nameof(MKeyword.UUID), aKeyword.UUID);
                                                    keywordDal.SetParameter(updateCommand, aKeyword, UpdateColumns);
                                                    keywordDal.ExecuteNonQuery(updateCommand);
                                                    // The default-tag command runs right after the
                                                    // update for the same UUID, but only while
                                                    // IgnoreTagCheck is 0.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        keywordDal.SetParameter(tagCommand, nameof(MKeyword.UUID), aKeyword.UUID);
                                                        keywordDal.ExecuteNonQuery(tagCommand);
                                                    }
                                                    // The group of each written keyword is recorded so
                                                    // the tree status can be committed at the end.
                                                    _TreeStatus.Add(EDataType.Keyword, aKeyword.GroupUUID);
                                                }
                                                {
                                                    // _TaskCurrentCount counts every row read, while
                                                    // _EditResult.SuccessCount counts only rows actually
                                                    // written, so SuccessCount can be lower than the
                                                    // final progress value.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, null);
                                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and recorded only as a false flag; the outer
                        // method then sends the database-problem message.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                // Batches run one after another on this thread. ProcessBatch captures the counters, so they
                // are not shared with other calls.
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                // Commit happens only when every batch succeeded; after a failure or a cancel
                // nothing recorded in _TreeStatus is committed, while the rows already written
                // stay as they are.
                if (_TaskResult)
                {
                    _TreeStatus.Commit();
                    // A cancel leaves _TaskResult true, so a cancelled run still reaches this
                    // success branch with a current count below the total.
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsg(nameof(TranslationDB.Valid_SuccessRowMsg)));
                }
                else
                {
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                // The log label reads UpdateValidTask, so entries from this method are found under
                // that name.
                LogContext.GetLogger().Print.Info("UpdateValidTask watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// For each keyword selected for the plan, inserts a copy with a new id into _ParentGroup,
        /// then either deletes the source row when it is tagged Delete or writes it back through
        /// the update command.
        /// </summary>
        public bool CopyToGroupTask(TaskCommand aComm, DBKey aKey,
    MGroup _ParentGroup, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // The update command writes GroupUUID only, taking it from the model, which holds
                // the value read from the row.
                string[] UpdateColumns = new[] { nameof(MKeyword.GroupUUID) };
                // Tag is read so the loop can choose between deleting and updating the source row.
                SqlColumn[] SelectColumns = new SqlColumn[] { nameof(MKeyword.UUID), nameof(MKeyword.GroupUUID), nameof(MKeyword.Tag) };
                bool _TaskResult = true;
                // Records each group touched during the run with the group UUID as both key and
                // value, so repeated writes for one group simply overwrite the same entry.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Batches come from the plan of the target group, passed with aKey and a trailing
                // 0.
                var taskUuids = GetTaskUuid(aKey, _DBHelper, _ParentGroup.PlanUUID, 0);
                if (aComm.IsCancel)
                {
                    return false;
                }
                taskTotalCount = Sum(taskUuids);

                if (taskTotalCount > 0)
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationMerge.Copy_SelectTotalDes)));
                }
                else
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.Copy_NoDataNeedChange)));
                }
                // Shared by every ProcessBatch call and passed by reference to the counter helper.
                int _TaskCurrentCount = 0;
                void ProcessBatch(List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        // Selects only the UUIDs of the current batch, so each batch opens and
                        // disposes its own select, update and delete commands.
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuid);
                        whereSqlParams.Add(updateConditonWhere);
                        using (var selectCommand = keywordDal.GetSelectCommand(_DBHelper.Conn, whereSqlParams, null, null, SelectColumns))
                        {
                            using (var updateCommand = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, UpdateColumns))
                            {
                                using (var deleteChildCommand = keywordDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                                    {
                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                // Checked per row so a failure or a cancel stops the
                                                // copy at the next row, leaving earlier copies in
                                                // place.
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }

                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                var aData = new MKeyword();
                                                ReaderToModel(reader, aData, SelectColumns);
                                                {
                                                    // Each copy gets a new id from GuidFactory, keyed by
                                                    // aKey, so the copy and its source never share a
                                                    // UUID.
                                                    long CopyGUID = GuidFactory.GetGuid(aKey);
                                                    // The copy command is built per row from the source
                                                    // UUID and the target group's plan and group
                                                    // identifiers, then run at once, so the copy exists
                                                    // before the source row is deleted or updated.
                                                    var copyCommand = keywordDal.GetCopyCommand(_DBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, CopyGUID);
                                                    keywordDal.ExecuteNonQuery(copyCommand);
                                                    // The grid records the new copy under the target
                                                    // group, not the source UUID.
                                                    _GridAgent.Add(EDataType.Keyword, _ParentGroup.UUID, CopyGUID);
                                                    _TreeStatus.Add(EDataType.Keyword, _ParentGroup.UUID);
                                                    // The target group is recorded under its own UUID;
                                                    // the source group gets its entry after the delete
                                                    // or update below.
                                                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                                }
                                                // A source row tagged Delete is removed from the
                                                // grid and deleted after being copied; any other
                                                // source row is marked Update with the current time
                                                // and written through the update command.
                                                if (aData.Tag == ETagType.Delete)
                                                {
                                                    _GridAgent.Delete(EDataType.Keyword, aData.UUID);
                                                    keywordDal.SetParameter(deleteChildCommand, nameof(MKeyword.UUID), aData.UUID);
                                                    keywordDal.ExecuteNonQuery(deleteChildCommand);
                                                }
                                                else
                                                {
                                                    aData.Tag = ETagType.Update;
                                                    aData.LastUpdateTime = DateTime.Now;
                                                    keywordDal.SetParameter(updateCommand, nameof(MKeyword.UUID), aData.UUID);
                                                    keywordDal.SetParameter(updateCommand, aData, UpdateColumns);
                                                    keywordDal.ExecuteNonQuery(updateCommand);
                                                }
                                                // The source group is recorded in both the tree
                                                // status and the dictionary for every row, whether
                                                // it was deleted or updated.
                                                _TreeStatus.Add(EDataType.Keyword, aData.GroupUUID);
                                                _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                                // Counted only after the copy and the delete or
                                                // update have both run for the row.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, taskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                // A cancel leaves _TaskResult true, so a cancelled copy still ends with the
                // success message and a current count below the total.
                if (_TaskResult)
                {
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsg(nameof(TranslationDB.CopyOK_SuccessRow)));
                }
                else
                {
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                LogContext.GetLogger().Print.Info("CopyToGroupTask watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }


        /// <summary>
        /// Copies each selected keyword into _ParentGroup with a new id and leaves the source row
        /// unchanged; the tree status is gathered in a local TreeEditStatusFactory rather than a
        /// caller-supplied one.
        /// </summary>
        public bool CopyToGroupTaskFromOtherPlan(TaskCommand aComm, DBKey aKey,
    MGroup _ParentGroup, DBHelper _DBHelper, GridIndexFactory _GridAgent)
        {
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // Only UUID is read, because the copy command takes the source row by its UUID and
                // needs nothing else from it.
                SqlColumn[] SelectColumns = new SqlColumn[] { nameof(MKeyword.UUID) };
                bool _TaskResult = true;
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Batches come from this helper and the target group's plan UUID, with no aKey or
                // trailing argument.
                var taskUuids = GetTaskUuid(_DBHelper, _ParentGroup.PlanUUID);
                if (aComm.IsCancel)
                {
                    return false;
                }
                taskTotalCount = Sum(taskUuids);

                if (taskTotalCount > 0)
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationMerge.Copy_SelectTotalDes)));
                }
                else
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.Copy_NoDataNeedChange)));
                }
                int _TaskCurrentCount = 0;
                // This ProcessBatch has no check before opening its command and reader; the
                // failure and cancel checks run per row, so after a failure each later batch still
                // runs its select and returns at the first row.
                void ProcessBatch(List<long> taskUuid)
                {
                    try
                    {
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuid);
                        whereSqlParams.Add(updateConditonWhere);
                        using (var selectCommand = keywordDal.GetSelectCommand(_DBHelper.Conn, whereSqlParams, null, null, SelectColumns))
                        {
                            using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                            {
                                if (reader != null)
                                {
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
                                        var aData = new MKeyword();
                                        ReaderToModel(reader, aData, SelectColumns);
                                        {
                                            // A new id per copy keeps the copy distinct from the
                                            // source row it was made from.
                                            long CopyGUID = GuidFactory.GetGuid(aKey);
                                            // The copy is made on the same connection as the
                                            // select, so source and target rows live in the
                                            // database behind _DBHelper.
                                            var copyCommand = keywordDal.GetCopyCommand(_DBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, CopyGUID);
                                            keywordDal.ExecuteNonQuery(copyCommand);
                                            // The grid records the new copy under the target group
                                            // so it shows up there.
                                            _GridAgent.Add(EDataType.Keyword, _ParentGroup.UUID, CopyGUID);
                                            _TreeStatus.Add(EDataType.Keyword, _ParentGroup.UUID);
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                        }        
                                        // Counted after the copy command has run for the row.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, taskTotalCount, null);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                // A cancel leaves _TaskResult true, so a cancelled run still reports success with
                // a partial count.
                if (_TaskResult)
                {
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsg(nameof(TranslationDB.CopyOK_SuccessRow)));
                }
                else
                {
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                LogContext.GetLogger().Print.Info("CopyToGroupTaskFromOtherPlan watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }
        //批量转移 TransferToGroupTask
        public bool TransferToGroupTask(TaskCommand TaskGuid, DBKey aKey,
            MGroup _ParentGroup, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // Tag and LastUpdateTime are written along with GroupUUID, so each transferred row
                // is flagged as changed.
                string[] UpdateColumns = new[] { nameof(MKeyword.GroupUUID), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime) };
                SqlColumn[] SelectColumns = new SqlColumn[] { nameof(MKeyword.UUID), nameof(MKeyword.GroupUUID), nameof(MKeyword.Tag) };
                bool _TaskResult = true;
                // Maps each source group UUID to the target group UUID; several rows from one
                // source group write the same pair.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                TaskGuid.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Batches come from the target group's plan, passed with aKey and a trailing 0,
                // the same call that CopyToGroupTask makes.
                var taskUuids = GetTaskUuid(aKey, _DBHelper, _ParentGroup.PlanUUID, 0);
                if (TaskGuid.IsCancel)
                {
                    return false;
                }
                taskTotalCount = Sum(taskUuids);

                if (taskTotalCount > 0)
                {
                    TaskGuid.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationMerge.Copy_SelectTotalDes)));
                }
                else
                {
                    TaskGuid.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.Copy_NoDataNeedChange)));
                }
                int _TaskCurrentCount = 0;
                void ProcessBatch(List<long> taskUuid)
                {
                    try
                    {
                        // Lets batches after a failed one return without opening any commands.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (TaskGuid.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuid);
                        whereSqlParams.Add(updateConditonWhere);
                        // The union select covers only the UUIDs of this batch.
                        using (var selectCommand = keywordDal.GetSelectUnionCommand(_DBHelper.Conn, whereSqlParams, null, null, SelectColumns))
                        {
                            using (var updateCommand = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, UpdateColumns))
                            {
                                using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (TaskGuid.IsCancel)
                                            {
                                                return;
                                            }
                                            var aData = new MKeyword();
                                            ReaderToModel(reader, aData, SelectColumns);
                                            // Every row gets the Update tag whatever tag it had
                                            // before, including one tagged for deletion.
                                            aData.Tag = ETagType.Update;
                                            aData.LastUpdateTime = DateTime.Now;
                                            // The UUID parameter picks the row; GroupUUID, Tag and
                                            // LastUpdateTime come from the model by column name.
                                            keywordDal.SetParameter(updateCommand, nameof(MKeyword.UUID), aData.UUID);
                                            keywordDal.SetParameter(updateCommand, aData, UpdateColumns);
                                            keywordDal.ExecuteNonQuery(updateCommand);
                                            // The grid records the row's existing UUID under the
                                            // target group; no new id is created when
                                            // transferring.
                                            _GridAgent.Add(EDataType.Keyword, _ParentGroup.UUID, aData.UUID);
                                            // The target group is added once per row; the tree
                                            // status object comes from the caller and is not
                                            // committed here.
                                            _TreeStatus.Add(EDataType.Keyword, _ParentGroup.UUID);
                                            _ParentDic[aData.GroupUUID] = _ParentGroup.UUID;
                                            // Counted after the update and the grid and tree
                                            // bookkeeping, so a failure in any of them leaves the
                                            // row uncounted.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            TaskGuid.ReportValue(_TaskCurrentCount, taskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                // A cancel leaves _TaskResult true, so the success message is also sent for a
                // cancelled run.
                if (_TaskResult)
                {

                    TaskGuid.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsg(nameof(TranslationMerge.Copy_SuccessRow)));
                }
                else
                {
                    TaskGuid.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                TaskGuid.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                LogContext.GetLogger().Print.Info("TransferToGroupTask watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }
        //批量转移 TransferToPlanTask
        public bool TransferToPlanTask(TaskCommand TaskGuid, DBKey aKey, MGroup _ParentGroup, DBHelper _SourceDBHelper)
        {
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // Same columns as TransferToGroupTask, but there is no grid or tree bookkeeping in
                // this method.
                string[] UpdateColumns = new[] { nameof(MKeyword.GroupUUID), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime) };
                SqlColumn[] SelectColumns = new SqlColumn[] { nameof(MKeyword.UUID), nameof(MKeyword.GroupUUID), nameof(MKeyword.Tag) };
                bool _TaskResult = true;
                TaskGuid.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Batches come from the source helper alone, without a plan UUID or key.
                var taskUuids = GetTaskUuid(_SourceDBHelper);
                if (TaskGuid.IsCancel)
                {
                    return false;
                }
                taskTotalCount = Sum(taskUuids);

                if (taskTotalCount > 0)
                {
                    TaskGuid.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationMerge.Copy_SelectTotalDes)));
                }
                else
                {
                    TaskGuid.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.Copy_NoDataNeedChange)));
                }
                int _TaskCurrentCount = 0;
                // Inside this local function the name taskUuids refers to the batch parameter,
                // which hides the outer list of batches of the same name.
                void ProcessBatch(List<long> taskUuids)
                {
                    try
                    {
                        // Lets batches after a failed one return without opening commands.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (TaskGuid.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        // Uses the batch parameter, so the select is limited to the UUIDs of the
                        // current batch.
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuids);
                        whereSqlParams.Add(updateConditonWhere);
                        using (var selectCommand = keywordDal.GetSelectUnionCommand(_SourceDBHelper.Conn, whereSqlParams, null, null, SelectColumns))
                        {
                            using (var updateCommand = keywordDal.GetUpdateCommand(_SourceDBHelper.Conn, 0, UpdateColumns))
                            {
                                using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (TaskGuid.IsCancel)
                                            {
                                                return;
                                            }
                                            var aData = new MKeyword();
                                            ReaderToModel(reader, aData, SelectColumns);
                                            // Every row is tagged Update regardless of its earlier
                                            // tag.
                                            aData.Tag = ETagType.Update;
                                            aData.LastUpdateTime = DateTime.Now;
                                            // The UUID parameter selects the row, and the listed
                                            // columns come from the model read from that same row.
                                            keywordDal.SetParameter(updateCommand, nameof(MKeyword.UUID), aData.UUID);
                                            keywordDal.SetParameter(updateCommand, aData, UpdateColumns);
                                            keywordDal.ExecuteNonQuery(updateCommand);
                                            // Counted after the write, so the final count shows
                                            // how many rows were written before a stop.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            TaskGuid.ReportValue(_TaskCurrentCount, taskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                // A cancel leaves _TaskResult true, so a cancelled run ends with the success
                // message and a partial count.
                if (_TaskResult)
                {

                    TaskGuid.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsg(nameof(TranslationMerge.Copy_SuccessRow)));
                }
                else
                {
                    TaskGuid.ReportValue(_TaskCurrentCount, taskTotalCount, GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                TaskGuid.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                LogContext.GetLogger().Print.Info("TransferToPlanTask watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Copies whole keyword rows from the source database into the target database under
        /// _ParentGroup, revalidating each one; when the target is a default group the work is
        /// handed to CopyToPlanTaskFromDefaultGroup.
        /// </summary>
        public bool CopyToPlanTask(TaskCommand aComm, DBKey aKey, MGroup _ParentGroup, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, GridIndexFactory _GridAgent, List<string> _ValidColumns)
        {
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                // The delegation happens inside this try, so this method's finally block also logs
                // a time around the delegated call.
                if (_ParentGroup.IsDefaultGroup())
                {
                    return CopyToPlanTaskFromDefaultGroup(aComm, aKey, _ParentGroup, _SourceDBHelper, _TargetDBHelper, _GridAgent, _ValidColumns);
                }
                long taskTotalCount = 0;
                bool _TaskResult = true;
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Batches come from the source helper; the rows are read from that connection and
                // inserted through the target connection.
                var taskUuids = GetTaskUuid(_SourceDBHelper);
                if (aComm.IsCancel)
                {
                    return false;
                }
                taskTotalCount = Sum(taskUuids);

                if (taskTotalCount > 0)
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationMerge.CopyToPlan_SelectTotalDes)));
                }
                else
                {
                    aComm.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.Copy_NoDataNeedChange)));
                }
                // _PCPara and _MPara come from the same call with the same arguments, so they hold
                // the same text; both are passed to UpdateTrackPara for every row.
                string _PCPara =GlobalConfig.BuildMsg(nameof(TranslationPara.MKeywordGroupUUID), nameof(TranslationPara.MKeywordGroupID));
                string _MPara =GlobalConfig.BuildMsg(nameof(TranslationPara.MKeywordGroupUUID), nameof(TranslationPara.MKeywordGroupID));
                int _TaskCurrentCount = 0;
                void ProcessBatch(List<long> taskUuid)
                {

                    try
                    {
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuid);
                        whereSqlParams.Add(updateConditonWhere);
                        // No column list is given, so every column is read and the whole row is
                        // carried over to the insert.
                        using (var selectCommand = keywordDal.GetSelectCommand(_SourceDBHelper.Conn, whereSqlParams, null, null))
                        {
                            // The insert command is prepared once per batch on the target
                            // connection and refilled from each model before executing.
                            using (var insertCommand = keywordDal.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Checked per row so a failure or cancel stops the
                                            // copy at the next row, leaving already inserted rows
                                            // in the target.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            var aData = new MKeyword();
                                            // Without a column list, ReaderToModel fills the whole
                                            // model, including the source UUID that is inserted
                                            // unchanged.
                                            ReaderToModel(reader, aData);
                                            // The group and plan identifiers are replaced with
                                            // those of the target group before tracking
                                            // parameters, defaults and validation run, so all
                                            // three see the new placement.
                                            aData.GroupID = _ParentGroup.ID;
                                            aData.GroupUUID = _ParentGroup.UUID;
                                            aData.PlanID = _ParentGroup.PlanID;
                                            aData.PlanUUID = _ParentGroup.PlanUUID;
                                            // UpdateTrackPara runs before SetAddDefault and
                                            // ToValid, so validation sees the model after both
                                            // have changed it.
                                            UpdateTrackPara(aKey, aData, _ValidColumns, _PCPara, _MPara);
                                            SetAddDefault(aKey, aData);
                                            // Validation runs in import mode; each result becomes
                                            // one LocalStatusModel with the column name and error
                                            // code.
                                            var validResultList = ToValid(aKey, aData, null, imp: true);
                                            List<LocalStatusModel> aEditors = null;
                                            if (validResultList != null && validResultList.Count > 0)
                                            {
                                                aEditors = new List<LocalStatusModel>();
                                                foreach (var aValid in validResultList)
                                                {
                                                    LocalStatusModel aEditor = new LocalStatusModel();
                                                    aEditor.ColumnName = aValid.ColumnName;
                                                    aEditor.ErrorCode = aValid.ErrorCode;
                                                    aEditors.Add(aEditor);
                                                }
                                            }
                                            // No results leave LocalStatus empty; otherwise it
                                            // holds the serialized list, replacing whatever status
                                            // the source row had.
                                            if (aEditors == null || aEditors.Count == 0)
                                            {
                                                aData.LocalStatus = "";
                                            }
                                            else
                                            {
                                                aData.LocalStatus = JsonHelper.SerializeObject(aEditors);
                                            }
                                            // The insert command is filled from the whole model,
                                            // so the copied row keeps every value read from the
                                            // source except those changed above.
                                            keywordDal.SetParameter(insertCommand, aData);
                                            keywordDal.ExecuteNonQuery(insertCommand);
                                            // The grid records the inserted row under its new
                                            // group using the UUID it kept from the source.
                                            _GridAgent.Add(EDataType.Keyword, aData.GroupUUID, aData.UUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, taskTotalCount,null);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                if (_TaskResult)
                {
                    // On success the message joins a success text and a problem-rows text with a
                    // comma, and both parts are sent whether or not any row had validation errors.
                    var sucMsg = GlobalConfig.BuildMsg(nameof(TranslationDB.GenerateOK_SuccessRow));
                    var failMsg = GlobalConfig.BuildMsgFail(nameof(TranslationDB.GenerateOK_ExistsProblemRow));
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount,sucMsg+ "," + failMsg);
                }
                else
                {
                    aComm.ReportValue(_TaskCurrentCount, taskTotalCount,GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                aComm.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                // The log label reads CopyToGroupTask, so entries from this method share that name
                // with CopyToGroupTask.
                LogContext.GetLogger().Print.Info("CopyToGroupTask watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }

        }

        /// <summary>
        /// Used by CopyToPlanTask when the target group is a default group; instead of a full
        /// insert it runs the copy command per row with a new id and the target group's
        /// identifiers.
        /// </summary>
        protected bool CopyToPlanTaskFromDefaultGroup(TaskCommand taskGuid, DBKey aKey, MGroup _ParentGroup, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, GridIndexFactory _GridAgent, List<string> _ValidColumns)
        {
            var watchAll = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                long taskTotalCount = 0;
                // Only UUID is read, since the copy command takes the source row by UUID.
                SqlColumn[] SelectColumns = new SqlColumn[] { nameof(MKeyword.UUID) };
                bool _TaskResult = true;
                // A local TreeEditStatusFactory gathers the target group for each copied row.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                taskGuid.ReportValue(0, 0, GlobalConfig.BuildMsg(nameof(TranslationDB.BuildForm_LoadProgramStatus_BuildList), EditorConfig.ProductType));
                // Batches come from the source helper, as in CopyToPlanTask.
                var taskUuids = GetTaskUuid(_SourceDBHelper);
                if (taskGuid.IsCancel)
                {
                    return false;
                }
                taskTotalCount = Sum(taskUuids);

                if (taskTotalCount > 0)
                {
                    taskGuid.ReportValue(0, (double)taskTotalCount, BuildMsg(taskTotalCount, null, nameof(TranslationMerge.CopyToPlan_SelectTotalDes)));
                }
                else
                {
                    taskGuid.ReportValue(0, (double)taskTotalCount, BuildMsgNoTotal(taskTotalCount, null, nameof(TranslationDB.Copy_NoDataNeedChange)));
                }
                int _TaskCurrentCount = 0;
                void ProcessBatch(List<long> taskUuid)
                {

                    try
                    {
                        // Lets batches after a failed one return before opening the select.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (taskGuid.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereSqlParams = new List<SqlWhere>();
                        var updateConditonWhere = keywordDal.GetWhereContain(ESqlConnectionSign.And, nameof(MKeyword.UUID), taskUuid);
                        whereSqlParams.Add(updateConditonWhere);
                        // The select runs on the source connection and is limited to this batch's
                        // UUIDs.
                        using (var selectCommand = keywordDal.GetSelectCommand(_SourceDBHelper.Conn, whereSqlParams, null, null, SelectColumns))
                        {
                            using (DbDataReader reader = keywordDal.ExecuteReader(selectCommand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (taskGuid.IsCancel)
                                        {
                                            return;
                                        }
                                        var aData = new MKeyword();
                                        ReaderToModel(reader, aData, SelectColumns);
                                        {
                                            // A new id per copy keeps the copy distinct from the
                                            // source row.
                                            long CopyGUID = GuidFactory.GetGuid(aKey);
                                            // The copy command runs on the source connection with
                                            // the target group's plan and group identifiers, so
                                            // the copy is made where the select ran.
                                            var copyCommand = keywordDal.GetCopyCommand(_SourceDBHelper.Conn, aData.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, CopyGUID);
                                            keywordDal.ExecuteNonQuery(copyCommand);
                                            // The grid records the new copy under the target
                                            // group.
                                            _GridAgent.Add(EDataType.Keyword, _ParentGroup.UUID, CopyGUID);
                                            _TreeStatus.Add(EDataType.Keyword, _ParentGroup.UUID);
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                        }
                                        // Counted after the copy and the bookkeeping for the row
                                        // have run.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        taskGuid.ReportValue(_TaskCurrentCount, taskTotalCount,null);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                foreach (var taskUuid in taskUuids)
                {
                    ProcessBatch(taskUuid);
                }
                // A cancel leaves _TaskResult true, so a cancelled run still reports success with
                // a partial count.
                if (_TaskResult)
                {
                    taskGuid.ReportValue(_TaskCurrentCount, taskTotalCount,GlobalConfig.BuildMsg(nameof(TranslationDB.CopyOK_SuccessRow)));
                }
                else
                {
                    taskGuid.ReportValue(_TaskCurrentCount, taskTotalCount,GlobalConfig.BuildMsgFail(nameof(TranslationBLL.DBProblem)));
                }
                return _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                taskGuid.ReportValue(0, 0, GlobalConfig.BuildMsgFail(nameof(TranslationDB.ExceptionError)));
                return false;
            }
            finally
            {
                // Logged under this method's own name; when called from CopyToPlanTask a second
                // timing line is also written by that caller.
                LogContext.GetLogger().Print.Info("CopyToPlanTaskFromDefaultGroup watchAll.Elapsed.TotalMilliseconds=" + watchAll.Elapsed.TotalMilliseconds);
            }
        }
    }

}
