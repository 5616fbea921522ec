/*
 * Holds the per-batch workers and shared context objects that BLists uses for long list jobs:
 * copying list rows into a target group within one database, migrating rows from a source database
 * into a target group of another, and editing rows by URL rules. Each worker method takes one
 * batch of row keys, selects those rows with a contains-filter on a key column, and handles them
 * one by one through the lists DAL, rebinding prepared commands to each row's key. All batches of
 * a job share one context: they stop before each row once its _TaskResult flag is false or the
 * command is cancelled, and any exception sets that flag false so the other batches stop too.
 * After each handled row the shared current count is incremented and reported against the total as
 * progress.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Pro.Common;
// ReSharper disable InconsistentNaming

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        /// <summary>
        /// 分任务复制数据到目标分组
        /// 已复制的源数据删除，其余源数据标记为新增
        /// </summary>
        private sealed class GroupCopyWorker
        {
            /// <summary>
            /// Target group: its UUID, ID, PlanUUID and PlanID are given to every copy, and its
            /// UUID keys the grid and tree entries added for each copy.
            /// </summary>
            public Domain.EditorDB.MGroup _ParentGroup;
            /// <summary>
            /// Shared with the other batches of the same job, so its flag, counters and collections
            /// are read and written by every batch.
            /// </summary>
            public GroupCopyContext Context;

            /// <summary>
            /// Copies each row whose key is in taskUuid into _ParentGroup under a new guid, then
            /// deletes the source if it is tagged Add, or else retags it Add with a fresh update
            /// time. Returns early, leaving the rest of the batch unprocessed, once _TaskResult is
            /// false or the command is cancelled.
            /// </summary>
            internal void CopyListsToGroupTagged(List<long> taskUuid)
            {
                try
                {
                    // Checked before the select so a batch that starts after a failure or cancel
                    // opens no reader.
                    if (!Context._TaskResult)
                        return;

                    if (Context.aComm.IsCancel)
                        return;

                    var mWheres = new List<Domain.SQL.Model.SqlWhere>();
                    // One contains-condition on the key column limits the select to this batch's
                    // keys.
                    var aMWhere = listsDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And,
                        StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(aMWhere);

                    // The update and delete commands are built once with key 0 and rebound to each
                    // row's UUID before they run, so one command of each kind serves the whole
                    // batch.
                    using (var aCommand = listsDal.GetSelectCommand(Context._DBHelper.Conn, mWheres, null, null, Context._SelectColumns))
                    using (var aUpdateCommand = listsDal.GetUpdateCommand(Context._DBHelper.Conn, 0L, Context._UpdateColumns))
                    using (var aDeleteCommand = listsDal.GetDeleteCommand(Context._DBHelper.Conn, 0L))
                    using (var aReader = listsDal.ExecuteReader(aCommand))
                    {
                        // A null reader is handled as an empty batch: nothing is copied or
                        // counted.
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                // Rechecked for every row so that a failure in another batch, or a
                                // cancel, stops this loop within one row.
                                if (!Context._TaskResult)
                                    return;

                                if (Context.aComm.IsCancel)
                                    return;

                                var aLists = new Domain.EditorDB.MLists();
                                // Fills only the fields named in _SelectColumns; the update below
                                // writes back only the _UpdateColumns values.
                                ReaderToModel(aReader, aLists, Context._SelectColumns);
                                // Each copy gets its own new guid, distinct from the source UUID.
                                var guid = Factory.GuidFactory.GetGuid(Context.aKey);

                                #region 复制数据
                                // The copy command works from the source row's UUID and places the
                                // copy under the target group's plan and group IDs with the new
                                // guid.
                                var aCopyCommand = listsDal.GetCopyCommand(Context._DBHelper.Conn, aLists.UUID, _ParentGroup.PlanUUID,
                                    _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, guid);
                                listsDal.ExecuteNonQuery(aCopyCommand);

                                // Registers the new row under the target group in the grid index,
                                // and marks the target group's lists as edited in the tree status.
                                Context._GridAgent.Add(Domain.CommEnum.EDataType.Lists, _ParentGroup.UUID, guid);
                                Context._TreeStatus.Add(Domain.CommEnum.EDataType.Lists, _ParentGroup.UUID);

                                // The target group is recorded, mapped to itself.
                                Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                // A source tagged Add (not yet uploaded) is deleted outright, and its grid
                                // entry is dropped first. Any other source stays in place,
                                // retagged New.
                                if (aLists.Tag == Domain.CommEnum.ETagType.Add)
                                {
                                    Context._GridAgent.Delete(Domain.CommEnum.EDataType.Lists, aLists.UUID);
                                    // Binds the key parameter to this source's UUID; without it
                                    // the command would still carry key 0 or the previous row's
                                    // key.
                                    listsDal.SetParameter(aDeleteCommand, StringTable.StringTable.GetString(27442), aLists.UUID);
                                    listsDal.ExecuteNonQuery(aDeleteCommand);
                                }
                                else
                                {
                                    // The source is retagged Add, so if the same source is copied
                                    // again in a later job, it goes down the delete branch above.
                                    aLists.Tag = Domain.CommEnum.ETagType.Add;
                                    aLists.LastUpdateTime = DateTime.Now;
                                    // The key is bound first, then the model's values for
                                    // _UpdateColumns, which carry the new Tag and LastUpdateTime
                                    // if those columns are listed.
                                    listsDal.SetParameter(aUpdateCommand, StringTable.StringTable.GetString(27442), aLists.UUID);
                                    listsDal.SetParameter(aUpdateCommand, aLists, Context._UpdateColumns);
                                    listsDal.ExecuteNonQuery(aUpdateCommand);
                                }

                                // The source's own group is marked as well, since one of its rows
                                // was deleted or retagged.
                                Context._TreeStatus.Add(Domain.CommEnum.EDataType.Lists, aLists.GroupUUID);

                                // The ConcurrentDictionary indexer overwrites, so a group touched
                                // by many rows or batches keeps a single entry.
                                Context._ParentDic[aLists.GroupUUID] = aLists.GroupUUID;
                                #endregion

                                // Passed by ref so that every batch adds to one shared count; the
                                // report sends that count against the total as progress.
                                MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and the shared _TaskResult is cleared, which makes
                    // this and every other batch of the job stop at its next check.
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State shared by all GroupCopyWorker tasks of one group copy job (set by CopyToGroup).
        /// </summary>
        private sealed class GroupCopyContext
        {
            /// <summary>
            /// Connection for the select, copy, update and delete commands of every batch.
            /// </summary>
            public DBHelper _DBHelper;
            public Domain.Common.TaskCommand aComm;
            public Domain.Common.DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Columns read from each source row into the model.
            /// </summary>
            public Domain.SQL.Model.SqlColumn[] _SelectColumns;
            /// <summary>
            /// Columns written back when a source row is retagged.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// Batches proceed only while this is true; a batch that throws sets it to false.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Groups touched by the job; in every write shown here, the key and the value are the
            /// same group UUID.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Rows handled so far across all batches, incremented by reference.
            /// </summary>
            public int _TaskCurrentCount;
            /// <summary>
            /// Row total, reported together with the current count as progress.
            /// </summary>
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Shared state for ListCopier batches: the same as GroupCopyContext without update
        /// columns, because the sources are left untouched.
        /// </summary>
        private sealed class ListCopyContext
        {
            public DBHelper _DBHelper;
            public Domain.Common.TaskCommand aComm;
            public Domain.Common.DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public Domain.SQL.Model.SqlColumn[] _SelectColumns;
            /// <summary>
            /// A batch that throws sets this to false, and the other batches stop at their next
            /// row.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// The target group UUID is recorded here, mapped to itself.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 分任务复制数据到目标分组
        /// </summary>
        private sealed class ListCopier
        {
            /// <summary>
            /// Target group whose plan and group IDs, and whose UUID, each copy receives.
            /// </summary>
            public Domain.EditorDB.MGroup _ParentGroup;
            public ListCopyContext Context;

            /// <summary>
            /// Copies each row in the batch into _ParentGroup under a new guid and leaves the
            /// sources unchanged. Unlike the tagged variant, it runs the select without checking
            /// _TaskResult or cancel first, so those are first checked when the first row is read.
            /// </summary>
            internal void CopyListsToGroup(List<long> taskUuid)
            {
                try
                {
                    var mWheres = new List<Domain.SQL.Model.SqlWhere>();
                    var aMWhere = listsDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And,
                        StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(aMWhere);

                    // A contains-filter on the key column limits the select to this batch; only
                    // _SelectColumns are read.
                    using (var aCommand = listsDal.GetSelectCommand(Context._DBHelper.Conn, mWheres, null, null, Context._SelectColumns))
                    using (var aReader = listsDal.ExecuteReader(aCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                // Rechecked for each row so that a failure elsewhere or a cancel
                                // stops the loop.
                                if (!Context._TaskResult)
                                    return;

                                if (Context.aComm.IsCancel)
                                    return;

                                var aLists = new Domain.EditorDB.MLists();
                                ReaderToModel(aReader, aLists, Context._SelectColumns);
                                // A new guid for each copy keeps it distinct from its source.
                                var guid = Factory.GuidFactory.GetGuid(Context.aKey);

                                #region 复制数据
                                var aCopyCommand = listsDal.GetCopyCommand(Context._DBHelper.Conn, aLists.UUID, _ParentGroup.PlanUUID,
                                    _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, guid);
                                listsDal.ExecuteNonQuery(aCopyCommand);

                                // Only the target group is registered and marked; the source group
                                // is not, since its rows are not changed.
                                Context._GridAgent.Add(Domain.CommEnum.EDataType.Lists, _ParentGroup.UUID, guid);
                                Context._TreeStatus.Add(Domain.CommEnum.EDataType.Lists, _ParentGroup.UUID);

                                Context._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                #endregion

                                // Shared count passed by ref, then reported against the total.
                                MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and the shared flag is cleared, so the other batches
                    // stop at their next row.
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared state for GroupPasteWorker batches, which read from the source connection and
        /// insert into the target connection.
        /// </summary>
        private sealed class GroupPasteContext
        {
            public Domain.Common.TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public Domain.Common.DBKey aKey;
            /// <summary>
            /// _ValidColumns, _PCPara and _MPara are only passed on to UpdateTrackPara for each
            /// row.
            /// </summary>
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 分任务将源库数据写入目标库的目标分组
        /// 写入前重新校验并更新本地状态
        /// </summary>
        private sealed class GroupPasteWorker
        {
            /// <summary>
            /// Target group whose group and plan IDs replace those of each migrated row.
            /// </summary>
            public Domain.EditorDB.MGroup _ParentGroup;
            public GroupPasteContext Context;

            /// <summary>
            /// Reads each row in the batch from the source database, moves it under _ParentGroup,
            /// applies add defaults, revalidates it, rebuilds its LocalStatus, inserts it into the
            /// target database and registers it in the grid index.
            /// </summary>
            internal void MigrateLists(List<long> taskUuid)
            {
                try
                {
                    if (!Context._TaskResult)
                        return;

                    if (Context.aComm.IsCancel)
                        return;

                    var mWheres = new List<Domain.SQL.Model.SqlWhere>();
                    var aMWhere = listsDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And,
                        StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(aMWhere);

                    // Unlike the copy workers, no column list is passed to the select or to
                    // ReaderToModel; the insert command is built once and refilled for each row.
                    using (var aSelCommand = listsDal.GetSelectCommand(Context._SourceDBHelper.Conn, mWheres, null, null, null))
                    using (var aCopyCommand = listsDal.GetInsertCommand(Context._TargetDBHelper.Conn))
                    using (var aReader = listsDal.ExecuteReader(aSelCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                // A new filter for each row; its column list is set below before
                                // RemoveAll uses it, and a null list would make the predicate
                                // throw.
                                var aFilter = new KeyColumnFilter();

                                if (!Context._TaskResult)
                                    return;

                                if (Context.aComm.IsCancel)
                                    return;

                                var aLists = new Domain.EditorDB.MLists();
                                ReaderToModel(aReader, aLists, null);

                                // The row is moved to the target group and plan before defaults
                                // and validation run, so both see the new parent.
                                aLists.GroupID = _ParentGroup.ID;
                                aLists.GroupUUID = _ParentGroup.UUID;
                                aLists.PlanID = _ParentGroup.PlanID;
                                aLists.PlanUUID = _ParentGroup.PlanUUID;

                                // This captured value is overwritten on both later paths, so the
                                // stored LocalStatus is always rebuilt from the deserialized list.
                                var aLocalStatus = aLists.LocalStatus;

                                // Runs before validation and before LocalStatus is read, so any
                                // fields it sets are what gets validated and stored.
                                SetAddDefault(Context.aKey, aLists);

                                // Six columns whose old status entries are dropped whether or not
                                // validation finds new errors.
                                aFilter._Cols = new List<string>() { StringTable.StringTable.GetString(65944), StringTable.StringTable.GetString(65956), StringTable.StringTable.GetString(65968), StringTable.StringTable.GetString(65980), StringTable.StringTable.GetString(66418), StringTable.StringTable.GetString(66430) };
                                // A null or empty result from ToValid both mean no errors, and
                                // both leave _Infos empty.
                                var _ValidResult = ToValid(Context.aKey, aLists);

                                var _Infos = new List<Domain.Common.LocalStatusModel>();
                                if (_ValidResult != null && _ValidResult.Count > 0)
                                {
                                    foreach (var _ValidItem in _ValidResult)
                                    {
                                        var aInfo = new Domain.Common.LocalStatusModel();
                                        aInfo.ColumnName = _ValidItem.ColumnName;
                                        aInfo.ErrorCode = _ValidItem.ErrorCode;
                                        _Infos.Add(aInfo);
                                    }
                                }

                                var _LocalStatusObj =
                                    Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(
                                        aLists.LocalStatus);
                                // With errors, old entries for the six columns are removed and the
                                // new errors appended. For example, old [A, K] with only K in
                                // _Cols plus a new error on K gives [A, K(new)]; with no errors
                                // only the removal runs, giving [A].
                                if (_Infos != null && _Infos.Count > 0)
                                {
                                    if (_LocalStatusObj == null)
                                    {
                                        _LocalStatusObj = new List<Domain.Common.LocalStatusModel>();
                                    }
                                    else
                                    {
                                        _LocalStatusObj.RemoveAll(aFilter.MatchesKeyColumn);
                                    }

                                    _LocalStatusObj.AddRange(_Infos);
                                }
                                else if (_LocalStatusObj != null)
                                {
                                    // Both filter predicates test the same membership, so this
                                    // branch removes the same entries as the error branch.
                                    _LocalStatusObj.RemoveAll(aFilter.MatchesStatusColumn);
                                }

                                // An empty or missing list is stored as an empty string rather
                                // than serialized.
                                if (_LocalStatusObj == null || _LocalStatusObj.Count == 0)
                                {
                                    aLocalStatus = "";
                                }
                                else
                                {
                                    aLocalStatus =
                                        Domain.Common.JsonHelper.SerializeObject(_LocalStatusObj);
                                }

                                aLists.LocalStatus = aLocalStatus;

                                // Runs after the status is rebuilt and before the parameters are
                                // bound, so its changes reach the insert.
                                UpdateTrackPara(Context.aKey, aLists, Context._ValidColumns, Context._PCPara, Context._MPara);
                                listsDal.SetParameter(aCopyCommand, aLists);
                                listsDal.ExecuteNonQuery(aCopyCommand);

                                // Registered under the target group using the row's UUID as it
                                // stands after the defaults.
                                Context._GridAgent.Add(Domain.CommEnum.EDataType.Lists, aLists.GroupUUID, aLists.UUID);

                                MyTools.CountIncrement(ref Context._TaskCurrentCount);
                                Context.aComm.ReportValue(Context._TaskCurrentCount, Context._TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and the shared flag cleared, which stops the other
                    // batches at their next check.
                    LogContext.GetLogger().Print.Error(ex);
                    Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Column list for the RemoveAll predicates in MigrateLists; both methods return true when
        /// an entry's ColumnName is in _Cols, compared case-sensitively by List.Contains.
        /// </summary>
        private sealed class KeyColumnFilter
        {
            public List<string> _Cols;

            internal bool MatchesKeyColumn(Domain.Common.LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool MatchesStatusColumn(Domain.Common.LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Same membership test as KeyColumnFilter: both predicates are true exactly when the
        /// entry's ColumnName is one of _Cols.
        /// </summary>
        private sealed class ColumnFilterState2
        {
            public List<string> _Cols;

            internal bool MatchesDefaultColumn(Domain.Common.LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool MatchesChangedColumn(Domain.Common.LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 分任务按网址规则编辑数据并校验
        /// </summary>
        private sealed class UrlEditContext
        {
            public Domain.Common.TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// URL edit rules passed to URLEditFun for each row.
            /// </summary>
            public Domain.Common.URLEditModel aData;
            public Domain.Common.DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Its SuccessCount counts only rows that were changed and saved, not rows that were
            /// skipped.
            /// </summary>
            public Domain.Common.AdvEditResult _EditResult;
            public bool _TaskResult;
            /// <summary>
            /// Columns written by the update; converted to an array each time it is used.
            /// </summary>
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp shared by every row of the job, unlike the copy worker, which takes
            /// DateTime.Now per row.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Applies the URL rules to each row in the batch. Rows for which URLEditFun returns
            /// false count only as progress; the rest are revalidated, have their LocalStatus
            /// rebuilt, are retagged and saved, and count as successes.
            /// </summary>
            internal void EditListsByUrl(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    var mWheres = new List<Domain.SQL.Model.SqlWhere>();
                    var aMWhere = listsDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And,
                        StringTable.StringTable.GetString(27442), taskUuid);
                    mWheres.Add(aMWhere);

                    using (var aCommand = listsDal.GetSelectCommand(_DBHelper.Conn, mWheres, null, null, null))
                    using (var aUpdateCommand = listsDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (var aDeleteCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (var aReader = listsDal.ExecuteReader(aCommand))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                if (!_TaskResult)
                                    return;

                                if (aComm.IsCancel)
                                    return;

                                var aModel = new Domain.EditorDB.MLists();
                                ReaderToModel(aReader, aModel, null);

                                // A false result skips the row but still advances progress, so the
                                // reported count reaches the total even when nothing is saved.
                                if (!URLEditFun(aModel, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    continue;
                                }

                                // Validation runs on the edited model, so errors reflect the new
                                // values.
                                var aErrorResults = ToValid(aKey, aModel);

                                List<Domain.Common.LocalStatusModel> aValidErrorContents = null;
                                if (aErrorResults != null && aErrorResults.Count > 0)
                                {
                                    aValidErrorContents = new List<Domain.Common.LocalStatusModel>();

                                    foreach (var aItem in aErrorResults)
                                    {
                                        var aLocalStatus = new Domain.Common.LocalStatusModel();
                                        aLocalStatus.ColumnName = aItem.ColumnName;
                                        aLocalStatus.ErrorCode = aItem.ErrorCode;
                                        aValidErrorContents.Add(aLocalStatus);
                                    }
                                }

                                var aLocalStatusModels =
                                    Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(
                                        aModel.LocalStatus);
                                // On errors, entries matched by IsLocalColumn07 are cleared before
                                // the new errors are added; without errors, entries matched by
                                // IsLocalColumn08 are cleared.
                                if (aValidErrorContents != null && aValidErrorContents.Count > 0)
                                {
                                    if (aLocalStatusModels == null)
                                    {
                                        aLocalStatusModels = new List<Domain.Common.LocalStatusModel>();
                                    }
                                    else
                                    {
                                        aLocalStatusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn07);
                                    }

                                    aLocalStatusModels.AddRange(aValidErrorContents);
                                }
                                else if (aLocalStatusModels != null)
                                {
                                    aLocalStatusModels.RemoveAll(PredicateCache.Instance.IsLocalColumn08);
                                }

                                // An empty or missing list is stored as an empty string.
                                if (aLocalStatusModels == null || aLocalStatusModels.Count == 0)
                                {
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus =
                                        Domain.Common.JsonHelper.SerializeObject(aLocalStatusModels);
                                }

                                // Only Default becomes Update; rows with any other tag, such as
                                // Add, keep their tag.
                                if (aModel.Tag == Domain.CommEnum.ETagType.Default) aModel.Tag = Domain.CommEnum.ETagType.Update;
                                aModel.LastUpdateTime = _UpdateTime;

                                // Binds the key before the column values, so the prepared command
                                // targets this row.
                                listsDal.SetParameter(aUpdateCommand, StringTable.StringTable.GetString(27442), aModel.UUID);
                                listsDal.SetParameter(aUpdateCommand, aModel, _UpdateColumns.ToArray());
                                listsDal.ExecuteNonQuery(aUpdateCommand);

                                // With IgnoreTagCheck at 0, the default-tag command also runs for
                                // this row after the update; any other value skips it.
                                if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                {
                                    listsDal.SetParameter(aDeleteCommand, StringTable.StringTable.GetString(27442), aModel.UUID);
                                    listsDal.ExecuteNonQuery(aDeleteCommand);
                                }

                                // Marks the row's own group as edited, since the row stays in
                                // place.
                                _TreeStatus.Add(Domain.CommEnum.EDataType.Lists, aModel.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                // Success is counted only here, after the update; skipped rows
                                // never reach this line.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and the shared flag cleared, so later rows and other
                    // batches stop.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class WordReplaceContext
        {
            /// <summary>
            /// Shared state for word-replace batches: it has the same flag, counters, update
            /// columns and timestamp as UrlEditContext, and adds grid, regex and parent-map fields.
            /// </summary>
            public Domain.Common.TaskCommand aComm;
            public Domain.Common.WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public Domain.Common.DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public Domain.Common.AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// One Regex instance shared by every batch; a Regex object can be used for matching
            /// from several threads.
            /// </summary>
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
