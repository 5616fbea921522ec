/*
 * Holds four delegates that move senior goods window data, each driven by
 * GridIndexFactory.GridIndexTaskAction, which passes task UUIDs to a callback along with the
 * TaskCommand. Inside a callback the code selects the rows for that task on the DBHelper
 * connection and builds reusable commands once. It then walks the reader row by row, writes
 * changes back, updates the grid index where needed and marks each row's group in the
 * TreeEditStatusFactory. Two delegates settle rows by Tag, one revalidates rows into the
 * LocalStatus JSON, and one inserts copies of a record under group rows. All of them share a
 * captured _TaskResult flag that a single failure clears, check for cancellation, and report a
 * running count against the valid-data count.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        #region 方法存档 Function
        /// <summary>
        /// Settles the Tag of every row read for each grid task. OnDelete rows are removed from the
        /// grid index and deleted; every other row goes through the restore command. Returns false
        /// once any callback has thrown and true otherwise. Cancelling only stops the loops, so a
        /// cancelled run still returns true.
        /// </summary>
        private static Func<TaskCommand
            , GridIndexFactory
            , TreeEditStatusFactory
            , DBHelper
            , DBKey
            , Boolean> _moveData = (aComm
                    , _GridAgent
                    , _TreeStatus
                    , _DBHelper
                    , aKey) =>
            {
                // Captured by every task callback. One exception sets it to false, after which
                // each later callback and each later row returns early, so a single failure halts
                // the rest of the move.
                bool _TaskResult = true;
                // Only UUID, GroupUUID and Tag are read, which is all that the branch below and
                // the tree status use.
                var _SelectColumns = DalSeniorGoodsWindow.GetSelectSqlColumnArray(
                    DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_GroupUUID
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_Tag);

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskCurrentCount = 0;
                // Progress denominator: the count of valid senior goods window data. It may differ
                // from the number of rows this delegate actually reads.
                var _TaskTotalCount = Editor.Domain.CommEnum.EDataType.SeniorGoodsWindow.GetValidDataCount();

                // Each callback call handles the rows whose UUID matches the given task UUID. A
                // return inside it ends only that call.
                GridIndexFactory.GridIndexTaskAction(aComm
                    , (taskUuid) =>
                    {
                        try
                        {
                            if (!_TaskResult)
                                return;
                            if (aComm.IsCancel)
                                return;

                            List<SqlWhere> _Wheres = new List<SqlWhere>();
                            // Builds an OR-joined contain condition on the UUID column from
                            // taskUuid, which limits the select to this task's rows.
                            var _GridWhere = iDal.GetWhereContain(
                                Domain.SQL.Enum.ESqlConnectionSign.OR
                                , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                                , taskUuid);
                            _Wheres.Add(_GridWhere);

                            // The restore and delete commands are built once per task and rebound
                            // to each row's UUID. All four disposables, the reader included, are
                            // released when the task finishes or returns early.
                            using (var _SelectComm = iDal.GetSelectCommand(
                            _DBHelper.Conn
                            , _Wheres
                            , null
                            , null
                            , _SelectColumns))
                            using (var _RestoreComm = iDal.GetRestoreCommand(_DBHelper.Conn, 0))
                            using (var _DeleteComm = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            using (var _Reader = ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteReader(_SelectComm))
                            {
                                // A null reader means nothing is processed for this task and no
                                // progress is reported for it.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Checked per row as well, so a cancel or a recorded
                                        // failure stops this loop at the next row instead of
                                        // letting it finish the task.
                                        if (!_TaskResult)
                                            return;
                                        if (aComm.IsCancel)
                                            return;

                                        var _TempData = new MSeniorGoodsWindow();
                                        // Fills the fresh model from the current row using the
                                        // three selected columns.
                                        ReaderToModel(_Reader, _TempData, _SelectColumns);

                                        // OnDelete rows do not survive the move: they are dropped
                                        // from the grid index first and then deleted by UUID.
                                        // Every other tag is handed to the restore command
                                        // instead.
                                        if (_TempData.Tag == Domain.CommEnum.ETagType.OnDelete)
                                        {
                                            _GridAgent.Delete(Domain.CommEnum.EDataType.SeniorGoodsWindow, _TempData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).SetParameter(_DeleteComm, DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID, _TempData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_DeleteComm);
                                        }
                                        else
                                        {
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).SetParameter(_RestoreComm, DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID, _TempData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_RestoreComm);
                                        }
                                        _ParentDic[_TempData.GroupUUID] = _TempData.GroupUUID;

                                        // The row's group is marked in the tree edit status
                                        // whichever branch ran, so deleted and restored rows both
                                        // flag their parent group.
                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorGoodsWindow, _TempData.GroupUUID);
                                        // The counter is a captured local shared by every callback
                                        // call, so it is bumped through a ref helper and the new
                                        // value is reported at once.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Logs the exception and clears the shared flag. The exception is not
                            // rethrown, so the caller sees the failure only through the return
                            // value.
                            SystemCore.HomeVM.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                return _TaskResult;
            };

        /// <summary>
        /// Follows the same walk as _moveData, but rows that are not OnDelete are rewritten instead
        /// of restored: their Tag becomes Add and LastUpdateTime becomes the current time. Returns
        /// false if any task threw, and true otherwise, including after a cancel.
        /// </summary>
        private static Func<TaskCommand
            , GridIndexFactory
            , TreeEditStatusFactory
            , DBHelper
            , DBKey
            , Boolean> _moveDataUpdate = (aComm
                    , _GridAgent
                    , _TreeStatus
                    , _DBHelper
                    , aKey) =>
            {
                bool _TaskResult = true;
                var _SelectColumns = DalSeniorGoodsWindow.GetSelectSqlColumnArray(
                    DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_GroupUUID
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_Tag);
                // Tag and LastUpdateTime are the only columns the update command writes; every
                // other column of the row stays as stored.
                var _UpdateColumns = DalSeniorGoodsWindow.GetUpdateColumnArray(
                    DalSeniorGoodsWindow.JW_SeniorGoodsWindow_Tag
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_LastUpdateTime);

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskCurrentCount = 0;
                var _TaskTotalCount = Editor.Domain.CommEnum.EDataType.SeniorGoodsWindow.GetValidDataCount();

                GridIndexFactory.GridIndexTaskAction(aComm
                    , (taskUuid) =>
                    {
                        try
                        {
                            if (!_TaskResult)
                                return;
                            if (aComm.IsCancel)
                                return;

                            List<SqlWhere> _Wheres = new List<SqlWhere>();
                            var _GridWhere = iDal.GetWhereContain(
                                Domain.SQL.Enum.ESqlConnectionSign.OR
                                , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                                , taskUuid);
                            _Wheres.Add(_GridWhere);

                            using (var _SelectComm = iDal.GetSelectCommand(
                            _DBHelper.Conn
                            , _Wheres
                            , null
                            , null
                            , _SelectColumns))
                            using (var _UpdateComm = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            using (var _DeleteComm = iDal.GetDeleteCommand(_DBHelper.Conn, 0))
                            using (var _Reader = ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteReader(_SelectComm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (!_TaskResult)
                                            return;
                                        if (aComm.IsCancel)
                                            return;

                                        var _TempData = new MSeniorGoodsWindow();
                                        ReaderToModel(_Reader, _TempData, _SelectColumns);

                                        // OnDelete rows are handled exactly as in _moveData:
                                        // removed from the grid index, then deleted by UUID.
                                        if (_TempData.Tag == Domain.CommEnum.ETagType.OnDelete)
                                        {
                                            _GridAgent.Delete(Domain.CommEnum.EDataType.SeniorGoodsWindow, _TempData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).SetParameter(_DeleteComm, DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID, _TempData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_DeleteComm);
                                        }
                                        else
                                        {
                                            // Each surviving row is re-tagged Add and gets its own
                                            // DateTime.Now, so rows processed later carry later
                                            // times.
                                            _TempData.Tag = Domain.CommEnum.ETagType.Add;
                                            _TempData.LastUpdateTime = DateTime.Now;
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).SetParameter(_UpdateComm, DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID, _TempData.UUID);
                                            // The UUID key is bound first, then the two update
                                            // column values are taken from the model that was just
                                            // changed.
                                            iDal.SetParameter(_UpdateComm, _TempData, _UpdateColumns);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_UpdateComm);
                                        }
                                        _ParentDic[_TempData.GroupUUID] = _TempData.GroupUUID;

                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorGoodsWindow, _TempData.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            SystemCore.HomeVM.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                return _TaskResult;
            };

        /// <summary>
        /// Revalidates every row of each task and records the outcome in its LocalStatus column.
        /// Errors for validated columns are replaced by the new results, while errors for other
        /// columns are kept. Each updated row also gets the shared run timestamp, and a
        /// WaitBeingGeneral tag is turned into Modified. Unless tag checking is switched off, the
        /// default-tag command also runs for the row.
        /// </summary>
        private static Func<TaskCommand
            , GridIndexFactory
            , TreeEditStatusFactory
            , DBHelper
            , DBKey
            , Boolean> _moveLocalStatus = (aCommand
                    , _GridAgent
                    , _TreeStatus
                    , _DBHelper
                    , aKey) =>
            {
                bool _TaskResult = true;
                // LocalStatus, Tag and LastUpdateTime are the only columns written back for each
                // row.
                var _UpdateColumn = DalSeniorGoodsWindow.GetUpdateColumnArray(
                    DalSeniorGoodsWindow.JW_SeniorGoodsWindow_LocalStatus
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_Tag
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_LastUpdateTime);
                var _SelectColumn = DalSeniorGoodsWindow.GetSelectSqlColumnArray(
                    DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_GroupUUID
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_Tag
                    , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_LocalStatus);

                // The columns that take part in validation. They also decide which old LocalStatus
                // entries get replaced.
                var _ValidColumns = ((IEditorDBTable)DalSeniorGoodsWindow).GetValidColumns();
                var _TaskCurrentCount = 0;
                var _TaskTotalCount = Editor.Domain.CommEnum.EDataType.SeniorGoodsWindow.GetValidDataCount();
                // One timestamp serves all rows of the run: the latest LastUpdateTime already
                // stored, or the current time when the valid-data count is zero.
                var _UpdateTime = _TaskTotalCount == 0 ? DateTime.Now : DalSeniorGoodsWindow.GetMaxLastUpdateTime();

                GridIndexFactory.GridIndexTaskAction(aCommand
                    , (taskUuid) =>
                    {
                        try
                        {
                            // Cancellation and a recorded failure are checked once per task here.
                            // Unlike the other delegates, the row loop below does not check them
                            // again.
                            if (aCommand.IsCancel || !_TaskResult)
                                return;

                            List<SqlWhere> _Wheres = new List<SqlWhere>();
                            var _GridWhere = iDal.GetWhereContain(
                                            Domain.SQL.Enum.ESqlConnectionSign.OR
                                            , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                                            , taskUuid);
                            _Wheres.Add(_GridWhere);

                            using (var _SelectComm = iDal.GetSelectCommand(
                                                        _DBHelper.Conn
                                                        , _Wheres
                                                        , null
                                                        , null
                                                        , _SelectColumn))
                            using (var _UpdateComm = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                            using (var _DefaultTagComm = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var _Reader = ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteReader(_SelectComm))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        #region 数据验证
                                        var _ModelData = new MSeniorGoodsWindow();
                                        ReaderToModel(_Reader, _ModelData, _SelectColumn);
                                        // Rows that need no validation are counted toward progress
                                        // and skipped without any write. Their LocalStatus, Tag
                                        // and timestamp stay unchanged, and their group is not
                                        // marked.
                                        if (!NeedValid(_ModelData, _ValidColumns))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        // Validation runs with error codes enabled. Each result
                                        // becomes a LocalStatusModel holding only the column name
                                        // and the error code.
                                        var _ValidResults = ToValid(aKey, _ModelData, _ValidColumns, usedErrorCode: true);
                                        List<LocalStatusModel> _LocalStatus = null;
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            _LocalStatus = new List<LocalStatusModel>();
                                            foreach (var e in _ValidResults)
                                            {
                                                LocalStatusModel _TempLocalStatus = new LocalStatusModel();
                                                _TempLocalStatus.ColumnName = e.ColumnName;
                                                _TempLocalStatus.ErrorCode = e.ErrorCode;

                                                _LocalStatus.Add(_TempLocalStatus);
                                            }
                                        }

                                        // The stored LocalStatus is JSON for a LocalStatusModel
                                        // list, and the result here may be null.
                                        var _OldLocalStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_ModelData.LocalStatus);
                                        // Merge example: old entries for column A (validated) and
                                        // column X (not validated), plus a new error on B, leave X
                                        // and B. Old entries for validated columns are dropped and
                                        // the new ones are appended.
                                        if (_LocalStatus != null && _LocalStatus.Count > 0)
                                        {
                                            if (_OldLocalStatus == null)
                                                _OldLocalStatus = new List<LocalStatusModel>();
                                            else
                                                _OldLocalStatus.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                            _OldLocalStatus.AddRange(_LocalStatus);
                                        }
                                        else
                                        {
                                            // With no new errors, entries for validated columns
                                            // are cleared and entries for other columns survive; a
                                            // null old list stays null.
                                            _OldLocalStatus?.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                        }

                                        // An empty or missing list is stored as an empty string
                                        // rather than as an empty JSON array.
                                        if (_OldLocalStatus == null || _OldLocalStatus.Count == 0)
                                            _ModelData.LocalStatus = "";
                                        else
                                            _ModelData.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(_OldLocalStatus);

                                        // Only WaitBeingGeneral is promoted to Modified; every
                                        // other tag is written back unchanged.
                                        if (_ModelData.Tag == Domain.CommEnum.ETagType.WaitBeingGeneral)
                                            _ModelData.Tag = Domain.CommEnum.ETagType.Modified;

                                        // All rows share _UpdateTime instead of the current time,
                                        // so a whole run carries one LastUpdateTime.
                                        _ModelData.LastUpdateTime = _UpdateTime;
                                        #endregion

                                        ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).SetParameter(_UpdateComm
                                            , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                                            , _ModelData.UUID);

                                        // Binds LocalStatus, Tag and LastUpdateTime from the model
                                        // just changed above.
                                        iDal.SetParameter(_UpdateComm
                                            , _ModelData
                                            , _UpdateColumn.ToArray());
                                        ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_UpdateComm);

                                        // The default-tag command runs only when
                                        // EditorConfig.IgnoreTagCheck is 0. Any other value leaves
                                        // the Tag as the update above wrote it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).SetParameter(_DefaultTagComm
                                                , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                                                , _ModelData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_DefaultTagComm);
                                        }

                                        // Only rows that went through the update mark their group
                                        // in the tree edit status.
                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorGoodsWindow, _ModelData.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Logs under a fixed message and clears the shared flag, so tasks that
                            // start later return early.
                            SystemCore.HomeVM.Print.Error("“更改位态至已审核（事务）”出现异常", ex);
                            _TaskResult = false;
                        }
                    });


                return _TaskResult;
            };

        /// <summary>
        /// Inserts a copy of aData under each group row that the group reader returns for a task.
        /// Each copy gets ID 0 and a new UUID from aKey, and is then registered in the grid index
        /// and the tree status. Failures are only logged, and the delegate returns null in every
        /// case.
        /// </summary>
        private static Func<TaskCommand
            , DBHelper
            , MSeniorGoodsWindow
            , DBKey
            , GridIndexFactory
            , TreeEditStatusFactory
            , Editor.Domain.SQL.Model.SqlColumn[]
            , object> _moveParentNodeCopy = (aComm, _DBHelper, aData, aKey, _GridAgent, _TreeStatus, _ParentSelectColumns) =>
            {
                bool _TaskResult = true;
                var _TaskCurrentCount = 0;
                var _TaskTotalCount = Editor.Domain.CommEnum.EDataType.SeniorGoodsWindow.GetValidDataCount();

                GridIndexFactory.GridIndexTaskAction(aComm
                    , (taskUuid) =>
                    {
                        try
                        {
                            if (!_TaskResult)
                                return;
                            if (aComm.IsCancel)
                                return;

                            List<SqlWhere> _Wheres = new List<SqlWhere>();
                            // The condition is built through the group DAL on the senior goods
                            // window UUID column with taskUuid, and is then passed to the group
                            // reader below.
                            var _GridWhere = DalFactory.EditorDB.Group.GetWhereContain(
                                                        Domain.SQL.Enum.ESqlConnectionSign.OR
                                                        , DalSeniorGoodsWindow.JW_SeniorGoodsWindow_UUID
                                                        , taskUuid);
                            _Wheres.Add(_GridWhere);

                            // One insert command serves every copy made for this task; its
                            // parameters are rebound for each group row.
                            using (var _InsertComm = iDal.GetInsertCommand(_DBHelper.Conn))
                            {
                                // The reader is handed to this callback and is read with
                                // _ParentSelectColumns. Those columns must include the group ID
                                // and UUID and the relation plan ID and UUID, because all four are
                                // read below.
                                BGroup.GetDataReader(_DBHelper.Conn
                                    , _Wheres
                                    , null
                                    , null
                                    , (_Reader) =>
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                if (!_TaskResult)
                                                    return;
                                                if (aComm.IsCancel)
                                                    return;

                                                // Starts from aData through BaseCopy. The lines
                                                // after it overwrite the group, plan and identity
                                                // fields so the copy belongs to the current group
                                                // row.
                                                MSeniorGoodsWindow _CopyData = new MSeniorGoodsWindow();
                                                _CopyData.BaseCopy(aData);
                                                // MyConvert.ToLong turns each reader value into the
                                                // long fields of the copy.
                                                _CopyData.GroupID = Pro.Common.MyConvert.ToLong(_Reader[DalGroup.JW_Group_ID]);
                                                _CopyData.GroupUUID = Pro.Common.MyConvert.ToLong(_Reader[DalGroup.JW_Group_UUID]);
                                                _CopyData.PlanID = Pro.Common.MyConvert.ToLong(_Reader[DalGroup.JW_Group_RelationPlan_ID]);
                                                _CopyData.PlanUUID = Pro.Common.MyConvert.ToLong(_Reader[DalGroup.JW_Group_RelationPlan_UUID]);

                                                // ID is reset to 0 and a new UUID is drawn from
                                                // aKey, so the insert does not reuse aData's
                                                // identity.
                                                _CopyData.ID = 0;
                                                _CopyData.UUID = GuidFactory.GetGuid(aKey);

                                                // Binds every field of the copy to the shared insert
                                                // command before it runs.
                                                iDal.SetParameter(_InsertComm, _CopyData);
                                                ((Editor.DalInterface.Basic.IBasic)DalSeniorGoodsWindow).ExecuteNonQuery(_InsertComm);

                                                // The new UUID is registered under its group in the
                                                // grid index, and that group is marked in the tree
                                                // status.
                                                _GridAgent.Add(Domain.CommEnum.EDataType.SeniorGoodsWindow, _CopyData.GroupUUID, _CopyData.UUID);
                                                _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorGoodsWindow, _CopyData.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }, _ParentSelectColumns.ToArray());
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the exception and clears the flag, which ends the remaining
                            // rows and tasks early.
                            SystemCore.HomeVM.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                // Always null. _TaskResult only stops later tasks and rows and is never returned.
                return null;
            };
        #endregion Function
    }
}
