/*
 * Three nested worker contexts of BLists apply a bulk text edit (replace, insert or clear) to list
 * rows chosen by a batch of UUIDs, and a fourth context declares the same set of fields with a
 * common edit model. Each Execute method selects the batch, runs its own transform on every row,
 * and skips rows the transform reports as unchanged while still advancing progress. A changed row
 * is stamped, validated into its LocalStatus JSON and tagged. It is then inserted as a new row
 * when NeedBackup is set, or updated in place on _UpdateColumns otherwise. Each context keeps its
 * state in public fields: a command for cancel and progress, a success counter, group collections
 * for grid and tree refresh, and a _TaskResult flag that an exception clears and that stops any
 * later call on the same context. Per row, the transform runs first, then default, repeat and
 * backup handling, then validation of the edited values, and the write comes last.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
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
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        /// <summary>
        /// 高级编辑-文本查找和替换
        /// </summary>
        private sealed partial class WordReplaceContext
        {
            /// <summary>
            /// Handles one batch of row UUIDs for text replacement. It returns quietly when the
            /// task has already failed or been cancelled. Any exception is logged and sets
            /// _TaskResult to false, so later calls on this context stop at their first check.
            /// </summary>
            internal void ExecuteReplace(List<long> taskUuid)
            {
                try
                {
                    // Checked before any command is built, so a failed or cancelled task does no
                    // work on the connection.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // A single contains condition on UUID, joined with And, limits the select to
                    // exactly the rows listed in taskUuid.
                    SqlWhere whereUuid = listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Lists.UUID), taskUuid);
                    _Wheres.Add(whereUuid);
                    DbCommand UpdateCommand = null;
                    // The write command is chosen once per batch and reused for every row: an
                    // insert of the whole model in backup mode, otherwise an update restricted to
                    // _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        UpdateCommand = listsDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        // The same _UpdateColumns list is turned into an array again when each
                        // row's values are bound, so the command and the bound values match as
                        // long as the list is not changed during the batch.
                        UpdateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // The using blocks dispose the select command, the default-tag command and the
                    // reader, also when a per-row check returns early from inside the loop.
                    using (DbCommand Command = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
                    {
                        // Built once per batch; before each run, the row's UUID is bound to it.
                        using (var CommandDefault = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader DR = listsDal.ExecuteReader(Command))
                            {
                                // With a null reader nothing is processed and no counter moves.
                                if (DR != null)
                                {
                                    while (DR.Read())
                                    {
                                        // Re-checked for every row, so a cancel or a recorded
                                        // failure stops the batch after the current row rather
                                        // than at the end.
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel) return;
                                        MLists SourceModel = new MLists();
                                        // A new MLists is filled for each row, so no values carry
                                        // over from the previous record.
                                        ReaderToModel(DR, SourceModel);
                                        // ReplaceWordsInRecord edits SourceModel using _Regex and
                                        // the options. When it returns false, the row is not
                                        // written but still counts toward progress. Example: 10
                                        // rows where 3 return false move progress by 10 and
                                        // SuccessCount by 7.
                                        if (!ReplaceWordsInRecord(SourceModel, _Regex, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        //是否需要备份和设置默认值

                                        if (aData.NeedBackup)
                                        {
                                            // In backup mode, defaults for aKey are applied first,
                                            // repeat handling follows if enabled, and UpdateBak
                                            // runs last, all before validation and the insert.
                                            SetAddDefault(aKey, SourceModel);

                                            //同时修改二者时也列入重复计算
                                            if (_NeedRepeat) UpdateRepeat(SourceModel);
                                            UpdateBak(SourceModel);
                                        }
                                        else
                                        {
                                            // Every in-place edit of this task receives the same
                                            // _UpdateTime, so all rows changed by one run share a
                                            // timestamp.
                                            SourceModel.LastUpdateTime = _UpdateTime;

                                            //同时修改二者时也列入重复计算
                                            if (_NeedRepeat) UpdateRepeat(SourceModel);
                                        }

                                        #region 校验

                                        {
                                            // Validation runs after the edit and the default or
                                            // backup steps, so it checks the values about to be
                                            // written. Each result keeps only its column name and
                                            // error code.
                                            List<ValidResult> validResults = ToValid(aKey, SourceModel);
                                            List<LocalStatusModel> keys = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                keys = new List<LocalStatusModel>();
                                                foreach (var item in validResults)
                                                {
                                                    LocalStatusModel data = new LocalStatusModel();
                                                    data.ColumnName = item.ColumnName;
                                                    data.ErrorCode = item.ErrorCode;
                                                    keys.Add(data);
                                                }
                                            }

                                            // Stored status entries are merged with the new
                                            // results rather than overwritten.
                                            List<LocalStatusModel> statusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(SourceModel.LocalStatus);
                                            if (keys != null && keys.Count > 0)
                                            {
                                                if (statusModels == null)
                                                {
                                                    statusModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // With new errors, stored entries matched by
                                                    // IsLocalColumn09 are dropped and the new ones
                                                    // appended. Example: stored [A, B], only A matched,
                                                    // ToValid gives [C], and the result is [B, C].
                                                    statusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn09);
                                                }
                                                statusModels.AddRange(keys);
                                            }
                                            else if (statusModels != null)
                                            {
                                                // With no new errors, IsLocalColumn10 decides which
                                                // stored entries go, so this branch can keep a
                                                // different set than the one above.
                                                statusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn10);
                                            }

                                            // A missing or empty list is stored as an empty
                                            // string, not as serialized empty JSON.
                                            if (statusModels == null || statusModels.Count == 0)
                                            {
                                                SourceModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                SourceModel.LocalStatus = JsonHelper.SerializeObject(statusModels);
                                            }
                                        }

                                        // Only rows still in the default state are moved to
                                        // edited; any other tag is left as it is.
                                        if (SourceModel.Tag == ETagType.Default)
                                        {
                                            SourceModel.Tag = ETagType.Update;
                                        }

                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            // GroupUUID is both key and value, so the dictionary
                                            // acts as a set: many rows of one group leave a single
                                            // entry. It is filled only when repeat handling or
                                            // backup is on.
                                            _ParentDic[SourceModel.GroupUUID] = SourceModel.GroupUUID;
                                        }

                                        #endregion 校验

                                        if (aData.NeedBackup)
                                        {
                                            // The backup write binds the whole model and inserts
                                            // it as a new row.
                                            listsDal.SetParameter(UpdateCommand, SourceModel);
                                            listsDal.ExecuteNonQuery(UpdateCommand);
                                        }
                                        else
                                        {
                                            // The UUID selects which row the update changes. Only
                                            // the _UpdateColumns values are bound from the model.
                                            listsDal.SetParameter(UpdateCommand, nameof(JW_Lists.UUID), SourceModel.UUID);
                                            listsDal.SetParameter(UpdateCommand, SourceModel, _UpdateColumns.ToArray());
                                            listsDal.ExecuteNonQuery(UpdateCommand);

                                            //最后面的标记属性处理
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Runs only for in-place updates and only while
                                                // EditorConfig.IgnoreTagCheck is 0, after the row
                                                // update has executed.
                                                listsDal.SetParameter(CommandDefault, nameof(JW_Lists.UUID), SourceModel.UUID);
                                                listsDal.ExecuteNonQuery(CommandDefault);
                                            }
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Only rows inserted in backup mode are registered
                                            // with _GridAgent by group and row UUID.
                                            _GridAgent.Add(EDataType.Lists, SourceModel.GroupUUID, SourceModel.UUID);
                                        }
                                        // The tree status receives the group of every written row,
                                        // whichever mode wrote it.
                                        _TreeStatus.Add(EDataType.Lists, SourceModel.GroupUUID);
                                        // These counters move only after the write has returned. A
                                        // throw during the write skips them and ends the batch in
                                        // the catch.
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A failure on any single row ends the whole batch and marks the task as
                    // failed.
                    LogContext.GetLogger().Print.Error(exp);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 高级编辑-文本插入
        /// </summary>
        private sealed class WordInsertContext
        {
            /// <summary>
            /// Supplies IsCancel, checked before the batch and before each row, and ReportValue for
            /// progress.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// NeedBackup chooses between insert and in-place update, and the whole object is
            /// passed to InsertWordIntoColumns.
            /// </summary>
            public WordInsertEditModel aData;
            /// <summary>
            /// Its Conn carries the select, write and default-tag commands of each batch.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Passed to SetAddDefault in backup mode and to ToValid for every changed row.
            /// </summary>
            public DBKey aKey;
            /// <summary>
            /// Receives group and row UUIDs, but only for rows inserted in backup mode.
            /// </summary>
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Receives the group UUID of every row that is written.
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount grows by one for each row actually written.
            /// </summary>
            public AdvEditResult _EditResult;
            /// <summary>
            /// Must be true for a batch to start. The catch sets it false, after which every call
            /// returns at once.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns the in-place update writes; the same list picks which model values are
            /// bound.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Advanced for every row read, changed or not, and reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// Used only as the total in ReportValue; these methods never change it.
            /// </summary>
            public int _TaskTotalCount;
            /// <summary>
            /// Turns on UpdateRepeat in both modes. Together with NeedBackup, it decides whether
            /// the row's group is recorded in _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            /// <summary>
            /// The one timestamp given to every in-place edit of this task.
            /// </summary>
            public DateTime _UpdateTime;
            /// <summary>
            /// Holds group UUIDs as a set. ConcurrentDictionary allows concurrent writers to it.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Follows the same flow as ExecuteReplace, with InsertWordIntoColumns as the transform
            /// and IsLocalColumn11 and IsLocalColumn12 as the status-merge predicates.
            /// </summary>
            internal void ExecuteInsert(List<long> taskUuid)
            {
                try
                {
                    // A false flag or a cancel returns before any command is created.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere whereUuid = listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Lists.UUID), taskUuid);
                    _Wheres.Add(whereUuid);
                    DbCommand UpdateCommand = null;
                    // Backup mode writes a new row per edited record; otherwise the update command
                    // is limited to _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        UpdateCommand = listsDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        UpdateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    using (DbCommand Command = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
                    {
                        using (var CommandDefault = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader DR = listsDal.ExecuteReader(Command))
                            {
                                if (DR != null)
                                {
                                    // Rows are streamed one at a time, and each is read, edited,
                                    // validated and written before the next Read.
                                    while (DR.Read())
                                    {
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel) return;
                                        MLists SourceModel = new MLists();
                                        ReaderToModel(DR, SourceModel);
                                        // A false result means there is nothing to write; progress
                                        // still advances, but SuccessCount does not.
                                        if (!InsertWordIntoColumns(SourceModel, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        //是否需要备份和设置默认值
                                        if (aData.NeedBackup)
                                        {
                                            // SetAddDefault, the optional UpdateRepeat and
                                            // UpdateBak run in this order, before validation sees
                                            // the row.
                                            SetAddDefault(aKey, SourceModel);
                                            //同时修改二者时也列入重复计算
                                            if (_NeedRepeat) UpdateRepeat(SourceModel);
                                            UpdateBak(SourceModel);
                                        }
                                        else
                                        {
                                            // Only the in-place path stamps _UpdateTime here; the
                                            // backup path leaves the time to the steps above.
                                            SourceModel.LastUpdateTime = _UpdateTime;

                                            //同时修改二者时也列入重复计算
                                            if (_NeedRepeat) UpdateRepeat(SourceModel);
                                        }

                                        #region 校验
                                        {
                                            // Results from ToValid are reduced to column name and
                                            // error code for storage in LocalStatus.
                                            List<ValidResult> validResults = ToValid(aKey, SourceModel);
                                            List<LocalStatusModel> keys = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                keys = new List<LocalStatusModel>();
                                                foreach (var item in validResults)
                                                {
                                                    LocalStatusModel data = new LocalStatusModel();
                                                    data.ColumnName = item.ColumnName;
                                                    data.ErrorCode = item.ErrorCode;
                                                    keys.Add(data);
                                                }
                                            }

                                            // When the stored JSON gives null and there are no new
                                            // errors, the value stays null and becomes an empty
                                            // string below.
                                            List<LocalStatusModel> statusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(SourceModel.LocalStatus);
                                            if (keys != null && keys.Count > 0)
                                            {
                                                if (statusModels == null)
                                                {
                                                    statusModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // IsLocalColumn11 picks which stored entries the new
                                                    // errors replace; unmatched entries are kept.
                                                    statusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn11);
                                                }
                                                statusModels.AddRange(keys);
                                            }
                                            else if (statusModels != null)
                                            {
                                                // Without new errors, IsLocalColumn12 removes the
                                                // matching stored entries and leaves the rest.
                                                statusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn12);
                                            }

                                            if (statusModels == null || statusModels.Count == 0)
                                            {
                                                SourceModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                SourceModel.LocalStatus = JsonHelper.SerializeObject(statusModels);
                                            }
                                        }

                                        // Set before the write step, so a backup insert, which
                                        // binds the whole model, carries the new tag.
                                        if (SourceModel.Tag == ETagType.Default)
                                        {
                                            SourceModel.Tag = ETagType.Update;
                                        }

                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            // Records the group once however many of its rows
                                            // change, and only when repeat handling or backup is
                                            // active.
                                            _ParentDic[SourceModel.GroupUUID] = SourceModel.GroupUUID;
                                        }
                                        #endregion 校验

                                        if (aData.NeedBackup)
                                        {
                                            // One call binds every model property for the insert.
                                            listsDal.SetParameter(UpdateCommand, SourceModel);
                                            listsDal.ExecuteNonQuery(UpdateCommand);
                                        }
                                        else
                                        {
                                            // The UUID is bound apart from the column values and
                                            // identifies the row to update.
                                            listsDal.SetParameter(UpdateCommand, nameof(JW_Lists.UUID), SourceModel.UUID);
                                            listsDal.SetParameter(UpdateCommand, SourceModel, _UpdateColumns.ToArray());
                                            listsDal.ExecuteNonQuery(UpdateCommand);

                                            //最后面的标记属性处理
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // Runs for in-place updates while IgnoreTagCheck is
                                                // 0; backup inserts never run it.
                                                listsDal.SetParameter(CommandDefault, nameof(JW_Lists.UUID), SourceModel.UUID);
                                                listsDal.ExecuteNonQuery(CommandDefault);
                                            }
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.Lists, SourceModel.GroupUUID, SourceModel.UUID);
                                        }
                                        // Every written row marks its group for tree refresh, in
                                        // both modes.
                                        _TreeStatus.Add(EDataType.Lists, SourceModel.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        // SuccessCount counts written rows only, so it can be
                                        // lower than _TaskCurrentCount.
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // The exception is logged, and clearing the flag stops the remaining rows and
                    // any later batch on this context.
                    LogContext.GetLogger().Print.Error(exp);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 高级编辑-文本删除
        /// </summary>
        private sealed class WordDeleteContext
        {
            public TaskCommand aComm;
            /// <summary>
            /// The options passed to ClearListFields; NeedBackup picks the write path.
            /// </summary>
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            /// <summary>
            /// Column list for the in-place update command and for the values bound per row.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Set of group UUIDs, filled when repeat handling or backup is on.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Follows the same batch flow, with ClearListFields as the transform and
            /// IsLocalColumn13 and IsLocalColumn14 for status merging.
            /// </summary>
            internal void ExecuteDelete(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // The select is restricted to the UUIDs of this batch only.
                    SqlWhere whereUuid = listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Lists.UUID), taskUuid);
                    _Wheres.Add(whereUuid);
                    DbCommand UpdateCommand = null;
                    if (aData.NeedBackup)
                    {
                        UpdateCommand = listsDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        UpdateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
                    // The select, default-tag command and reader live only for this batch.
                    using (DbCommand Command = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
                    {
                        using (var CommandDefault = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader DR = listsDal.ExecuteReader(Command))
                            {
                                if (DR != null)
                                {
                                    while (DR.Read())
                                    {
                                        // Stops between rows on cancel or recorded failure;
                                        // earlier rows of the batch stay counted.
                                        if (!_TaskResult) return;
                                        if (aComm.IsCancel) return;
                                        MLists SourceModel = new MLists();
                                        ReaderToModel(DR, SourceModel);

                                        // When ClearListFields reports no change, the row is
                                        // skipped for writing but still moves progress.
                                        if (!ClearListFields(SourceModel, aData))
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        //是否需要备份和设置默认值

                                        if (aData.NeedBackup)
                                        {
                                            // Defaults, repeat handling and backup are applied
                                            // before validation, as in the other workers.
                                            SetAddDefault(aKey, SourceModel);

                                            //同时修改二者时也列入重复计算
                                            if (_NeedRepeat) UpdateRepeat(SourceModel);
                                            UpdateBak(SourceModel);
                                        }
                                        else
                                        {
                                            // Same shared timestamp for every in-place change of
                                            // the task.
                                            SourceModel.LastUpdateTime = _UpdateTime;

                                            //同时修改二者时也列入重复计算
                                            if (_NeedRepeat) UpdateRepeat(SourceModel);
                                        }

                                        #region 校验

                                        {
                                            // Validates the cleared values that are about to be
                                            // written.
                                            List<ValidResult> validResults = ToValid(aKey, SourceModel);
                                            List<LocalStatusModel> keys = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                keys = new List<LocalStatusModel>();
                                                foreach (var item in validResults)
                                                {
                                                    LocalStatusModel data = new LocalStatusModel();
                                                    data.ColumnName = item.ColumnName;
                                                    data.ErrorCode = item.ErrorCode;
                                                    keys.Add(data);
                                                }
                                            }

                                            // Old status entries are read so they can be merged
                                            // with the new results.
                                            List<LocalStatusModel> statusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(SourceModel.LocalStatus);
                                            if (keys != null && keys.Count > 0)
                                            {
                                                if (statusModels == null)
                                                {
                                                    statusModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // New errors replace only the stored entries matched
                                                    // by IsLocalColumn13.
                                                    statusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn13);
                                                }
                                                statusModels.AddRange(keys);
                                            }
                                            else if (statusModels != null)
                                            {
                                                // With no new errors, IsLocalColumn14 selects which
                                                // stored entries are dropped.
                                                statusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn14);
                                            }

                                            // An empty result is saved as an empty string.
                                            if (statusModels == null || statusModels.Count == 0)
                                            {
                                                SourceModel.LocalStatus = "";
                                            }
                                            else
                                            {
                                                SourceModel.LocalStatus = JsonHelper.SerializeObject(statusModels);
                                            }
                                        }

                                        // Only a Default tag is changed to Update; any other tag
                                        // is kept.
                                        if (SourceModel.Tag == ETagType.Default)
                                        {
                                            SourceModel.Tag = ETagType.Update;
                                        }

                                        if (_NeedRepeat || aData.NeedBackup)
                                        {
                                            // GroupUUID is stored as both key and value, so
                                            // duplicate groups collapse to one entry.
                                            _ParentDic[SourceModel.GroupUUID] = SourceModel.GroupUUID;
                                        }

                                        #endregion 校验

                                        if (aData.NeedBackup)
                                        {
                                            // The insert binds the full model for the backup copy.
                                            listsDal.SetParameter(UpdateCommand, SourceModel);
                                            listsDal.ExecuteNonQuery(UpdateCommand);
                                        }
                                        else
                                        {
                                            // The key and the _UpdateColumns values are bound
                                            // separately before the update runs.
                                            listsDal.SetParameter(UpdateCommand, nameof(JW_Lists.UUID), SourceModel.UUID);
                                            listsDal.SetParameter(UpdateCommand, SourceModel, _UpdateColumns.ToArray());
                                            listsDal.ExecuteNonQuery(UpdateCommand);

                                            //最后面的标记属性处理
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                // The default-tag step follows the row update, and
                                                // only while IgnoreTagCheck is 0.
                                                listsDal.SetParameter(CommandDefault, nameof(JW_Lists.UUID), SourceModel.UUID);
                                                listsDal.ExecuteNonQuery(CommandDefault);
                                            }
                                        }
                                        if (aData.NeedBackup)
                                        {
                                            // Grid registration happens for backup inserts only;
                                            // the tree entry below is added in both modes.
                                            _GridAgent.Add(EDataType.Lists, SourceModel.GroupUUID, SourceModel.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.Lists, SourceModel.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        // Counted as a success only after every write step for the
                                        // row has returned.
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // The error is logged and the task is marked failed, so no further rows are
                    // processed.
                    LogContext.GetLogger().Print.Error(exp);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 高级编辑-公共替换
        /// </summary>
        private sealed partial class ListUpdateContext
        {
            /// <summary>
            /// Declares the same fields as the three workers above, with WordCommonEditModel as the
            /// options type.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// The edit options type used by this context, in the place the other workers use their
            /// own edit models.
            /// </summary>
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// Same failure flag as in the other contexts; the workers above stop when it is false.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Declared with the same ConcurrentDictionary&lt;long, long&gt; type that the workers
            /// above use as a set of group UUIDs.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
