/*
 * Runs four bulk operations over the sublink rows named by the task column of a DBKey. Two are
 * duplicate checks that remove or mark every row QueryRepeat returns, and one of them also
 * executes a re-add command per row first; the other two are column edits, one through URLEditFun
 * and one through a plain or regex word replacement. Each method sums the task UUIDs to size
 * progress, walks the task entries, and pages their UUIDs into Parallel.ForEach, where each worker
 * selects its page by UUID and reuses one set of prepared commands for all its rows. Workers share
 * a failure flag, a progress counter and the command's cancel state, and a cancel or failure makes
 * the method return false before anything is committed. On success the grid index and tree status
 * recorded along the way may be followed by group cache refreshes, and then the task column is
 * cleared and the helper's MultipleCommit runs.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain;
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
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        /// <summary>
        /// 查重并删除
        /// </summary>
        public bool QueryRepeatCheckDelete(DBKey aKey, BulkInertType aOrder = BulkInertType.SortDESC)
        {
            // Removes each row that QueryRepeat reports for a task entry: a row tagged Add is
            // deleted from the table and from the grid index, and any other row is marked Delete
            // with the current time. Returns true only after every page was handled without cancel
            // or error and the changes were committed. Any exception, including one during setup,
            // is logged and returns false.
            try
            {
                // taskCol is enumerated twice, first to size progress and then for the work, and
                // it is cleared only on the success path; each entry's Value holds the task UUIDs
                // that are passed with its Key to QueryRepeat.
                var taskCol = GetTaskColumn(aKey);
                var taskUuid = new List<long>();
                foreach (var item in taskCol)
                {
                    taskUuid.AddRange(item.Value);
                }
                // The total is the count of all task UUIDs, while progress counts only rows read
                // back from the repeat results. With 10 task UUIDs whose repeat results hold 4
                // rows, the last report is 4 of 10.
                var _TaskTotalCount = taskUuid.Count;
                // This method creates and starts its own RepeatCheck command. Its IsCancel is
                // polled at every loop level, and Finish is reached only on the success path.
                var aComm = TaskCommandManage.I.GetCommand(TaskType.RepeatCheck, _TaskTotalCount);
                aComm.Start(_TaskTotalCount);

                // Shared failure flag: a worker that catches an exception sets it to false, and
                // every other worker and the outer loops check it to stop early, so one failing
                // page ends the whole run.
                bool _TaskResult = true;
                var _DBHelper = aKey.DBHelper;
                // Both factories are shared by all workers. They record the sublinks removed from
                // the grid index and the groups whose tree status changed.
                var _GridAgent = new GridIndexFactory(aKey);
                var _TreeStatus = new TreeEditStatusFactory(aKey);
                // The Tag read here decides between delete and mark, and GroupUUID feeds the tree
                // status and the cache refresh; the plan and item columns fill the model but are
                // not used below.
                var _SelectColumns = new[]
                {
                    SqlColumn.UUID_,
                    SqlColumn.PlanUUID,
                    SqlColumn.PlanID,
                    SqlColumn.GroupUUID,
                    SqlColumn.GroupID,
                    SqlColumn.ItemUUID,
                    SqlColumn.ItemID,
                    SqlColumn.Tag
                };
                // Marking a row writes only Tag and LastUpdateTime, so this list both builds the
                // update command and binds its parameters from the model.
                var _UpdateColumns = new[]
                {
                    SqlColumn.Tag,
                    SqlColumn.LastUpdateTime
                };
                // Used as a concurrent set of GroupUUIDs, with key and value equal, so a group hit
                // by many removed rows is refreshed only once after the loops.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                // Progress counter shared by all workers and passed by ref to
                // MyTools.CountIncrement.
                int _TaskCurrentCount = 0;

                // Task entries run one after another, and Parallel.ForEach blocks until all pages
                // of one repeat group are done, so only pages inside a single group run at the
                // same time.
                foreach (var item in taskCol)
                {
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    if (_TaskResult == false)
                    {
                        return false;
                    }
                    // QueryRepeat receives the entry's key, its UUIDs and the sort order aOrder.
                    // Each element of its result is a group of keyed model lists, which is
                    // flattened below.
                    var list = QueryRepeat(aKey, item.Key, item.Value, aOrder);
                    foreach (var temp in list)
                    {
                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        if (_TaskResult == false)
                        {
                            return false;
                        }

                        // Every model UUID in this repeat group is gathered, whatever its key, so
                        // each of them is read again and removed below.
                        var newTaskUuid = new List<long>();
                        foreach (var item7 in temp)
                        {
                            foreach (var model in item7.Value)
                            {
                                newTaskUuid.Add(model.UUID);
                            }
                        }


                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        if (_TaskResult == false)
                        {
                            return false;
                        }
                        // Each page from GetPageList becomes one UUID-containment filter, so the
                        // group's rows are fetched in pages rather than with one query per row.
                        var newTaskUuidList = newTaskUuid.GetPageList(2500);

                        // The degree of parallelism comes from DataControl.UseCpuCount. All
                        // workers use the same _DBHelper.Conn but build their own commands.
                        Parallel.ForEach(newTaskUuidList, DataControl.UseCpuCount.GetParallelOptions(), pageUuid =>
                        {
                            try
                            {
                                // A worker that starts after a cancel or failure returns at once
                                // and leaves its page untouched.
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                if (_TaskResult == false)
                                {
                                    return;
                                }

                                var whereList = new List<SqlWhere>();
                                var whereModel = GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID_, pageUuid);
                                whereList.Add(whereModel);

                                // The select, update and delete commands are prepared once per
                                // page and reused for every row by resetting their parameters. The
                                // using blocks dispose them, along with the reader, when the page
                                // ends or throws.
                                using (var selectCommand = GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                                using (var updateCommand = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                using (var deleteCommand = GetDeleteCommand(_DBHelper.Conn, 0))
                                using (var reader = ExecuteReader(selectCommand))
                                {
                                    // A null reader skips the page without counting any progress.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Breaking here stops only this worker's page. The
                                            // checks after Parallel.ForEach and at the top of the
                                            // loops turn the stop into a false result.
                                            if (aComm.IsCancel)
                                            {
                                                break;
                                            }
                                            if (_TaskResult == false)
                                            {
                                                break;
                                            }

                                            var tempSublink = new MSublink();
                                            ReaderToModel(reader, tempSublink, _SelectColumns);

                                            // A row still tagged Add is removed outright: first
                                            // from the grid index, then from the table by UUID.
                                            if (tempSublink.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.Sublink, tempSublink.UUID);

                                                SetParameter(deleteCommand, SqlColumn.UUID_, tempSublink.UUID);
                                                ExecuteNonQuery(deleteCommand);
                                            }
                                            else
                                            {
                                                // Any other tag becomes Delete, stamped with the
                                                // current time. The row stays in the table, and
                                                // SetParameter binds Tag and LastUpdateTime from the
                                                // model.
                                                tempSublink.Tag = ETagType.Delete;
                                                tempSublink.LastUpdateTime = DateTime.Now;

                                                SetParameter(updateCommand, SqlColumn.UUID_, tempSublink.UUID);
                                                SetParameter(updateCommand, tempSublink, _UpdateColumns);
                                                ExecuteNonQuery(updateCommand);
                                            }

                                            // The group is recorded in both branches, so a hard
                                            // delete and a mark both lead to the tree status entry
                                            // and the group cache refresh.
                                            _ParentDic[tempSublink.GroupUUID] = tempSublink.GroupUUID;
                                            _TreeStatus.Add(EDataType.Sublink, tempSublink.GroupUUID);

                                            // Progress rises once per row read, whether that row
                                            // was deleted or marked.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is logged and the flag cleared but not rethrown,
                                // so Parallel.ForEach completes normally and the flag alone
                                // carries the failure.
                                LogContext.GetLogger().Print.Error(ex);
                                _TaskResult = false;
                            }
                        });
                    }
                }
                // These checks catch a cancel or failure raised during the last Parallel.ForEach.
                // Returning here skips the cache refresh, taskCol.Clear, MultipleCommit and
                // Finish.
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (_TaskResult == false)
                {
                    return false;
                }
                // Group UUIDs go to UpdateCacheValue in pages sized by the 100 argument, with
                // SublinkGroup as the parent type and Sublink as the child type.
                foreach (var item in _ParentDic.Keys.GetPageList(100))
                {
                    UpdateCacheValue(aKey, EDataType.SublinkGroup, EDataType.Sublink, item);
                }
                // Clear, commit and Finish run in this order, and only when every earlier check
                // has passed.
                taskCol.Clear();
                _DBHelper.MultipleCommit();
                aComm.Finish();
                return true;
            }
            catch (Exception ex)
            {
                // This catch handles exceptions raised outside the workers, for example from
                // GetTaskColumn, QueryRepeat or the commit. It returns false without finishing the
                // command.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 查重并标记
        /// </summary>
        public bool QueryRepeatCheckReAdd(DBKey aKey, BulkInertType aOrder = BulkInertType.SortDESC)
        {
            // Follows the flow of QueryRepeatCheckDelete with one difference. Before each repeat
            // row is deleted or marked, GetDeleteReAddCommand is executed with that row's UUID,
            // plan and group values and a fresh UUID, and the fresh UUID is added to the grid
            // index under the row's group. No group cache refresh runs at the end.
            try
            {
                var taskCol = GetTaskColumn(aKey);
                var taskUuid = new List<long>();
                foreach (var item in taskCol)
                {
                    taskUuid.AddRange(item.Value);
                }
                // As in the delete variant, progress counts rows from the repeat results against
                // the total of all task UUIDs.
                var _TaskTotalCount = taskUuid.Count;
                var aComm = TaskCommandManage.I.GetCommand(TaskType.RepeatCheck, _TaskTotalCount);
                aComm.Start(_TaskTotalCount);

                bool _TaskResult = true;
                var _DBHelper = aKey.DBHelper;
                var _GridAgent = new GridIndexFactory(aKey);
                var _TreeStatus = new TreeEditStatusFactory(aKey);
                // The plan and group columns must be read here because they are passed to
                // GetDeleteReAddCommand.
                var _SelectColumns = new[]
                {
                    SqlColumn.UUID_,
                    SqlColumn.PlanUUID,
                    SqlColumn.PlanID,
                    SqlColumn.GroupUUID,
                    SqlColumn.GroupID,
                    SqlColumn.ItemUUID,
                    SqlColumn.ItemID,
                    SqlColumn.Tag
                };
                // This is the same two-column mark as in the delete variant.
                var _UpdateColumns = new[]
                {
                    SqlColumn.Tag,
                    SqlColumn.LastUpdateTime
                };
                // Progress counter shared by every worker through a ref increment.
                int _TaskCurrentCount = 0;

                foreach (var item in taskCol)
                {
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    if (_TaskResult == false)
                    {
                        return false;
                    }

                    // Repeat results are flattened and paged exactly as in QueryRepeatCheckDelete.
                    var list = QueryRepeat(aKey, item.Key, item.Value, aOrder);
                    foreach (var temp in list)
                    {
                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        if (_TaskResult == false)
                        {
                            return false;
                        }

                        var newTaskUuid = new List<long>();
                        foreach (var item7 in temp)
                        {
                            foreach (var model in item7.Value)
                            {
                                newTaskUuid.Add(model.UUID);
                            }
                        }


                        if (aComm.IsCancel)
                        {
                            return false;
                        }
                        if (_TaskResult == false)
                        {
                            return false;
                        }
                        var newTaskUuidList = newTaskUuid.GetPageList(2500);

                        // Each worker handles one page, and all workers share _DBHelper.Conn, the
                        // failure flag, the counter and both factories.
                        Parallel.ForEach(newTaskUuidList, DataControl.UseCpuCount.GetParallelOptions(), pageUuid =>
                        {
                            try
                            {
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                if (_TaskResult == false)
                                {
                                    return;
                                }

                                var whereList = new List<SqlWhere>();
                                var whereModel = GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID_, pageUuid);
                                whereList.Add(whereModel);

                                using (var selectCommand = GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                                using (var updateCommand = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                using (var deleteCommand = GetDeleteCommand(_DBHelper.Conn, 0))
                                using (var reader = ExecuteReader(selectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (aComm.IsCancel)
                                            {
                                                break;
                                            }
                                            if (_TaskResult == false)
                                            {
                                                break;
                                            }

                                            var tempSublink = new MSublink();
                                            ReaderToModel(reader, tempSublink, _SelectColumns);

                                            //生成重复数据补齐
                                            var newUuid = GuidFactory.GetGuid(aKey);
                                            // The fresh UUID from GuidFactory for this key is
                                            // passed with the row's UUID, plan and group values.
                                            // This command is built per row because its values
                                            // change each time, unlike the update and delete
                                            // commands, which are reused.
                                            var comm = GetDeleteReAddCommand(
                                                _DBHelper.Conn,
                                                tempSublink.UUID,
                                                tempSublink.PlanUUID,
                                                tempSublink.PlanID,
                                                tempSublink.GroupUUID,
                                                tempSublink.GroupID,
                                                newUuid);
                                            ExecuteNonQuery(comm);
                                            // The fresh UUID is recorded in the grid index under
                                            // the row's group before the row itself is handled, so
                                            // the group gains one index entry for each row read.
                                            _GridAgent.Add(EDataType.Sublink, tempSublink.GroupUUID, newUuid);

                                            // The repeat row is then handled as in the delete
                                            // variant: a row tagged Add is deleted, and any other
                                            // row is marked Delete.
                                            if (tempSublink.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.Sublink, tempSublink.UUID);

                                                SetParameter(deleteCommand, SqlColumn.UUID_, tempSublink.UUID);
                                                ExecuteNonQuery(deleteCommand);
                                            }
                                            else
                                            {
                                                tempSublink.Tag = ETagType.Delete;
                                                tempSublink.LastUpdateTime = DateTime.Now;

                                                SetParameter(updateCommand, SqlColumn.UUID_, tempSublink.UUID);
                                                SetParameter(updateCommand, tempSublink, _UpdateColumns);
                                                ExecuteNonQuery(updateCommand);
                                            }

                                            // Only the tree status records the group here; this
                                            // method keeps no group set and makes no
                                            // UpdateCacheValue call.
                                            _TreeStatus.Add(EDataType.Sublink, tempSublink.GroupUUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is logged and the shared flag set to false, as in
                                // the delete variant.
                                LogContext.GetLogger().Print.Error(ex);
                                _TaskResult = false;
                            }
                        });
                    }
                }
                // A cancel or failure returns false before Clear, commit and Finish.
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (_TaskResult == false)
                {
                    return false;
                }
                // On success the task column is cleared, the helper commits, and the command
                // finishes.
                taskCol.Clear();
                _DBHelper.MultipleCommit();
                aComm.Finish();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions raised outside the workers are logged and returned as false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public bool QueryURLEditCheck(DBKey aKey, URLEditModel aData, AdvEditResult aEditResult, DebugCommand aComm = null)
        {
            // Applies URLEditFun to each task row, validates the edited columns again, and merges
            // any validation errors into the row's LocalStatus JSON. It then writes back the
            // edited columns together with Tag, LocalStatus and LastUpdateTime. Returns true at
            // once when aData has no columns, true after a full committed run, and false on cancel
            // or any error; aEditResult.SuccessCount grows by one for each row written.
            try
            {
                // An empty edit counts as success before any task data or command is touched, so
                // the task column stays as it was.
                if (aData == null || aData.Coloums == null || aData.Coloums.Count == 0)
                {
                    return true;
                }
                var taskCol = GetTaskColumn(aKey);
                var taskUuid = new List<long>();
                foreach (var item in taskCol)
                {
                    taskUuid.AddRange(item.Value);
                }
                // Each task UUID is read once here, so progress can reach the total.
                var _TaskTotalCount = taskUuid.Count;

                // A caller may pass a running command so that progress and cancel state are
                // shared. Only when none is given is a DataEdit command created and started here,
                // and this method calls Finish in neither case.
                if (aComm == null)
                {
                    aComm = TaskCommandManage.I.GetCommand(TaskType.DataEdit, _TaskTotalCount);
                    aComm.Start(_TaskTotalCount);
                }

                bool _TaskResult = true;
                var _DBHelper = aKey.DBHelper;
                var _TreeStatus = new TreeEditStatusFactory(aKey);
                // All editable columns are read so that both URLEditFun and validation see the
                // full row, while only the edited columns, with the tag, local status and update
                // time, are written back.
                var _SelectColumns = SqlColumnStatus.GetEditAll();
                // The copy keeps aData.Coloums unchanged, and that list is still used for
                // validation and for filtering LocalStatus. For edited columns [A, B], the update
                // list becomes [A, B, Tag, LocalStatus, LastUpdateTime].
                var _UpdateColumns = new List<string>(aData.Coloums);
                _UpdateColumns.AddRange(new[] { SqlColumn.Tag, SqlColumn.LocalStatus, SqlColumn.LastUpdateTime });
                int _TaskCurrentCount = 0;
                // One timestamp is taken before the loop, so every row edited in this run gets the
                // same LastUpdateTime.
                var _UpdateTime = DateTime.Now;

                foreach (var item in taskCol)
                {
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    if (_TaskResult == false)
                    {
                        return false;
                    }

                    // Unlike the repeat checks, each entry's task UUIDs are paged directly, with
                    // no QueryRepeat step.
                    var taskUuidList = item.Value.GetPageList(2500);

                    Parallel.ForEach(taskUuidList, DataControl.UseCpuCount.GetParallelOptions(), pageUuid =>
                    {
                        try
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            var whereList = new List<SqlWhere>();
                            var whereModel = GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID_, pageUuid);
                            whereList.Add(whereModel);

                            // Three commands are prepared per page and reused for every row: the
                            // select that feeds the reader, the column update, and the default-tag
                            // command.
                            using (var selectCommand = GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                            using (var updateCommand = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            using (var tagCommand = GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var reader = ExecuteReader(selectCommand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }
                                        if (_TaskResult == false)
                                        {
                                            break;
                                        }

                                        var tempSublink = new MSublink();
                                        ReaderToModel(reader, tempSublink, _SelectColumns);

                                        // When URLEditFun returns false the row is not written,
                                        // and it counts toward progress but not toward
                                        // SuccessCount.
                                        var bResult = URLEditFun(tempSublink, aData);
                                        if (bResult == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        #region 新增

                                        // ToValid is given only the edited columns of this row,
                                        // and each of its results becomes a LocalStatusModel
                                        // carrying the column name and error code.
                                        var tempValidResult = ToValid(aKey, tempSublink, aData.Coloums, true);
                                        List<LocalStatusModel> tempModelURLEdit = null;
                                        if (tempValidResult != null && tempValidResult.Count > 0)
                                        {
                                            tempModelURLEdit = new List<LocalStatusModel>();
                                            foreach (var item7 in tempValidResult)
                                            {
                                                var aModel = new LocalStatusModel();
                                                aModel.ColumnName = item7.ColumnName;
                                                aModel.ErrorCode = item7.ErrorCode;
                                                tempModelURLEdit.Add(aModel);
                                            }
                                        }

                                        // Merge rule for LocalStatus: stored entries for the
                                        // edited columns are dropped, new validation errors are
                                        // added, and entries for other columns remain. For
                                        // example, stored errors on A and B, edited columns [A]
                                        // and a new error on A leave B plus the new A; with no new
                                        // error, only B remains.
                                        var tempLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(tempSublink.LocalStatus);
                                        if (tempModelURLEdit != null && tempModelURLEdit.Count > 0)
                                        {
                                            if (tempLocalStatus == null)
                                            {
                                                tempLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                tempLocalStatus.RemoveAll(e =>
                                                {
                                                    return aData.Coloums.Contains(e.ColumnName);
                                                });
                                            }
                                            tempLocalStatus.AddRange(tempModelURLEdit);
                                        }
                                        else
                                        {
                                            if (tempLocalStatus != null)
                                            {
                                                tempLocalStatus.RemoveAll(e =>
                                                {
                                                    return aData.Coloums.Contains(e.ColumnName);
                                                });
                                            }
                                        }
                                        // An empty or absent list is stored as an empty string
                                        // rather than as serialized JSON.
                                        if (tempLocalStatus == null || tempLocalStatus.Count == 0)
                                        {
                                            tempSublink.LocalStatus = "";
                                        }
                                        else
                                        {
                                            tempSublink.LocalStatus = JsonHelper.SerializeObject(tempLocalStatus);
                                        }

                                        // Only a Default tag becomes Update; any other tag, such
                                        // as Add, is kept as it is.
                                        if (tempSublink.Tag == ETagType.Default)
                                        {
                                            tempSublink.Tag = ETagType.Update;
                                        }
                                        tempSublink.LastUpdateTime = _UpdateTime;

                                        SetParameter(updateCommand, SqlColumn.UUID_, tempSublink.UUID);
                                        // Only the edited columns, with the tag, local status and
                                        // update time, are bound, so the update command
                                        // built from the same column list receives matching
                                        // parameters.
                                        SetParameter(updateCommand, tempSublink, _UpdateColumns.ToArray());
                                        ExecuteNonQuery(updateCommand);

                                        //默认删除标记
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // The default-tag command runs for each written row,
                                            // after its update, and only when
                                            // EditorConfig.IgnoreTagCheck is 0; any other value
                                            // skips it.
                                            SetParameter(tagCommand, SqlColumn.UUID_, tempSublink.UUID);
                                            ExecuteNonQuery(tagCommand);
                                        }

                                        // Edited groups are recorded in tree status only; this
                                        // method touches neither the grid index nor the group
                                        // cache.
                                        _TreeStatus.Add(EDataType.Sublink, tempSublink.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // SuccessCount is a field of the caller's aEditResult,
                                        // incremented by ref from every worker, and this method
                                        // never resets it.
                                        MyTools.CountIncrement(ref aEditResult.SuccessCount);
                                        #endregion
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged and the shared flag set to false, which stops
                            // the other workers and the outer loop.
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (_TaskResult == false)
                {
                    return false;
                }
                // Clearing and committing happen only after every page has succeeded without a
                // cancel.
                taskCol.Clear();
                _DBHelper.MultipleCommit();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions raised outside the workers are logged and returned as false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 替换数据
        /// </summary>
        public bool QueryWordReplaceCheck(DBKey aKey, WordReplaceEditModel aData, AdvEditResult aEditResult, DebugCommand aComm = null)
        {
            // Replaces text in the chosen columns of each task row through WordReplaceFun, then
            // validates, merges LocalStatus and writes the row as QueryURLEditCheck does. When a
            // replaced column is StartTime, EndTime, ItemUUID or ItemID, each written row is also
            // added again to the grid index, and the caches of the touched groups are refreshed
            // after the loop.
            try
            {
                if (aData == null || aData.Coloums == null || aData.Coloums.Count == 0)
                {
                    return true;
                }

                // The pattern is built once and shared by all workers. An invalid pattern makes
                // the Regex constructor throw inside the try, so the method logs it and returns
                // false before any command is created.
                Regex _Regex;
                if (aData.IsRegex)
                {
                    _Regex = new Regex(aData.SourceWord);
                }
                else
                {
                    // Without IsRegex no Regex is built, and WordReplaceFun receives null.
                    _Regex = null;
                }

                var taskCol = GetTaskColumn(aKey);
                var taskUuid = new List<long>();
                foreach (var item in taskCol)
                {
                    taskUuid.AddRange(item.Value);
                }
                var _TaskTotalCount = taskUuid.Count;

                if (aComm == null)
                {
                    aComm = TaskCommandManage.I.GetCommand(TaskType.DataEdit, _TaskTotalCount);
                    aComm.Start(_TaskTotalCount);
                }

                // _NeedRepeat is true when any edited column is one of these four; only then are
                // grid index entries re-added per row and group caches refreshed at the end.
                // Columns [X, ItemID] give true, while a list holding none of the four gives
                // false.
                bool _NeedRepeat = aData.Coloums.Contains(SqlColumn.StartTime) ||
                                   aData.Coloums.Contains(SqlColumn.EndTime) ||
                                   aData.Coloums.Contains(SqlColumn.ItemUUID) ||
                                   aData.Coloums.Contains(SqlColumn.ItemID);

                bool _TaskResult = true;
                var _DBHelper = aKey.DBHelper;
                var _GridAgent = new GridIndexFactory(aKey);
                var _TreeStatus = new TreeEditStatusFactory(aKey);
                var _SelectColumns = SqlColumnStatus.GetEditAll();
                // Unlike QueryURLEditCheck, the update list is the full set from
                // SqlColumnStatus.GetDB, not just the edited columns, so each written row sends
                // all of those columns back from the model.
                var _UpdateColumns = new List<string>(SqlColumnStatus.GetDB());
                // Groups are collected for every written row, but they are used only when
                // _NeedRepeat is true.
                var _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskCurrentCount = 0;
                // A single timestamp shared by all rows written in this run.
                var _UpdateTime = DateTime.Now;

                foreach (var item in taskCol)
                {
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    if (_TaskResult == false)
                    {
                        return false;
                    }

                    // The task UUIDs of each entry are paged directly, as in QueryURLEditCheck.
                    var taskUuidList = item.Value.GetPageList(2500);

                    Parallel.ForEach(taskUuidList, DataControl.UseCpuCount.GetParallelOptions(), pageUuid =>
                    {
                        try
                        {
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            var whereList = new List<SqlWhere>();
                            var whereModel = GetWhereContain(ESqlConnectionSign.And, SqlColumn.UUID_, pageUuid);
                            whereList.Add(whereModel);

                            using (var selectCommand = GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                            using (var updateCommand = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            using (var tagCommand = GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var reader = ExecuteReader(selectCommand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }
                                        if (_TaskResult == false)
                                        {
                                            break;
                                        }

                                        var tempSublink = new MSublink();
                                        ReaderToModel(reader, tempSublink, _SelectColumns);

                                        // WordReplaceFun receives the shared Regex or null. A
                                        // false result leaves the row unwritten and counts it only
                                        // toward progress.
                                        var bResult = WordReplaceFun(tempSublink, aData, _Regex);
                                        if (bResult == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        #region 新增

                                        // Validation and the LocalStatus merge follow the same
                                        // rule as in QueryURLEditCheck: stored entries for the
                                        // replaced columns are either replaced by new errors or
                                        // dropped.
                                        var tempValidResult = ToValid(aKey, tempSublink, aData.Coloums, true);
                                        List<LocalStatusModel> tempModelURLEdit = null;
                                        if (tempValidResult != null && tempValidResult.Count > 0)
                                        {
                                            tempModelURLEdit = new List<LocalStatusModel>();
                                            foreach (var item7 in tempValidResult)
                                            {
                                                var aModel = new LocalStatusModel();
                                                aModel.ColumnName = item7.ColumnName;
                                                aModel.ErrorCode = item7.ErrorCode;
                                                tempModelURLEdit.Add(aModel);
                                            }
                                        }

                                        var tempLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(tempSublink.LocalStatus);
                                        if (tempModelURLEdit != null && tempModelURLEdit.Count > 0)
                                        {
                                            if (tempLocalStatus == null)
                                            {
                                                tempLocalStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                tempLocalStatus.RemoveAll(e =>
                                                {
                                                    return aData.Coloums.Contains(e.ColumnName);
                                                });
                                            }
                                            tempLocalStatus.AddRange(tempModelURLEdit);
                                        }
                                        else
                                        {
                                            if (tempLocalStatus != null)
                                            {
                                                tempLocalStatus.RemoveAll(e =>
                                                {
                                                    return aData.Coloums.Contains(e.ColumnName);
                                                });
                                            }
                                        }
                                        if (tempLocalStatus == null || tempLocalStatus.Count == 0)
                                        {
                                            tempSublink.LocalStatus = "";
                                        }
                                        else
                                        {
                                            tempSublink.LocalStatus = JsonHelper.SerializeObject(tempLocalStatus);
                                        }

                                        // Only a Default tag becomes Update; any other tag stays.
                                        if (tempSublink.Tag == ETagType.Default)
                                        {
                                            tempSublink.Tag = ETagType.Update;
                                        }
                                        tempSublink.LastUpdateTime = _UpdateTime;

                                        SetParameter(updateCommand, SqlColumn.UUID_, tempSublink.UUID);
                                        SetParameter(updateCommand, tempSublink, _UpdateColumns.ToArray());
                                        ExecuteNonQuery(updateCommand);

                                        //默认删除标记
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            // As in QueryURLEditCheck, the default-tag command
                                            // runs only when EditorConfig.IgnoreTagCheck is 0.
                                            SetParameter(tagCommand, SqlColumn.UUID_, tempSublink.UUID);
                                            ExecuteNonQuery(tagCommand);
                                        }

                                        // Whenever a time or item column was replaced, the row's
                                        // own UUID is added again to the grid index under its
                                        // group.
                                        if (_NeedRepeat)
                                        {
                                            _GridAgent.Add(EDataType.Sublink, tempSublink.GroupUUID, tempSublink.UUID);
                                        }

                                        // The group is recorded for the later cache refresh as
                                        // well as for tree status.
                                        _ParentDic[tempSublink.GroupUUID] = tempSublink.GroupUUID;
                                        _TreeStatus.Add(EDataType.Sublink, tempSublink.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // Counted by ref into the caller's result for every
                                        // written row.
                                        MyTools.CountIncrement(ref aEditResult.SuccessCount);
                                        #endregion
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogContext.GetLogger().Print.Error(ex);
                            // A failure is logged and flagged, and the other workers stop at their
                            // next check.
                            _TaskResult = false;
                        }
                    });
                }
                if (aComm.IsCancel)
                {
                    return false;
                }
                if (_TaskResult == false)
                {
                    return false;
                }
                // Caches are refreshed in pages sized by the 100 argument, only after every worker
                // succeeded and only when _NeedRepeat is set.
                if (_NeedRepeat == true)
                {
                    //添加缓存
                    foreach (var item in _ParentDic.Keys.GetPageList(100))
                    {
                        UpdateCacheValue(aKey, EDataType.SublinkGroup, EDataType.Sublink, item);
                    }
                }
                // Clear and commit run as in QueryURLEditCheck, and the command is not finished
                // here.
                taskCol.Clear();
                _DBHelper.MultipleCommit();
                return true;
            }
            catch (Exception ex)
            {
                // Errors raised outside the workers end here, including an invalid regex pattern.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
