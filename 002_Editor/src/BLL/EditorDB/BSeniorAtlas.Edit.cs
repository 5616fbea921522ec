/*
 * Applies a bulk edit to every MSeniorAtlas row that matches the caller's SQL keys and reports
 * progress and a success count. Both methods first count the matching rows. They then give
 * TaskExportWhereByLargeDataQuery a callback that receives lists of UUIDs, and they block until
 * the returned task finishes. For each list, the callback re-selects those rows, applies the
 * model-specific edit function, revalidates the edited columns and merges the new errors into the
 * row's LocalStatus JSON. It then marks the tag and writes the row back. The callbacks share a
 * result flag, counters and the result object through the closure, so one exception stops every
 * later batch.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using Editor.Domain.Config;
using Privonex.shenmaapi;
using Privonex.MainSDK.V2;
using System.Collections.Concurrent;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 成果编辑数据【基础层】
    /// </summary>
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// Edits matching rows with UpdateAdvEditFun and either updates them in place or, when
        /// NeedBackup is set, inserts each edited model as a new row through SetAddDefault and
        /// UpdateBak. Returns counts of matched, written and unwritten rows.
        /// </summary>
        public AdvEditResult UpdateAdvEdit(WordCommonEditModel data, TaskCommand comm)
        {
            var _MSrc_UpdateResult = new AdvEditResult();

            // With no edit data or no columns nothing is queried: the result keeps TotalCount and
            // SuccessCount at their defaults and IsSuccess is false.
            if (data == null || data.Coloums == null || data.Coloums.Count == 0)
            {
                _MSrc_UpdateResult.IsSuccess = false;
                return _MSrc_UpdateResult;
            }
            DBKey key = new DBKey();
            // The key's Wheres select the rows twice: once for the total count and once for the
            // UUID batches passed to the callback.
            key.AcceptChanges(data.SqlKeys);
            // One timestamp is taken before any row is read, so every row updated in place in this
            // run gets the same LastUpdateTime.
            var _MSrc_UpdateTime = DateTime.Now;

            // The columns are copied so that adding LastUpdateTime does not change data.Coloums.
            // Validation and LocalStatus cleanup below still use only the columns the caller
            // edited.
            List<string> _UpdateColumns = data.Coloums.GetRange(0, data.Coloums.Count);
            if (!_UpdateColumns.Contains(nameof(MSeniorAtlas.LastUpdateTime)))
            {
                _UpdateColumns.Add(nameof(MSeniorAtlas.LastUpdateTime));
            }
            var _MSrc_Result = true;
            int _MSrc_TaskCurrentCount = 0;
            // The total is taken before the batches run and is used both as the progress
            // denominator and for FailCount at the end.
            int _MSrc_TaskTotalCount = BSeniorAtlas._Interface.GetCount(this._DBHelper.Conn, key.Wheres);
            _MSrc_UpdateResult.TotalCount = _MSrc_TaskTotalCount;
            // Runs once per UUID list; any exception is logged and clears _MSrc_Result, which
            // makes this and every later call return early.
            Action<List<long>> _MSrc_TaskAdd = (List<long> taskUuid) =>
            {
                try
                {
                    // A failed earlier batch or a cancelled command skips the whole list without
                    // touching the database.
                    if (!_MSrc_Result)
                    {
                        return;
                    }
                    if (comm.IsCancel)
                    {
                        return;
                    }
                    var _MSrc_Wheres = new List<SqlWhere>();
                    // The batch is re-read with a UUID IN-style condition, so each callback loads
                    // only the rows whose ids it was given.
                    var _MSrc_WhereTask = BSeniorAtlas._Interface.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorAtlas.UUID), taskUuid);
                    _MSrc_Wheres.Add(_MSrc_WhereTask);
                    var _MSrc_Command = BSeniorAtlas._Interface.GetSelectCommand(this._DBHelper.Conn, _MSrc_Wheres);
                    DbCommand _MSrc_UpdateCommand;
                    // Backup mode builds an insert command that receives the whole model.
                    // Otherwise the update command writes only the edited columns plus
                    // LastUpdateTime, keyed by UUID.
                    if (data.NeedBackup)
                    {
                        _MSrc_UpdateCommand = BSeniorAtlas._Interface.GetInsertCommand(this._DBHelper.Conn);
                    }
                    else
                    {
                        _MSrc_UpdateCommand = BSeniorAtlas._Interface.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // Prepared once per batch and reused for every row; it is only executed on the
                    // in-place path.
                    var _MSrc_RestoreTagCommand = BSeniorAtlas._Interface.GetDefaultTagCommand(this._DBHelper.Conn, 0);


                    using (_MSrc_Command)
                    {
                        using (_MSrc_RestoreTagCommand)
                        {
                            using (var _MSrc_reader = BSeniorAtlas._Interface.ExecuteReader(_MSrc_Command))
                            {
                                if (_MSrc_reader != null)
                                {
                                    while (_MSrc_reader.Read())
                                    {
                                        // Checked per row as well, so a cancel or a failure in
                                        // another batch stops this one mid-read; rows not yet read
                                        // stay unchanged and are not counted.
                                        if (!_MSrc_Result)
                                        {
                                            return;
                                        }
                                        if (comm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorAtlas _MSrc_Model = new MSeniorAtlas();
                                        BSeniorAtlas.ReaderToModel(_MSrc_reader, _MSrc_Model);


                                        // A row the edit function rejects still advances progress
                                        // but is not written and does not add to SuccessCount, so
                                        // it ends up in FailCount.
                                        if (!BSeniorAtlas.UpdateAdvEditFun(_MSrc_Model, data))
                                        {
                                            MyTools.CountIncrement(ref _MSrc_TaskCurrentCount);
                                            comm.ReportValue(_MSrc_TaskCurrentCount, _MSrc_TaskTotalCount);
                                            continue;
                                        }
                                        if (data.NeedBackup)
                                        {
                                            // LocalStatus is saved before SetAddDefault and
                                            // UpdateBak and put back after them, so the error
                                            // merge below starts from the row's stored status
                                            // whatever those two calls leave in it.
                                            string _MSrc_BakLocalStatus = _MSrc_Model.LocalStatus;
                                            BSeniorAtlas.SetAddDefault(key, _MSrc_Model);
                                            BSeniorAtlas.UpdateBak(_MSrc_Model);
                                            _MSrc_Model.LocalStatus = _MSrc_BakLocalStatus;
                                        }
                                        else
                                        {
                                            // Only the in-place path stamps the shared update time
                                            // here; backup rows get whatever the two calls above
                                            // set.
                                            _MSrc_Model.LastUpdateTime = _MSrc_UpdateTime;
                                        }


                                        // Validation is limited to the caller's columns; the last
                                        // argument is passed as true, as in both methods.
                                        var _MSrc_OutValids = BSeniorAtlas.ToValid(key, _MSrc_Model, data.Coloums, true);
                                        List<LocalStatusModel> _MSrc_ColumnNamesValid = null;


                                        if (_MSrc_OutValids != null && _MSrc_OutValids.Count > 0)
                                        {
                                            _MSrc_ColumnNamesValid = new List<LocalStatusModel>();
                                            foreach (var _MSrc_validData in _MSrc_OutValids)
                                            {
                                                LocalStatusModel model = new LocalStatusModel();
                                                model.ColumnName = _MSrc_validData.ColumnName;
                                                model.ErrorCode = _MSrc_validData.ErrorCode;
                                                _MSrc_ColumnNamesValid.Add(model);
                                            }
                                        }
                                        // The row's existing per-column errors are read from JSON;
                                        // a null list is treated as having no errors.
                                        var _MSrc__LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_MSrc_Model.LocalStatus);


                                        // Errors for the edited columns are replaced and errors
                                        // for other columns are kept. Example: stored
                                        // [{A,e1},{B,e2}], edited [A], validation gives [{A,e3}] →
                                        // [{B,e2},{A,e3}]; with no new errors the result is
                                        // [{B,e2}].
                                        if (_MSrc_ColumnNamesValid != null && _MSrc_ColumnNamesValid.Count > 0)
                                        {
                                            if (_MSrc__LocalStatus == null)
                                            {
                                                _MSrc__LocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _MSrc__LocalStatus.RemoveAll(e => data.Coloums.Contains(e.ColumnName));
                                            }
                                            _MSrc__LocalStatus.AddRange(_MSrc_ColumnNamesValid);
                                        }
                                        else
                                        {
                                            if (_MSrc__LocalStatus != null)
                                            {
                                                //清空已消除的局部错误
                                                _MSrc__LocalStatus.RemoveAll(e => data.Coloums.Contains(e.ColumnName));
                                            }
                                        }
                                        // An empty list is stored as an empty string rather than
                                        // "[]", so a row with no errors keeps a blank LocalStatus.
                                        if (_MSrc__LocalStatus == null || _MSrc__LocalStatus.Count == 0)
                                        {
                                            _MSrc_Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _MSrc_Model.LocalStatus = JsonHelper.SerializeObject(_MSrc__LocalStatus);
                                        }
                                        // Only rows still at Default are marked as modified; any
                                        // other tag value is left as it was.
                                        if (_MSrc_Model.Tag == ETagType.Default)
                                        {
                                            _MSrc_Model.Tag = ETagType.ModifyTag;
                                        }

                                        if (data.NeedBackup)
                                        {
                                            // The insert receives every field of the model, not
                                            // just the edited columns.
                                            BSeniorAtlas._Interface.SetParameter(_MSrc_UpdateCommand, _MSrc_Model);
                                            BSeniorAtlas._Interface.ExecuteNonQuery(_MSrc_UpdateCommand);
                                        }
                                        else
                                        {
                                            //修改数据
                                            BSeniorAtlas._Interface.SetParameter(_MSrc_UpdateCommand, nameof(MSeniorAtlas.UUID), _MSrc_Model.UUID);
                                            // The UUID parameter identifies the row and the column
                                            // parameters carry the new values; the list must be
                                            // the same array order used to build the command.
                                            BSeniorAtlas._Interface.SetParameter(_MSrc_UpdateCommand, _MSrc_Model, _UpdateColumns.ToArray());
                                            BSeniorAtlas._Interface.ExecuteNonQuery(_MSrc_UpdateCommand);
                                            //还原删除标记
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // When IgnoreTagCheck is 0, the row's tag is reset
                                                // through GetDefaultTagCommand after the update,
                                                // using the same UUID.
                                                BSeniorAtlas._Interface.SetParameter(_MSrc_RestoreTagCommand, nameof(MSeniorAtlas.UUID), _MSrc_Model.UUID);
                                                BSeniorAtlas._Interface.ExecuteNonQuery(_MSrc_RestoreTagCommand);
                                            }
                                        }

                                        if (data.NeedBackup)
                                        {
                                            // Only inserted backup rows are registered with the
                                            // grid agent, with their group and UUID.
                                            this._GridAgent.Add(EDataType.YW, _MSrc_Model.GroupUUID, _MSrc_Model.UUID);
                                        }
                                        // Each written row records its group in the tree status,
                                        // whichever path wrote it.
                                        this._TreeStatus.Add(EDataType.YW, _MSrc_Model.GroupUUID);
                                        MyTools.CountIncrement(ref _MSrc_TaskCurrentCount);
                                        comm.ReportValue(_MSrc_TaskCurrentCount, _MSrc_TaskTotalCount);
                                        // SuccessCount is incremented through a ref to the
                                        // result's field, so it counts every row written across
                                        // all batches.
                                        MyTools.CountIncrement(ref _MSrc_UpdateResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // After this no further rows or batches are written, but rows already written
                    // stay in the database.
                    _MSrc_Result = false;
                }
            };

            // Blocks until all batches are done or skipped; the task is awaited here and the
            // result is built only after it completes.
            var _MSrc_Task = BSeniorAtlas.TaskExportWhereByLargeDataQuery(comm, key.Wheres, _MSrc_TaskAdd);
            _MSrc_Task.Wait();
            // Every matched row not written counts as failed, including rejected, cancelled and
            // unreached rows; e.g. TotalCount 10 with 7 written gives FailCount 3.
            _MSrc_UpdateResult.FailCount = _MSrc_UpdateResult.TotalCount - _MSrc_UpdateResult.SuccessCount;
            // IsSuccess reflects only whether an exception occurred, so a cancelled run or one
            // with rejected rows can still report true.
            _MSrc_UpdateResult.IsSuccess = _MSrc_Result;
            return _MSrc_UpdateResult;
        }

        /// <summary>
        /// Same pipeline as UpdateAdvEdit for an ImageEditModel, but rows are edited by
        /// ImageEditFun and always updated in place; there is no backup insert and no grid agent
        /// registration.
        /// </summary>
        public AdvEditResult UpdateAdvEditByUpdate(ImageEditModel data, TaskCommand comm)
        {
            var _MSrc_UpdateResult = new AdvEditResult();

            if (data == null || data.Coloums == null || data.Coloums.Count == 0)
            {
                _MSrc_UpdateResult.IsSuccess = false;
                return _MSrc_UpdateResult;
            }
            DBKey key = new DBKey();
            key.AcceptChanges(data.SqlKeys);
            var _MSrc_UpdateTime = DateTime.Now;

            List<string> _UpdateColumns = data.Coloums.GetRange(0, data.Coloums.Count);
            if (!_UpdateColumns.Contains(nameof(MSeniorAtlas.LastUpdateTime)))
            {
                _UpdateColumns.Add(nameof(MSeniorAtlas.LastUpdateTime));
            }
            var _MSrc_Result = true;
            int _MSrc_TaskCurrentCount = 0;
            int _MSrc_TaskTotalCount = BSeniorAtlas._Interface.GetCount(this._DBHelper.Conn, key.Wheres);
            _MSrc_UpdateResult.TotalCount = _MSrc_TaskTotalCount;
            Action<List<long>> _MSrc_TaskAdd = (List<long> taskUuid) =>
            {
                try
                {
                    if (!_MSrc_Result)
                    {
                        return;
                    }
                    if (comm.IsCancel)
                    {
                        return;
                    }
                    var _MSrc_Wheres = new List<SqlWhere>();
                    var _MSrc_WhereTask = BSeniorAtlas._Interface.GetWhereContain(ESqlConnectionSign.And, nameof(MSeniorAtlas.UUID), taskUuid);
                    _MSrc_Wheres.Add(_MSrc_WhereTask);
                    var _MSrc_Command = BSeniorAtlas._Interface.GetSelectCommand(this._DBHelper.Conn, _MSrc_Wheres);
                    // The update command is created per batch and disposed with the batch, along
                    // with the select and tag-reset commands.
                    var _MSrc_UpdateCommand = BSeniorAtlas._Interface.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    var _MSrc_RestoreTagCommand = BSeniorAtlas._Interface.GetDefaultTagCommand(this._DBHelper.Conn, 0);


                    using (_MSrc_Command)
                    {
                        using (_MSrc_UpdateCommand)
                        {
                            using (_MSrc_RestoreTagCommand)
                            {
                                using (var _MSrc_reader = BSeniorAtlas._Interface.ExecuteReader(_MSrc_Command))
                                {
                                    if (_MSrc_reader != null)
                                    {
                                        while (_MSrc_reader.Read())
                                        {
                                            // Stops this batch when another batch has failed or
                                            // the command was cancelled; remaining rows are left
                                            // unchanged and uncounted.
                                            if (!_MSrc_Result)
                                            {
                                                return;
                                            }
                                            if (comm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorAtlas _MSrc_Model = new MSeniorAtlas();
                                            BSeniorAtlas.ReaderToModel(_MSrc_reader, _MSrc_Model);


                                            // Rows ImageEditFun rejects advance progress only and
                                            // are counted as failures at the end.
                                            if (!BSeniorAtlas.ImageEditFun(_MSrc_Model, data))
                                            {
                                                MyTools.CountIncrement(ref _MSrc_TaskCurrentCount);
                                                comm.ReportValue(_MSrc_TaskCurrentCount, _MSrc_TaskTotalCount);
                                                continue;
                                            }


                                            // Validates only the caller's edited columns, so
                                            // errors for other columns in LocalStatus are carried
                                            // over untouched below.
                                            var _MSrc_OutValids = BSeniorAtlas.ToValid(key, _MSrc_Model, data.Coloums, true);
                                            List<LocalStatusModel> _MSrc_ColumnNamesValid = null;


                                            if (_MSrc_OutValids != null && _MSrc_OutValids.Count > 0)
                                            {
                                                _MSrc_ColumnNamesValid = new List<LocalStatusModel>();
                                                foreach (var _MSrc_validData in _MSrc_OutValids)
                                                {
                                                    LocalStatusModel model = new LocalStatusModel();
                                                    model.ColumnName = _MSrc_validData.ColumnName;
                                                    model.ErrorCode = _MSrc_validData.ErrorCode;
                                                    _MSrc_ColumnNamesValid.Add(model);
                                                }
                                            }
                                            var _MSrc__LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_MSrc_Model.LocalStatus);


                                            // Replaces stored errors for the edited columns with
                                            // the new ones, or just clears them when validation
                                            // found nothing.
                                            if (_MSrc_ColumnNamesValid != null && _MSrc_ColumnNamesValid.Count > 0)
                                            {
                                                if (_MSrc__LocalStatus == null)
                                                {
                                                    _MSrc__LocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _MSrc__LocalStatus.RemoveAll(e => data.Coloums.Contains(e.ColumnName));
                                                }
                                                _MSrc__LocalStatus.AddRange(_MSrc_ColumnNamesValid);
                                            }
                                            else
                                            {
                                                if (_MSrc__LocalStatus != null)
                                                {
                                                    //清空已消除的局部错误
                                                    _MSrc__LocalStatus.RemoveAll(e => data.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An emptied error list is saved as an empty string,
                                            // not as serialized JSON.
                                            if (_MSrc__LocalStatus == null || _MSrc__LocalStatus.Count == 0)
                                            {
                                                _MSrc_Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _MSrc_Model.LocalStatus = JsonHelper.SerializeObject(_MSrc__LocalStatus);
                                            }
                                            // Tags other than Default are kept; Default becomes
                                            // ModifyTag.
                                            if (_MSrc_Model.Tag == ETagType.Default)
                                            {
                                                _MSrc_Model.Tag = ETagType.ModifyTag;
                                            }
                                            // Every written row gets the timestamp taken before
                                            // the batches started.
                                            _MSrc_Model.LastUpdateTime = _MSrc_UpdateTime;
                                            //修改数据
                                            BSeniorAtlas._Interface.SetParameter(_MSrc_UpdateCommand, nameof(MSeniorAtlas.UUID), _MSrc_Model.UUID);
                                            // LastUpdateTime is in _UpdateColumns, so the
                                            // timestamp set above is written together with the
                                            // edited columns.
                                            BSeniorAtlas._Interface.SetParameter(_MSrc_UpdateCommand, _MSrc_Model, _UpdateColumns.ToArray());
                                            BSeniorAtlas._Interface.ExecuteNonQuery(_MSrc_UpdateCommand);
                                            //还原删除标记
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Resets the row's tag through GetDefaultTagCommand
                                                // after the update, but only when IgnoreTagCheck is
                                                // 0.
                                                BSeniorAtlas._Interface.SetParameter(_MSrc_RestoreTagCommand, nameof(MSeniorAtlas.UUID), _MSrc_Model.UUID);
                                                BSeniorAtlas._Interface.ExecuteNonQuery(_MSrc_RestoreTagCommand);
                                            }
                                            // Records the row's group in the tree status after
                                            // both writes.
                                            this._TreeStatus.Add(EDataType.YW, _MSrc_Model.GroupUUID);
                                            MyTools.CountIncrement(ref _MSrc_TaskCurrentCount);
                                            comm.ReportValue(_MSrc_TaskCurrentCount, _MSrc_TaskTotalCount);
                                            // Counts the row as successful only after its update
                                            // and optional tag reset ran without throwing.
                                            MyTools.CountIncrement(ref _MSrc_UpdateResult.SuccessCount);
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
                    // Clearing the flag makes every later batch return early; rows written before
                    // the exception are not rolled back here.
                    _MSrc_Result = false;
                }
            };

            // Waits synchronously for all batches, so the counts read below are final.
            var _MSrc_Task = BSeniorAtlas.TaskExportWhereByLargeDataQuery(comm, key.Wheres, _MSrc_TaskAdd);
            _MSrc_Task.Wait();
            // FailCount covers rejected rows and rows skipped by cancel or failure, e.g. 10
            // matched and 4 written gives 6.
            _MSrc_UpdateResult.FailCount = _MSrc_UpdateResult.TotalCount - _MSrc_UpdateResult.SuccessCount;
            _MSrc_UpdateResult.IsSuccess = _MSrc_Result;
            return _MSrc_UpdateResult;
        }
    }
}
