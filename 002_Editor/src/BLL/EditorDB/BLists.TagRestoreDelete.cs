/*
 * Runs batch jobs over the indicator list table, each driven by the UUID lists that
 * BGroupTask.GetTaskInfo returns. The jobs are: revalidating rows and refreshing their LocalStatus
 * and Tag; copying one template row into every listed group; purging rows tagged Delete while
 * restoring or re-tagging the rest; and re-adding rows under new UUIDs. Every method first drops
 * null or empty lists and reports zero against the summed list sizes. It then walks the lists in
 * order on one DBHelper connection, selecting the rows (list rows, or group rows for the copy)
 * whose UUID is in the current list. For each row it counts progress and records the row's group
 * with the tree edit status, and it tells the grid agent about added or removed rows. An exception
 * in one list is logged and sets a shared flag that makes every later list return at once, yet the
 * methods still return 1.
 */
#region Using directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

#endregion Using directives

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 指标
    /// </summary>
    public partial class BLists
    {
        #region =============================== 改变数据状态

        #region TagRestore

        /// <summary>
        /// 重新校验表格数据并更新本地状态
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aCommand">异步任务命令</param>
        /// <returns>执行结果</returns>
        public int TagRestore(DBKey aKey, TaskCommand aCommand)
        {
            // A null command is replaced with a fresh one, so the progress and cancel calls below
            // need no null checks.
            if (aCommand == null)
                aCommand = new TaskCommand();
            // Each value is a list of UUIDs to process. Only the values are used below, and every
            // list goes through the single connection opened next.
            Dictionary<DBHelper, List<long>> taskInfo = BGroupTask.GetTaskInfo();
            using (DBHelper _DBHelper = GetHelperByKey())
            {
                var _DBConnInfo = _DBHelper.DBConnInfo;

                //按数据库取数据
                bool _TaskResult = true;
                // _TaskTotalCount is the sum of all list sizes, and _TaskCurrentCount rises by one
                // per row handled, including rows the URL check skips.
                int _TaskTotalCount = 0;
                int _TaskCurrentCount = 0;
                // The valid column set is fetched once and reused for every row's URL cleanup.
                var _ValidColumns = DalFactory.EditorDB.List.GetValidColumns().ToList();
                // Stored LocalStatus entries whose ColumnName is in this array are dropped and
                // replaced by the new validation results, while entries for other column names are
                // kept.
                string[] _UpdateColumn = new string[]
                {
                    nameof(MLists.LocalStatus),
                };
                // Only these three columns are written back; the update command is built for this
                // set and the same array binds the values.
                string[] _WriteColumns = new string[]
                {
                    nameof(MLists.LocalStatus),
                    nameof(MLists.Tag),
                    nameof(MLists.LastUpdateTime),
                };
                // Taken once before the loop, so every row updated in one run gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                var _TreeStatus = GetTreeEditStatusFactory(_DBConnInfo);
                // Null or empty lists are dropped, so they neither add to the total nor trigger a
                // query. For lists of 3 and 5 UUIDs the total is 8, and progress is reported as n
                // of 8.
                var durTaskInfo = taskInfo.Values.Where(e => e != null && e.Count > 0).ToList();
                //统计处理总量
                _TaskTotalCount = durTaskInfo.Sum(e => e.Count);
                //开始记录总量
                aCommand.ReportValue(0, _TaskTotalCount);
                // List.ForEach runs the lists one after another, and a return inside the lambda
                // ends only the current list, like continue.
                durTaskInfo.ForEach((taskUuid) =>
                {
                    try
                    {
                        // Cancellation and earlier failure are checked only here, once per list,
                        // so a list that has started is read to its end even if the task is
                        // cancelled meanwhile.
                        if (aCommand.IsCancel || !_TaskResult)
                            return;//取消任务
                        // Matches every list row whose UUID is in the current UUID list.
                        var _Wheres = new List<SqlWhere>()
                        {
                            listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MLists.UUID), taskUuid)
                        };
                        var _SelectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres);
                        // The update and default-tag commands are built once per list and reused
                        // for every row, with the row's UUID bound as a parameter before each
                        // execution.
                        var _UpdateComm = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _WriteColumns);
                        var _DefaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                        using (var _Reader = listsDal.ExecuteReader(_SelectComm))
                        {
                            // If the reader is null, the list is passed over without setting the
                            // failure flag.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    //读取数据
                                    MLists _Model = new MLists();
                                    // Fills the model from the current row; the LocalStatus, Tag,
                                    // UUID and GroupUUID read here drive the rest of the loop.
                                    ReaderToModel(_Reader, _Model);
                                    // When URL cleanup returns false, the row is counted for
                                    // progress but neither validated nor written, so its stored
                                    // status and tag stay as they were.
                                    if (!CleanUrlsInColumns(_Model, _ValidColumns))
                                    {
                                        //单处理数量计数
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // ToValid returns the failing columns with their error codes;
                                    // a null or empty result means the row passed and produces no
                                    // new status entries.
                                    var _ModelValidResult = ToValid(aKey, _Model);
                                    List<ValidResult> _ValidResult = _ModelValidResult;
                                    List<LocalStatusModel> _SetLocalStatus = null;
                                    if (_ValidResult != null && _ValidResult.Count > 0)
                                    {
                                        _SetLocalStatus = new List<LocalStatusModel>();
                                        foreach (var _ErrorCode in _ValidResult)
                                        {
                                            var _ErrorModel = new LocalStatusModel();
                                            _ErrorModel.ColumnName = _ErrorCode.ColumnName;
                                            _ErrorModel.ErrorCode = _ErrorCode.ErrorCode;
                                            _SetLocalStatus.Add(_ErrorModel);
                                        }
                                    }
                                    // The stored LocalStatus is a JSON list of LocalStatusModel
                                    // entries, and the branches below also handle a null result.
                                    var _NowLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                    // With new errors, entries for _UpdateColumn names are
                                    // replaced by the new list and other entries are kept; with no
                                    // errors, those entries are only removed. Example: stored
                                    // entries for LocalStatus and A plus new errors for B and C
                                    // give A, B, C.
                                    if (_SetLocalStatus != null && _SetLocalStatus.Count > 0)
                                    {
                                        if (_NowLocalStatus == null)
                                            _NowLocalStatus = new List<LocalStatusModel>();
                                        else
                                            _NowLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        _NowLocalStatus.AddRange(_SetLocalStatus);
                                    }
                                    else if (_NowLocalStatus != null)
                                    {
                                        _NowLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                    // An empty or missing list is stored as an empty string rather
                                    // than as serialised JSON, so a row without errors carries no
                                    // status text.
                                    if (_NowLocalStatus == null || _NowLocalStatus.Count == 0)
                                        _Model.LocalStatus = "";
                                    else
                                        _Model.LocalStatus = JsonHelper.SerializeObject(_NowLocalStatus);
                                    // Only rows still tagged Default move to Update; rows tagged
                                    // Add, Delete or anything else keep their tag.
                                    if (_Model.Tag == ETagType.Default)
                                        _Model.Tag = ETagType.Update;//只自动修改正常的数据
                                    _Model.LastUpdateTime = _UpdateTime;//数据状态改变，更新最后修改时间
                                    // The UUID parameter keys the update to this row, and the
                                    // model values for the three write columns are bound next.
                                    listsDal.SetParameter(_UpdateComm, nameof(MLists.UUID), _Model.UUID);
                                    // Only the columns in _WriteColumns are bound from the model,
                                    // so the update writes LocalStatus, Tag and LastUpdateTime.
                                    listsDal.SetParameter(_UpdateComm, _Model, _WriteColumns.ToArray());
                                    listsDal.ExecuteNonQuery(_UpdateComm);
                                    // When IgnoreTagCheck is 0, the default-tag command also runs
                                    // for this UUID after the update; any other value skips it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        listsDal.SetParameter(_DefaultTagCommand, nameof(MLists.UUID), _Model.UUID);
                                        listsDal.ExecuteNonQuery(_DefaultTagCommand);
                                    }
                                    // The row's group is recorded with the tree edit status for
                                    // every row that passes the URL check, whether or not its
                                    // status changed.
                                    _TreeStatus.Add(EDataType.GLIndex, _Model.GroupUUID);
                                    //单处理数量计数
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }//while (_Reader.Read())
                            }//if (_Reader!=null)
                        }
                    }
                    catch (Exception _e)
                    {
                        // The error is logged under the RebuildTreeStatus label and the flag is
                        // cleared, so every later list returns at once; the method still returns
                        // 1.
                        LogContext.GetLogger().Print.Error("RebuildTreeStatus", _e);
                        _TaskResult = false;
                    }
                    return;
                });
                // 1 is returned whether the lists completed, failed or were cancelled, so failures
                // show only in the log.
                return 1;
            }
        }

        #endregion TagRestore

        #region CopyToGroups

        /// <summary>
        /// 将数据复制到各个组
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aData">要复制的数据</param>
        /// <param name="aComm">异步任务命令</param>
        /// <returns>执行结果</returns>
        public int CopyToGroups(DBKey aKey, MLists aData, TaskCommand aComm)
        {
            if (aComm == null)
                aComm = new TaskCommand();
            // Here the lists hold group UUIDs, and each selected group row receives one copy of
            // aData.
            Dictionary<DBHelper, List<long>> taskInfo = BGroupTask.GetTaskInfo();
            using (DBHelper _DBHelper = GetHelperByKey())
            {
                var _DBConnInfo = _DBHelper.DBConnInfo;
                bool _TaskResult = true;
                int _TaskTotalCount = 0;
                int _TaskCurrentCount = 0;
                SqlColumn[] _ParentSelectColumns = Array.Empty<SqlColumn>();
                // The grid agent learns of each inserted row with its group, and the tree status
                // records each group touched.
                var _GridAgent = GetGridAgent(_DBConnInfo);
                var _TreeStatus = GetTreeEditStatusFactory(_DBConnInfo);
                // Filtering and totals work as in TagRestore. For example, lists of 2 and 4 group
                // UUIDs give a total of 6, with one step per inserted copy.
                var durTaskInfo = taskInfo.Values.Where(e => e != null && e.Count > 0).ToList();
                //统计处理总量
                _TaskTotalCount = durTaskInfo.Sum(e => e.Count);
                //开始记录总量
                aComm.ReportValue(0, _TaskTotalCount);
                durTaskInfo.ForEach((taskUuid) =>
                {
                    try
                    {
                        // Failure is checked before cancellation. Either one ends this list, and
                        // because the flags stay set, every later list too.
                        if (!_TaskResult)
                            return;//失败立刻终止
                        if (aComm.IsCancel)
                            return;//取消任务
                        // The filter is built with the group DAL and matches group rows whose UUID
                        // is in the current list.
                        var _Wheres = new List<SqlWhere>()
                        {
                            DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(MLists.UUID), taskUuid)
                        };
                        // One insert command is reused for every copy in this list and disposed
                        // once the list is done.
                        using (var _InsertComm = listsDal.GetInsertCommand(_DBHelper.Conn))
                        {
                            // Rows are handed to the callback. A return inside it ends only the
                            // callback, after which the outer lambda ends this list.
                            BGroup.GetDataReader(_DBHelper.Conn, _Wheres, null, null, _Reader =>
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Flags are rechecked per group row, so cancellation stops
                                        // partway through a list here, unlike TagRestore.
                                        if (!_TaskResult)
                                            return;//失败立刻终止
                                        if (aComm.IsCancel)
                                            return;//取消任务
                                        MLists _Model = new MLists();
                                        // Starts from aData through BaseCopy; the group, plan, ID
                                        // and UUID fields set next overwrite whatever was copied.
                                        _Model.BaseCopy(aData);
                                        // The group row's own ID and UUID become the copy's
                                        // GroupID and GroupUUID, and its PlanID and PlanUUID are
                                        // carried over, so the copy sits under that group and its
                                        // plan.
                                        _Model.GroupID = MyConvert.ToLong(_Reader[nameof(MLists.ID)]);
                                        _Model.GroupUUID = MyConvert.ToLong(_Reader[nameof(MLists.UUID)]);
                                        _Model.PlanID = MyConvert.ToLong(_Reader[nameof(MLists.PlanID)]);
                                        _Model.PlanUUID = MyConvert.ToLong(_Reader[nameof(MLists.PlanUUID)]);
                                        // An ID of 0 and a fresh UUID from GuidFactory make each
                                        // copy a separate row. Copying aData into three groups
                                        // gives three rows with three different UUIDs.
                                        _Model.ID = 0;
                                        _Model.UUID = GuidFactory.GetGuid(aKey);
                                        listsDal.SetParameter(_InsertComm, _Model);
                                        listsDal.ExecuteNonQuery(_InsertComm);
                                        // The grid agent learns the new UUID under its group
                                        // before the group is recorded for the tree.
                                        _GridAgent.Add(EDataType.GLIndex, _Model.GroupUUID, _Model.UUID);
                                        _TreeStatus.Add(EDataType.GLIndex, _Model.GroupUUID);
                                        //单处理数量计数
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }//while (_Reader.Read())
                                }//if (_Reader!=null)
                            }, _ParentSelectColumns.ToArray());
                        }
                    }
                    catch (Exception _e)
                    {
                        // The error is logged and the flag is cleared, which stops all remaining
                        // lists.
                        LogContext.GetLogger().Print.Error(_e);
                        _TaskResult = false;
                    }
                    return;
                });
                // 1 is returned here regardless of failure or cancellation.
                return 1;
            }
        }

        #endregion CopyToGroups

        #region TagDelete

        /// <summary>
        /// 整理清除表格中已经被标记为删除的行
        /// </summary>
        /// <param name="aComm">异步任务命令</param>
        /// <returns>执行结果</returns>
        public int TagDelete(TaskCommand aComm)
        {
            if (aComm == null)
                aComm = new TaskCommand();

            //清理表格数据
            Dictionary<DBHelper, List<long>> taskInfo = BGroupTask.GetTaskInfo();
            using (DBHelper _DBHelper = GetHelperByKey())
            {
                var _DBConnInfo = _DBHelper.DBConnInfo;
                bool _TaskResult = true;
                //统计处理总量
                int _TaskTotalCount = 0;
                int _TaskCurrentCount = 0;
                SqlColumn[] _SelectColumns = Array.Empty<SqlColumn>();
                // Written once per processed row, keyed by GroupUUID, so repeated groups collapse
                // to one entry.
                var _ParentDic = new ConcurrentDictionary<long, long>();//清理父级
                var _GridAgent = GetGridAgent(_DBConnInfo);
                var _TreeStatus = GetTreeEditStatusFactory(_DBConnInfo);
                var durTaskInfo = taskInfo.Values.Where(e => e != null && e.Count > 0).ToList();
                //统计处理总量
                _TaskTotalCount = durTaskInfo.Sum(e => e.Count);
                //开始记录总量
                aComm.ReportValue(0, _TaskTotalCount);
                // Lists run in order, and each opens its own select, restore and delete commands.
                // The using blocks dispose them even when a return leaves the loop early.
                durTaskInfo.ForEach((taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult)
                            return;//失败立刻终止
                        if (aComm.IsCancel)
                            return;//取消任务
                        var _Wheres = new List<SqlWhere>()
                        {
                            listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MLists.UUID), taskUuid)
                        };
                        // Here the lists hold list-row UUIDs, selected through the list DAL.
                        using (var _SelectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                        {
                            using (var _RestoreCommand = listsDal.GetRestoreCommand(_DBHelper.Conn, 0))
                            {
                                using (var _DeleteCommand = listsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _Reader = listsDal.ExecuteReader(_SelectComm))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // Flags are rechecked per row. Returning here
                                                // disposes the reader and all three commands before
                                                // the next list is tried.
                                                if (!_TaskResult)
                                                    return;//失败立刻终止
                                                if (aComm.IsCancel)
                                                    return;//取消任务
                                                //读取数据
                                                MLists _Model = new MLists();
                                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                                // Rows tagged Delete are removed from the grid agent
                                                // first and then from the table by UUID, and every
                                                // other row goes through the restore command keyed
                                                // by the same UUID.
                                                if (_Model.Tag == ETagType.Delete)
                                                {
                                                    _GridAgent.Delete(EDataType.GLIndex, _Model.UUID);
                                                    listsDal.SetParameter(_DeleteCommand, nameof(MLists.UUID), _Model.UUID);
                                                    listsDal.ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else
                                                {
                                                    listsDal.SetParameter(_RestoreCommand, nameof(MLists.UUID), _Model.UUID);
                                                    listsDal.ExecuteNonQuery(_RestoreCommand);
                                                }
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                // Both branches record the group, so a group is
                                                // recorded whether its rows were deleted or
                                                // restored.
                                                _TreeStatus.Add(EDataType.GLIndex, _Model.GroupUUID);
                                                //单处理数量计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }//while (_Reader.Read())
                                        }//if (_Reader!=null)
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        // A failure abandons the rest of this list and, through the flag, all
                        // later lists.
                        LogContext.GetLogger().Print.Error(_e);
                        _TaskResult = false;
                    }
                    return;
                });
                // 1 is returned whether or not every list was processed.
                return 1;
            }
        }

        #endregion TagDelete

        #region TagDeleteAndMark

        /// <summary>
        /// 清除被标记为删除的行，其余行重新标记
        /// </summary>
        /// <param name="aComm">异步任务命令</param>
        /// <returns>执行结果</returns>
        public int TagDeleteAndMark(TaskCommand aComm)
        {
            if (aComm == null)
                aComm = new TaskCommand();
            // Only Tag and LastUpdateTime are written for kept rows; the update command and the
            // parameter binding both use this array.
            string[] _UpdateColumns = new string[]
            {
                nameof(MLists.Tag),
                nameof(MLists.LastUpdateTime),
            };

            //清理表格数据
            Dictionary<DBHelper, List<long>> taskInfo = BGroupTask.GetTaskInfo();
            using (DBHelper _DBHelper = GetHelperByKey())
            {
                var _DBConnInfo = _DBHelper.DBConnInfo;
                bool _TaskResult = true;
                //统计处理总量
                int _TaskTotalCount = 0;
                int _TaskCurrentCount = 0;
                SqlColumn[] _SelectColumns = Array.Empty<SqlColumn>();
                var _ParentDic = new ConcurrentDictionary<long, long>();//清理父级
                var _GridAgent = GetGridAgent(_DBConnInfo);
                var _TreeStatus = GetTreeEditStatusFactory(_DBConnInfo);
                var durTaskInfo = taskInfo.Values.Where(e => e != null && e.Count > 0).ToList();
                //统计处理总量
                _TaskTotalCount = durTaskInfo.Sum(e => e.Count);
                //开始记录总量
                aComm.ReportValue(0, _TaskTotalCount);
                // The per-list flow is the same as in TagDelete; only the handling of rows not
                // tagged Delete differs.
                durTaskInfo.ForEach((taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult)
                            return;//失败立刻终止
                        if (aComm.IsCancel)
                            return;//取消任务
                        var _Wheres = new List<SqlWhere>()
                        {
                            listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MLists.UUID), taskUuid)
                        };
                        using (var _SelectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                        {
                            using (var _UpdateComm = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (var _DeleteCommand = listsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (var _Reader = listsDal.ExecuteReader(_SelectComm))
                                    {
                                        if (_Reader != null)
                                        {
                                            // Each row is either deleted or re-tagged, and either
                                            // way it advances progress by one.
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult)
                                                    return;//失败立刻终止
                                                if (aComm.IsCancel)
                                                    return;//取消任务
                                                //读取数据
                                                MLists _Model = new MLists();
                                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                                // Rows tagged Delete are removed from the grid agent
                                                // and the table, and all other rows are re-tagged
                                                // Add.
                                                if (_Model.Tag == ETagType.Delete)
                                                {
                                                    _GridAgent.Delete(EDataType.GLIndex, _Model.UUID);
                                                    listsDal.SetParameter(_DeleteCommand, nameof(MLists.UUID), _Model.UUID);
                                                    listsDal.ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else
                                                {
                                                    // Every kept row becomes Add whatever its previous
                                                    // tag and gets its own current time, so timestamps
                                                    // differ from row to row, unlike the single time
                                                    // used in TagRestore.
                                                    _Model.Tag = ETagType.Add;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    // The UUID binds the row key first, then Tag and
                                                    // LastUpdateTime are bound from the model.
                                                    listsDal.SetParameter(_UpdateComm, nameof(MLists.UUID), _Model.UUID);
                                                    listsDal.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                                    listsDal.ExecuteNonQuery(_UpdateComm);
                                                }
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                // The group is recorded for both deleted and
                                                // re-tagged rows.
                                                _TreeStatus.Add(EDataType.GLIndex, _Model.GroupUUID);
                                                //单处理数量计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }//while (_Reader.Read())
                                        }//if (_Reader!=null)
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        // The error is logged and the flag is cleared, so the remaining lists are
                        // skipped.
                        LogContext.GetLogger().Print.Error(_e);
                        _TaskResult = false;
                    }
                    return;
                });
                return 1;
            }
        }

        #endregion TagDeleteAndMark

        #region ReAdd

        /// <summary>
        /// 以新编号重新添加数据
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aComm">异步任务命令</param>
        /// <returns>执行结果</returns>
        public int ReAdd(DBKey aKey, TaskCommand aComm)
        {
            if (aComm == null)
                aComm = new TaskCommand();
            // Tag and LastUpdateTime are the only columns that the update below writes for kept
            // rows.
            string[] _UpdateColumns = new string[]
            {
                nameof(MLists.Tag),
                nameof(MLists.LastUpdateTime),
            };

            // The lists hold list-row UUIDs, and every selected row, whatever its tag, is re-added
            // once under a new UUID.
            Dictionary<DBHelper, List<long>> taskInfo = BGroupTask.GetTaskInfo();
            using (DBHelper _DBHelper = GetHelperByKey())
            {
                var _DBConnInfo = _DBHelper.DBConnInfo;
                bool _TaskResult = true;
                //统计处理总量
                int _TaskTotalCount = 0;
                int _TaskCurrentCount = 0;
                SqlColumn[] _SelectColumns = Array.Empty<SqlColumn>();
                var _GridAgent = GetGridAgent(_DBConnInfo);
                var _TreeStatus = GetTreeEditStatusFactory(_DBConnInfo);
                var durTaskInfo = taskInfo.Values.Where(e => e != null && e.Count > 0).ToList();
                //统计处理总量
                _TaskTotalCount = durTaskInfo.Sum(e => e.Count);
                //开始记录总量
                aComm.ReportValue(0, _TaskTotalCount);
                durTaskInfo.ForEach((taskUuid) =>
                {
                    try
                    {
                        if (!_TaskResult)
                            return;//失败立刻终止
                        if (aComm.IsCancel)
                            return;//取消任务
                        var _Wheres = new List<SqlWhere>()
                        {
                            listsDal.GetWhereContain(ESqlConnectionSign.And, nameof(MLists.UUID), taskUuid)
                        };
                        using (var _SelectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                        {
                            using (var _UpdateComm = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (var _DeleteCommand = listsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    // The select, update and delete commands are shared by all
                                    // rows of this list, while the re-add command is built fresh
                                    // for each row.
                                    using (var _Reader = listsDal.ExecuteReader(_SelectComm))
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult)
                                                    return;//失败立刻终止
                                                if (aComm.IsCancel)
                                                    return;//取消任务
                                                //读取数据
                                                MLists _Model = new MLists();
                                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                                // A new UUID is drawn for each row, so a list of 4
                                                // rows yields 4 new UUIDs.
                                                long _NewUUID = GuidFactory.GetGuid(aKey);
                                                // The re-add command receives the row's old UUID,
                                                // its plan and group keys, and the new UUID. It runs
                                                // before the old row is deleted or updated.
                                                var _ReAddComm = listsDal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID);
                                                listsDal.ExecuteNonQuery(_ReAddComm);
                                                // The grid agent learns the new UUID under the same
                                                // group before the old row is handled.
                                                _GridAgent.Add(EDataType.GLIndex, _Model.GroupUUID, _NewUUID);
                                                // From here on the old UUID read from the row is
                                                // used. A row tagged Delete is removed from the grid
                                                // and the table, and any other row is re-tagged Add
                                                // with the current time.
                                                if (_Model.Tag == ETagType.Delete)
                                                {
                                                    _GridAgent.Delete(EDataType.GLIndex, _Model.UUID);
                                                    listsDal.SetParameter(_DeleteCommand, nameof(MLists.UUID), _Model.UUID);
                                                    listsDal.ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else
                                                {
                                                    _Model.Tag = ETagType.Add;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    listsDal.SetParameter(_UpdateComm, nameof(MLists.UUID), _Model.UUID);
                                                    listsDal.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                                    listsDal.ExecuteNonQuery(_UpdateComm);
                                                }
                                                // The group is recorded once per row in either
                                                // branch.
                                                _TreeStatus.Add(EDataType.GLIndex, _Model.GroupUUID);
                                                //单处理数量计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }//while (_Reader.Read())
                                        }//if (_Reader!=null)
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception _e)
                    {
                        // The error is logged and the flag is cleared, so every later list returns
                        // at once.
                        LogContext.GetLogger().Print.Error(_e);
                        _TaskResult = false;
                    }
                    return;
                });
                // 1 is returned here too, whatever happened to the lists.
                return 1;
            }
        }

        #endregion ReAdd

        #endregion 改变数据状态
    }
}
