/*
 * Applies bulk edits to list rows, one batch of UUIDs at a time. Both routines follow the same
 * steps: return early once the task has failed or been cancelled, read the batch's rows, change
 * each row, revalidate it, save it, then report progress. ApplyUpdates applies word edits and
 * either inserts a backup copy or updates the row in place. ApplyTemplateUpdates rebuilds each
 * row's URL from a condition template. The context's fields carry state across calls: progress and
 * success counters, and a shared _TaskResult flag. An exception in any batch clears that flag, so
 * every later call on the same context returns before doing any work.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{

    public partial class BLists
    {
        private sealed partial class ListUpdateContext
        {
            /// <summary>
            /// Processes one batch for the word-edit task. If _TaskResult is already false or the
            /// command is cancelled, it returns without notifying aComm; only the template routine
            /// calls Complate on cancel.
            /// </summary>
            internal void ApplyUpdates(List<long> taskUuid)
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
                    // The IBasic view of listsDal is used for the generic execute and
                    // single-parameter calls; listsDal itself binds whole records.
                    IBasic basic = listsDal;
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    // The only filter limits the select to the UUIDs in taskUuid, so each call
                    // touches only its own batch.
                    SqlWhere taskWhere = listsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, taskUuid);
                    sqlWheres.Add(taskWhere);
                    DbCommand saveCommand;
                    // With NeedBackup, every edited row is written by an insert command that binds
                    // the full record. Otherwise an update command writes only the columns in
                    // _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        saveCommand = listsDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        saveCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    // The select and default-tag commands are built once per batch. Each row
                    // reuses them after its parameters are rebound.
                    using (DbCommand selectCommand = listsDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, (List<SqlSort>)null, (List<SqlGroup>)null, (SqlColumn[])null))
                    {
                        using (DbCommand defaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader dr = basic.ExecuteReader(selectCommand))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        // Both checks run again before each row, so a failure or
                                        // cancel stops the batch between rows. Rows already
                                        // executed in this loop are not undone here.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MLists newData = new MLists();
                                        BLists.ReaderToModel(dr, newData, null);
                                        JW_Lists record = newData;
                                        // When ApplyWordEdits returns false, the row is not
                                        // written and its group is not recorded. Progress still
                                        // advances, so the current count can reach the total, but
                                        // SuccessCount does not.
                                        if (!BLists.ApplyWordEdits(newData, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        // The backup path runs SetAddDefault with aKey, the
                                        // optional repeat update and UpdateBak on the row. The
                                        // in-place path only stamps _UpdateTime and runs the
                                        // optional repeat update.
                                        if (aData.NeedBackup)
                                        {
                                            BLists.SetAddDefault(aKey, newData);
                                            if (_NeedRepeat)
                                            {
                                                BLists.UpdateRepeat(newData);
                                            }
                                            BLists.UpdateBak(newData);
                                        }
                                        else
                                        {
                                            record.LastUpdateTime = _UpdateTime;
                                            if (_NeedRepeat)
                                            {
                                                BLists.UpdateRepeat(newData);
                                            }
                                        }

                                        // Each ValidResult becomes a LocalStatusModel that carries
                                        // only its column name and error code.
                                        List<ValidResult> validResults = BLists.ToValid(aKey, newData);
                                        List<LocalStatusModel> newStatus = null;
                                        List<LocalStatusModel> localStatus;
                                        if (validResults != null && validResults.Count > 0)
                                        {
                                            newStatus = new List<LocalStatusModel>();
                                            foreach (ValidResult validResult in validResults)
                                            {
                                                LocalStatusModel statusModel = new LocalStatusModel();
                                                statusModel.ColumnName = validResult.ColumnName;
                                                statusModel.ErrorCode = validResult.ErrorCode;
                                                newStatus.Add(statusModel);
                                            }
                                        }
                                        // New errors are merged into the statuses already stored
                                        // as JSON in LocalStatus. If there are new errors, stored
                                        // entries matching IsLocalColumn15 are dropped before the
                                        // new ones are appended. If there are none, entries
                                        // matching IsLocalColumn16 are dropped. Example: 3 stored
                                        // entries, 1 of them matching IsLocalColumn16, and no new
                                        // errors leave 2 entries, which are serialized back.
                                        localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(record.LocalStatus);
                                        if (newStatus != null && newStatus.Count > 0)
                                        {
                                            if (localStatus == null)
                                            {
                                                localStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                localStatus.RemoveAll(PredicateCache.Instance.IsLocalColumn15);
                                            }
                                            localStatus.AddRange(newStatus);
                                        }
                                        else if (localStatus != null)
                                        {
                                            localStatus.RemoveAll(PredicateCache.Instance.IsLocalColumn16);
                                        }
                                        // When nothing remains, LocalStatus is stored as an empty
                                        // string rather than as a serialized empty list.
                                        if (localStatus == null || localStatus.Count == 0)
                                        {
                                            record.LocalStatus = "";
                                        }
                                        else
                                        {
                                            record.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                        }

                                        // A record still at the default tag is moved to Update so
                                        // edited records are marked.
                                        if (record.Tag == default(ETagType))
                                        {
                                            record.Tag = ETagType.Update;
                                        }
                                        // The GroupUUID is used as both key and value, so a group
                                        // touched by many rows in this task is stored only once.
                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            _ParentDic[record.GroupUUID] = record.GroupUUID;
                                        }

                                        if (aData.NeedBackup)
                                        {
                                            // The insert binds every field of the record. The
                                            // update binds the UUID key first, then only
                                            // _UpdateColumns, matching the columns the command was
                                            // built with.
                                            listsDal.SetParameter(saveCommand, record);
                                            basic.ExecuteNonQuery(saveCommand);
                                        }
                                        else
                                        {
                                            basic.SetParameter(saveCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, record.UUID);
                                            listsDal.SetParameter(saveCommand, record, _UpdateColumns.ToArray());
                                            basic.ExecuteNonQuery(saveCommand);
                                            // When IgnoreTagCheck is 0, defaultTagCommand runs for
                                            // the same UUID right after the update. The backup
                                            // insert path never runs it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                basic.SetParameter(defaultTagCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, record.UUID);
                                                basic.ExecuteNonQuery(defaultTagCommand);
                                            }
                                        }

                                        // Only backup rows are also passed to _GridAgent with
                                        // their group and UUID. Every saved row adds its group to
                                        // _TreeStatus.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.Lists, record.GroupUUID, record.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.Lists, record.GroupUUID);
                                        // The counters are incremented through CountIncrement by
                                        // reference, and progress is reported against
                                        // _TaskTotalCount after each saved row.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logging the error and clearing _TaskResult ends this batch. Later calls on
                    // the context then return at their first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the shared state for the template-driven URL edit task. The caller fills these
        /// public fields before calling ApplyTemplateUpdates once per batch of UUIDs.
        /// </summary>
        private sealed class TemplateUpdateContext
        {
            /// <summary>
            /// Supplies cancellation, progress reporting and completion for the whole task.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// Source template. Each batch copies it into its own working instance.
            /// </summary>
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Starts true. Any batch that throws sets it to false, which makes every later batch
            /// return immediately.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns the update command is built with and the only record fields bound when
            /// saving.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Rows processed so far, skipped rows included. Together with _TaskTotalCount it forms
            /// the progress pair passed to ReportValue.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Stamped as LastUpdateTime on every row this task saves.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Processes one batch for the template task. Unlike ApplyUpdates, a cancel here calls
            /// aComm.Complate with string-table entry 91940 and a count of 0 before returning, both
            /// at entry and between rows.
            /// </summary>
            internal void ApplyTemplateUpdates(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, StringTable.StringTable.GetString(91940), 0);
                        return;
                    }
                    // One working template is built per batch from aTemplate and reused for every
                    // row. Its URLModel.URLString is overwritten for each row before URLTrackFun
                    // reads it.
                    MConditionTemplate urlTemplate = new MConditionTemplate();
                    urlTemplate.Copy(aTemplate);
                    IBasic basic = listsDal;
                    List<SqlWhere> sqlWheres = new List<SqlWhere>();
                    SqlWhere taskWhere = listsDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.UUID, taskUuid);
                    sqlWheres.Add(taskWhere);
                    // The union select is given an empty column array. Its reader also exposes the
                    // columns named by string-table entries 50430 and 50416, which are read below.
                    using (DbCommand selectCommand = listsDal.GetSelectUnionCommand(_DBHelper.Conn, sqlWheres, (List<SqlSort>)null, (List<SqlGroup>)null, Array.Empty<SqlColumn>()))
                    {
                        using (DbCommand updateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand defaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader dr = basic.ExecuteReader(selectCommand))
                                {
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, StringTable.StringTable.GetString(91940), 0);
                                                return;
                                            }
                                            MLists newData = new MLists();
                                            BLists.ReaderToModel(dr, newData, null);
                                            JW_Lists record = newData;
                                            // A DBNull value leaves PName and GName as
                                            // ReaderToModel set them. Any other value is stored as
                                            // its string form.
                                            object value = dr[StringTable.StringTable.GetString(50430)];
                                            if (value != DBNull.Value)
                                            {
                                                newData.PName = value.ToString();
                                            }
                                            value = dr[StringTable.StringTable.GetString(50416)];
                                            if (value != DBNull.Value)
                                            {
                                                newData.GName = value.ToString();
                                            }

                                            // The URL text starts from the template's TargetURL.
                                            // ApplyConditionEdit then edits the builder using the
                                            // row's GName and PName and an AID parsed from
                                            // aKey.Key with MyConvert.ToLong.
                                            StringBuilder urlBuilder = new StringBuilder();
                                            urlBuilder.Append(urlTemplate.TargetURL.ToString());
                                            ParameterValue parameter = new ParameterValue
                                            {
                                                GName = newData.GName,
                                                PName = newData.PName,
                                                AID = MyConvert.ToLong(aKey.Key)
                                            };
                                            UrlParameterEditor.ApplyConditionEdit(urlTemplate, parameter, urlBuilder);
                                            urlTemplate.URLModel.URLString = urlBuilder.ToString();

                                            // When URLTrackFun returns false, the row is not
                                            // written and no tree status is recorded. Progress
                                            // still advances, but SuccessCount does not.
                                            if (!BLists.URLTrackFun(newData, urlTemplate))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            // Statuses are merged the same way as in ApplyUpdates:
                                            // with new errors, entries matching IsLocalColumn17
                                            // are replaced; without them, entries matching
                                            // IsLocalColumn18 are dropped. An empty result is
                                            // stored as "".
                                            List<ValidResult> validResults = BLists.ToValid(aKey, newData);
                                            List<LocalStatusModel> newStatus = null;
                                            List<LocalStatusModel> localStatus;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                newStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult validResult in validResults)
                                                {
                                                    LocalStatusModel statusModel = new LocalStatusModel();
                                                    statusModel.ColumnName = validResult.ColumnName;
                                                    statusModel.ErrorCode = validResult.ErrorCode;
                                                    newStatus.Add(statusModel);
                                                }
                                            }
                                            localStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(record.LocalStatus);
                                            if (newStatus != null && newStatus.Count > 0)
                                            {
                                                if (localStatus == null)
                                                {
                                                    localStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatus.RemoveAll(PredicateCache.Instance.IsLocalColumn17);
                                                }
                                                localStatus.AddRange(newStatus);
                                            }
                                            else if (localStatus != null)
                                            {
                                                localStatus.RemoveAll(PredicateCache.Instance.IsLocalColumn18);
                                            }
                                            if (localStatus == null || localStatus.Count == 0)
                                            {
                                                record.LocalStatus = "";
                                            }
                                            else
                                            {
                                                record.LocalStatus = JsonHelper.SerializeObject(localStatus);
                                            }

                                            // A row still at the default tag becomes Update. There
                                            // is no backup branch here, so every changed row is
                                            // updated in place with the task's timestamp.
                                            if (record.Tag == default(ETagType))
                                            {
                                                record.Tag = ETagType.Update;
                                            }
                                            record.LastUpdateTime = _UpdateTime;
                                            basic.SetParameter(updateCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, record.UUID);
                                            listsDal.SetParameter(updateCommand, record, _UpdateColumns.ToArray());
                                            basic.ExecuteNonQuery(updateCommand);
                                            // Runs the same default-tag command as the in-place
                                            // path of ApplyUpdates, and only when IgnoreTagCheck
                                            // is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                basic.SetParameter(defaultTagCommand, Editor.Domain.EditorDB.TableColumn.CLists.UUID, record.UUID);
                                                basic.ExecuteNonQuery(defaultTagCommand);
                                            }
                                            // Only the row's group goes to _TreeStatus. This
                                            // routine records nothing in a parent or grid
                                            // collection.
                                            _TreeStatus.Add(EDataType.Lists, record.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
                    // Any exception is logged and clears _TaskResult. Unlike the cancel path, this
                    // routine does not call Complate here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
