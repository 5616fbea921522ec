using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using CLists = Editor.Domain.EditorDB.TableColumn.CLists;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// BLists.DeletePaste's batch contexts (Restore: RestoreOrDelete; Delete: UpdateOrDelete; DeleteReAdd: ReAddRows), which no
    /// piece holds: written as the windows' RestoreState, DeleteState and DeleteReAddContext (BWindows.AddDeleteStates) do the same
    /// jobs, on the lists' table.
    /// </summary>
    public partial class BLists
    {
        private sealed class RestoreContext
        {
            /// <summary>
            /// Per-task state for restoring the selected lists: a row never uploaded is deleted, any other
            /// takes its saved values back (the restore command).
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Lists tagged Add are deleted outright along with their grid index entry. All
            /// others are restored through the restore command. Each parent group is recorded in
            /// _ParentDic.
            /// </summary>
            internal void RestoreOrDelete(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _SetRestoreComm = listsDal.GetRestoreCommand(_DBHelper.Conn, 0))
                    {
                        using (DbCommand _SetDelComm = listsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                        {
                            using (DbCommand _selectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null, _SelectColumns))
                            {
                                using (DbDataReader _Reader = listsDal.ExecuteReader(_selectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //退出
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MLists _GodModel = new MLists();
                                            ReaderToModel(_Reader, _GodModel, _SelectColumns);
                                            // A row added by hand has nothing saved to keep, so
                                            // its row and grid index are removed; saved rows are
                                            // only flagged, which keeps them recoverable.
                                            if (_GodModel.Tag == ETagType.Add)
                                            {
                                                //清包括网格索引
                                                _GridAgent.Delete(EDataType.Lists, _GodModel.UUID);
                                                listsDal.SetParameter(_SetDelComm, CLists.UUID, _GodModel.UUID);
                                                listsDal.ExecuteNonQuery(_SetDelComm);
                                            }
                                            else
                                            {
                                                //对存盘数据，设置为已删除状态
                                                listsDal.SetParameter(_SetRestoreComm, CLists.UUID, _GodModel.UUID);
                                                listsDal.ExecuteNonQuery(_SetRestoreComm);
                                            }
                                            // The group UUID is used as both key and value, so
                                            // _ParentDic acts as a concurrent set: several lists
                                            // in one group record it only once.
                                            _ParentDic[_GodModel.GroupUUID] = _GodModel.GroupUUID;
                                            _TreeStatus.Add(EDataType.Lists, _GodModel.GroupUUID);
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
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        
        /// <summary>
        /// 恢复最初状态
        /// </summary>
        private sealed class DeleteContext
        {
            /// <summary>
            /// Per-task state for deleting lists: rows never uploaded are deleted, and saved rows
            /// are tagged Delete.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// Same deletion rule as RestoreOrDelete for rows tagged Add. Other rows are rewritten
            /// through _UpdateColumns with the tag set to Delete and a fresh
            /// LastUpdateTime.
            /// </summary>
            internal void UpdateOrDelete(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _SelectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateComm = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand _SetDelComm = listsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = listsDal.ExecuteReader(_SelectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //退出
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MLists _GodModel = new MLists();
                                            ReaderToModel(_Reader, _GodModel, _SelectColumns);
                                            //  添加的删除
                                            if (_GodModel.Tag == ETagType.Add)
                                            {
                                                #region -- 清空所有网格索引 --
                                                _GridAgent.Delete(EDataType.Lists, _GodModel.UUID);
                                                listsDal.SetParameter(_SetDelComm, CLists.UUID, _GodModel.UUID);
                                                listsDal.ExecuteNonQuery(_SetDelComm);
                                                #endregion
                                            }
                                            else//存盘的还原初始值
                                            {
                                                #region -- 去除错误、警告信息 --
                                                // The reset writes only the columns in
                                                // _UpdateColumns, using the values ReaderToModel
                                                // filled from _SelectColumns plus the two fields set
                                                // here.
                                                _GodModel.Tag = ETagType.Delete;
                                                _GodModel.LastUpdateTime = DateTime.Now;
                                                listsDal.SetParameter(_UpdateComm, CLists.UUID, _GodModel.UUID);
                                                listsDal.SetParameter(_UpdateComm, _GodModel, _UpdateColumns);
                                                listsDal.ExecuteNonQuery(_UpdateComm);
                                                #endregion
                                            }
                                            _ParentDic[_GodModel.GroupUUID] = _GodModel.GroupUUID;
                                            _TreeStatus.Add(EDataType.Lists, _GodModel.GroupUUID);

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
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        /// <summary>
        /// 创建副本
        /// </summary>
        private sealed class DeleteReAddContext
        {
            /// <summary>
            /// Per-task state for making a duplicate of each selected list and then deleting the
            /// source or tagging it Delete.
            /// </summary>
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
            /// For each row, the copy is inserted and indexed first, and only then is the source
            /// deleted or tagged Delete. Changing this order could delete a source tagged Add before its
            /// copy exists.
            /// </summary>
            internal void ReAddRows(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _wheres = new List<SqlWhere>();
                    var _Where = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    _wheres.Add(_Where);
                    using (DbCommand _selectComm = listsDal.GetSelectCommand(_DBHelper.Conn, _wheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateComm = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand _SetDelComm = listsDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = listsDal.ExecuteReader(_selectComm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //退出
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MLists _GodModel = new MLists();
                                            ReaderToModel(_Reader, _GodModel, _SelectColumns);
                                            #region -- 复制内容 --
                                            //下一id
                                            var _nextID = GuidFactory.GetGuid(aKey);
                                            //创建副本
                                            var _addDelComm = listsDal.GetCopyCommand(_DBHelper.Conn, _GodModel.UUID, _GodModel.PlanUUID, _GodModel.PlanID, _GodModel.GroupUUID, _GodModel.GroupID, _nextID);
                                            // This command is made for each row, and the shown
                                            // code never disposes it.
                                            listsDal.ExecuteNonQuery(_addDelComm);
                                            //添加索引
                                            _GridAgent.Add(EDataType.Lists, _GodModel.GroupUUID, _nextID);
                                            //如果是己加入的删除
                                            if (_GodModel.Tag == ETagType.Add)
                                            {
                                                #region -- 清空所有网格索引 --
                                                // The source's index entry is removed only after the
                                                // copy's entry was added, so the group keeps an
                                                // indexed row throughout.
                                                _GridAgent.Delete(EDataType.Lists, _GodModel.UUID);
                                                listsDal.SetParameter(_SetDelComm, CLists.UUID, _GodModel.UUID);
                                                listsDal.ExecuteNonQuery(_SetDelComm);
                                                #endregion
                                            }
                                            else
                                            {
                                                #region -- 去除错误、警告信息 --
                                                _GodModel.Tag = ETagType.Delete;
                                                _GodModel.LastUpdateTime = DateTime.Now;
                                                listsDal.SetParameter(_UpdateComm, CLists.UUID, _GodModel.UUID);
                                                listsDal.SetParameter(_UpdateComm, _GodModel, _UpdateColumns);
                                                listsDal.ExecuteNonQuery(_UpdateComm);
                                                #endregion
                                            }
                                            #endregion
                                            // Unlike the other tasks, this one does not record the
                                            // group in a parent dictionary; only tree state is
                                            // updated.
                                            _TreeStatus.Add(EDataType.Lists, _GodModel.GroupUUID);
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
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
