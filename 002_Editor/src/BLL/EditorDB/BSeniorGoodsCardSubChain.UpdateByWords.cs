/*
 * Applies a whole-word batch edit to SeniorGoodsCardSubChain rows identified by a UUID list, with
 * one overload per edit model type behind a type-switching entry point. Each overload checks the
 * task and the edited columns, then walks the UUIDs batch by batch: it reads the stored rows,
 * skips those IsNeedUpdate rejects, revalidates the edited columns, merges the validation errors
 * into the row's LocalStatus JSON and writes the row back. The write is either an insert after
 * backup preparation or an in-place column update followed by a default-tag command. The batch
 * delegates share a progress counter, a success flag and the result object. Tree-node status, and
 * grid index entries when backing up, are collected per row and flushed once at the end, and only
 * if no batch failed.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.Config;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// 批量修改批次数据(整词)
        /// </summary>
        /// <param name="aData">批量修改数据</param>
        /// <param name="aComm">进度条与取消操作</param>
        public AdvEditResult UpdateByWords(WordEditModel aData, TaskCommand aComm)
        {
            // The case order decides which overload runs; an object that matches more than one
            // pattern goes to the first matching case.
            switch (aData)
            {
                case WordInsertEditModel d:
                    return UpdateByWords(d, aComm);
                case WordDeleteEditModel d:
                    return UpdateByWords(d, aComm);
                case WordCommonEditModel d:
                    return UpdateByWords(d, aComm);
                default:
                    // A null aData matches no type pattern and reaches this branch, where casting
                    // null yields null and that null is passed to the common overload.
                    return UpdateByWords((WordCommonEditModel)aData, aComm);
            }
        }

        /// <summary>
        /// 外键修改（整词替换）
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public AdvEditResult UpdateByWords(WordInsertEditModel aData, TaskCommand aComm)
        {
            // This single result object collects the success count and the final flag, and is
            // returned on every exit path, including the early validation exits.
            var _EditResult = new AdvEditResult();
            //数据验证
            if (!TaskBasicHelper.IsTaskContinue(aData, aComm, _EditResult)) return _EditResult;
            // UpdateColumns receives the result by ref, so when it rejects the column set, the
            // result as that call left it is what the caller gets back.
            if (!CommonHelper.UpdateColumns(aData.Coloums, ref _EditResult))
            {
                return _EditResult;
            }
            // The connection behind _DBHelper is shared by the key helper, the select, the update
            // or insert command and the default-tag command used for every batch below.
            var _DBHelper = new DBHelper();
            var aKey = new DBKey(_DBHelper.Conn);
            //树节点批次状态
            var _TreeStatus = new TreeEditStatusFactory();
            //备份数据
            var _GridAgent = new GridIndexFactory(_DBHelper.GridIndex);
            try
            {
                // The progress total is the number of requested UUIDs; the counter rises once for
                // every row read, whether that row is skipped or written.
                var _TaskTotalCount = aData.UUIDS.Count;
                var _TaskCurrentCount = 0;
                // This flag is captured by the batch delegate, so a failure in one batch makes
                // every later batch, and the rest of the current one, return at once.
                var _TaskResult = true;
                var _UpdateColumns = aData.Coloums.ToList();
                // The timestamp is taken once, so every row updated in this run without backup
                // gets the same LastUpdateTime.
                var _UpdateTime = DateTime.Now;
                // PartList calls the delegate with one List<long> of UUIDs at a time, and the
                // final lambda adds the UUID column as a command parameter.
                aData.UUIDS.PartList(UpdateCommand, aComm, _DBHelper, delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Both checks come before any command is built, so a cancelled or failed
                        // run does no further database work for the remaining batches.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var wheres = new List<SqlWhere>();
                        // The select is limited to the UUIDs of this batch only, so the reader
                        // yields just the rows this call of the delegate is responsible for.
                        var wWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorGoodsCardSubChain.Column.UUID, taskUuid);
                        wheres.Add(wWhere);
                        DbCommand updateCmd;
                        // With backup, a full-row insert command is prepared; without it, an
                        // update command that sets only the edited columns.
                        if (aData.NeedBackup)
                        {
                            updateCmd = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        // The using blocks dispose the select command, the default-tag command and
                        // the reader when the batch ends, including the early returns inside the
                        // loop.
                        using (DbCommand dbCommand = _Dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                        using (DbCommand defaultCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var reader = _Dal.ExecuteReader(dbCommand))
                        {
                            // When ExecuteReader returns null, the batch writes nothing and
                            // advances no counters.
                            if (reader != null)
                                while (reader.Read())
                                {
                                    // A return here leaves the whole delegate for this batch, not
                                    // just this row, and rows already written in the batch stay
                                    // written.
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    var model = new MSeniorGoodsCardSubChain();
                                    ReaderToModel(reader, model, null);
                                    // A row IsNeedUpdate rejects still counts toward progress but
                                    // not toward SuccessCount, and it is neither written nor added
                                    // to the tree status.
                                    if (!IsNeedUpdate(model, aData))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    // The backup path fills the row's add defaults and runs
                                    // UpdateBak before validation; the other path only stamps the
                                    // shared update time on the model.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    // Validation covers only the edited columns, so the errors it
                                    // returns replace only those columns' entries in LocalStatus.
                                    var validResult = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> errors = null;
                                    if (validResult != null && validResult.Count > 0)
                                    {
                                        errors = new List<LocalStatusModel>();
                                        foreach (var v in validResult)
                                        {
                                            LocalStatusModel e = new LocalStatusModel();
                                            e.ColumnName = v.ColumnName;
                                            e.ErrorCode = v.ErrorCode;
                                            errors.Add(e);
                                        }
                                    }
                                    // LocalStatus holds a JSON list of column errors; entries for
                                    // edited columns are dropped and the fresh errors appended,
                                    // while entries for other columns are kept.
                                    var lsts = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (errors != null && errors.Count > 0)
                                    {
                                        if (lsts == null)
                                        {
                                            lsts = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            // Example: stored entries for columns A and B, edit on
                                            // [A], new error X on A: A is removed and A(X)
                                            // appended, giving [B, A(X)]; with no new errors the
                                            // list becomes [B].
                                            lsts.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        lsts.AddRange(errors);
                                    }
                                    else if (lsts != null)
                                    {
                                        lsts.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    // An empty or missing list is stored as an empty string rather
                                    // than as serialized "[]".
                                    if (lsts == null || lsts.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(lsts);
                                    }
                                    // Only a row still tagged Default is promoted to Update; any
                                    // other tag is left unchanged.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    // The insert command takes every field of the model as
                                    // parameters, while the update command gets the UUID key plus
                                    // just the edited columns.
                                    if (aData.NeedBackup)
                                    {
                                        _Dal.SetParameter(updateCmd, model);
                                        _Dal.ExecuteNonQuery(updateCmd);
                                    }
                                    else
                                    {
                                        // The UUID parameter names the row to update; the column
                                        // parameters then carry the new values of the edited
                                        // columns from the model.
                                        _Dal.SetParameter(updateCmd, JW_SeniorGoodsCardSubChain.Column.UUID, model.UUID);
                                        _Dal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(updateCmd);
                                        // The default-tag command is run for the same UUID right
                                        // after the update unless the IgnoreTagCheck setting is
                                        // nonzero.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            //预先标记
                                            _Dal.SetParameter(defaultCmd, JW_SeniorGoodsCardSubChain.Column.UUID, model.UUID);
                                            _Dal.ExecuteNonQuery(defaultCmd);
                                        }
                                    }
                                    // Grid index entries are recorded by group and row UUID only
                                    // for backed-up rows, matching the condition on the later grid
                                    // flush.
                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, model.GroupUUID, model.UUID);
                                    }
                                    // Each written row records its group, so the tree status flush
                                    // later covers every group that had at least one row changed.
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    // SuccessCount counts only rows that reached the write, so it
                                    // can be lower than the progress counter when rows were
                                    // skipped.
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        //这里捕获异常记录日志 继续执行
                        LogContext.GetLogger().Print.Error(ex);
                        // The exception is logged rather than rethrown, so PartList goes on
                        // calling the delegate, but the cleared flag makes each later call return
                        // immediately.
                        _TaskResult = false;
                    }
                }, (e) =>
                {
                    // This lambda is passed as the last PartList argument and registers the UUID
                    // column parameter on the object it is handed.
                    e.ParameterAdd(JW_SeniorGoodsCardSubChain.Column.UUID);
                });
                // Both flushes are skipped after any batch failure; a cancelled run with no
                // failure still flushes whatever rows were written before the cancel.
                if (_TaskResult) _TreeStatus.Fluch(_DBHelper.TreeIndex);
                if (aData.NeedBackup && _TaskResult) _GridAgent.Fluch();
                // The final flag reflects only batch failures; it stays true after a cancel or
                // when rows were skipped.
                _EditResult.EditResult = _TaskResult;
            }
            catch (Exception ex)
            {
                // Exceptions outside the batch delegate, including any that PartList raises
                // itself, are logged here and reported as a failed edit.
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.EditResult = false;
            }
            return _EditResult;
        }

        /// <summary>
        /// 外键修改（整词删除）
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public AdvEditResult UpdateByWords(WordDeleteEditModel aData, TaskCommand aComm)
        {
            // Deletion follows the same read, validate, merge and write flow as the insert
            // overload, but it refuses backup requests before touching the database.
            var _EditResult = new AdvEditResult();
            //数据验证
            if (!TaskBasicHelper.IsTaskContinue(aData, aComm, _EditResult)) return _EditResult;
            // A request with NeedBackup set returns with the report message explaining that
            // deletion is not backed up, and no EditResult flag or count is set.
            if (aData.NeedBackup)
            {
                _EditResult.SetReport("删除不进行备份！");
                return _EditResult;
            }
            // The column check runs only after the backup check, so a request with backup set
            // returns that message even when its columns are also unacceptable.
            if (!CommonHelper.UpdateColumns(aData.Coloums, ref _EditResult))
            {
                return _EditResult;
            }
            var _DBHelper = new DBHelper();
            var aKey = new DBKey(_DBHelper.Conn);
            //树节点批次状态
            var _TreeStatus = new TreeEditStatusFactory();
            //备份数据
            var _GridAgent = new GridIndexFactory(_DBHelper.GridIndex);
            try
            {
                var _TaskTotalCount = aData.UUIDS.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                var _UpdateColumns = aData.Coloums.ToList();
                var _UpdateTime = DateTime.Now;
                // Each batch delegate below shares _TaskResult, the progress counter and
                // _EditResult exactly as in the insert overload.
                aData.UUIDS.PartList(UpdateCommand, aComm, _DBHelper, delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var wheres = new List<SqlWhere>();
                        var wWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorGoodsCardSubChain.Column.UUID, taskUuid);
                        wheres.Add(wWhere);
                        DbCommand updateCmd;
                        if (aData.NeedBackup)
                        {
                            updateCmd = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        using (DbCommand dbCommand = _Dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                        using (DbCommand defaultCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var reader = _Dal.ExecuteReader(dbCommand))
                        {
                            if (reader != null)
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    var model = new MSeniorGoodsCardSubChain();
                                    ReaderToModel(reader, model, null);
                                    // What counts as needing an update is decided by the
                                    // IsNeedUpdate overload for the delete model; rejected rows
                                    // only advance progress.
                                    if (!IsNeedUpdate(model, aData))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    var validResult = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> errors = null;
                                    if (validResult != null && validResult.Count > 0)
                                    {
                                        errors = new List<LocalStatusModel>();
                                        foreach (var v in validResult)
                                        {
                                            LocalStatusModel e = new LocalStatusModel();
                                            e.ColumnName = v.ColumnName;
                                            e.ErrorCode = v.ErrorCode;
                                            errors.Add(e);
                                        }
                                    }
                                    // The same LocalStatus merge applies: edited-column entries
                                    // are replaced by the new errors, or dropped when validation
                                    // returns none.
                                    var lsts = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (errors != null && errors.Count > 0)
                                    {
                                        if (lsts == null)
                                        {
                                            lsts = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            lsts.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        lsts.AddRange(errors);
                                    }
                                    else if (lsts != null)
                                    {
                                        lsts.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (lsts == null || lsts.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(lsts);
                                    }
                                    // Promotion from Default to Update marks the row as changed
                                    // even though this edit removes words from it.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        _Dal.SetParameter(updateCmd, model);
                                        _Dal.ExecuteNonQuery(updateCmd);
                                    }
                                    else
                                    {
                                        _Dal.SetParameter(updateCmd, JW_SeniorGoodsCardSubChain.Column.UUID, model.UUID);
                                        _Dal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(updateCmd);
                                        // Here the default-tag command follows every update,
                                        // unless IgnoreTagCheck is nonzero, because this overload
                                        // always takes the update path.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            //预先标记
                                            _Dal.SetParameter(defaultCmd, JW_SeniorGoodsCardSubChain.Column.UUID, model.UUID);
                                            _Dal.ExecuteNonQuery(defaultCmd);
                                        }
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, model.GroupUUID, model.UUID);
                                    }
                                    // Tree status is recorded per group for every written row and
                                    // flushed only when no batch failed.
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        //这里捕获异常记录日志 继续执行
                        LogContext.GetLogger().Print.Error(ex);
                        // A failed batch clears the shared flag, which suppresses the remaining
                        // batches and both flushes below.
                        _TaskResult = false;
                    }
                }, (e) =>
                {
                    e.ParameterAdd(JW_SeniorGoodsCardSubChain.Column.UUID);
                });
                // The grid flush condition needs NeedBackup, so the earlier backup check means
                // only the tree status flush can happen here.
                if (_TaskResult) _TreeStatus.Fluch(_DBHelper.TreeIndex);
                if (aData.NeedBackup && _TaskResult) _GridAgent.Fluch();
                _EditResult.EditResult = _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.EditResult = false;
            }
            return _EditResult;
        }

        /// <summary>
        /// 外键修改（整词）
        /// </summary>
        /// <param name="aData"></param>
        /// <param name="aComm"></param>
        /// <returns></returns>
        public AdvEditResult UpdateByWords(WordCommonEditModel aData, TaskCommand aComm)
        {
            // This overload, also reached by the dispatcher's default branch, follows the same
            // read, validate, merge and write flow as the insert overload.
            var _EditResult = new AdvEditResult();
            //数据验证
            if (!TaskBasicHelper.IsTaskContinue(aData, aComm, _EditResult)) return _EditResult;
            // Task and column checks run before any DBHelper is created, so a rejected request
            // opens no database work.
            if (!CommonHelper.UpdateColumns(aData.Coloums, ref _EditResult))
            {
                return _EditResult;
            }
            var _DBHelper = new DBHelper();
            var aKey = new DBKey(_DBHelper.Conn);
            //树节点批次状态
            var _TreeStatus = new TreeEditStatusFactory();
            //备份数据
            var _GridAgent = new GridIndexFactory(_DBHelper.GridIndex);
            try
            {
                var _TaskTotalCount = aData.UUIDS.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                var _UpdateColumns = aData.Coloums.ToList();
                var _UpdateTime = DateTime.Now;
                // Batches come from PartList as UUID lists; the delegate's row loop and the two
                // closing flushes follow the same rules as the other overloads.
                aData.UUIDS.PartList(UpdateCommand, aComm, _DBHelper, delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var wheres = new List<SqlWhere>();
                        var wWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorGoodsCardSubChain.Column.UUID, taskUuid);
                        wheres.Add(wWhere);
                        DbCommand updateCmd;
                        // The backup flag picks the full-row insert command or the edited-columns
                        // update command, once per batch and reused for each of its rows.
                        if (aData.NeedBackup)
                        {
                            updateCmd = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        using (DbCommand dbCommand = _Dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, null))
                        using (DbCommand defaultCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        using (var reader = _Dal.ExecuteReader(dbCommand))
                        {
                            if (reader != null)
                                while (reader.Read())
                                {
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    var model = new MSeniorGoodsCardSubChain();
                                    ReaderToModel(reader, model, null);
                                    // Rows IsNeedUpdate rejects for the common model advance
                                    // progress only and are not validated, written or counted as
                                    // successes.
                                    if (!IsNeedUpdate(model, aData))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    // Validation is limited to the edited columns, with the same
                                    // key helper used for the add defaults on the backup path.
                                    var validResult = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> errors = null;
                                    if (validResult != null && validResult.Count > 0)
                                    {
                                        errors = new List<LocalStatusModel>();
                                        foreach (var v in validResult)
                                        {
                                            LocalStatusModel e = new LocalStatusModel();
                                            e.ColumnName = v.ColumnName;
                                            e.ErrorCode = v.ErrorCode;
                                            errors.Add(e);
                                        }
                                    }
                                    // Example: stored [A(E1)], edit on [A, C], no new errors: A is
                                    // removed, leaving an empty list, so LocalStatus is written as
                                    // an empty string.
                                    var lsts = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    if (errors != null && errors.Count > 0)
                                    {
                                        if (lsts == null)
                                        {
                                            lsts = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            lsts.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        lsts.AddRange(errors);
                                    }
                                    else if (lsts != null)
                                    {
                                        lsts.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (lsts == null || lsts.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(lsts);
                                    }
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    // With backup, the whole prepared model, including the merged
                                    // LocalStatus and tag, is inserted; without it, only the
                                    // edited columns are sent.
                                    if (aData.NeedBackup)
                                    {
                                        _Dal.SetParameter(updateCmd, model);
                                        _Dal.ExecuteNonQuery(updateCmd);
                                    }
                                    else
                                    {
                                        _Dal.SetParameter(updateCmd, JW_SeniorGoodsCardSubChain.Column.UUID, model.UUID);
                                        _Dal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(updateCmd);
                                        // The default-tag step is skipped entirely when
                                        // IgnoreTagCheck is nonzero, leaving only the column
                                        // update for that row.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            //预先标记
                                            _Dal.SetParameter(defaultCmd, JW_SeniorGoodsCardSubChain.Column.UUID, model.UUID);
                                            _Dal.ExecuteNonQuery(defaultCmd);
                                        }
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        _GridAgent.Add(EDataType.SeniorGoodsCardSubChain, model.GroupUUID, model.UUID);
                                    }
                                    // Tree status is gathered for every written row, whereas grid
                                    // entries are gathered only on the backup path.
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSubChain, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        //这里捕获异常记录日志 继续执行
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }, (e) =>
                {
                    e.ParameterAdd(JW_SeniorGoodsCardSubChain.Column.UUID);
                });
                // Both flushes require that no batch failed; the grid flush also requires that
                // backup was requested.
                if (_TaskResult) _TreeStatus.Fluch(_DBHelper.TreeIndex);
                if (aData.NeedBackup && _TaskResult) _GridAgent.Fluch();
                _EditResult.EditResult = _TaskResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Any exception outside the batches, such as one raised while creating the batch
                // commands through PartList, ends the edit as failed, and the counts gathered so
                // far are still returned.
                _EditResult.EditResult = false;
            }
            return _EditResult;
        }

    }
}
