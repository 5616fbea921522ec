/*
 * Batch workers for the key-guide table, each given one batch of UUIDs per call. The two update
 * tasks read the batch's rows, re-run validation, merge the results into each row's LocalStatus
 * JSON, mark the row as updated and write it back. The insert task reads a batch of groups and
 * inserts one copy of the template row `aData` into each group. The delete task removes rows still
 * tagged Default and runs the restore command for every other row. All four share one pattern: a
 * shared `_TaskResult` flag that a failure clears so later batches stop at their guard, a counter
 * reported through the task command after each row, and group UUIDs recorded in the tree-status
 * engine.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pro.Common;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using System.Data.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 重点引导
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        #region 重点引导库--更新

        /// <summary>
        /// 重点引导更新（空目标链接使用默认链接）
        /// </summary>
        private sealed partial class DefaultUrlUpdateTask
        {
            /// <summary>
            /// 重点引导更新
            /// </summary>
            /// <param name="taskUuid">本批数据UUID</param>
            internal void TaskUpdate(List<long> taskUuid)
            {
                // Any exception from the query, validation or writes is logged and clears
                // `_TaskResult`. Every later call on this task object then returns at the guard
                // below, so one failed batch stops the remaining batches without throwing to the
                // caller.
                try
                {
                    // Stops before touching the database if the user cancelled or an earlier batch
                    // failed. The check is made once per batch, not per row.
                    if (aCommand.IsCancel || !_TaskResult) return;
                    List<Editor.Domain.SQL.Model.SqlWhere> searchWhere = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    // Limits the select to rows whose UUID is in `taskUuid`, so each call handles
                    // only its own batch.
                    Editor.Domain.SQL.Model.SqlWhere where = IDB.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), taskUuid);
                    searchWhere.Add(where);
                    // The search, update and default-tag commands are built once per batch and
                    // reused for every row. Only their parameter values are overwritten on each
                    // pass of the loop.
                    using (DbCommand aCommSearch = IDB.GetSelectCommand(_DBHelper.Conn, searchWhere, null, null, _SelectColumn))
                    {
                        // The update command writes only the columns named in `_UpdateColumn`. The
                        // same list later decides which LocalStatus entries are replaced.
                        using (DbCommand aCommUpd = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            // This command is prepared whether or not it is used. It runs per row
                            // only when `EditorConfig.IgnoreTagCheck` is 0.
                            using (DbCommand aCommDefaultTag = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = IDB.ExecuteReader(aCommSearch))
                                {
                                    // A null reader means no rows are processed and no progress is
                                    // reported for this batch.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            Editor.Domain.EditorDB.MSeniorHotspotGuide aData = new Editor.Domain.EditorDB.MSeniorHotspotGuide();
                                            // Only the columns in `_SelectColumn` are filled.
                                            // Fields outside that list keep the defaults of a new
                                            // model.
                                            ReaderToModel(_Reader, aData, _SelectColumn);
                                            //查询时带上目标链接 判断 如果目标链接为空 将目标链接修改为默认的URL
                                            if (string.IsNullOrEmpty(aData.TargetUrl)) aData.TargetUrl = _DefaultUrl;
                                            // Each of the four target links is filled
                                            // independently. For example, a row with `TargetUrl`
                                            // set and `TargetUrl1` empty keeps its first link and
                                            // gets `_DefaultUrl` only for the second. The filter
                                            // and validation below therefore see the default and
                                            // never an empty link.
                                            if (string.IsNullOrEmpty(aData.TargetUrl1)) aData.TargetUrl1 = _DefaultUrl;
                                            if (string.IsNullOrEmpty(aData.TargetUrl2)) aData.TargetUrl2 = _DefaultUrl;
                                            if (string.IsNullOrEmpty(aData.TargetUrl3)) aData.TargetUrl3 = _DefaultUrl;
                                            // Rows that fail the `_Para` filter are skipped
                                            // without being written. They are still counted, so
                                            // the reported progress can reach `_TaskTotalCount`.
                                            if (!IfPara(aData, _ValidColumns, _Para))
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            // Validation runs over `_ValidColumns`. A null or
                                            // empty result means the row has no errors for those
                                            // columns.
                                            List<Editor.Domain.Error.ValidResult> validData = ToValid(aKey, aData, _ValidColumns, true);
                                            // Stays null when there are no errors. The merge below
                                            // uses that to take its clearing branch.
                                            List<Editor.Domain.Common.LocalStatusModel> validNew = null;
                                            if (validData != null && validData.Count > 0)
                                            {
                                                validNew = new List<Editor.Domain.Common.LocalStatusModel>();
                                                foreach (var valid in validData)
                                                {
                                                    // Only the column name and error code are carried
                                                    // over from each validation result into the stored
                                                    // status.
                                                    Editor.Domain.Common.LocalStatusModel local = new Editor.Domain.Common.LocalStatusModel();
                                                    local.ColumnName = valid.ColumnName;
                                                    local.ErrorCode = valid.ErrorCode;
                                                    validNew.Add(local);
                                                }
                                            }
                                            // The row's stored LocalStatus is parsed back into a
                                            // list. This is null when nothing usable is stored.
                                            var localStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(aData.LocalStatus);
                                            // When there are new errors, old entries for columns
                                            // in `_UpdateColumn` are dropped, the new ones are
                                            // appended, and entries for other columns survive.
                                            // Example: stored `[{A,1},{B,2}]`, `_UpdateColumn`
                                            // containing A, new `[{A,3}]` gives `[{B,2},{A,3}]`.
                                            if (validNew != null && validNew.Count > 0)
                                            {
                                                if (localStatus == null) localStatus = new List<LocalStatusModel>();
                                                else
                                                {
                                                    localStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                localStatus.AddRange(validNew);
                                            }
                                            else
                                            {
                                                // With no new errors, entries for the updated
                                                // columns are cleared, since they now validate.
                                                // Entries for other columns are kept.
                                                if (localStatus != null)
                                                {
                                                    localStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                            }

                                            // An empty or absent list is stored as an empty string
                                            // rather than serialized, so a clean row carries no
                                            // JSON at all.
                                            if (localStatus == null || localStatus.Count == 0) aData.LocalStatus = "";
                                            else aData.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(localStatus);
                                            // Only Default rows become Update. Any other tag is
                                            // kept, so a row already carrying a different tag is
                                            // not relabelled by a later edit.
                                            if (aData.Tag == ETagType.Default) aData.Tag = ETagType.Update;
                                            // Every row in the batch gets the same `_UpdateTime`,
                                            // taken from the task rather than from the clock per
                                            // row.
                                            aData.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter selects the row to change. The
                                            // next call copies the values of the `_UpdateColumn`
                                            // fields from the model.
                                            IDB.SetParameter(aCommUpd, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), aData.UUID);
                                            IDB.SetParameter(aCommUpd, aData, _UpdateColumn.ToArray());
                                            IDB.ExecuteNonQuery(aCommUpd);
                                            // Runs the default-tag command for the same UUID right
                                            // after the update, unless tag checking is switched
                                            // off in the editor config.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IDB.SetParameter(aCommDefaultTag, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), aData.UUID);
                                                IDB.ExecuteNonQuery(aCommDefaultTag);
                                            }
                                            // Records the row's group so the tree can show that
                                            // the group has edits. The same group may be added
                                            // once per row.
                                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, aData.GroupUUID);
                                            // Counting happens only after the writes succeed. A
                                            // row that throws is not counted, and the catch ends
                                            // the batch.
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged. The caller learns of the failure through
                    // `_TaskResult`, not through a thrown error.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion


        #region 重点引导库--全部更新

        /// <summary>
        /// 全部更新重点引导
        /// </summary>
        private sealed class UpdateAllTask
        {
            /// <summary>任务控制</summary>
            public Editor.Domain.Common.TaskCommand aCommand;
            /// <summary>数据引擎</summary>
            public Editor.BLL.Factory.DBHelper _DBHelper;
            /// <summary>数据ID</summary>
            public Editor.Domain.Common.DBKey aKey;
            /// <summary>树状态引擎</summary>
            public Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus;
            /// <summary>任务结果</summary>
            public bool _TaskResult;
            /// <summary>查询列</summary>
            public Editor.Domain.SQL.Model.SqlColumn[] _SelectColumn;
            /// <summary>更新列</summary>
            public string[] _UpdateColumn;
            /// <summary>有效检查字段</summary>
            public List<string> _ValidColumns;
            /// <summary>当前数量</summary>
            public int _TaskCurrentCount;
            /// <summary>总数量</summary>
            public int _TaskTotalCount;
            /// <summary>更新时间</summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// 全部更新重点引导
            /// </summary>
            /// <param name="taskUuid">本批数据UUID</param>
            internal void TaskUpdate(List<long> taskUuid)
            {
                // Same failure handling as the default-URL update: an exception is logged and
                // clears `_TaskResult`, which stops all later batches of this task.
                try
                {
                    // Checked once per batch. Rows already read in a running batch are not
                    // interrupted by a cancel.
                    if (aCommand.IsCancel || !_TaskResult) return;
                    List<Editor.Domain.SQL.Model.SqlWhere> searchWhere = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    // The select is limited to the UUIDs of this batch.
                    Editor.Domain.SQL.Model.SqlWhere where = IDB.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), taskUuid);
                    searchWhere.Add(where);
                    // Commands are built once per batch and reused for every row by overwriting
                    // their parameters.
                    using (DbCommand aCommSearch = IDB.GetSelectCommand(_DBHelper.Conn, searchWhere, null, null, _SelectColumn))
                    {
                        using (DbCommand aCommUpd = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand aCommDefaultTag = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = IDB.ExecuteReader(aCommSearch))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            Editor.Domain.EditorDB.MSeniorHotspotGuide aData = new Editor.Domain.EditorDB.MSeniorHotspotGuide();
                                            // Unlike the default-URL update, empty target links
                                            // are not replaced here. Rows are validated and
                                            // written with exactly the values read.
                                            ReaderToModel(_Reader, aData, _SelectColumn);

                                            // This filter takes only the valid-column list, with
                                            // no extra condition object. Skipped rows are still
                                            // counted toward progress.
                                            if (!IfPara(aData, _ValidColumns))
                                            {
                                                Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            // The validation results decide below which
                                            // LocalStatus entries replace the stored ones.
                                            List<Editor.Domain.Error.ValidResult> validData = ToValid(aKey, aData,
                                                _ValidColumns,
                                                true
                                                );
                                            List<Editor.Domain.Common.LocalStatusModel> validNew = null;

                                            if (validData != null && validData.Count > 0)
                                            {
                                                validNew = new List<Editor.Domain.Common.LocalStatusModel>();
                                                foreach (var valid in validData)
                                                {
                                                    Editor.Domain.Common.LocalStatusModel local = new Editor.Domain.Common.LocalStatusModel();
                                                    local.ColumnName = valid.ColumnName;
                                                    local.ErrorCode = valid.ErrorCode;
                                                    validNew.Add(local);
                                                }
                                            }


                                            // Null when the row has no stored status.
                                            var localStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<Editor.Domain.Common.LocalStatusModel>>(aData.LocalStatus);


                                            // Same merge rule as the default-URL update: entries
                                            // for `_UpdateColumn` are replaced by the new errors
                                            // when there are any, and cleared when there are none.
                                            if (validNew != null && validNew.Count > 0)
                                            {
                                                if (localStatus == null) localStatus = new List<LocalStatusModel>();
                                                else
                                                {
                                                    localStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                localStatus.AddRange(validNew);
                                            }
                                            else
                                            {
                                                if (localStatus != null)
                                                {
                                                    localStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                            }

                                            // A list emptied by the merge is stored as an empty
                                            // string.
                                            if (localStatus == null || localStatus.Count == 0) aData.LocalStatus = "";
                                            else aData.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(localStatus);


                                            // Only the Default tag is promoted to Update. Other
                                            // tags are left as they are.
                                            if (aData.Tag == ETagType.Default) aData.Tag = ETagType.Update;
                                            aData.LastUpdateTime = _UpdateTime;
                                            // The UUID selects the row, and the values of the
                                            // `_UpdateColumn` fields come from the model.
                                            IDB.SetParameter(aCommUpd, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), aData.UUID);
                                            IDB.SetParameter(aCommUpd, aData, _UpdateColumn.ToArray());
                                            IDB.ExecuteNonQuery(aCommUpd);

                                            // Skipped when `EditorConfig.IgnoreTagCheck` is
                                            // non-zero.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                IDB.SetParameter(aCommDefaultTag, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), aData.UUID);
                                                IDB.ExecuteNonQuery(aCommDefaultTag);
                                            }

                                            // The group UUID is recorded once per written row.
                                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, aData.GroupUUID);
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
                    // Marks the task failed so later batches return immediately.
                    _TaskResult = false;
                }
            }
        }

        #endregion


        #region 重点引导库添加

        /// <summary>
        /// 重点引导添加
        /// </summary>
        private sealed class InsertTask
        {
            /// <summary>任务控制</summary>
            public Editor.Domain.Common.TaskCommand aComm;
            /// <summary>数据库引擎</summary>
            public Editor.BLL.Factory.DBHelper _DBHelper;
            /// <summary>重点引导数据</summary>
            public Editor.Domain.EditorDB.MSeniorHotspotGuide aData;
            /// <summary>数据ID规则</summary>
            public Editor.Domain.Common.DBKey aKey;
            /// <summary>图斑索引引擎</summary>
            public Editor.BLL.Factory.GridIndexFactory _GridAgent;
            /// <summary>树状态引擎</summary>
            public Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus;
            /// <summary>任务状态</summary>
            public bool _TaskResult;
            /// <summary>当前数量</summary>
            public int _TaskCurrentCount;
            /// <summary>总数量</summary>
            public int _TaskTotalCount;
            /// <summary>查询参数</summary>
            public Editor.Domain.SQL.Model.SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// 重点引导添加
            /// </summary>
            /// <param name="taskUuid">本批分组UUID</param>
            internal void TaskInsert(List<long> taskUuid)
            {
                // An exception is logged and clears `_TaskResult`. Groups whose copies were
                // already inserted before the failure keep them.
                try
                {
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<Editor.Domain.SQL.Model.SqlWhere> parentWhere = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    // The condition is built by the group DAL on group UUIDs, because this batch
                    // lists groups, not guide rows.
                    Editor.Domain.SQL.Model.SqlWhere where = Editor.BLL.Factory.DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_Group.UUID), taskUuid);
                    parentWhere.Add(where);
                    // A single insert command is reused for every group. Its parameters are
                    // replaced from each new copy.
                    using (System.Data.Common.DbCommand insertComm = IDB.GetInsertCommand(_DBHelper.Conn))
                    {
                        // The group rows are delivered to this callback. Only the columns in
                        // `_ParentSelectColumns` are read, and four of them are used below.
                        BGroup.GetDataReader(_DBHelper.Conn, parentWhere, null, null, (_Reader) =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Checked per group, so a cancel or a failure in another batch
                                    // stops further inserts. The return leaves only the callback,
                                    // and copies already inserted remain.
                                    if (!_TaskResult) return;
                                    if (aComm.IsCancel) return;
                                    Editor.Domain.EditorDB.MSeniorHotspotGuide newData = new MSeniorHotspotGuide();
                                    // Each group gets a fresh model copied from the template
                                    // `aData`, so the template itself is never changed between
                                    // groups.
                                    newData.BaseCopy(aData);
                                    // The group and plan identifiers are taken from the group row
                                    // and override whatever the template held. `MyConvert.ToLong`
                                    // turns each reader value into a long.
                                    newData.GroupID = Pro.Common.MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_Group.ID)]);
                                    newData.GroupUUID = Pro.Common.MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_Group.UUID)]);
                                    newData.PlanID = Pro.Common.MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_Group.PlanID)]);
                                    newData.PlanUUID = Pro.Common.MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_Group.PlanUUID)]);

                                    // ID is reset to 0 before the insert, so no ID copied from the
                                    // template is reused.
                                    newData.ID = 0;
                                    // A new UUID is drawn per copy from `aKey`. For example, three
                                    // groups in a batch yield three rows with distinct UUIDs
                                    // sharing the template's other fields.
                                    newData.UUID = GuidFactory.GetGuid(aKey);
                                    // All parameters are filled from the new copy.
                                    IDB.SetParameter(insertComm, newData);
                                    IDB.ExecuteNonQuery(insertComm);
                                    // The new row is registered in the grid index under its group,
                                    // alongside the tree-status mark on the next line.
                                    _GridAgent.Add(EDataType.SeniorHotspotGuide, newData.GroupUUID, newData.UUID);
                                    _TreeStatus.Add(EDataType.SeniorHotspotGuide, newData.GroupUUID);
                                    // One count per inserted copy. `_TaskTotalCount` is therefore
                                    // measured in group copies, not in templates.
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // Later batches of this insert return at the `_TaskResult` guard.
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region 重点引导库--删除

        /// <summary>
        /// 重点引导删除
        /// </summary>
        private sealed class DeleteTask
        {
            /// <summary>任务控制</summary>
            public Editor.Domain.Common.TaskCommand aComm;
            /// <summary>数据引擎</summary>
            public Editor.BLL.Factory.DBHelper _DBHelper;
            /// <summary>图斑索引引擎</summary>
            public Editor.BLL.Factory.GridIndexFactory _GridAgent;
            /// <summary>树状态引擎</summary>
            public Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus;
            /// <summary>任务状态</summary>
            public bool _TaskResult;
            /// <summary>查询参数</summary>
            public Editor.Domain.SQL.Model.SqlColumn[] _SelectColumns;
            /// <summary>父母树幅</summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>当前数量</summary>
            public int _TaskCurrentCount;
            /// <summary>总数量</summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 重点引导删除
            /// </summary>
            /// <param name="taskUuid">本批数据UUID</param>
            internal void TaskDelete(List<long> taskUuid)
            {
                // An exception is logged and clears `_TaskResult`. Rows already deleted or
                // restored in this batch stay that way.
                try
                {
                    // Both checks are repeated per row inside the loop, so a delete batch can stop
                    // part way.
                    if (!_TaskResult) return;
                    if (aComm.IsCancel) return;
                    List<Editor.Domain.SQL.Model.SqlWhere> searchWhere = new List<Editor.Domain.SQL.Model.SqlWhere>();
                    // The select is limited to the guide-row UUIDs of this batch.
                    Editor.Domain.SQL.Model.SqlWhere where = IDB.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), taskUuid);
                    searchWhere.Add(where);
                    using (System.Data.Common.DbCommand aCommSearch = IDB.GetSelectCommand(_DBHelper.Conn, searchWhere, null, null, _SelectColumns))
                    {
                        // The restore and delete commands are both prepared once per batch. Each
                        // row uses exactly one of them, depending on its tag.
                        using (System.Data.Common.DbCommand aCommRestore = IDB.GetRestoreCommand(_DBHelper.Conn, 0))
                        {
                            using (System.Data.Common.DbCommand aCommDel = IDB.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                // The `using` blocks dispose the reader and commands even when the
                                // loop returns early below.
                                using (System.Data.Common.DbDataReader _Reader = IDB.ExecuteReader(aCommSearch))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Unlike the update tasks, a cancel or an earlier
                                            // failure also stops the batch between rows.
                                            if (!_TaskResult) return;
                                            if (aComm.IsCancel) return;
                                            Editor.Domain.EditorDB.MSeniorHotspotGuide aData = new MSeniorHotspotGuide();
                                            // Only `_SelectColumns` are read. Tag, UUID and
                                            // GroupUUID are the fields used below.
                                            ReaderToModel(_Reader, aData, _SelectColumns);
                                            // A row still tagged Default is removed from the grid
                                            // index and deleted by UUID. For a row with any other
                                            // tag, the restore command runs by UUID instead, and
                                            // the row's grid index entry is left in place.
                                            if (aData.Tag == ETagType.Default)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorHotspotGuide, aData.UUID);
                                                IDB.SetParameter(aCommDel, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), aData.UUID);
                                                IDB.ExecuteNonQuery(aCommDel);
                                            }
                                            else
                                            {
                                                IDB.SetParameter(aCommRestore, nameof(Editor.Domain.EditorDB.JW_SeniorHotspotGuide.UUID), aData.UUID);
                                                IDB.ExecuteNonQuery(aCommRestore);
                                            }
                                            // The group UUID is used as both key and value.
                                            // Several deleted rows from one group leave a single
                                            // entry in the shared dictionary.
                                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                            // The group is marked in the tree status whichever
                                            // command ran.
                                            _TreeStatus.Add(EDataType.SeniorHotspotGuide, aData.GroupUUID);
                                            // Every read row counts once, whether it was deleted
                                            // or restored.
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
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
                    // Later batches of this delete return at the `_TaskResult` guard.
                    _TaskResult = false;
                }
            }
        }

        #endregion
    }
}
