/*
 * Runs batch jobs over SeniorCss rows, each receiving one list of UUIDs and working over the
 * shared connection in _DBHelper. The two local error status tasks re-validate rows and merge the
 * results into each row's stored LocalStatus JSON. GroupTask inserts a copy of the template row
 * aData under every selected group. RestorationTask restores rows, or deletes those tagged Add.
 * Every task returns early once its command is cancelled or _TaskResult is false, and an exception
 * logs and clears _TaskResult so later batches on the same instance do nothing; each processed row
 * advances _TaskCurrentCount and reports progress against _TaskTotalCount.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 【BSeniorCss】业务类
    /// </summary>
    public partial class BSeniorCss
    {
        #region 自定义方法

        /// <summary>
        /// 异步校验,本地错误状态(重置)
        /// </summary>
        private sealed partial class LocalErrorStatusResetTask
        {
            /// <summary>
            /// 异步校验,本地错误状态(重置)
            /// </summary>
            /// <param name="taskUuid">UUID列表</param>
            internal void TaskLocalErrorStatus(List<long> taskUuid)
            {
                // Any exception thrown while reading, validating or updating is caught below. It
                // sets _TaskResult to false, which makes this and every later call on the same
                // instance return at the first check.
                try
                {
                    // A cancelled command or an earlier failed batch skips the whole batch: no
                    // rows are read or written, and progress is not reported for these UUIDs.
                    if (aCommand.IsCancel || _TaskResult == false)
                    {
                        return;
                    }

                    // A single AND "contains" condition on UUID covers the whole batch, so one
                    // SELECT returns every row in it.
                    List<SqlWhere> _TaskWhere = new List<SqlWhere>();
                    SqlWhere _WhereContain = BSeniorCss._SeniorCss.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorCss.UUID), taskUuid);
                    _TaskWhere.Add(_WhereContain);

                    // The three commands are built once per batch and reused for each row. Only
                    // the UUID parameter and, for the update, the values of the _UpdateColumn
                    // columns are set again before each execution.
                    using (DbCommand _SelectComm = BSeniorCss._SeniorCss.GetSelectCommand(_DBHelper.Conn, _TaskWhere, null, null, _SelectColumn))
                    using (DbCommand _UpdateComm = BSeniorCss._SeniorCss.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    using (DbCommand _UpdateTagComm = BSeniorCss._SeniorCss.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        // If ExecuteReader returns null, the batch writes nothing and reports no
                        // progress.
                        using (DbDataReader _Reader = BSeniorCss._SeniorCss.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Only the _SelectColumn columns are copied into the model, so
                                    // any property outside that set keeps its default and is not
                                    // sent back by the update.
                                    MSeniorCss _Model = new MSeniorCss();
                                    ReaderToModel(_Reader, _Model, _SelectColumn);
                                    // An empty TargetUrl is replaced by _DefaultUrl before
                                    // validation. The row is therefore validated against the
                                    // default, and the default is also written back if TargetUrl
                                    // is one of the _UpdateColumn columns.
                                    if (string.IsNullOrEmpty(_Model.TargetUrl))
                                    {
                                        _Model.TargetUrl = _DefaultUrl;
                                    }

                                    // A row that fails ExistCheck is not updated, but it still
                                    // counts toward progress so that _TaskCurrentCount can reach
                                    // _TaskTotalCount.
                                    if (!ExistCheck(_Model, _ValidColumns, _Para))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }


                                    // Each ValidResult becomes a LocalStatusModel holding only the
                                    // column name and the error code. A null or empty result
                                    // leaves _NewLocalStatus null.
                                    List<ValidResult> _ValidRT = ToValid(aKey, _Model, _ValidColumns, true);
                                    List<LocalStatusModel> _NewLocalStatus = null;
                                    if (_ValidRT != null && _ValidRT.Count > 0)
                                    {
                                        _NewLocalStatus = new List<LocalStatusModel>();
                                        foreach (ValidResult _Item in _ValidRT)
                                        {
                                            LocalStatusModel _NewItem = new LocalStatusModel();
                                            _NewItem.ColumnName = _Item.ColumnName;
                                            _NewItem.ErrorCode = _Item.ErrorCode;
                                            _NewLocalStatus.Add(_NewItem);
                                        }
                                    }
                                    // The stored JSON may give no list, and the branches below
                                    // handle a null _OldLocalStatus.
                                    List<LocalStatusModel> _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    // Merge rule: old entries whose column is in _UpdateColumn are
                                    // dropped and the new errors are appended, while entries for
                                    // other columns are kept. Example: old [{A,e1},{B,e2}],
                                    // _UpdateColumn holding A, new [{A,e3}] gives [{B,e2},{A,e3}].
                                    if (_NewLocalStatus != null && _NewLocalStatus.Count > 0)
                                    {
                                        if (_OldLocalStatus == null)
                                        {
                                            _OldLocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }
                                        _OldLocalStatus.AddRange(_NewLocalStatus);
                                    }
                                    else if (_OldLocalStatus != null)
                                    {
                                        // With no new errors, only the old entries for the
                                        // _UpdateColumn columns are removed, which clears errors
                                        // that no longer occur.
                                        _OldLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }

                                    // An empty or absent list is stored as an empty string rather
                                    // than as serialized "[]".
                                    if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus);
                                    }

                                    // Only the Default tag is changed to Update. Other tags, such
                                    // as Add, stay as they are.
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        _Model.Tag = ETagType.Update;
                                    }
                                    _Model.LastUpdateTime = _UpdateTime;

                                    // The UUID parameter targets the row, and the second call
                                    // fills the values of the _UpdateColumn columns from the
                                    // model.
                                    BSeniorCss._SeniorCss.SetParameter(_UpdateComm, nameof(JW_SeniorCss.UUID), _Model.UUID);
                                    BSeniorCss._SeniorCss.SetParameter(_UpdateComm, _Model, _UpdateColumn.ToArray());
                                    BSeniorCss._SeniorCss.ExecuteNonQuery(_UpdateComm);

                                    // The tag command runs only when IgnoreTagCheck is 0, after
                                    // the row's own update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        BSeniorCss._SeniorCss.SetParameter(_UpdateTagComm, nameof(JW_SeniorCss.UUID), _Model.UUID);
                                        BSeniorCss._SeniorCss.ExecuteNonQuery(_UpdateTagComm);
                                    }
                                    // The row's group is recorded in the tree edit status for each
                                    // updated row. Skipped rows are not recorded.
                                    _TreeStatus.Add(EDataType.SeniorCss, _Model.GroupUUID);


                                    // Updated rows are counted here, and skipped rows above, so
                                    // each row read adds exactly one to the counter.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged under the method name before the shared flag is cleared.
                    App.Logging.LogContext.GetLogger().Print.Error("BSeniorCss.TaskLocalErrorStatus", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 异步校验,本地错误状态
        /// </summary>
        private sealed class LocalErrorStatusTask
        {
            /// <summary>
            /// 任务状态
            /// </summary>
            public Editor.Domain.Common.TaskCommand aCommand;

            /// <summary>
            /// 连接
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 验证Key
            /// </summary>
            public DBKey aKey;

            /// <summary>
            /// 树Key
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 任务是否结果
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 需要查询字段
            /// </summary>
            public SqlColumn[] _SelectColumn;

            /// <summary>
            /// 更新的字段
            /// </summary>
            public string[] _UpdateColumn;

            /// <summary>
            /// 验证的字段
            /// </summary>
            public List<string> _ValidColumns;

            /// <summary>
            /// 任务已处理数量
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 任务总数量
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 验证时间
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// 异步校验,本地错误状态
            /// </summary>
            /// <param name="taskUuid">UUID列表</param>
            internal void TaskLocalErrorStatus(List<long> taskUuid)
            {
                // A failure anywhere in this batch is logged below and sets _TaskResult to false,
                // which ends work for all later batches on this instance.
                try
                {
                    // Cancellation and earlier failure are checked only once per batch here.
                    // Unlike the restoration loop, rows are not rechecked inside the while loop.
                    if (aCommand.IsCancel || _TaskResult == false)
                    {
                        return;
                    }


                    // The same UUID containment filter as the reset variant, built from this
                    // batch's list.
                    List<SqlWhere> _TaskWhere = new List<SqlWhere>();
                    SqlWhere _WhereContain = BSeniorCss._SeniorCss.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorCss.UUID), taskUuid);
                    _TaskWhere.Add(_WhereContain);

                    // The SELECT projects _SelectColumn, while the update writes _UpdateColumn.
                    // The tag command is prepared once and rebound per row.
                    using (DbCommand _SelectComm = BSeniorCss._SeniorCss.GetSelectCommand(_DBHelper.Conn, _TaskWhere, null, null, _SelectColumn))
                    using (DbCommand _UpdateComm = BSeniorCss._SeniorCss.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                    using (DbCommand _UpdateTagComm = BSeniorCss._SeniorCss.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        // A null reader means nothing is processed or counted for this batch.
                        using (DbDataReader _Reader = BSeniorCss._SeniorCss.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // A new model is filled for each row from the selected columns
                                    // only. No default TargetUrl is applied in this variant.
                                    MSeniorCss _Model = new MSeniorCss();
                                    ReaderToModel(_Reader, _Model, _SelectColumn);

                                    // This ExistCheck overload takes no extra parameter. A row
                                    // that fails it is counted and reported but left unchanged in
                                    // the database.
                                    if (!ExistCheck(_Model, _ValidColumns))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }


                                    // Validation runs over _ValidColumns, but the stale-entry
                                    // removal further down is keyed on _UpdateColumn.
                                    List<ValidResult> _ValidRT = ToValid(aKey, _Model, _ValidColumns, true);
                                    List<LocalStatusModel> _NewLocalStatus = null;
                                    if (_ValidRT != null && _ValidRT.Count > 0)
                                    {
                                        _NewLocalStatus = new List<LocalStatusModel>();
                                        foreach (ValidResult _Item in _ValidRT)
                                        {
                                            LocalStatusModel _NewItem = new LocalStatusModel();
                                            _NewItem.ColumnName = _Item.ColumnName;
                                            _NewItem.ErrorCode = _Item.ErrorCode;
                                            _NewLocalStatus.Add(_NewItem);
                                        }
                                    }
                                    // This is the previously stored per-column error list for the
                                    // row, possibly null.
                                    List<LocalStatusModel> _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    // New errors replace any earlier entries for the updated
                                    // columns. Entries for columns outside _UpdateColumn survive
                                    // untouched.
                                    if (_NewLocalStatus != null && _NewLocalStatus.Count > 0)
                                    {
                                        if (_OldLocalStatus == null)
                                        {
                                            _OldLocalStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }
                                        _OldLocalStatus.AddRange(_NewLocalStatus);
                                    }
                                    else if (_OldLocalStatus != null)
                                    {
                                        // With no errors found, earlier entries for the updated
                                        // columns are cleared, leaving only entries for other
                                        // columns.
                                        _OldLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }

                                    // An empty result is written as an empty string, so a row
                                    // without errors carries no JSON.
                                    if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                    {
                                        _Model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus);
                                    }

                                    // A Default tag becomes Update so the row is marked as
                                    // changed. Any other tag is preserved.
                                    if (_Model.Tag == ETagType.Default)
                                    {
                                        _Model.Tag = ETagType.Update;
                                    }
                                    // Every row in the batch gets the same _UpdateTime, as set on
                                    // the task instance.
                                    _Model.LastUpdateTime = _UpdateTime;

                                    // The update command is rebound to this row's UUID and the
                                    // current values of the _UpdateColumn columns, then executed.
                                    BSeniorCss._SeniorCss.SetParameter(_UpdateComm, nameof(JW_SeniorCss.UUID), _Model.UUID);
                                    BSeniorCss._SeniorCss.SetParameter(_UpdateComm, _Model, _UpdateColumn.ToArray());
                                    BSeniorCss._SeniorCss.ExecuteNonQuery(_UpdateComm);

                                    // The tag command is skipped entirely when IgnoreTagCheck is
                                    // non-zero.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        BSeniorCss._SeniorCss.SetParameter(_UpdateTagComm, nameof(JW_SeniorCss.UUID), _Model.UUID);
                                        BSeniorCss._SeniorCss.ExecuteNonQuery(_UpdateTagComm);
                                    }
                                    // Each updated row marks its group in the tree edit status.
                                    _TreeStatus.Add(EDataType.SeniorCss, _Model.GroupUUID);


                                    // Each processed row advances the progress counter by one and
                                    // reports it against _TaskTotalCount.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same log key as the reset variant. Clearing _TaskResult makes later calls
                    // return early.
                    App.Logging.LogContext.GetLogger().Print.Error("BSeniorCss.TaskLocalErrorStatus", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 异步任务生成组的深度购物圈
        /// </summary>
        private sealed class GroupTask
        {
            /// <summary>
            /// 任务状态
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;

            /// <summary>
            /// 连接
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 为组插入深度购物圈
            /// </summary>
            public MSeniorCss aData;

            /// <summary>
            /// 验证Key
            /// </summary>
            public DBKey aKey;

            /// <summary>
            /// 表格索引
            /// </summary>
            public GridIndexFactory _GridAgent;

            /// <summary>
            /// 树Key
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 任务是否结果
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 当前任务总数
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 总任务数
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 需要查询的父表格数据
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// 异步任务生成组的深度购物圈
            /// </summary>
            /// <param name="taskUuid">组UUID列表</param>
            internal void TaskGroup(List<long> taskUuid)
            {
                // Exceptions are logged without a method name and clear _TaskResult, which stops
                // later group batches.
                try
                {
                    // A batch does nothing once an earlier batch has failed or the command is
                    // cancelled.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The filter selects the groups whose UUID is in the batch list. Each matching
                    // group receives one new SeniorCss row.
                    List<SqlWhere> _ParentTaskWhere = new List<SqlWhere>();
                    SqlWhere _WhereContain = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.UUID), taskUuid);
                    _ParentTaskWhere.Add(_WhereContain);

                    // A single insert command is reused for every group. The group rows are read
                    // through a callback that BGroup.GetDataReader invokes with a reader over
                    // _ParentSelectColumns.
                    using (DbCommand _InsertComm = BSeniorCss._SeniorCss.GetInsertCommand(_DBHelper.Conn))
                    {
                        //为组插入水泡
                        BGroup.GetDataReader(
                            _DBHelper.Conn,
                            _ParentTaskWhere,
                            null,
                            null,
                            delegate (DbDataReader _Reader)
                            {
                            #region 基本处理
                            // A null reader means no rows are inserted and no progress is
                            // reported.
                            if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Failure and cancellation are checked for each group row,
                                        // so a batch can stop partway. The return leaves only the
                                        // callback, after which the insert command is disposed.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }

                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        // Each new row starts as a BaseCopy of aData, then takes
                                        // the group and plan IDs and UUIDs from the current group
                                        // row.
                                        MSeniorCss _Model = new MSeniorCss();
                                        _Model.BaseCopy(aData);
                                        _Model.GroupID = MyConvert.ToLong(_Reader[nameof(JW_Group.ID)]);
                                        _Model.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.UUID)]);
                                        _Model.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanID)]);
                                        _Model.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanUUID)]);
                                        // ID is reset to 0 and a fresh UUID is generated from
                                        // aKey, so each group gets its own row rather than a
                                        // second copy of the template's identity.
                                        _Model.ID = 0;
                                        _Model.UUID = GuidFactory.GetGuid(aKey);
                                        BSeniorCss._SeniorCss.SetParameter(_InsertComm, _Model);
                                        BSeniorCss._SeniorCss.ExecuteNonQuery(_InsertComm);
                                        // The new UUID is indexed in the grid under its group, and
                                        // the group is marked in the tree edit status.
                                        _GridAgent.Add(EDataType.SeniorCss, _Model.GroupUUID, _Model.UUID);
                                        _TreeStatus.Add(EDataType.SeniorCss, _Model.GroupUUID);

                                        // Progress counts inserted rows, one per group read.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                                #endregion
                            },
                            _ParentSelectColumns.ToArray()
                            );
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and _TaskResult is cleared, so any later group batch
                    // on this instance does nothing.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 异步生成恢复删除的数据
        /// </summary>
        private sealed class RestorationTask
        {
            /// <summary>
            /// 任务状态
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;

            /// <summary>
            /// 连接
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 表格索引
            /// </summary>
            public GridIndexFactory _GridAgent;

            /// <summary>
            /// 树节点
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 任务是否结果
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 需要查询字段
            /// </summary>
            public SqlColumn[] _SelectColumns;

            /// <summary>
            /// 父级Key
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// 当前任务总数
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 总任务数
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 异步生成恢复删除的数据
            /// </summary>
            /// <param name="taskUuid">UUID列表</param>
            internal void TaskRestoration(List<long> taskUuid)
            {
                try
                {
                    // A batch returns before querying if a previous batch failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A batch also returns before querying if the command was cancelled.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // Only the rows whose UUID is in this batch are selected.
                    List<SqlWhere> _TaskWhere = new List<SqlWhere>();
                    SqlWhere _WhereContain = BSeniorCss._SeniorCss.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorCss.UUID), taskUuid);
                    _TaskWhere.Add(_WhereContain);

                    // Restore and delete commands are both prepared, and one of them runs for each
                    // row depending on its tag.
                    using (DbCommand _SelectComm = BSeniorCss._SeniorCss.GetSelectCommand(_DBHelper.Conn, _TaskWhere, null, null, _SelectColumns))
                    using (DbCommand _RestoreComm = BSeniorCss._SeniorCss.GetRestoreCommand(_DBHelper.Conn, 0))
                    using (DbCommand _DelComm = BSeniorCss._SeniorCss.GetDeleteCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader _Reader = BSeniorCss._SeniorCss.ExecuteReader(_SelectComm))
                        {
                            // A null reader leaves the batch with no changes and no progress.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Rechecked for each row. Returning here still disposes the
                                    // reader and commands through the using blocks, but rows
                                    // already handled in the batch stay changed.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    // The model is filled from _SelectColumns, which must include
                                    // Tag, UUID and GroupUUID for the branch below to work as
                                    // intended.
                                    MSeniorCss _Model = new MSeniorCss();
                                    ReaderToModel(_Reader, _Model, _SelectColumns);

                                    // A row tagged Add is removed from the grid index and deleted
                                    // from the table. A row with any other tag is restored by the
                                    // restore command instead.
                                    if (_Model.Tag == ETagType.Add)
                                    {
                                        _GridAgent.Delete(EDataType.SeniorCss, _Model.UUID);
                                        BSeniorCss._SeniorCss.SetParameter(_DelComm, nameof(JW_SeniorCss.UUID), _Model.UUID);
                                        BSeniorCss._SeniorCss.ExecuteNonQuery(_DelComm);
                                    }
                                    else
                                    {
                                        BSeniorCss._SeniorCss.SetParameter(_RestoreComm, nameof(JW_SeniorCss.UUID), _Model.UUID);
                                        BSeniorCss._SeniorCss.ExecuteNonQuery(_RestoreComm);
                                    }

                                    // Keyed and valued by the group UUID, so several rows in one
                                    // group leave a single entry.
                                    _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                    // The group is also marked in the tree edit status, whether
                                    // the row was deleted or restored.
                                    _TreeStatus.Add(EDataType.SeniorCss, _Model.GroupUUID);

                                    // Each deleted or restored row adds one to progress.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged without a method name, and _TaskResult is cleared so
                    // later restoration batches skip their work.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 异步生成恢复删除产生父级数据
        /// </summary>
        private sealed partial class RestorationParentTask
        {
            /// <summary>
            /// 任务状态
            /// </summary>
            public Editor.Domain.Common.TaskCommand aComm;

            /// <summary>
            /// 连接
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 表格索引
            /// </summary>
            public GridIndexFactory _GridAgent;

            /// <summary>
            /// 树
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 任务是否结果
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 需要查询字段
            /// </summary>
            public SqlColumn[] _SelectColumns;

            /// <summary>
            /// 更新字段
            /// </summary>
            public string[] _UpdateColumns;

            /// <summary>
            /// 需要验证的父级
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// 当前任务总数
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 总任务数
            /// </summary>
            public int _TaskTotalCount;
        }
        #endregion
    }
}
