/*
 * Batch workers for the windows table: each nested class holds the settings and counters for one
 * bulk job, and its single method handles one batch of UUIDs, so the same instance can be called
 * once per batch. The workers recompute per-column validation status, clone a template window into
 * each listed group, delete or mark rows as deleted, and duplicate rows under new UUIDs. Each
 * method builds a WHERE on the batch UUIDs and opens one reader. It builds its write commands once
 * and re-binds their parameters for every row. Progress goes through the shared counter to
 * TaskCommand.ReportValue, and any exception is logged and clears _TaskResult so later batches
 * return at once.
 */
using System;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Linq;
using Pro.Common;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 窗
    /// </summary>
    public partial class BWindows
    {
        #region -- 批量输出校验信息 --
        /// <summary>
        /// 批量输出校验信息
        /// </summary>
        private sealed class LocalStatusUpdateTask
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag: it must be true for a batch to do anything, and once a batch
            /// fails it stays false so every later batch on this instance returns immediately.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns being revalidated: old status entries for these columns are dropped before
            /// new ones are merged, and these are the columns the update writes back.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Passed to ClearUrlValues for each row; a false result skips the row but still counts
            /// it as progress.
            /// </summary>
            public List<string> _ValidColumns;
            /// <summary>
            /// Rows handled so far across all batches, bumped through MyTools.CountIncrement and
            /// reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// One timestamp given to every updated row, so all rows of the job share the same
            /// LastUpdateTime.
            /// </summary>
            public System.DateTime _UpdateTime;

            /// <summary>
            /// Revalidates the windows whose UUIDs are in taskUuid and writes the merged
            /// LocalStatus JSON, Tag and LastUpdateTime back row by row. An exception stops the
            /// rest of this batch and marks the whole job failed.
            /// </summary>
            internal void ApplyStatusUpdates(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    // Cancellation is checked only here, not per row, so a cancel that arrives
                    // mid-batch takes effect at the next batch.
                    if (aCommand.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _wheres.Add(_Where);
                    // No column list is passed here, unlike the other workers, which hand in
                    // _SelectColumns; the row is then read into a full MWindows for validation.
                    using (DbCommand _SelectComm = windowsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null))
                    {
                        // The update and default-tag commands are created once with placeholder
                        // values and re-bound to each row's UUID; the reader stays open while they
                        // execute on the same connection.
                        using (DbCommand _UpdateComm = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {

                            using (DbCommand _DefaultComm = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader _Reader = windowsDal.ExecuteReader(_SelectComm))
                                {
                                    // A null reader is treated as no rows: the batch ends without
                                    // writes or progress.
                                    if (_Reader != null)
                                    {
                                        MWindows _Data;
                                        while (_Reader.Read())
                                        {
                                            //义务数据无限行处理ValidColumns为空则继续
                                            _Data = new MWindows();
                                            ReaderToModel(_Reader, _Data);
                                            // A false result from ClearUrlValues skips validation
                                            // and writing for this row, but the row still counts
                                            // toward progress so the total is reached.
                                            if (!ClearUrlValues(_Data, _ValidColumns))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            // ToValid yields this row's validation results; each
                                            // becomes a LocalStatusModel that keeps only the
                                            // column name and error code.
                                            var _ValidModels = ToValid(aKey, _Data);
                                            #region -- 规则 --
                                            List<LocalStatusModel> _NewStatus = null;
                                            if (_ValidModels != null && _ValidModels.Count > 0)
                                            {
                                                _NewStatus = new List<LocalStatusModel>();
                                                foreach (var _ValidModel in _ValidModels)
                                                {
                                                    LocalStatusModel _lds = new LocalStatusModel();
                                                    _lds.ColumnName = _ValidModel.ColumnName;
                                                    _lds.ErrorCode = _ValidModel.ErrorCode;
                                                    _NewStatus.Add(_lds);
                                                }
                                            }
                                            #endregion
                                            #region -- 旧 Status --
                                            // The previous status is the JSON list stored in
                                            // LocalStatus; the code below treats a null result as
                                            // having no earlier entries.
                                            var _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
                                            #endregion
                                            #region --  计算 --
                                            // Merge: entries for columns in _UpdateColumn are
                                            // replaced and all others kept. Example: old
                                            // [{A,e1},{B,e2}], _UpdateColumn {A}, new [{A,e3}]
                                            // gives [{B,e2},{A,e3}]; with no new results it gives
                                            // [{B,e2}].
                                            if (_NewStatus != null && _NewStatus.Count > 0)
                                            {
                                                //没有时就初始化
                                                if (_OldStatus == null) { _OldStatus = new List<LocalStatusModel>(); }
                                                //旧中有的相同列数据先删除
                                                else
                                                {
                                                    // Removal filters by _UpdateColumn, not by the
                                                    // columns that produced new errors, so a revalidated
                                                    // column that now passes loses its old entry as
                                                    // well.
                                                    _OldStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                //加
                                                _OldStatus.AddRange(_NewStatus);
                                            }
                                            else if (_OldStatus != null)
                                            {
                                                // With no new results, old entries for the
                                                // revalidated columns are still removed, which
                                                // clears errors those columns no longer have.
                                                _OldStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                            }
                                            #endregion
                                            #region -- 加载 --
                                            //如果存在
                                            if (_OldStatus == null || _OldStatus.Count == 0)
                                            {
                                                _Data.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Data.LocalStatus = JsonHelper.SerializeObject(_OldStatus);
                                            }
                                            // Only a row still at the enum's default (zero) tag is
                                            // changed to Update; rows that already carry another
                                            // tag, such as Add, keep it.
                                            if (_Data.Tag == default(ETagType))
                                            {
                                                _Data.Tag = ETagType.Update;
                                            }
                                            _Data.LastUpdateTime = _UpdateTime;
                                            // Binds this row's UUID and then its values for
                                            // _UpdateColumn into the reused command; both must be
                                            // set before every execution.
                                            windowsDal.SetParameter(_UpdateComm, CWindows.UUID, _Data.UUID);
                                            windowsDal.SetParameter(_UpdateComm, _Data, System.Linq.Enumerable.ToArray(_UpdateColumn));
                                            windowsDal.ExecuteNonQuery(_UpdateComm);
                                            //配置是否插入默认标记
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(_DefaultComm, CWindows.UUID, _Data.UUID);
                                                windowsDal.ExecuteNonQuery(_DefaultComm);
                                            }
                                            _TreeStatus.Add(EDataType.Windows, _Data.GroupUUID);
                                            //任务进度
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Progress is counted only after the row's writes
                                            // succeed, so an exception above leaves the counter
                                            // short of the total.
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            #endregion

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult, which ends this batch here and
                    // makes later calls on this instance return at their first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region -- 批量创建 --
        /// <summary>
        /// 批量创建
        /// </summary>
        private sealed class AddState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Template window; each new row copies it through BaseCopy before its group, plan and
            /// identity fields are overwritten.
            /// </summary>
            public MWindows aData;
            public DBKey aKey;
            /// <summary>
            /// Receives one grid index entry per inserted window, keyed by the group UUID and the
            /// new window UUID.
            /// </summary>
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Columns read from the group table; the loop reads ID, UUID, PlanID and PlanUUID by
            /// name, so they have to be among them.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// Inserts one copy of aData into each group whose UUID is in taskUuid, giving it that
            /// group's and plan's keys. Example: a batch of three group UUIDs inserts three windows
            /// and advances the counter by three.
            /// </summary>
            internal void CopyGroupWindows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, CGroup.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _InsertComm = windowsDal.GetInsertCommand(_DBHelper.Conn))
                    {
                        // Rows are consumed inside the callback; a return there leaves only the
                        // callback, and the insert command stays alive until GetDataReader has
                        // returned.
                        BGroup.GetDataReader(_DBHelper.Conn, _wheres, null, null, _Reader =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    //退出
                                    if (!_TaskResult) { return; }
                                    // Failure and cancellation are checked again per group row, so
                                    // a cancel stops a batch part-way, with the windows inserted
                                    // before it left in place.
                                    if (aComm.IsCancel) { return; }
                                    MWindows _t = new MWindows();
                                    _t.BaseCopy(aData);
                                    _t.GroupID = MyConvert.ToLong(_Reader[CGroup.ID]);
                                    _t.GroupUUID = MyConvert.ToLong(_Reader[CGroup.UUID]);
                                    _t.PlanID = MyConvert.ToLong(_Reader[CGroup.PlanID]);
                                    _t.PlanUUID = MyConvert.ToLong(_Reader[CGroup.PlanUUID]);
                                    // The template's ID and UUID are not carried over: ID becomes
                                    // 0 and UUID comes from GuidFactory for aKey.
                                    _t.ID = 0;
                                    _t.UUID = GuidFactory.GetGuid(aKey);
                                    // Binds the new model into the insert command that was built
                                    // once for the whole batch.
                                    windowsDal.SetParameter(_InsertComm, _t);
                                    windowsDal.ExecuteNonQuery(_InsertComm);
                                    // The grid index entry and tree status are registered only
                                    // after the insert has executed without throwing.
                                    _GridAgent.Add(EDataType.Windows, _t.GroupUUID, _t.UUID);
                                    _TreeStatus.Add(EDataType.Windows, _t.GroupUUID);

                                    #region -- 任务进度 --
                                    //任务进度
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    #endregion
                                }
                            }
                        }, _ParentSelectColumns);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult, stopping this batch and every later
                    // one on this instance.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region -- 删除己选中的行 --

        /// <summary>
        /// 删除己选中的行
        /// </summary>
        private sealed class RestoreState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Used as a set of touched group UUIDs: key and value are both the group UUID, so a
            /// group reached by several rows is stored once.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// For each window in the batch, rows tagged Add are removed from the grid index and
            /// deleted outright, and all other rows go through the restore command instead. Either
            /// way the parent group is recorded in _ParentDic and the tree status.
            /// </summary>
            internal void RestoreWindows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _SetRestoreComm = windowsDal.GetRestoreCommand(_DBHelper.Conn, 0))
                    {
                        using (DbCommand _SetDelComm = windowsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        {
                            // Only _SelectColumns are selected and mapped, so Tag, UUID and
                            // GroupUUID, which the branching below uses, must be among them.
                            using (DbCommand _selectComm = windowsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null, _SelectColumns))
                            {
                                using (DbDataReader _Reader = windowsDal.ExecuteReader(_selectComm))
                                {
                                    // A null reader means no rows; nothing is changed and
                                    // _ParentDic stays as it was.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //退出
                                            if (!_TaskResult) { return; }
                                            // Checked per row, so a cancel or a recorded failure
                                            // stops the batch part-way, with the rows before it
                                            // already changed.
                                            if (aComm.IsCancel) { return; }
                                            MWindows _GodModel = new MWindows();
                                            ReaderToModel(_Reader, _GodModel, _SelectColumns);
                                            // Add-tagged rows lose their grid index entry before
                                            // the delete runs; other rows keep theirs.
                                            if (_GodModel.Tag == ETagType.Add)
                                            {
                                                //清包括网格索引
                                                _GridAgent.Delete(EDataType.Windows, _GodModel.UUID);
                                                windowsDal.SetParameter(_SetDelComm, CWindows.UUID, _GodModel.UUID);
                                                windowsDal.ExecuteNonQuery(_SetDelComm);
                                            }
                                            else
                                            {
                                                //对存盘数据，设置为已删除状态
                                                windowsDal.SetParameter(_SetRestoreComm, CWindows.UUID, _GodModel.UUID);
                                                windowsDal.ExecuteNonQuery(_SetRestoreComm);
                                            }
                                            // Records the group after either branch, so groups of
                                            // restored and of deleted rows are both collected.
                                            _ParentDic[_GodModel.GroupUUID] = _GodModel.GroupUUID;
                                            _TreeStatus.Add(EDataType.Windows, _GodModel.GroupUUID);
                                            #region -- 任务进度 --
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult so no later batch on this instance
                    // does any work.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region -- 批量恢复最初状态 --

        /// <summary>
        /// 恢复最初状态
        /// </summary>
        private sealed class DeleteState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Columns the update command writes back; the loop changes only Tag and LastUpdateTime
            /// on the model before binding it.
            /// </summary>
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Works like RestoreWindows for Add-tagged rows, removing their grid index entry and
            /// deleting them. All other rows are kept and updated: Tag becomes Delete and
            /// LastUpdateTime the current local time, bound through _UpdateColumns.
            /// </summary>
            internal void DeleteOrUpdateWindows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _SelectComm = windowsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateComm = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand _SetDelComm = windowsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = windowsDal.ExecuteReader(_SelectComm))
                                {
                                    // A null reader means no rows, so the batch ends without
                                    // changes or progress.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //退出
                                            if (!_TaskResult) { return; }
                                            // Per-row check: a cancel or a recorded failure stops
                                            // the batch with the earlier rows already written.
                                            if (aComm.IsCancel) { return; }
                                            MWindows _GodModel = new MWindows();
                                            ReaderToModel(_Reader, _GodModel, _SelectColumns);
                                            //  添加的删除
                                            if (_GodModel.Tag == ETagType.Add)
                                            {
                                                #region -- 清空所有网格索引 --
                                                _GridAgent.Delete(EDataType.Windows, _GodModel.UUID);
                                                windowsDal.SetParameter(_SetDelComm, CWindows.UUID, _GodModel.UUID);
                                                windowsDal.ExecuteNonQuery(_SetDelComm);
                                                #endregion
                                            }
                                            else//存盘的还原初始值
                                            {
                                                #region -- 去除错误、警告信息 --
                                                // Rows other than Add are not removed, only marked
                                                // Delete, so they stay in the table and keep their
                                                // grid index entry.
                                                _GodModel.Tag = ETagType.Delete;
                                                // Uses DateTime.Now per row, unlike the status
                                                // worker's shared _UpdateTime, so rows in one batch
                                                // can get slightly different times.
                                                _GodModel.LastUpdateTime = DateTime.Now;
                                                windowsDal.SetParameter(_UpdateComm, CWindows.UUID, _GodModel.UUID);
                                                windowsDal.SetParameter(_UpdateComm, _GodModel, _UpdateColumns);
                                                windowsDal.ExecuteNonQuery(_UpdateComm);
                                                #endregion
                                            }
                                            // _ParentDic is shared by every batch of the job, so
                                            // each affected group appears in it once, whatever
                                            // batch reached it.
                                            _ParentDic[_GodModel.GroupUUID] = _GodModel.GroupUUID;
                                            _TreeStatus.Add(EDataType.Windows, _GodModel.GroupUUID);

                                            #region -- 任务进度 --
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult, ending this batch and making every
                    // later call return early.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region -- 创建副本 --
        /// <summary>
        /// 创建副本
        /// </summary>
        private sealed class DeleteReAddContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// For each window in the batch, copies it to a fresh UUID in the same plan and group
            /// and adds that UUID to the grid index. The original is then handled as in
            /// DeleteOrUpdateWindows: an Add-tagged original is deleted, and any other is tagged
            /// Delete. No group set is collected here.
            /// </summary>
            internal void DeleteAndReAddWindows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _selectComm = windowsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateComm = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand _SetDelComm = windowsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = windowsDal.ExecuteReader(_selectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //退出
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MWindows _GodModel = new MWindows();
                                            // The UUID, plan and group keys passed to the copy
                                            // command come from this read, so _SelectColumns must
                                            // include them.
                                            ReaderToModel(_Reader, _GodModel, _SelectColumns);
                                            #region -- 复制内容 --
                                            //下一id
                                            var _nextID = GuidFactory.GetGuid(aKey);
                                            //创建副本
                                            var _addDelComm = windowsDal.GetCopyCommand(_DBHelper.Conn, _GodModel.UUID, _GodModel.PlanUUID, _GodModel.PlanID, _GodModel.GroupUUID, _GodModel.GroupID, _nextID);
                                            // The original's UUID is passed as the copy source, so
                                            // this runs before an Add-tagged original is deleted
                                            // below.
                                            windowsDal.ExecuteNonQuery(_addDelComm);
                                            //添加索引
                                            _GridAgent.Add(EDataType.Windows, _GodModel.GroupUUID, _nextID);
                                            //如果是己加入的删除
                                            if (_GodModel.Tag == ETagType.Add)
                                            {
                                                #region -- 清空所有网格索引 --
                                                // Only the original's grid entry is removed; the
                                                // entry added for the copy above stays.
                                                _GridAgent.Delete(EDataType.Windows, _GodModel.UUID);
                                                windowsDal.SetParameter(_SetDelComm, CWindows.UUID, _GodModel.UUID);
                                                windowsDal.ExecuteNonQuery(_SetDelComm);
                                                #endregion
                                            }
                                            else
                                            {
                                                #region -- 去除错误、警告信息 --
                                                // An original not tagged Add is kept as a
                                                // Delete-tagged row, so the table ends up holding
                                                // both it and its copy.
                                                _GodModel.Tag = ETagType.Delete;
                                                _GodModel.LastUpdateTime = DateTime.Now;
                                                windowsDal.SetParameter(_UpdateComm, CWindows.UUID, _GodModel.UUID);
                                                windowsDal.SetParameter(_UpdateComm, _GodModel, _UpdateColumns);
                                                windowsDal.ExecuteNonQuery(_UpdateComm);
                                                #endregion
                                            }
                                            #endregion
                                            // The group is registered once per row, covering both
                                            // the new copy and the changed original, which share
                                            // the same GroupUUID.
                                            _TreeStatus.Add(EDataType.Windows, _GodModel.GroupUUID);
                                            #region -- 任务进度 --
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult; copies made earlier in the batch
                    // are left in place.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion
    }
}
