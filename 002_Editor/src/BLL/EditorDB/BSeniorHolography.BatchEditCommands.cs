/*
 * Applies batch edits to holography records chosen by UUID, working through the UUID list in
 * chunks of 500 so that each chunk is one select over a contains-style filter. Two methods rewrite
 * rows in the source database. Each row passes through an edit function and unchanged rows are
 * skipped; changed rows get their edited columns re-validated, their local-status JSON merged,
 * their tag and timestamp set and an update issued. The third method reads rows from the source
 * database, moves them under a given group and inserts them into the target database. In all
 * three, a closure shares a failure flag, progress counters and the result object across chunks.
 */
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
 
namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///  二三维
    /// </summary>
    public partial class BSeniorHolography
    {
        #region 新版批量编辑2023

        /// <summary>
        /// 批量第三方监测属性编辑
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData">需要新的编辑内容</param>
        public AdvEditResult BatchURLEditCommand(DBKey aKey, TaskCommand aComm, URLEditModel aData)
        {
            // The result object is created before the try so the chunk closure can raise its
            // SuccessCount by reference; the same instance is returned even when a chunk fails
            // partway.
            AdvEditResult _EditResult = new AdvEditResult();
            // Rows are both read and updated through this one source-database connection; the
            // select, update and tag commands in the closure are all created on it.
            DBHelper _DBHelper = DBHelperFactory.GetDBHelper(aKey, DBMode.Source);
            // Collects the group UUID of each updated row, one Add per successful row.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            try
            {
                // Shared failure flag captured by the closure: once any chunk throws it becomes
                // false, and every later chunk and row returns at its first check, so no further
                // rows are written after a failure.
                bool _TaskResult = true;
                // The update column set is the caller's edited columns plus the tag, local-status
                // and last-update columns, because each changed row also has those three fields
                // rewritten. Copying into a new list leaves aData.Coloums unchanged for the
                // validation and status merge below; a null Coloums makes this constructor throw,
                // which the outer catch logs before returning null.
                List<string> _UpdateColumns = new List<string>(aData.Coloums);
                _UpdateColumns.Add(EditorBase.JW_SeniorHolographyTag);
                _UpdateColumns.Add(EditorBase.JW_SeniorHolographyLocalStatus);
                _UpdateColumns.Add(EditorBase.JW_SeniorHolographyLastUpdateTime);
                // A null UUID list is treated as empty, so the chunk loop never runs and a result
                // with SuccessCount 0 is returned.
                List<long> _Uuids = aData.UUIDs ?? new List<long>();
                // Progress counts each row read, changed or not, against the number of requested
                // UUIDs; a UUID that matches no row is never counted, so progress can end below
                // the total.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = _Uuids.Count;
                //更新数据
                DateTime _UpdateTime = System.DateTime.Now;
                // The timestamp taken just above is captured once, so every row updated in this
                // call gets the same LastUpdateTime whatever chunk it falls in. This delegate
                // processes one chunk of up to 500 UUIDs.
                Action<List<long>> _TaskAction = delegate (List<long> taskUuid)
                {
                    try
                    {
                        // Checked before any command is built so that a chunk following a failed
                        // or cancelled one does no database work.
                        if (!_TaskResult)
                            return;
                        if (aComm.IsCancel)
                            return;

                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        // One contains-style condition on the UUID column selects all rows of this
                        // chunk in a single query.
                        SqlWhere _Where = dal.GetWhereContain(ESqlConnectionSign.And, EditorBase.JW_SeniorHolographyUUID, taskUuid);
                        _Wheres.Add(_Where);
                        using (DbCommand selectCmd = dal.GetSelectCommand(_DBHelper.Conn, _Wheres))
                        {
                            // The update and tag commands are built once per chunk and reused for
                            // each row; only their parameter values are reset per row, so the
                            // update's column list must match _UpdateColumns.
                            using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand defaultCmd = dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = dal.ExecuteReader(selectCmd))
                                    {
                                        // A null reader is treated as no rows: the chunk ends
                                        // without counting anything.
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // Re-checked per row so cancellation or an earlier
                                                // failure stops mid-chunk; returning leaves the
                                                // using blocks, which disposes the reader and
                                                // commands.
                                                if (!_TaskResult)
                                                    return;
                                                if (aComm.IsCancel)
                                                    return;

                                                MSeniorHolography _Model = new MSeniorHolography();
                                                // Fills a fresh model from the current reader row,
                                                // so no field values carry over between rows.
                                                ReaderToModel(_Reader, _Model);

                                                //更改检核
                                                bool bHasChange = URLEditFun(_Model, aData);
                                                // URLEditFun applies aData to the model and reports
                                                // whether anything differed; an unchanged row is
                                                // counted for progress only, with no validation, no
                                                // write and no SuccessCount increment.
                                                if (!bHasChange)
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                // 检核
                                                List<ValidResult> _Valids = ToValid(aKey, _Model, aData.Coloums, true);
                                                // Only the edited columns were validated just above;
                                                // each result becomes a column and error-code entry,
                                                // and models stays null when validation returns
                                                // nothing.
                                                List<LocalStatusModel> models = null;
                                                if (_Valids != null && _Valids.Count > 0)
                                                {
                                                    models = new List<LocalStatusModel>();
                                                    foreach (ValidResult _Valid in _Valids)
                                                    {
                                                        LocalStatusModel m = new LocalStatusModel();
                                                        m.ColumnName = _Valid.ColumnName;
                                                        m.ErrorCode = _Valid.ErrorCode;
                                                        models.Add(m);
                                                    }
                                                }
                                                //获取之前已有的本地编辑状态数据
                                                List<LocalStatusModel> olds = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                                // Merging replaces status only for the edited
                                                // columns and keeps entries for other columns.
                                                // Example: stored [{A,e1},{B,e2}], edited columns
                                                // [A], new results [{A,e3}] gives [{B,e2},{A,e3}];
                                                // with no new results it gives [{B,e2}].
                                                if (models != null && models.Count > 0)
                                                {
                                                    if (olds == null)
                                                    {
                                                        olds = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Stale entries for the edited columns are dropped
                                                        // before the new ones are appended, so a column does
                                                        // not hold both its old and its new error.
                                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    olds.AddRange(models);
                                                }
                                                else
                                                {
                                                    // With no new errors, removing the edited columns'
                                                    // old entries records those columns as now passing
                                                    // validation.
                                                    if (olds != null)
                                                    {
                                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                // An empty merged list is stored as an empty string
                                                // rather than as an empty JSON array.
                                                if (olds == null || olds.Count == 0)
                                                {
                                                    _Model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Model.LocalStatus = JsonHelper.SerializeObject(olds);
                                                }
                                                // Only a Default tag is promoted to Update; any
                                                // other tag is left as it is.
                                                if (_Model.Tag == ETagType.Default)
                                                    _Model.Tag = ETagType.Update;

                                                //赋值最后更新时间
                                                _Model.LastUpdateTime = _UpdateTime;

                                                //执行更新
                                                dal.SetParameter(updateCommand, EditorBase.JW_SeniorHolographyUUID, _Model.UUID);
                                                // The UUID parameter set just above picks the row;
                                                // this call then fills every column in
                                                // _UpdateColumns from the model, including the tag,
                                                // status and time set above.
                                                dal.SetParameter(updateCommand, _Model, _UpdateColumns.ToArray());
                                                dal.ExecuteNonQuery(updateCommand);
                                                // When IgnoreTagCheck is 0, a second command runs
                                                // for the same UUID right after the update; any
                                                // other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    //还原审核状态
                                                    dal.SetParameter(defaultCmd, EditorBase.JW_SeniorHolographyUUID, _Model.UUID);
                                                    dal.ExecuteNonQuery(defaultCmd);
                                                }
                                                //log
                                                _TreeStatus.Add(EDataType.监测成果, _Model.GroupUUID);

                                                // Progress and success counts rise only after the
                                                // update has run, so a row whose write throws is
                                                // counted in neither.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
                        // An exception in a chunk is logged and flips the shared flag instead of
                        // propagating, so the method still returns the result object holding the
                        // rows done so far rather than null.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // Example: 1,234 UUIDs give ranges starting at 0, 500 and 1000 with lengths 500,
                // 500 and 234; Math.Min keeps the last GetRange inside the list.
                for (int index = 0; index < _Uuids.Count; index += 500)
                {
                    // Chunks run one after another on the calling thread; after a failure the loop
                    // keeps calling the delegate, which returns at once.
                    _TaskAction(_Uuids.GetRange(index, Math.Min(500, _Uuids.Count - index)));
                }
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Reached only for errors outside the chunk closure, such as building the column
                // list; callers get null here, unlike after a chunk failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 二三维影像
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        public AdvEditResult BatchImageEditCommand(DBKey aKey, TaskCommand aComm, ImageEditModel aData)
        {
            // Follows the same chunked read, edit and write flow as the URL edit above, with
            // ImageEditFun deciding whether a row changed; the result, failure flag and counters
            // are shared with the closure in the same way.
            AdvEditResult _EditResult = new AdvEditResult();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            // Source-mode helper: rows are updated in place on the connection they are read from.
            DBHelper _DBHelper = DBHelperFactory.GetDBHelper(aKey, DBMode.Source);
            try
            {
                bool _TaskResult = true;
                List<string> _UpdateColumns = new List<string>(aData.Coloums);
                _UpdateColumns.Add(EditorBase.JW_SeniorHolographyTag);
                _UpdateColumns.Add(EditorBase.JW_SeniorHolographyLocalStatus);
                _UpdateColumns.Add(EditorBase.JW_SeniorHolographyLastUpdateTime);
                // As above, a null UUID list yields an empty result, and the total is the
                // requested count, not the number of rows found.
                List<long> _Uuids = aData.UUIDs ?? new List<long>();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = _Uuids.Count;
                //更新数据
                DateTime _UpdateTime = System.DateTime.Now;
                // Per-chunk worker; each call opens its own select, update and tag commands and
                // disposes them when the chunk ends, whether normally or through an early return.
                Action<List<long>> _TaskAction = delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult)
                            return;
                        if (aComm.IsCancel)
                            return;

                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        SqlWhere _Where = dal.GetWhereContain(ESqlConnectionSign.And, EditorBase.JW_SeniorHolographyUUID, taskUuid);
                        _Wheres.Add(_Where);
                        using (DbCommand selectCmd = dal.GetSelectCommand(_DBHelper.Conn, _Wheres))
                        {
                            using (DbCommand updateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbCommand defaultCmd = dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _Reader = dal.ExecuteReader(selectCmd))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult)
                                                    return;
                                                if (aComm.IsCancel)
                                                    return;

                                                MSeniorHolography _Model = new MSeniorHolography();
                                                ReaderToModel(_Reader, _Model);
                                                //更改检核
                                                bool bHasChange = ImageEditFun(_Model, aData);
                                                // Rows that ImageEditFun leaves unchanged advance
                                                // progress without touching the database or
                                                // SuccessCount.
                                                if (!bHasChange)
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                // 检核
                                                List<ValidResult> _Valids = ToValid(aKey, _Model, aData.Coloums, true);
                                                // Validation covers only aData.Coloums, so status
                                                // entries for columns this edit did not touch stay
                                                // as stored.
                                                List<LocalStatusModel> models = null;
                                                if (_Valids != null && _Valids.Count > 0)
                                                {
                                                    models = new List<LocalStatusModel>();
                                                    foreach (ValidResult _Valid in _Valids)
                                                    {
                                                        LocalStatusModel m = new LocalStatusModel();
                                                        m.ColumnName = _Valid.ColumnName;
                                                        m.ErrorCode = _Valid.ErrorCode;
                                                        models.Add(m);
                                                    }
                                                }
                                                //获取之前已有的本地编辑状态数据
                                                List<LocalStatusModel> olds = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                                if (models != null && models.Count > 0)
                                                {
                                                    if (olds == null)
                                                    {
                                                        olds = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Entries for the re-validated columns are removed
                                                        // before the new ones are added, keeping one set of
                                                        // entries per column for this edit.
                                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    olds.AddRange(models);
                                                }
                                                else
                                                {
                                                    if (olds != null)
                                                    {
                                                        olds.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                // Clearing all entries stores an empty string in
                                                // LocalStatus.
                                                if (olds == null || olds.Count == 0)
                                                {
                                                    _Model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Model.LocalStatus = JsonHelper.SerializeObject(olds);
                                                }
                                                // Rows already tagged other than Default keep their
                                                // tag.
                                                if (_Model.Tag == ETagType.Default)
                                                    _Model.Tag = ETagType.Update;

                                                //赋值最后更新时间
                                                _Model.LastUpdateTime = _UpdateTime;
                                                //执行更新
                                                dal.SetParameter(updateCommand, EditorBase.JW_SeniorHolographyUUID, _Model.UUID);
                                                // Parameters are filled by column name from the
                                                // model, so the three bookkeeping fields set above
                                                // are written along with the edited columns.
                                                dal.SetParameter(updateCommand, _Model, _UpdateColumns.ToArray());
                                                dal.ExecuteNonQuery(updateCommand);
                                                // The follow-up tag command runs only when
                                                // IgnoreTagCheck is 0, and only for rows that were
                                                // actually updated.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    //还原审核状态
                                                    dal.SetParameter(defaultCmd, EditorBase.JW_SeniorHolographyUUID, _Model.UUID);
                                                    dal.ExecuteNonQuery(defaultCmd);
                                                }
                                                //log
                                                _TreeStatus.Add(EDataType.监测成果, _Model.GroupUUID);

                                                // Counts are raised after the write, so a throwing
                                                // write leaves them untouched and ends the run
                                                // through the catch below.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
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
                        // A failure here stops the remaining chunks but keeps the partial
                        // SuccessCount in the returned result.
                        _TaskResult = false;
                    }
                };
                // Same 500-UUID chunking as above; for example 500 UUIDs make one chunk, while 501
                // make chunks of 500 and 1.
                for (int index = 0; index < _Uuids.Count; index += 500)
                {
                    _TaskAction(_Uuids.GetRange(index, Math.Min(500, _Uuids.Count - index)));
                }
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Only errors raised outside the chunk worker end up here and produce null.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 成果替换
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public AdvEditResult BatchResetReplaceEditCommand(DBKey aKey, TaskCommand aComm, WordReplaceEditModel aData)
        {
            // Copies rows instead of editing them: each selected source row is moved under the new
            // group, given defaults, re-validated and inserted into the target database. No edit
            // function filters rows, so each row read is inserted and counted unless a failure or
            // cancellation stops the chunk.
            AdvEditResult _EditResult = new AdvEditResult();
            DBHelper _SourceDBHelper = DBHelperFactory.GetDBHelper(aKey, DBMode.Source);
            // Rows are read through the source connection and written through the target
            // connection; both helpers come from the same key.
            DBHelper _TargetDBHelper = DBHelperFactory.GetDBHelper(aKey, DBMode.Target);
            // Records each inserted row's UUID under its new group after its insert has run.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            try
            {
                bool _TaskResult = true;
                List<long> _Uuids = aData.UUIDs ?? new List<long>();
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = _Uuids.Count;
                // The parent group is read once, and its group and plan identifiers are stamped
                // onto each copied row. A null group makes the first row throw inside the chunk,
                // which is logged and stops the run.
                MGroup _ParentGroup = aData.ParentGroup;
                Action<List<long>> _TaskAction = delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult)
                            return;
                        if (aComm.IsCancel)
                            return;

                        List<SqlWhere> _Wheres = new List<SqlWhere>();
                        SqlWhere _Where = dal.GetWhereContain(ESqlConnectionSign.And, EditorBase.JW_SeniorHolographyUUID, taskUuid);
                        _Wheres.Add(_Where);

                        // The select runs against the source and the insert command against the
                        // target; the insert command is built once per chunk and re-bound for each
                        // row.
                        using (DbCommand selectCmd = dal.GetSelectCommand(_SourceDBHelper.Conn, _Wheres))
                        {
                            using (DbCommand insertCommand = dal.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                using (DbDataReader _Reader = dal.ExecuteReader(selectCmd))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                                return;
                                            if (aComm.IsCancel)
                                                return;

                                            MSeniorHolography _Model = new MSeniorHolography();
                                            ReaderToModel(_Reader, _Model);
                                            // Group and plan fields are overwritten before
                                            // SetAddDefault runs, so that call sees the row
                                            // already under its new group.
                                            _Model.GroupID = _ParentGroup.ID;
                                            _Model.GroupUUID = _ParentGroup.UUID;
                                            _Model.PlanID = _ParentGroup.PlanID;
                                            _Model.PlanUUID = _ParentGroup.PlanUUID;
                                            string strLocalStatus = _Model.LocalStatus;
                                            // SetAddDefault runs before the status merge below, so
                                            // the stored status read there is the value left after
                                            // defaults are applied.
                                            SetAddDefault(aKey, _Model);

                                            //更改检核
                                            List<string> cols = new List<string>() { EditorBase.JW_SeniorHolographyPointName, EditorBase.JW_SeniorHolographyStatus, EditorBase.JW_SeniorHolographyExpiryDate };
                                            //新检核
                                            List<ValidResult> _Valids = ToValid(aKey, _Model, cols, true);
                                            // Re-validation is fixed to three columns (point name,
                                            // status and expiry date) rather than a caller-chosen
                                            // set; models is always a list here, possibly empty.
                                            List<LocalStatusModel> models = new List<LocalStatusModel>();
                                            if (_Valids != null && _Valids.Count > 0)
                                            {
                                                foreach (ValidResult _Valid in _Valids)
                                                {
                                                    LocalStatusModel m = new LocalStatusModel();
                                                    m.ColumnName = _Valid.ColumnName;
                                                    m.ErrorCode = _Valid.ErrorCode;
                                                    models.Add(m);
                                                }
                                            }
                                            //获取之前已有的本地编辑状态数据
                                            List<LocalStatusModel> olds = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            // The merge drops stored entries for those three
                                            // columns and appends the new ones; for example,
                                            // stored [{PointName,e1},{X,e2}] with no new errors
                                            // becomes [{X,e2}].
                                            if (models != null && models.Count > 0)
                                            {
                                                if (olds == null)
                                                {
                                                    olds = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    olds.RemoveAll(e => cols.Contains(e.ColumnName));
                                                }
                                                olds.AddRange(models);
                                            }
                                            else
                                            {
                                                if (olds != null)
                                                {
                                                    olds.RemoveAll(e => cols.Contains(e.ColumnName));
                                                }
                                            }
                                            if (olds == null || olds.Count == 0)
                                            {
                                                strLocalStatus = "";
                                            }
                                            else
                                            {
                                                strLocalStatus = JsonHelper.SerializeObject(olds);
                                            }
                                            // The merged status replaces the value captured before
                                            // SetAddDefault, since one of the two branches above
                                            // always assigns strLocalStatus.
                                            _Model.LocalStatus = strLocalStatus;

                                            // UpdateTrackPara runs after all model changes and
                                            // before parameters are bound, so whatever it sets on
                                            // the model goes into the insert.
                                            UpdateTrackPara(aKey, _Model);
                                            // The whole model is bound to the insert, unlike the
                                            // column-limited updates in the two methods above.
                                            dal.SetParameter(insertCommand, _Model);

                                            dal.ExecuteNonQuery(insertCommand);

                                            // Indexed only after the insert has run; a throwing
                                            // insert skips this step and the counters.
                                            _GridAgent.Add(EDataType.监测成果, _Model.GroupUUID, _Model.UUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        // As above, a chunk failure stops later chunks, and the partial result is
                        // still returned.
                        _TaskResult = false;
                    }
                };
                // UUIDs are copied in chunks of 500, and each chunk is a separate select on the
                // source.
                for (int index = 0; index < _Uuids.Count; index += 500)
                {
                    _TaskAction(_Uuids.GetRange(index, Math.Min(500, _Uuids.Count - index)));
                }
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Null is returned only for failures outside the chunk worker.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion 新版批量编辑2023
    }
}
