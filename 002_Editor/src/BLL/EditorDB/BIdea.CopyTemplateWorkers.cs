/*
 * Copies or moves idea rows one batch of UUIDs at a time. One worker duplicates ideas into a
 * parent group in the same database through a copy command. A second reads whole rows from a
 * source database and inserts them into a target database under a new group and plan. A third
 * rebuilds each idea's URL from a condition template and updates the row in place. Each worker
 * checks a shared result flag and the task command's cancellation before every row, logs any
 * exception and clears that flag, and advances a shared progress counter reported to the task
 * command. The small filter classes supply RemoveAll predicates used when merging stored
 * LocalStatus JSON with fresh validation results.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using CommEnum = Editor.Domain.CommEnum;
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
    public static partial class BIdea
    {
        private sealed partial class GroupIdeaCopyTask
        {
            /// <summary>
            /// Selects the ideas whose UUID is in the batch and issues one copy command per row,
            /// placing a new idea under _ParentGroup with a fresh UUID. The new idea is then
            /// recorded in the grid index and tree status. A false result flag or a cancel request
            /// ends the batch quietly, while an exception clears MoveState._TaskResult.
            /// </summary>
            internal void CopyIdeasToGroup(List<long> taskUuid)
            {
                try
                {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>
                    {
                        _DBAgent.GetWhereContain(ESqlConnectionSign.And, MIdea.Column_UUID, taskUuid)
                    };
                    using (DbCommand _Command = _DBAgent.GetSelectCommand(MoveState._DBHelper.Conn, _SqlWheres, null, null, MoveState._SelectColumns))
                    {
                        using (DbDataReader _Reader = _DBAgent.ExecuteReader(_Command))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Checked on every row, so a false result already recorded in
                                    // the shared MoveState stops this batch before it issues any
                                    // further copy commands.
                                    if (!MoveState._TaskResult)
                                    {
                                        return;
                                    }
                                    if (MoveState.aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MIdea _Model = new MIdea();
                                    // Only the columns in MoveState._SelectColumns are filled; the
                                    // source UUID is the only field read afterwards, to identify
                                    // the row to copy.
                                    ReaderToModel(_Reader, _Model, MoveState._SelectColumns);
                                    // The new UUID is generated before the copy so that the same
                                    // value can be passed to the copy command and registered in
                                    // the grid index.
                                    long _NewUUID = GuidFactory.GetGuid(MoveState.aKey);
                                    DbCommand _SubCommand = _DBAgent.GetCopyCommand(MoveState._DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                    _DBAgent.ExecuteNonQuery(_SubCommand);

                                    MoveState._GridAgent.Add(CommEnum.EDataType.Idea, _ParentGroup.UUID, _NewUUID);
                                    MoveState._TreeStatus.Add(CommEnum.EDataType.Idea, _ParentGroup.UUID);
                                    // The group UUID is used as both key and value, so copying
                                    // many ideas into one group leaves a single entry.
                                    MoveState._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    // Incremented by reference on the shared counter, then
                                    // reported against the total.
                                    MyTools.CountIncrement(ref MoveState._TaskCurrentCount);
                                    MoveState.aComm.ReportValue(MoveState._TaskCurrentCount, MoveState._TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    MoveState._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State shared by IdeaTransferTask workers: source and target connections, the key, the
        /// values handed to UpdateTrackPara, the grid index, the result flag and the progress
        /// counters. _TaskResult must be true before TransferIdeas runs, because a false value
        /// makes it return at once.
        /// </summary>
        private sealed class IdeaCopyContext
        {
            public TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            /// <summary>
            /// Passed on unchanged, together with _PCPara and _MPara, to UpdateTrackPara for each
            /// transferred idea.
            /// </summary>
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public GridIndexFactory _GridAgent;
            /// <summary>
            /// Cleared by any worker that catches an exception; every worker checks it before each
            /// row.
            /// </summary>
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// Moves one batch of ideas from the source database into _ParentGroup in the target
        /// database, using the shared _Context.
        /// </summary>
        private sealed class IdeaTransferTask
        {
            public MGroup _ParentGroup;
            public IdeaCopyContext _Context;

            /// <summary>
            /// Reads full rows from the source and reassigns each to _ParentGroup's group and plan.
            /// It applies tracking parameters and add defaults, revalidates the four URL columns,
            /// merges the result into LocalStatus and inserts the row into the target.
            /// </summary>
            internal void TransferIdeas(List<long> taskUuid)
            {
                try
                {
                    // The flag and cancellation are checked once before any command is opened,
                    // then again on every row.
                    if (!_Context._TaskResult)
                    {
                        return;
                    }
                    if (_Context.aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>
                    {
                        _DBAgent.GetWhereContain(ESqlConnectionSign.And, MIdea.Column_UUID, taskUuid)
                    };
                    // The null column list is cast so that the array overload is chosen;
                    // ReaderToModel below is also given null for its columns.
                    using (DbCommand _Command = _DBAgent.GetSelectCommand(_Context._SourceDBHelper.Conn, _SqlWheres, null, null, (SqlColumn[])null))
                    {
                        // A single insert command is prepared for the whole batch and its
                        // parameters are rebound from each model before it runs.
                        using (DbCommand _InsertCommand = _DBAgent.GetInsertCommand(_Context._TargetDBHelper.Conn))
                        {
                            using (DbDataReader _Reader = _DBAgent.ExecuteReader(_Command))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        ColumnFilterA _Filter = new ColumnFilterA();
                                        if (!_Context._TaskResult)
                                        {
                                            return;
                                        }
                                        if (_Context.aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MIdea _Model = new MIdea();
                                        ReaderToModel(_Reader, _Model, null);
                                        // The group and plan IDs are replaced before
                                        // UpdateTrackPara and SetAddDefault run, so both see the
                                        // idea in its new place.
                                        _Model.GroupID = _ParentGroup.ID;
                                        _Model.GroupUUID = _ParentGroup.UUID;
                                        _Model.PlanID = _ParentGroup.PlanID;
                                        _Model.PlanUUID = _ParentGroup.PlanUUID;
                                        UpdateTrackPara(_Context.aKey, _Model, _Context._ValidColumns, _Context._PCPara, _Context._MPara);
                                        string _LocalStatus = _Model.LocalStatus;
                                        // Runs after the tracking parameters are applied and
                                        // before validation, so ToValid checks the defaulted
                                        // model.
                                        SetAddDefault(_Context.aKey, _Model);
                                        // Only these four URL columns are revalidated; their
                                        // entries are the only ones replaced or cleared in the
                                        // stored status.
                                        _Filter._Cols = new List<string> { MIdea.Column_Url, MIdea.Column_MobileUrl, MIdea.Column_PCLinkPara, MIdea.Column_MobileLinkPara };
                                        List<ValidResult> _Results = ToValid(_Context.aKey, _Model, _Filter._Cols, true);
                                        List<LocalStatusModel> _NowLocalStatusModels = new List<LocalStatusModel>();
                                        if (_Results != null && _Results.Count > 0)
                                        {
                                            foreach (ValidResult _Result in _Results)
                                            {
                                                LocalStatusModel _NowLocalStatusModel = new LocalStatusModel();
                                                _NowLocalStatusModel.ColumnName = _Result.ColumnName;
                                                _NowLocalStatusModel.ErrorCode = _Result.ErrorCode;
                                                _NowLocalStatusModels.Add(_NowLocalStatusModel);
                                            }
                                        }
                                        // The stored status is JSON; the result may be null, which
                                        // both branches below handle.
                                        List<LocalStatusModel> old_localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        // When there are fresh errors, old entries for the four
                                        // columns are dropped and the new ones appended. Example:
                                        // stored [Url e1, Tag e2] and fresh [MobileUrl e3] give
                                        // [Tag e2, MobileUrl e3].
                                        if (_NowLocalStatusModels != null && _NowLocalStatusModels.Count > 0)
                                        {
                                            if (old_localStatusModels == null)
                                            {
                                                old_localStatusModels = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                old_localStatusModels.RemoveAll(_Filter.IsColumnSelected);
                                            }
                                            old_localStatusModels.AddRange(_NowLocalStatusModels);
                                        }
                                        else if (old_localStatusModels != null)
                                        {
                                            // With no fresh errors, stale entries for the four
                                            // columns are removed and entries for other columns
                                            // are kept, so [Url e1, Tag e2] becomes [Tag e2].
                                            old_localStatusModels.RemoveAll(_Filter.IsColumnListed);
                                        }
                                        // An empty or missing list is stored as an empty string,
                                        // not as an empty JSON array.
                                        if (old_localStatusModels == null || old_localStatusModels.Count == 0)
                                        {
                                            _LocalStatus = "";
                                        }
                                        else
                                        {
                                            _LocalStatus = JsonHelper.SerializeObject(old_localStatusModels);
                                        }
                                        _Model.LocalStatus = _LocalStatus;
                                        _DBAgent.SetParameter(_InsertCommand, _Model);
                                        _DBAgent.ExecuteNonQuery(_InsertCommand);
                                        // Registers the inserted idea under its new group UUID in
                                        // the grid index before progress is counted.
                                        _Context._GridAgent.Add(CommEnum.EDataType.Idea, _Model.GroupUUID, _Model.UUID);
                                        MyTools.CountIncrement(ref _Context._TaskCurrentCount);
                                        _Context.aComm.ReportValue(_Context._TaskCurrentCount, _Context._TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _Context._TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds a list of column names; both predicates return true when a status entry's column
        /// is in _Cols. They are passed to RemoveAll, so _Cols must be set before use.
        /// </summary>
        private sealed class ColumnFilterA
        {
            public List<string> _Cols;

            internal bool IsColumnSelected(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool IsColumnListed(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Same shape as ColumnFilterA: both predicates test whether a status entry's column
        /// appears in _Cols.
        /// </summary>
        private sealed class ColumnFilterB
        {
            public List<string> _Cols;

            internal bool HasColumn(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }

            internal bool HasColumnName(LocalStatusModel e)
            {
                return _Cols.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Rewrites the URL fields of a batch of ideas from a condition template and updates them
        /// in the same database. Tree status, counters and the edit result are shared through the
        /// fields.
        /// </summary>
        private sealed class TemplateUpdateTask
        {
            public TaskCommand aComm;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            /// <summary>
            /// The columns written by the update command. ToArray is called both when the command
            /// is built and when its parameters are bound, so both calls see the same order.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Cache of device type per plan UUID, passed by reference to GetDeviceType.
            /// </summary>
            public ConcurrentDictionary<long, CommEnum.EPlanDeviceType> _PlanTypes;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp is written as LastUpdateTime on every row this task updates.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// Builds a URL per row from the template, group name, plan name and key, and applies
            /// it through URLTrackFun. It then revalidates the template's columns, merges
            /// LocalStatus, promotes the tag, updates the row and, if enabled, runs the tag
            /// command.
            /// </summary>
            internal void ExecuteUpdate(List<long> taskUuid)
            {
                try
                {
                    TemplateColumnFilter _Filter = new TemplateColumnFilter();
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Unlike the copy workers, cancellation here also completes the task command
                    // with a cancellation message and a zero value.
                    if (aComm.IsCancel)
                    {
                        aComm.Complate(null, null, "任务已取消", 0);
                        return;
                    }
                    // The loop builds URLs against _NewTemplate, filled by Copy from aTemplate,
                    // and the filter reads its URLModel columns.
                    _Filter._NewTemplate = new MConditionTemplate();
                    _Filter._NewTemplate.Copy(aTemplate);
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>
                    {
                        _DBAgent.GetWhereContain(ESqlConnectionSign.And, MIdea.Column_UUID, taskUuid)
                    };
                    // These columns are filled by ReaderToModel; PName and GName are read from the
                    // reader by name further down.
                    SqlColumn[] _SelectColumns = new SqlColumn[]
                    {
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_PlanUUID},
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_UUID},
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_Url},
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_MobileLinkPara},
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_GroupUUID},
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_Tag},
                        new SqlColumn(){TableName = MIdea.TableName, ColumnName = MIdea.Column_LocalStatus},
                    };
                    // The union select returns the PName and GName columns used below in addition
                    // to the idea columns.
                    using (DbCommand _Command = _DBAgent.GetSelectUnionComm(_DBHelper.Conn, _SqlWheres, null, null))
                    {
                        // Built with 0L as the UUID; the real UUID parameter is set on each row
                        // before execution.
                        using (DbCommand _UpdateCommand = _DBAgent.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _TagCommand = _DBAgent.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader _Reader = _DBAgent.ExecuteReader(_Command))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                aComm.Complate(null, null, "任务已取消", 0);
                                                return;
                                            }
                                            MIdea _Model = new MIdea();
                                            ReaderToModel(_Reader, _Model, _SelectColumns);
                                            // Looks up the plan's device type, using and filling
                                            // _PlanTypes so each plan is resolved once per cache.
                                            CommEnum.EPlanDeviceType _PlanType = GetDeviceType(_DBHelper.Conn, _Model.PlanUUID, ref _PlanTypes);
                                            object _Value = _Reader["PName"];
                                            // A database null leaves PName unset, and the URL
                                            // parameter below then receives that value.
                                            if (_Value != DBNull.Value)
                                            {
                                                _Model.PName = _Value.ToString();
                                            }
                                            _Value = _Reader["GName"];
                                            if (_Value != DBNull.Value)
                                            {
                                                _Model.GName = _Value.ToString();
                                            }
                                            // Starts from the template's target URL.
                                            // ApplyConditionEdit then edits it using the group
                                            // name, plan name and the key converted to long as
                                            // AID.
                                            StringBuilder _URLBuilder = new StringBuilder();
                                            _URLBuilder.Append(_Filter._NewTemplate.TargetURL.ToString());
                                            ParameterValue _Parameter = new ParameterValue() { GName = _Model.GName, PName = _Model.PName, AID = MyConvert.ToLong(aKey.Key) };
                                            UrlParameterEditor.ApplyConditionEdit(_Filter._NewTemplate, _Parameter, _URLBuilder);
                                            _Filter._NewTemplate.URLModel.URLString = _URLBuilder.ToString();
                                            // When URLTrackFun returns false, the row is skipped
                                            // without an update: progress is reported with the
                                            // unchanged count and SuccessCount is not raised.
                                            if (!URLTrackFun(_Model, _Filter._NewTemplate, _PlanType))
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // Validates exactly the columns listed in the
                                            // template's URLModel, so the status merge below
                                            // touches only those columns.
                                            List<ValidResult> _Results = ToValid(aKey, _Model, _Filter._NewTemplate.URLModel.Coloums, true);
                                            // Left null when validation finds nothing; the check
                                            // below treats null and empty alike.
                                            List<LocalStatusModel> _NowLocalStatusModels = null;
                                            if (_Results != null && _Results.Count > 0)
                                            {
                                                _NowLocalStatusModels = new List<LocalStatusModel>();
                                                foreach (ValidResult _Result in _Results)
                                                {
                                                    LocalStatusModel _NowLocalStatusModel = new LocalStatusModel();
                                                    _NowLocalStatusModel.ColumnName = _Result.ColumnName;
                                                    _NowLocalStatusModel.ErrorCode = _Result.ErrorCode;
                                                    _NowLocalStatusModels.Add(_NowLocalStatusModel);
                                                }
                                            }
                                            List<LocalStatusModel> old_localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            if (_NowLocalStatusModels != null && _NowLocalStatusModels.Count > 0)
                                            {
                                                if (old_localStatusModels == null)
                                                {
                                                    old_localStatusModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Old entries for template columns are replaced by
                                                    // the fresh errors; entries for other columns
                                                    // survive.
                                                    old_localStatusModels.RemoveAll(_Filter.IsTemplateColumn);
                                                }
                                                old_localStatusModels.AddRange(_NowLocalStatusModels);
                                            }
                                            else if (old_localStatusModels != null)
                                            {
                                                // No fresh errors, so status entries for the
                                                // template's columns are cleared and the rest are
                                                // kept.
                                                old_localStatusModels.RemoveAll(_Filter.IsUpdatedTemplateColumn);
                                            }
                                            if (old_localStatusModels == null || old_localStatusModels.Count == 0)
                                            {
                                                _Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Model.LocalStatus = JsonHelper.SerializeObject(old_localStatusModels);
                                            }
                                            // Only a Default tag is raised to Update; any other
                                            // tag is left as it was.
                                            if (_Model.Tag == CommEnum.ETagType.Default)
                                            {
                                                _Model.Tag = CommEnum.ETagType.Update;
                                            }
                                            _Model.LastUpdateTime = _UpdateTime;
                                            // Binds the row's UUID in place of the 0L used when
                                            // the command was built, then binds the update columns
                                            // from the model.
                                            _DBAgent.SetParameter(_UpdateCommand, MIdea.Column_UUID, _Model.UUID);
                                            _DBAgent.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                                            _DBAgent.ExecuteNonQuery(_UpdateCommand);
                                            // The default tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _DBAgent.SetParameter(_TagCommand, MIdea.Column_UUID, _Model.UUID);
                                                _DBAgent.ExecuteNonQuery(_TagCommand);
                                            }
                                            _TreeStatus.Add(CommEnum.EDataType.Idea, _Model.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // Counts only rows actually updated; rows rejected by
                                            // URLTrackFun do not reach this line.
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
                    LogContext.GetLogger().Print.Error(ex);
                    // The rest of the batch is abandoned, and other batches see the false flag
                    // before their next row.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the copied template; both predicates return true when a status entry's column is
        /// among the template URLModel's columns, for use with RemoveAll.
        /// </summary>
        private sealed class TemplateColumnFilter
        {
            public MConditionTemplate _NewTemplate;

            internal bool IsTemplateColumn(LocalStatusModel e)
            {
                return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
            }

            internal bool IsUpdatedTemplateColumn(LocalStatusModel e)
            {
                return _NewTemplate.URLModel.Coloums.Contains(e.ColumnName);
            }
        }
    }
}
