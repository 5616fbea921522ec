/*
 * Holds the worker state for bulk operations on senior goods window rows: re-add, move, copy,
 * import and URL edit. Each worker method takes one batch of UUIDs, selects those rows and handles
 * them one by one. For each row it runs database commands, updates the grid index and tree edit
 * status, increments a progress counter and reports progress. A shared state object gives sibling
 * batches of one operation a common connection, key, counters and result flag. Any exception is
 * logged and clears that flag, and every batch that checks the flag afterwards stops.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级工程量子表
    /// </summary>
    public partial class BSeniorGoodsWindow
    {
        #region ReAdd Task

        private sealed partial class ReAddTaskState
        {
            /// <summary>
            /// Gives each selected row a new UUID under its own plan and group, using
            /// GetDeleteReAddCommand, and registers the new UUID in the grid. It then retires the
            /// old row: a row tagged Add is deleted outright, and any other row is kept but tagged
            /// Delete with the current time.
            /// </summary>
            internal void ReAdd(List<long> taskUuid)
            {
                try
                {
                    // Checked before any command is built, so a batch that starts after a failure
                    // or a cancel does no database work.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, taskUuid);
                    _SelectWheres.Add(_SqlWhere);
                    IBasic ib = iDal;
                    // The update and delete commands are built once with UUID 0 and rebound to
                    // each row's UUID through SetParameter, so one command object serves the whole
                    // batch.
                    using (DbCommand cmd = iDal.GetSelectCommand(_DBHelper.Conn, _SelectWheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateCmd = iDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand _DeleteCmd = iDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader dr = ib.ExecuteReader(cmd))
                                {
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            // Checked again for each row, so a cancel or a failure
                                            // in another batch stops this loop partway. Rows
                                            // already handled stay changed.
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                            ReaderToModel(dr, _Model, _SelectColumns);
                                            long _NewUUID = GuidFactory.GetGuid(aKey);
                                            DbCommand _ReAddCmd = iDal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID);
                                            ib.ExecuteNonQuery(_ReAddCmd);
                                            _GridAgent.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID, _NewUUID);
                                            // A row tagged Add is removed from both the grid and
                                            // the table. Otherwise the old row stays, marked
                                            // Delete, with its LastUpdateTime set to now.
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorGoodsWindow, _Model.UUID);
                                                ib.SetParameter(_DeleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, _Model.UUID);
                                                ib.ExecuteNonQuery(_DeleteCmd);
                                            }
                                            else
                                            {
                                                _Model.Tag = ETagType.Delete;
                                                _Model.LastUpdateTime = DateTime.Now;
                                                ib.SetParameter(_UpdateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, _Model.UUID);
                                                iDal.SetParameter(_UpdateCmd, _Model, _UpdateColumns);
                                                ib.ExecuteNonQuery(_UpdateCmd);
                                            }
                                            // The source group is marked as edited whichever
                                            // branch ran, because its child list changed either
                                            // way.
                                            _TreeStatus.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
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
                    // Only this flag reports the failure to the caller and to sibling batches; the
                    // exception itself is not rethrown.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        #endregion

        #region Move Task

        /// <summary>
        /// State shared by every MoveGroupState batch of one move operation. _TaskCurrentCount is
        /// shared and advanced through MyTools.CountIncrement by reference. _ParentDic is used as a
        /// set of touched group UUIDs, with each key equal to its value.
        /// </summary>
        private sealed class MoveState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// One batch of a move into a single destination group, _ParentGroup. _Shared must be set
        /// before Move is called.
        /// </summary>
        private sealed class MoveGroupState
        {
            public MGroup _ParentGroup;
            public MoveState _Shared;

            /// <summary>
            /// Copies each selected row under _ParentGroup's plan and group with a new UUID, then
            /// retires the source row. Like ReAdd, an Add-tagged source row is deleted and any
            /// other source row is tagged Delete. Both the destination group and the source group
            /// end up in tree status and in _ParentDic.
            /// </summary>
            internal void Move(List<long> taskUuid)
            {
                try
                {
                    if (!_Shared._TaskResult) { return; }
                    if (_Shared.aComm.IsCancel) { return; }
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, taskUuid);
                    _SelectWheres.Add(_SqlWhere);
                    IBasic ib = iDal;
                    using (DbCommand cmd = iDal.GetSelectCommand(_Shared._DBHelper.Conn, _SelectWheres, null, null, _Shared._SelectColumns))
                    {
                        using (DbCommand _UpdateCmd = iDal.GetUpdateCommand(_Shared._DBHelper.Conn, 0L, _Shared._UpdateColumns))
                        {
                            using (DbCommand _DeleteCmd = iDal.GetDeleteCommand(_Shared._DBHelper.Conn, 0L))
                            {
                                using (DbDataReader dr = ib.ExecuteReader(cmd))
                                {
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            if (!_Shared._TaskResult) { return; }
                                            if (_Shared.aComm.IsCancel) { return; }
                                            MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                            ReaderToModel(dr, _Model, _Shared._SelectColumns);
                                            long _NewUUID = GuidFactory.GetGuid(_Shared.aKey);
                                            // The copy command takes the source UUID plus the
                                            // destination's plan and group identifiers, so the new
                                            // row is re-parented while the source row is read as
                                            // it is.
                                            DbCommand _CopyCmd = iDal.GetCopyCommand(_Shared._DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                            ib.ExecuteNonQuery(_CopyCmd);
                                            _Shared._GridAgent.Add(EDataType.SeniorGoodsWindow, _ParentGroup.UUID, _NewUUID);
                                            _Shared._TreeStatus.Add(EDataType.SeniorGoodsWindow, _ParentGroup.UUID);
                                            // The destination group is recorded in _ParentDic.
                                            // Writing the same key from several rows or batches
                                            // leaves a single entry.
                                            _Shared._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                            if (_Model.Tag == ETagType.Add)
                                            {
                                                _Shared._GridAgent.Delete(EDataType.SeniorGoodsWindow, _Model.UUID);
                                                ib.SetParameter(_DeleteCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, _Model.UUID);
                                                ib.ExecuteNonQuery(_DeleteCmd);
                                            }
                                            else
                                            {
                                                _Model.Tag = ETagType.Delete;
                                                _Model.LastUpdateTime = DateTime.Now;
                                                ib.SetParameter(_UpdateCmd, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, _Model.UUID);
                                                iDal.SetParameter(_UpdateCmd, _Model, _Shared._UpdateColumns);
                                                ib.ExecuteNonQuery(_UpdateCmd);
                                            }
                                            _Shared._TreeStatus.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID);
                                            // The source group is recorded as well, so both ends
                                            // of the move appear in _ParentDic. Example: moving
                                            // rows from group 7 into group 9 leaves keys 7 and 9.
                                            _Shared._ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                            MyTools.CountIncrement(ref _Shared._TaskCurrentCount);
                                            _Shared.aComm.ReportValue(_Shared._TaskCurrentCount, _Shared._TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _Shared._TaskResult = false;
                }
            }
        }

        #endregion

        #region Copy Task

        /// <summary>
        /// State shared by every CopyGroupState batch of one copy operation. It has no update
        /// columns because a copy never changes its source rows.
        /// </summary>
        private sealed class CopyState
        {
            public DBHelper _DBHelper;
            public TaskCommand aComm;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public bool _TaskResult;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed class CopyGroupState
        {
            public MGroup _ParentGroup;
            public CopyState _Shared;

            /// <summary>
            /// Inserts a copy of each selected row under _ParentGroup with a fresh UUID and leaves
            /// the source rows untouched. Unlike the other workers, it checks for cancel and
            /// failure only inside the row loop, not before the select runs.
            /// </summary>
            internal void Copy(List<long> taskUuid)
            {
                try
                {
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, taskUuid);
                    _SelectWheres.Add(_SqlWhere);
                    IBasic ib = iDal;
                    using (DbCommand cmd = iDal.GetSelectCommand(_Shared._DBHelper.Conn, _SelectWheres, null, null, _Shared._SelectColumns))
                    {
                        using (DbDataReader dr = ib.ExecuteReader(cmd))
                        {
                            if (dr != null)
                            {
                                while (dr.Read())
                                {
                                    if (!_Shared._TaskResult) { return; }
                                    if (_Shared.aComm.IsCancel) { return; }
                                    MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                    ReaderToModel(dr, _Model, _Shared._SelectColumns);
                                    long _NewUUID = GuidFactory.GetGuid(_Shared.aKey);
                                    DbCommand _CopyCmd = iDal.GetCopyCommand(_Shared._DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                    ib.ExecuteNonQuery(_CopyCmd);
                                    _Shared._GridAgent.Add(EDataType.SeniorGoodsWindow, _ParentGroup.UUID, _NewUUID);
                                    _Shared._TreeStatus.Add(EDataType.SeniorGoodsWindow, _ParentGroup.UUID);
                                    // Only the destination group is recorded, because the source
                                    // group's rows do not change.
                                    _Shared._ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    MyTools.CountIncrement(ref _Shared._TaskCurrentCount);
                                    _Shared.aComm.ReportValue(_Shared._TaskCurrentCount, _Shared._TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _Shared._TaskResult = false;
                }
            }
        }

        #endregion

        #region Import Task

        /// <summary>
        /// State shared by every ImportGroupState batch of one import. Rows are read through
        /// _SourceDBHelper and written through _TargetDBHelper. _ValidColumns and _Para are passed
        /// unchanged to UpdateTrackPara for every row.
        /// </summary>
        private sealed class ImportState
        {
            public TaskCommand aComm;
            public DBHelper _SourceDBHelper;
            public DBHelper _TargetDBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public bool _TaskResult;
            public List<string> _ValidColumns;
            public string _Para;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        private sealed class ImportGroupState
        {
            public MGroup _ParentGroup;
            public ImportState _Shared;

            /// <summary>
            /// Reads every column of each selected row from the source database and re-parents the
            /// row under _ParentGroup's plan and group. It applies add defaults, validates the row
            /// and merges the validation errors into LocalStatus. It then inserts the row into the
            /// target database.
            /// </summary>
            internal void Import(List<long> taskUuid)
            {
                try
                {
                    if (!_Shared._TaskResult) { return; }
                    if (_Shared.aComm.IsCancel) { return; }
                    List<SqlWhere> _SelectWheres = new List<SqlWhere>();
                    SqlWhere _SqlWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, taskUuid);
                    _SelectWheres.Add(_SqlWhere);
                    IBasic ib = iDal;
                    // A null column list selects all columns, and ReaderToModel is called with
                    // null to match, so the whole row is carried across.
                    using (DbCommand cmd = iDal.GetSelectCommand(_Shared._SourceDBHelper.Conn, _SelectWheres, null, null, null))
                    {
                        using (DbCommand insertcmd = iDal.GetInsertCommand(_Shared._TargetDBHelper.Conn))
                        {
                            using (DbDataReader dr = ib.ExecuteReader(cmd))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (!_Shared._TaskResult) { return; }
                                        if (_Shared.aComm.IsCancel) { return; }
                                        MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                                        ReaderToModel(dr, _Model, null);
                                        // The group and plan fields are overwritten before
                                        // SetAddDefault and ToValid run, so those calls see the
                                        // destination parent.
                                        _Model.GroupID = _ParentGroup.ID;
                                        _Model.GroupUUID = _ParentGroup.UUID;
                                        _Model.PlanID = _ParentGroup.PlanID;
                                        _Model.PlanUUID = _ParentGroup.PlanUUID;
                                        string _LocalStatus = _Model.LocalStatus;
                                        SetAddDefault(_Shared.aKey, _Model);
                                        // This list goes to ToValid and then decides which old
                                        // status entries are dropped: any entry whose ColumnName
                                        // appears in it is removed before the new errors are
                                        // added.
                                        List<string> _Cols = new List<string>() { "", "", "", "", "", "" };
                                        List<ValidResult> _ValidResult = ToValid(_Shared.aKey, _Model, _Cols, true);
                                        List<LocalStatusModel> _Status = new List<LocalStatusModel>();
                                        // Each validation result becomes a LocalStatusModel
                                        // holding only its column name and error code.
                                        if (_ValidResult != null && _ValidResult.Count > 0)
                                        {
                                            foreach (ValidResult item in _ValidResult)
                                            {
                                                LocalStatusModel _Temp = new LocalStatusModel();
                                                _Temp.ColumnName = item.ColumnName;
                                                _Temp.ErrorCode = item.ErrorCode;
                                                _Status.Add(_Temp);
                                            }
                                        }
                                        List<LocalStatusModel> _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        // Merge example: the old status is [{A,e1},{B,e2}] and
                                        // _Cols holds A. If validation returns [{A,e3}], the
                                        // result is [{B,e2},{A,e3}]. If validation returns
                                        // nothing, the result is [{B,e2}].
                                        if (_Status != null && _Status.Count > 0)
                                        {
                                            // With no stored status, a new list is started so the
                                            // fresh errors can be appended.
                                            if (_OldStatus == null)
                                            {
                                                _OldStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _OldStatus.RemoveAll(p => _Cols.Contains(p.ColumnName));
                                            }
                                            _OldStatus.AddRange(_Status);
                                        }
                                        else if (_OldStatus != null)
                                        {
                                            _OldStatus.RemoveAll(p => _Cols.Contains(p.ColumnName));
                                        }
                                        // A status list that is null or ends up empty is stored as
                                        // an empty string, not as a serialized empty array.
                                        if (_OldStatus == null || _OldStatus.Count == 0)
                                        {
                                            _LocalStatus = "";
                                        }
                                        else
                                        {
                                            _LocalStatus = JsonHelper.SerializeObject(_OldStatus);
                                        }
                                        _Model.LocalStatus = _LocalStatus;
                                        UpdateTrackPara(_Shared.aKey, _Model, _Shared._ValidColumns, _Shared._Para);
                                        // The single insert command is rebound with each model's
                                        // values and run once per row.
                                        iDal.SetParameter(insertcmd, _Model);
                                        ib.ExecuteNonQuery(insertcmd);
                                        // The row is registered in the grid under its destination
                                        // group with the UUID the model holds after the earlier
                                        // calls.
                                        _Shared._GridAgent.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID, _Model.UUID);
                                        MyTools.CountIncrement(ref _Shared._TaskCurrentCount);
                                        _Shared.aComm.ReportValue(_Shared._TaskCurrentCount, _Shared._TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _Shared._TaskResult = false;
                }
            }
        }

        #endregion

        #region Column Filter

        /// <summary>
        /// A predicate holder over a column list. Both methods return true when the status entry's
        /// ColumnName is in _Cols. _Cols must be set first, or the Contains call throws on null.
        /// </summary>
        private sealed class ColumnFilter
        {
            public List<string> _Cols;

            internal bool IsReplacedColumn(LocalStatusModel aStatus)
            {
                return _Cols.Contains(aStatus.ColumnName);
            }

            internal bool IsClearedColumn(LocalStatusModel aStatus)
            {
                return _Cols.Contains(aStatus.ColumnName);
            }
        }

        #endregion

        #region URL Edit Task

        /// <summary>
        /// State for a URL edit task. Its two predicates test whether a status entry's ColumnName
        /// is among aData.Coloums, and aData must be set before either is used.
        /// </summary>
        private sealed class UrlEditState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            internal bool IsReplacedColumn(LocalStatusModel aStatus)
            {
                return aData.Coloums.Contains(aStatus.ColumnName);
            }

            internal bool IsClearedColumn(LocalStatusModel aStatus)
            {
                return aData.Coloums.Contains(aStatus.ColumnName);
            }
        }

        private sealed partial class UrlEditTaskState
        {
            /// <summary>
            /// Per-task progress and outcome for a URL edit. The column list, counters and
            /// _UpdateTime are kept together here, and the connection, key and tree status are
            /// reached through _Shared.
            /// </summary>
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public UrlEditState _Shared;
        }

        #endregion
    }
}
