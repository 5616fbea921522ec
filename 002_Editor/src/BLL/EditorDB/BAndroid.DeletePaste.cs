/*
 * Removes, soft-deletes, re-adds, moves and copies JW_Android rows picked by a list of UUIDs, as
 * part of the partial BAndroid class. Each method follows the same path: it builds a UUID
 * "contain" condition, opens a reader over the chosen columns, maps each row into an MAndroid
 * model with ReaderToModel, and then issues per-row commands through Dal. Along the way it keeps
 * the grid index (GridIndexFactory), the tree edit status and, in most methods, the parent-group
 * dictionary in step with the table. The ref parameters carry batch state between calls:
 * _TaskResult stops the work once it is false and is set false on any exception. _TaskCurrentCount
 * grows by one per processed row and is reported against _TaskTotalCount through aComm.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BAndroid
    {

        #region 删除或移除

        /// <summary>
        /// 删除测图编码表指定的记录,根据指定的SQL条件
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="_DBHelper">菜单项数据库访问接口</param>
        /// <param name="_GridAgent">网格UUID索引代理</param>
        /// <param name="taskUuid">指定的UUID</param>
        /// <param name="_SelectColumns">查询字段</param>
        /// <param name="_ParentDic">节点图层同步状态</param>
        /// <param name="_TreeStatus">树节点编辑状态</param>
        /// <param name="_TaskResult">任务执行结果</param>
        /// <param name="_TaskCurrentCount">当前叶子计数</param>
        /// <param name="_TaskTotalCount">计划总数</param>
        public void Remove(TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, List<long> taskUuid, SqlColumn[] _SelectColumns, ConcurrentDictionary<long, long> _ParentDic, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, ref int _TaskTotalCount)
        {
            try
            {
                // If an earlier step of the batch already failed or the task was cancelled, return
                // before any command is built or run. The same pair of checks is repeated inside
                // the loop so that a long read stops at the next row.
                if (!_TaskResult) return;
                if (aComm.IsCancel) return;
                //组合条件
                var _Wheres = new List<SqlWhere>();
                // The only filter is UUID contained in taskUuid, joined with And, so the list
                // alone decides which rows are read and processed.
                var _Where2 = Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Android.UUID), taskUuid);
                _Wheres.Add(_Where2);
                //创建数据库命令
                using var _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns);
                // The restore and delete commands are built once, with 0 as their UUID argument,
                // and reused for every row. SetParameter overwrites the UUID before each
                // execution.
                using var _RestoreCommand = Dal.GetRestoreCommand(_DBHelper.Conn, 0);
                using var _DeleteCommand = Dal.GetDeleteCommand(_DBHelper.Conn, 0);
                // The reader is opened after the commands are built, and the statements run while
                // it is still open on the same connection. The using declarations dispose the
                // reader first and the commands after it.
                using var _DataReader = Dal.ExecuteReader(_SelectCommand);
                // A null reader skips the whole loop, leaving the counters and _TaskResult
                // unchanged.
                if (_DataReader != null)
                {
                    while (_DataReader.Read())
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var _Model = new MAndroid();
                        ReaderToModel(_DataReader, _Model, _SelectColumns);
                        // Rows tagged Add are dropped from the grid index and deleted through the
                        // delete command. Every other tag goes through the restore command, and
                        // those rows keep their grid index entry.
                        if (_Model.Tag == ETagType.Add)
                        {
                            _GridAgent.Delete(EDataType.Android, _Model.UUID);
                            Dal.SetParameter(_DeleteCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.ExecuteNonQuery(_DeleteCommand);
                        }
                        else
                        {
                            Dal.SetParameter(_RestoreCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.ExecuteNonQuery(_RestoreCommand);
                        }
                        // The group UUID is used as both key and value, so many rows from one
                        // group collapse into a single entry. The tree status is told that this
                        // group changed.
                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                        _TreeStatus.Add(EDataType.Android, _Model.GroupUUID);
                        // The count is incremented by ref and then reported. For example, with a
                        // total of 10, the third row processed reports 3 of 10.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the batch is marked failed, which stops later calls
                // that check _TaskResult. Statements already executed for earlier rows are not
                // undone here.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// 删除测图编码表指定的记录,根据指定的SQL条件
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="_DBHelper">菜单项数据库访问接口</param>
        /// <param name="_GridAgent">网格UUID索引代理</param>
        /// <param name="taskUuid">指定的UUID图层ID</param>
        /// <param name="_SelectColumns">查询字段</param>
        /// <param name="_UpdateColumns">更新字段</param>
        /// <param name="_ParentDic">节点图层同步状态</param>
        /// <param name="_TreeStatus">树节点编辑状态</param>
        /// <param name="_TaskResult">任务执行结果</param>
        /// <param name="_TaskCurrentCount">当前叶子计数</param>
        /// <param name="_TaskTotalCount">计划总数</param>
        public void Delete(TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, List<long> taskUuid, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, ref int _TaskTotalCount)
        {
            try
            {
                // Same guard as in Remove: a failed batch or a cancelled task returns before the
                // database is touched.
                if (!_TaskResult) return;
                if (aComm.IsCancel) return;
                //组合条件
                var _Wheres = new List<SqlWhere>();
                // Rows are selected only by UUID membership in taskUuid.
                var _Where2 = Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Android.UUID), taskUuid);
                _Wheres.Add(_Where2);
                //创建数据库命令
                using var _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns);
                // The update command is built with _UpdateColumns. The same array is passed to
                // SetParameter for each row, so the parameters match the columns the command
                // writes.
                using var _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns);
                using var _DeleteCommand = Dal.GetDeleteCommand(_DBHelper.Conn, 0);
                // The reader opens after all three reusable commands exist, and the row statements
                // then run against the same connection.
                using var _DataReader = Dal.ExecuteReader(_SelectCommand);
                if (_DataReader != null)
                {
                    while (_DataReader.Read())
                    {
                        // Checked per row, so a cancellation or a failure flagged elsewhere ends
                        // the loop before the next row is written.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var _Model = new MAndroid();
                        ReaderToModel(_DataReader, _Model, _SelectColumns);
                        // Rows tagged Add leave the grid index and are deleted through the delete
                        // command. Any other tag is kept in the table and marked instead.
                        if (_Model.Tag == ETagType.Add)
                        {
                            _GridAgent.Delete(EDataType.Android, _Model.UUID);
                            Dal.SetParameter(_DeleteCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.ExecuteNonQuery(_DeleteCommand);
                        }
                        else
                        {
                            // Soft delete: the tag becomes Delete and LastUpdateTime takes the
                            // local time. The model is then written through the update command,
                            // keyed by its UUID. The grid index entry for the row is left in
                            // place.
                            _Model.Tag = ETagType.Delete;
                            _Model.LastUpdateTime=DateTime.Now;
                            Dal.SetParameter(_UpdateCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            Dal.ExecuteNonQuery(_UpdateCommand);
                        }
                        // Records the source group once per group and flags it in the tree status
                        // so the group shows the change.
                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                        _TreeStatus.Add(EDataType.Android, _Model.GroupUUID);
                        // Progress is counted per row, whichever branch ran.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error and flags the whole batch as failed. Rows handled before the
                // exception keep their changes.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// 删除测图编码表指定的记录,根据指定的SQL条件
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="_DBHelper">菜单项数据库访问接口</param>
        /// <param name="aKey">new唯一编号接口</param>
        /// <param name="_GridAgent">网格UUID索引代理</param>
        /// <param name="taskUuid">指定的UUID</param>
        /// <param name="_SelectColumns">查询字段</param>
        /// <param name="_UpdateColumns">更新字段</param>
        /// <param name="_TreeStatus">树节点编辑状态</param>
        /// <param name="_TaskResult">任务执行结果</param>
        /// <param name="_TaskCurrentCount">当前叶子计数</param>
        /// <param name="_TaskTotalCount">计划总数</param>
        public void DeleteReAdd(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, List<long> taskUuid, SqlColumn[] _SelectColumns, string[] _UpdateColumns, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, ref int _TaskTotalCount)
        {
            try
            {
                // Returns early on a failed batch or a cancelled task, before the query is built.
                if (!_TaskResult) return;
                if (aComm.IsCancel) return;
                //组合条件
                var _Wheres = new List<SqlWhere>();
                var _Where2 = Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Android.UUID), taskUuid);
                _Wheres.Add(_Where2);
                //创建数据库命令
                using var _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns);
                // The update and delete commands are reused per row. The DeleteReAdd command
                // further down is built anew for each row, because its values change with every
                // model.
                using var _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns);
                using var _DeleteCommand = Dal.GetDeleteCommand(_DBHelper.Conn, 0);
                using var _DataReader = Dal.ExecuteReader(_SelectCommand);
                if (_DataReader != null)
                {
                    while (_DataReader.Read())
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var _Model = new MAndroid();
                        ReaderToModel(_DataReader, _Model, _SelectColumns);
                        //获取新的UUID
                        var aNewUUID = GuidFactory.GetGuid(aKey);
                        //创建执行命令
                        var DeleteReAddCommand = Dal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, aNewUUID);
                        Dal.ExecuteNonQuery(DeleteReAddCommand);
                        //更新网格索引
                        _GridAgent.Add(EDataType.Android, _Model.GroupUUID, aNewUUID);
                        // The source row is then handled as in Delete: Add-tagged rows are removed
                        // from the index and deleted, and others are marked Delete with a fresh
                        // LastUpdateTime. The result is a row under a new UUID in the same group.
                        if (_Model.Tag == ETagType.Add)
                        {
                            _GridAgent.Delete(EDataType.Android, _Model.UUID);
                            Dal.SetParameter(_DeleteCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.ExecuteNonQuery(_DeleteCommand);
                        }
                        else
                        {
                            _Model.Tag = ETagType.Delete;
                            _Model.LastUpdateTime = DateTime.Now;
                            Dal.SetParameter(_UpdateCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            Dal.ExecuteNonQuery(_UpdateCommand);
                        }
                        // Only the tree status is told about the group. This method takes no
                        // parent dictionary, so nothing is recorded there.
                        _TreeStatus.Add(EDataType.Android, _Model.GroupUUID);

                        // One increment per source row, even though each row both creates and
                        // removes a record.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and marks the batch as failed.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        /// <summary>
        /// 删除测图编码表指定的记录,根据指定的SQL条件
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="_DBHelper">菜单项数据库访问接口</param>
        /// <param name="aKey">new唯一编号接口</param>
        /// <param name="_GridAgent">网格UUID索引代理</param>
        /// <param name="_ParentGroup">指定的父节点</param>
        /// <param name="taskUuid">指定的UUID</param>
        /// <param name="_SelectColumns">查询字段</param>
        /// <param name="_UpdateColumns">更新字段</param>
        /// <param name="_ParentDic">节点图层同步状态</param>
        /// <param name="_TreeStatus">树节点编辑状态</param>
        /// <param name="_TaskResult">任务执行结果</param>
        /// <param name="_TaskCurrentCount">当前叶子计数</param>
        /// <param name="_TaskTotalCount">计划总数</param>
        public void CutPaste(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, MGroup _ParentGroup, List<long> taskUuid, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, ref int _TaskTotalCount)
        {
            try
            {
                // Stops at once if the batch already failed or the task was cancelled.
                if (!_TaskResult) return;
                if (aComm.IsCancel) return;
                //组合条件
                var _Wheres = new List<SqlWhere>();
                var _Where2 = Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Android.UUID), taskUuid);
                _Wheres.Add(_Where2);
                //创建数据库命令
                using var _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns);
                // The reusable update and delete commands handle the source side of the move. The
                // copy command is built per row further down.
                using var _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns);
                using var _DeleteCommand = Dal.GetDeleteCommand(_DBHelper.Conn, 0);
                using var _DataReader = Dal.ExecuteReader(_SelectCommand);
                if (_DataReader != null)
                {
                    while (_DataReader.Read())
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var _Model = new MAndroid();
                        ReaderToModel(_DataReader, _Model, _SelectColumns);
                        //获取新的UUID
                        var aNewUUID = GuidFactory.GetGuid(aKey);
                        //创建执行命令
                        var CopyCommand = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aNewUUID);
                        Dal.ExecuteNonQuery(CopyCommand);
                        //更新网格索引
                        _GridAgent.Add(EDataType.Android, _ParentGroup.UUID, aNewUUID);
                        //新节点更新
                        _TreeStatus.Add(EDataType.Android, _ParentGroup.UUID);
                        // The target group is flagged in the tree status and recorded in the
                        // parent dictionary, so the receiving node is refreshed.
                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                        // The source row is then removed as in Delete: Add-tagged rows are deleted
                        // and dropped from the index, and the rest are marked Delete with the
                        // current time.
                        if (_Model.Tag == ETagType.Add)
                        {
                            _GridAgent.Delete(EDataType.Android, _Model.UUID);
                            Dal.SetParameter(_DeleteCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.ExecuteNonQuery(_DeleteCommand);
                        }
                        else
                        {
                            _Model.Tag = ETagType.Delete;
                            _Model.LastUpdateTime = DateTime.Now;
                            Dal.SetParameter(_UpdateCommand, nameof(JW_Android.UUID), _Model.UUID);
                            Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            Dal.ExecuteNonQuery(_UpdateCommand);
                        }
                        //旧节点更新
                        _TreeStatus.Add(EDataType.Android, _Model.GroupUUID);
                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                        // One increment per moved row.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error and sets the batch result to false, leaving rows already moved as
                // they are.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        /// <summary>
        /// 删除测图编码表指定的记录,根据指定的SQL条件
        /// </summary>
        /// <param name="aComm">任务控制</param>
        /// <param name="_DBHelper">菜单项数据库访问接口</param>
        /// <param name="aKey">new唯一编号接口</param>
        /// <param name="_GridAgent">网格UUID索引代理</param>
        /// <param name="_ParentGroup">指定的父节点</param>
        /// <param name="taskUuid">指定的UUID</param>
        /// <param name="_SelectColumns">查询字段</param>
        /// <param name="_ParentDic">节点图层同步状态</param>
        /// <param name="_TreeStatus">树节点编辑状态</param>
        /// <param name="_TaskResult">任务执行结果</param>
        /// <param name="_TaskCurrentCount">当前叶子计数</param>
        /// <param name="_TaskTotalCount">计划总数</param>
        public void DeleteCopyAdd(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, MGroup _ParentGroup, List<long> taskUuid, SqlColumn[] _SelectColumns, ConcurrentDictionary<long, long> _ParentDic, TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, ref int _TaskCurrentCount, ref int _TaskTotalCount)
        {
            // Unlike the methods above, there is no check before the query is built. A failed or
            // cancelled batch still runs the select and returns on the first row read.
            try
            {
                //组合条件
                var _Wheres = new List<SqlWhere>();
                var _Where2 = Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Android.UUID), taskUuid);
                _Wheres.Add(_Where2);
                //创建数据库命令
                using var _SelectCommand = Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns);
                using var _DataReader = Dal.ExecuteReader(_SelectCommand);
                // A null reader means no rows are copied and the counters stay the same.
                if (_DataReader != null)
                {
                    while (_DataReader.Read())
                    {
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var _Model = new MAndroid();
                        ReaderToModel(_DataReader, _Model, _SelectColumns);
                        //获取新的UUID
                        var aNewUUID = GuidFactory.GetGuid(aKey);
                        //创建执行命令
                        var CopyCommand = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aNewUUID);
                        Dal.ExecuteNonQuery(CopyCommand);
                        //更新网格索引
                        _GridAgent.Add(EDataType.Android, _ParentGroup.UUID, aNewUUID);
                        //新节点更新
                        _TreeStatus.Add(EDataType.Android, _ParentGroup.UUID);
                        // Only the target group is flagged and recorded, since the source group
                        // does not change.
                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                        // Counts each copied row and reports progress.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and marks the batch as failed.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }
        /// <summary>
        /// 删除测图编码表指定的记录,根据指定的SQL条件
        /// </summary>
        /// <param name="_TargetDBHelper">目标数据库访问接口</param>
        /// <param name="aKey">new唯一编号接口</param>
        /// <param name="_GridAgent">网格UUID索引代理</param>
        /// <param name="_SourceDBHelper">源数据库访问接口</param>
        /// <param name="_ParentGroup">指定的父节点</param>
        /// <param name="taskUuid">指定的图层ID</param>
        /// <param name="_SelectColumns">查询字段</param>
        /// <param name="_TaskResult">任务执行结果</param>
        public void CopyPasteAdd(TaskCommand aComm, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, GridIndexFactory _GridAgent, MGroup _ParentGroup, List<long> taskUuid, SqlColumn[] _SelectColumns, ref bool _TaskResult, ref int _TaskCurrentCount, ref int _TaskTotalCount)
        {
            try
            {
                //组合条件
                var _Wheres = new List<SqlWhere>();
                // The selection uses the same UUID filter, but it is read through the source
                // database connection.
                var _Where2 = Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Android.UUID), taskUuid);
                _Wheres.Add(_Where2);
                //创建数据库命令
                using var _SelectCommand = Dal.GetSelectCommand(_SourceDBHelper.Conn, _Wheres, null, null, _SelectColumns);
                using var _DataReader = Dal.ExecuteReader(_SelectCommand);
                if (_DataReader != null)
                {
                    while (_DataReader.Read())
                    {
                        // Per-row checks are the only guard here, because there is none before the
                        // select.
                        if (!_TaskResult) return;
                        if (aComm.IsCancel) return;
                        var _Model = new MAndroid();
                        ReaderToModel(_DataReader, _Model, _SelectColumns);
                        //获取新的UUID
                        var aNewUUID = GuidFactory.GetGuid(aKey);
                        //创建执行命令
                        var CopyCommand = Dal.GetCopyCommand(_TargetDBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aNewUUID);
                        Dal.ExecuteNonQuery(CopyCommand);
                        //更新网格索引
                        _GridAgent.Add(EDataType.Android, _ParentGroup.UUID, aNewUUID);

                        // Progress counts one per copied row.
                        MyTools.CountIncrement(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error and marks the batch as failed. Rows copied before the exception
                // remain in the target.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
        }

        #endregion


    }
}
