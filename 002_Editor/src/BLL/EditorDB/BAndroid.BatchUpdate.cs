/*
 * Runs three bulk edits over the Android records for a DBKey: field updates, removing additional
 * data and adding additional data. Each method builds a DB helper, grid and tree trackers and a
 * column list. It then hands QueryByGridTask a callback that gets one batch of UUIDs at a time,
 * reads those rows, skips any row whose AppLibRelations holds data, and lets a per-method Calc
 * step decide whether the row changed. Changed rows are validated, have their LocalStatus errors
 * merged, get Tag F turned into R, and are written by insert in backup mode or by column update
 * otherwise. Progress, success counts and a shared failure flag live in locals captured by the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BAndroid : BEditorDB
    {
        #region 单方向的更新

        #region ☆☆☆☆☆更新数据

        /// <summary>
        /// 批次更新操作；设置属性 ， 必须保证所有的表名一致；
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool BatchUpdate(TaskCommand aComm, DBKey aKey, WordUpdateEditModel aData)
        {
            // A null key or edit model gives false before any database handle or tracker is
            // created.
            if (aKey == null || aData == null)
                return false;
            // The helper, the copied edit result and both trackers are created outside the try, so
            // an exception thrown here reaches the caller instead of turning into false.
            var _DBHelper = GetDBHelper(aKey);
            // _EditResult is a copy taken from aData; its SuccessCount is raised once per written
            // row and its TaskUuid keys the tree-status tracker.
            var _EditResult = aData.CopyEditResult();
            // The grid tracker is keyed by the command's task UUID plus year and month, while the
            // tree tracker below uses the edit result's task UUID and only the year.
            var _GridAgent = new GridIndexFactory(aComm.TaskUuid, aKey.Year, aKey.Month);
            var _TreeStatus = new TreeEditStatusFactory(_EditResult.TaskUuid, aKey.Year);
            try
            {
                var _TaskCurrentCount = 0;
                // The progress total comes from Count, which receives only the key and not
                // aData.WhereFormat, so this total does not depend on the filter that selects
                // rows.
                var _TaskTotalCount = Count(aKey);
                var _TaskResult = true;
                // One timestamp is taken per call, so every row written in update mode gets the
                // same LastUpdateTime, and SetExtraColumns receives that same value.
                var _UpdateTime = DateTime.Now;
                var _UpdateColumns = new List<string>();
                // In backup mode the column list comes from GetNeedBackupColumns and
                // SetExtraColumns runs once before any row is read; otherwise the list is the
                // class's Columns.
                if (aData.NeedBackup)
                {
                    _UpdateColumns = GetNeedBackupColumns();
                    //额外的先设置基础数据
                    SetExtraColumns(aKey, _UpdateTime);
                }
                else
                {
                    //直接更新的关键字段
                    _UpdateColumns.AddRange(Columns);
                }
                // With IgnoreTagCheck equal to 0 the Tag column joins the update list, so the F to
                // R change made below is written in update mode, and the separate tag command also
                // runs for each row.
                if (EditorConfig.IgnoreTagCheck == 0)
                {    //	Tag
                    _UpdateColumns.Add(Domain.Parse.EIgnoreTag.Tag.ToString());
                }
                // The regex is built once from the edit model and reused for every row passed to
                // CalcUpdateAndroid.
                var _Regex = GetRegex(aData);

                // QueryByGridTask is given aData.WhereFormat and calls this callback with
                // taskUuid, one batch of UUIDs; the captured _TaskResult and _TaskCurrentCount are
                // shared by every call.
                var result = QueryByGridTask(aComm, aKey, aData.WhereFormat, (taskUuid) =>
                {
                    try
                    {
                        // Once any batch has failed or the command is cancelled, later batches
                        // return at once without opening a reader, so nothing further is written.
                        if (_TaskResult == false) return;
                        if (aComm.IsCancel) return;
                        //UUID 列表  taskUuid  更新数据的批次
                        var lWheres = new List<SqlWhere>();
                        // The select is limited to rows whose UUID is contained in this batch.
                        var lU_Where = _DAL.GetWhereContain(ESqlConnectionSign.And, _Key_UUID, taskUuid);
                        lWheres.Add(lU_Where);

                        // The write command is built once per batch and reused for each row: an
                        // insert of the whole entity in backup mode, otherwise an update of
                        // _UpdateColumns keyed by UUID.
                        DbCommand updateCommand = null;
                        if (aData.NeedBackup)
                        {
                            updateCommand = _DAL.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCommand = _DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        // The select command, tag command and reader are disposed at the end of
                        // each batch, including on an early return from inside the read loop.
                        using (var command = _DAL.GetSelectCommand(_DBHelper.Conn, lWheres, null, null, null))
                        {
                            using (var tagCommand = _DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = _DAL.ExecuteReader(command))
                                {
                                    // A null reader means the batch is passed over: no row is
                                    // read, no progress is reported and _TaskResult stays true.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // The failure and cancel checks repeat for each row,
                                            // so cancelling stops inside a batch; rows written
                                            // before that point stay written.
                                            if (_TaskResult == false) return;
                                            if (aComm.IsCancel) return;
                                            var entity = new MAndroid();
                                            ReaderToModel(reader, entity);
                                            // Only rows with an empty or "[]" AppLibRelations are
                                            // edited. Other rows are passed over without a
                                            // progress report, so _TaskCurrentCount counts only
                                            // rows that reach the Calc step.
                                            if (string.IsNullOrEmpty(entity.AppLibRelations) || entity.AppLibRelations.Equals("[]"))
                                            {
                                                //没有获取数据
                                                if (!CalcUpdateAndroid(entity, _Regex, aData))
                                                {
                                                    // CalcUpdateAndroid returning false leaves the row
                                                    // as it is: it still counts toward progress but not
                                                    // toward SuccessCount, and nothing is written.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;      //处理下一行数据
                                                }

                                                if (aData.NeedBackup)
                                                {   //默认值设置
                                                    // In backup mode SetAddDefault and UpdateBak prepare
                                                    // the entity for insertion as a new row; in update
                                                    // mode only LastUpdateTime is set, from the shared
                                                    // timestamp.
                                                    SetAddDefault(aKey, entity);
                                                    //更新时间
                                                    UpdateBak(entity);
                                                }
                                                else
                                                {
                                                    //更新基础数据   额外的先设置基础数据
                                                    entity.LastUpdateTime = _UpdateTime;
                                                }
                                                //VALID 数据检查
                                                var lErrors = ToValid(aKey, entity, aData.Coloums, true);
                                                // Validation covers only aData.Coloums, and each
                                                // error is carried over as a column name and error
                                                // code pair.
                                                List<LocalStatusModel> lLocalStatus = null;
                                                //VALID移动到本地状态数据
                                                if (lErrors != null && lErrors.Count > 0)
                                                {
                                                    lLocalStatus = new List<LocalStatusModel>();
                                                    foreach (var item in lErrors)
                                                    {
                                                        var Model = new Domain.Common.LocalStatusModel();
                                                        Model.ColumnName = item.ColumnName;
                                                        Model.ErrorCode = item.ErrorCode;
                                                        lLocalStatus.Add(Model);
                                                    }
                                                }
                                                //设置LocalStatus
                                                var ld = JsonHelper.Deserialize<List<LocalStatusModel>>(entity.LocalStatus);
                                                // The merge is scoped to the edited columns. For
                                                // example, stored [A:e1, B:e2] with Coloums [A] and
                                                // a new error A:e3 gives [B:e2, A:e3]; with no new
                                                // error it gives [B:e2]. If nothing is stored and
                                                // there are errors, a fresh list holds just the new
                                                // ones.
                                                if (lLocalStatus != null && lLocalStatus.Count > 0)
                                                {
                                                    if (ld == null)
                                                        ld = new List<LocalStatusModel>();
                                                    else
                                                        ld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    ld.AddRange(lLocalStatus);
                                                }
                                                else
                                                {
                                                    if (ld != null)
                                                        ld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty result is stored as an empty string, so a
                                                // row holding only [A:e1] whose column A now
                                                // validates ends with LocalStatus "".
                                                if (ld == null || ld.Count == 0)      //空的
                                                {
                                                    entity.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    entity.LocalStatus = JsonHelper.SerializeObject(ld);
                                                }
                                                // Only Tag F is changed, to R; any other tag value
                                                // is left as read.
                                                if (entity.Tag == Domain.CommEnum.ETagType.F)
                                                {
                                                    //修改之后标记修改
                                                    entity.Tag = Domain.CommEnum.ETagType.R;
                                                }
                                                if (aData.NeedBackup)
                                                {
                                                    //合并插入
                                                    _DAL.SetParameter(updateCommand, entity);
                                                    // In backup mode the whole entity is bound and
                                                    // inserted; the tag command is not run in this
                                                    // branch.
                                                    _DAL.ExecuteNonQuery(updateCommand);
                                                }
                                                else
                                                {
                                                    //常规更新
                                                    _DAL.SetParameter(updateCommand, _Key_UUID, entity.UUID);
                                                    // The UUID key is bound first, then the entity's
                                                    // values for _UpdateColumns, and the update runs
                                                    // once for this row.
                                                    _DAL.SetParameter(updateCommand, entity, _UpdateColumns.ToArray());
                                                    _DAL.ExecuteNonQuery(updateCommand);
                                                    // The tag command runs after the update, for the
                                                    // same UUID, and only when IgnoreTagCheck is 0.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {    //	Tag
                                                        _DAL.SetParameter(tagCommand, _Key_UUID, entity.UUID);
                                                        _DAL.ExecuteNonQuery(tagCommand);
                                                    }
                                                }

                                                //更新数据分组标记
                                                if (aData.NeedBackup)
                                                {
                                                    // Grid entries by group and UUID are recorded only
                                                    // for backup inserts, while the tree tracker below
                                                    // receives the group in both modes.
                                                    _GridAgent.Add(Domain.CommEnum.EDataType.R作品, entity.GroupUUID, entity.UUID);
                                                }

                                                _TreeStatus.Add(Domain.CommEnum.EDataType.R作品, entity.GroupUUID);


                                                // A written row advances both progress and
                                                // SuccessCount. For example, three rows with empty
                                                // AppLibRelations where Calc rejects one end with
                                                // progress 3 and SuccessCount 2.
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
                        // A batch exception is logged and clears _TaskResult, which stops every
                        // later row and batch at their checks.
                        Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // The value returned reflects QueryByGridTask's own result. A failure recorded
                // in _TaskResult inside the callback also makes this value false.
                return result.IsSuccess && _TaskResult;
            }
            catch (Exception ex)
            {
                // Errors inside the outer try, such as from Count or SetExtraColumns, are logged
                // and give false.
                Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region ☆☆☆☆☆删除附加数据

        /// <summary>
        /// 删除附加数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool BatchDeleteAdditional(TaskCommand aComm, DBKey aKey, WordDeleteEditModel aData)
        {
            // As in BatchUpdate, a missing key or delete model gives false before any setup.
            if (aKey == null || aData == null)
                return false;
            // These setup calls sit outside the try, so their exceptions reach the caller.
            var _DBHelper = GetDBHelper(aKey);
            var _EditResult = aData.CopyEditResult();
            var _GridAgent = new GridIndexFactory(aComm.TaskUuid, aKey.Year, aKey.Month);
            var _TreeStatus = new TreeEditStatusFactory(_EditResult.TaskUuid, aKey.Year);
            try
            {
                var _TaskCurrentCount = 0;
                // The progress total comes from Count on the key alone, not from the delete
                // model's filter.
                var _TaskTotalCount = Count(aKey);
                var _TaskResult = true;
                var _UpdateTime = DateTime.Now;
                var _UpdateColumns = new List<string>();
                // Column selection follows the BatchUpdate rules; with NeedBackup, SetExtraColumns
                // runs once before any row is read.
                if (aData.NeedBackup)
                {
                    _UpdateColumns = GetNeedBackupColumns();
                    //额外的先设置基础数据
                    SetExtraColumns(aKey, _UpdateTime);
                }
                else
                {
                    //直接更新的关键字段
                    _UpdateColumns.AddRange(Columns);
                }
                // Tag joins the update list only when IgnoreTagCheck is 0, which also controls the
                // tag command below.
                if (EditorConfig.IgnoreTagCheck == 0)
                {    //	Tag
                    _UpdateColumns.Add(Domain.Parse.EIgnoreTag.Tag.ToString());
                }

                // No regex is built here; CalcDelAddiAndroid works from the entity and the delete
                // model only.
                var result = QueryByGridTask(aComm, aKey, aData.WhereFormat, (taskUuid) =>
                {
                    try
                    {
                        // A recorded failure or a cancel makes each later batch return without
                        // reading.
                        if (_TaskResult == false) return;
                        if (aComm.IsCancel) return;
                        //UUID 列表  taskUuid  更新数据的批次
                        var lWheres = new List<SqlWhere>();
                        // Rows are selected by the UUIDs in the current batch.
                        var lU_Where = _DAL.GetWhereContain(ESqlConnectionSign.And, _Key_UUID, taskUuid);
                        lWheres.Add(lU_Where);

                        DbCommand updateCommand = null;
                        // The command type depends on NeedBackup: insert in backup mode, a
                        // UUID-keyed update of _UpdateColumns otherwise, reused for every row of
                        // the batch.
                        if (aData.NeedBackup)
                        {
                            updateCommand = _DAL.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCommand = _DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        using (var command = _DAL.GetSelectCommand(_DBHelper.Conn, lWheres, null, null, null))
                        {
                            using (var tagCommand = _DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = _DAL.ExecuteReader(command))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // These checks take effect between rows, so a cancel
                                            // or failure stops the batch partway.
                                            if (_TaskResult == false) return;
                                            if (aComm.IsCancel) return;
                                            var entity = new MAndroid();
                                            ReaderToModel(reader, entity);
                                            // Rows whose AppLibRelations holds anything other than
                                            // an empty value or "[]" are neither edited nor
                                            // counted in progress.
                                            if (string.IsNullOrEmpty(entity.AppLibRelations) || entity.AppLibRelations.Equals("[]"))
                                            {
                                                //不包含应用图集信息
                                                if (!CalcDelAddiAndroid(entity, aData))
                                                {
                                                    // CalcDelAddiAndroid returning false leaves the row
                                                    // unwritten but counted in progress.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;      //处理下一行数据
                                                }

                                                // Backup mode prepares the entity for insertion as a
                                                // new row; update mode only stamps LastUpdateTime
                                                // with the shared time.
                                                if (aData.NeedBackup)
                                                {   //默认值设置
                                                    SetAddDefault(aKey, entity);
                                                    //更新时间
                                                    UpdateBak(entity);
                                                }
                                                else
                                                {
                                                    //更新基础数据   额外的先设置基础数据
                                                    entity.LastUpdateTime = _UpdateTime;
                                                }
                                                //VALID数据检查
                                                var lErrors = ToValid(aKey, entity, aData.Coloums, true);
                                                // Validation errors for aData.Coloums become
                                                // LocalStatus entries with column name and error
                                                // code.
                                                List<LocalStatusModel> lLocalStatus = null;
                                                //VALID移动到本地状态数据
                                                if (lErrors != null && lErrors.Count > 0)
                                                {
                                                    lLocalStatus = new List<LocalStatusModel>();
                                                    foreach (var item in lErrors)
                                                    {
                                                        var Model = new Domain.Common.LocalStatusModel();
                                                        Model.ColumnName = item.ColumnName;
                                                        Model.ErrorCode = item.ErrorCode;
                                                        lLocalStatus.Add(Model);
                                                    }
                                                }
                                                //设置LocalStatus
                                                var ld = JsonHelper.Deserialize<List<LocalStatusModel>>(entity.LocalStatus);
                                                // Stored entries for edited columns are replaced by
                                                // the new ones. For example, stored [C:e1, D:e2]
                                                // with Coloums [C] and no new error leaves [D:e2],
                                                // while entries for other columns stay.
                                                if (lLocalStatus != null && lLocalStatus.Count > 0)
                                                {
                                                    if (ld == null)
                                                        ld = new List<LocalStatusModel>();
                                                    else
                                                        ld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    ld.AddRange(lLocalStatus);
                                                }
                                                else
                                                {
                                                    if (ld != null)
                                                        ld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty list is saved as "" rather than as
                                                // serialized JSON.
                                                if (ld == null || ld.Count == 0)      //空的
                                                {
                                                    entity.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    entity.LocalStatus = JsonHelper.SerializeObject(ld);
                                                }
                                                // Tag F becomes R after the edit; other values stay.
                                                if (entity.Tag == Domain.CommEnum.ETagType.F)
                                                {
                                                    //修改之后标记修改
                                                    entity.Tag = Domain.CommEnum.ETagType.R;
                                                }

                                                // Insert in backup mode; in update mode the UUID key
                                                // and column values are bound before the update
                                                // runs, followed by the tag command when
                                                // IgnoreTagCheck is 0.
                                                if (aData.NeedBackup)
                                                {
                                                    //合并插入
                                                    _DAL.SetParameter(updateCommand, entity);
                                                    _DAL.ExecuteNonQuery(updateCommand);
                                                }
                                                else
                                                {
                                                    //常规更新
                                                    _DAL.SetParameter(updateCommand, _Key_UUID, entity.UUID);
                                                    _DAL.SetParameter(updateCommand, entity, _UpdateColumns.ToArray());
                                                    _DAL.ExecuteNonQuery(updateCommand);
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {    //	Tag
                                                        _DAL.SetParameter(tagCommand, _Key_UUID, entity.UUID);
                                                        _DAL.ExecuteNonQuery(tagCommand);
                                                    }
                                                }

                                                //更新数据分组标记
                                                if (aData.NeedBackup)
                                                {
                                                    // Grid tracking happens only for backup inserts.
                                                    _GridAgent.Add(Domain.CommEnum.EDataType.R作品, entity.GroupUUID, entity.UUID);
                                                }

                                                // Tree status records the group of every written
                                                // row, in both modes.
                                                _TreeStatus.Add(Domain.CommEnum.EDataType.R作品, entity.GroupUUID);


                                                // Each written row advances progress and
                                                // SuccessCount, while rows rejected by
                                                // CalcDelAddiAndroid advance progress only.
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
                        // The exception is logged and swallowed. Only _TaskResult records the
                        // failure, and it makes the value returned below false.
                        Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // Both QueryByGridTask's own success and the callback's flag must hold for true.
                return result.IsSuccess && _TaskResult;
            }
            catch (Exception ex)
            {
                // Exceptions inside the outer try but outside the callback are logged and give
                // false.
                Print.Error(ex);
                return false;
            }
        }

        #endregion

        #region ☆☆☆☆☆添加附加数据

        /// <summary>
        /// 添加附加数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public bool BatchAddAdditional(TaskCommand aComm, DBKey aKey, WordInsertEditModel aData)
        {
            // As in the other two methods, a missing key or insert model gives false at once.
            if (aKey == null || aData == null)
                return false;
            // Helper, edit result copy and trackers are built before the try, so failures here
            // propagate to the caller.
            var _DBHelper = GetDBHelper(aKey);
            var _EditResult = aData.CopyEditResult();
            var _GridAgent = new GridIndexFactory(aComm.TaskUuid, aKey.Year, aKey.Month);
            var _TreeStatus = new TreeEditStatusFactory(_EditResult.TaskUuid, aKey.Year);
            try
            {
                var _TaskCurrentCount = 0;
                // The total for ReportValue comes from Count on the key, independent of
                // aData.WhereFormat.
                var _TaskTotalCount = Count(aKey);
                var _TaskResult = true;
                var _UpdateTime = DateTime.Now;
                var _UpdateColumns = new List<string>();
                // With NeedBackup, GetNeedBackupColumns supplies the column list and
                // SetExtraColumns runs once with the shared timestamp; otherwise the class's
                // Columns are used.
                if (aData.NeedBackup)
                {
                    _UpdateColumns = GetNeedBackupColumns();
                    //额外的先设置基础数据
                    SetExtraColumns(aKey, _UpdateTime);
                }
                else
                {
                    //直接更新的关键字段
                    _UpdateColumns.AddRange(Columns);
                }
                // The Tag column is updated only when IgnoreTagCheck is 0.
                if (EditorConfig.IgnoreTagCheck == 0)
                {    //	Tag
                    _UpdateColumns.Add(Domain.Parse.EIgnoreTag.Tag.ToString());
                }

                // As with the delete path there is no regex; CalcAddAddiAndroid decides each row
                // from the entity and the insert model.
                var result = QueryByGridTask(aComm, aKey, aData.WhereFormat, (taskUuid) =>
                {
                    try
                    {
                        // After a failure or cancel, each later batch exits before building any
                        // command.
                        if (_TaskResult == false) return;
                        if (aComm.IsCancel) return;
                        //UUID 列表  taskUuid  更新数据的批次
                        var lWheres = new List<SqlWhere>();
                        // The select covers only rows whose UUID is in this batch.
                        var lU_Where = _DAL.GetWhereContain(ESqlConnectionSign.And, _Key_UUID, taskUuid);
                        lWheres.Add(lU_Where);

                        DbCommand updateCommand = null;
                        // One write command per batch: insert in backup mode, UUID-keyed update of
                        // _UpdateColumns otherwise.
                        if (aData.NeedBackup)
                        {
                            updateCommand = _DAL.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCommand = _DAL.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        using (var command = _DAL.GetSelectCommand(_DBHelper.Conn, lWheres, null, null, null))
                        {
                            using (var tagCommand = _DAL.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = _DAL.ExecuteReader(command))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Row-level checks let a cancel stop the batch between
                                            // rows; earlier writes remain.
                                            if (_TaskResult == false) return;
                                            if (aComm.IsCancel) return;
                                            var entity = new MAndroid();
                                            ReaderToModel(reader, entity);
                                            // Only rows with an empty or "[]" AppLibRelations go
                                            // on to CalcAddAddiAndroid; the rest are skipped
                                            // without progress.
                                            if (string.IsNullOrEmpty(entity.AppLibRelations) || entity.AppLibRelations.Equals("[]"))
                                            {
                                                //没有获取数据
                                                if (!CalcAddAddiAndroid(entity, aData))
                                                {
                                                    // A false result from CalcAddAddiAndroid means
                                                    // nothing is written; the row advances progress but
                                                    // not SuccessCount.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;      //处理下一行数据
                                                }

                                                // Backup mode fills defaults and backup fields for
                                                // the insert; update mode sets LastUpdateTime to the
                                                // time taken once per call.
                                                if (aData.NeedBackup)
                                                {   //默认值设置
                                                    SetAddDefault(aKey, entity);
                                                    //更新时间
                                                    UpdateBak(entity);
                                                }
                                                else
                                                {
                                                    //更新基础数据   额外的先设置基础数据
                                                    entity.LastUpdateTime = _UpdateTime;
                                                }
                                                //VALID数据检查
                                                var lErrors = ToValid(aKey, entity, aData.Coloums, true);
                                                // Errors from ToValid, limited to aData.Coloums, are
                                                // copied into LocalStatus entries.
                                                List<LocalStatusModel> lLocalStatus = null;
                                                //VALID移动到本地状态数据
                                                if (lErrors != null && lErrors.Count > 0)
                                                {
                                                    lLocalStatus = new List<LocalStatusModel>();
                                                    foreach (var item in lErrors)
                                                    {
                                                        var Model = new Domain.Common.LocalStatusModel();
                                                        Model.ColumnName = item.ColumnName;
                                                        Model.ErrorCode = item.ErrorCode;
                                                        lLocalStatus.Add(Model);
                                                    }
                                                }
                                                //设置LocalStatus
                                                var ld = JsonHelper.Deserialize<List<LocalStatusModel>>(entity.LocalStatus);
                                                // Old entries for the edited columns are dropped and
                                                // new ones appended. For example, stored [E:e1] with
                                                // Coloums [E] and new error E:e4 gives [E:e4].
                                                if (lLocalStatus != null && lLocalStatus.Count > 0)
                                                {
                                                    if (ld == null)
                                                        ld = new List<LocalStatusModel>();
                                                    else
                                                        ld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    ld.AddRange(lLocalStatus);
                                                }
                                                else
                                                {
                                                    if (ld != null)
                                                        ld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                // An empty merged list clears LocalStatus to "".
                                                if (ld == null || ld.Count == 0)      //空的
                                                {
                                                    entity.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    entity.LocalStatus = JsonHelper.SerializeObject(ld);
                                                }
                                                // A row tagged F is marked R once edited.
                                                if (entity.Tag == Domain.CommEnum.ETagType.F)
                                                {
                                                    //修改之后标记修改
                                                    entity.Tag = Domain.CommEnum.ETagType.R;
                                                }
                                                // In backup mode the whole entity is inserted and
                                                // the tag command is not used.
                                                if (aData.NeedBackup)
                                                {
                                                    //合并插入
                                                    _DAL.SetParameter(updateCommand, entity);
                                                    _DAL.ExecuteNonQuery(updateCommand);
                                                }
                                                else
                                                {
                                                    //常规更新
                                                    _DAL.SetParameter(updateCommand, _Key_UUID, entity.UUID);
                                                    _DAL.SetParameter(updateCommand, entity, _UpdateColumns.ToArray());
                                                    _DAL.ExecuteNonQuery(updateCommand);
                                                    // The tag command follows the update for the same
                                                    // UUID only when IgnoreTagCheck is 0.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {    //	Tag
                                                        _DAL.SetParameter(tagCommand, _Key_UUID, entity.UUID);
                                                        _DAL.ExecuteNonQuery(tagCommand);
                                                    }
                                                }

                                                //更新数据分组标记
                                                if (aData.NeedBackup)
                                                {
                                                    // Grid entries are added for backup inserts only.
                                                    _GridAgent.Add(Domain.CommEnum.EDataType.R作品, entity.GroupUUID, entity.UUID);
                                                }

                                                // The row's group is recorded in the tree tracker in
                                                // both modes.
                                                _TreeStatus.Add(Domain.CommEnum.EDataType.R作品, entity.GroupUUID);


                                                // Written rows advance progress and SuccessCount
                                                // together.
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
                        // The error is logged and swallowed here. The method's return value comes
                        // from QueryByGridTask and from _TaskResult.
                        Print.Error(ex);
                        _TaskResult = false;
                    }
                });
                // True needs both QueryByGridTask's success and no failure recorded in the
                // callback.
                return result.IsSuccess && _TaskResult;
            }
            catch (Exception ex)
            {
                // Exceptions from setup inside the try are logged and turned into false.
                Print.Error(ex);
                return false;
            }
        }

        #endregion

        #endregion
    }
}
