/*
 * Runs four batch operations on senior header atlas rows, each on its own background task started
 * with the batch of UUIDs as task state: copying a template atlas into a set of groups, deleting,
 * restoring, and deleting then re-adding under new UUIDs. Every task builds its commands on
 * _DBHelper.Conn, streams matching rows through a reader and handles them one at a time, stopping
 * early once _TaskResult is false or aComm reports cancellation. They share the class fields
 * _TaskResult, _TaskCurrentCount, _TaskTotalCount, _GridAgent, _TreeStatus and, for delete and
 * restore, _ParentDic. A task that throws logs the error and clears _TaskResult, which makes later
 * rows and tasks on the same instance stop. The methods return as soon as the task is started and
 * do not hand it back, so callers follow progress only through these fields and aComm.ReportValue.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.Domain.SQL;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHeaderAtlas
    {
        #region 导出

        /// <summary>
        /// For every group whose UUID is in uuidList, inserts one copy of aData attached to that
        /// group and its plan, under a freshly generated UUID. The row handling below reads ID,
        /// UUID, PlanID and PlanUUID of JW_Group by name, so it depends on those being among
        /// _ParentSelectColumns. With three matching groups, three rows are inserted and
        /// _TaskCurrentCount rises by three.
        /// </summary>
        public void ExportGroupUUID(TaskCommand aComm, DBHelper _DBHelper, List<long> uuidList, MSeniorHeaderAtlas aData, DBKey aKey, SqlColumn[] _ParentSelectColumns)
        {
            // Each call starts its own task and returns at once; uuidList travels as the task
            // state and is cast back to List<long> in the body, the same pattern the three other
            // methods use.
            Task.Factory.StartNew((taskUuid) =>
            {
                try
                {
                    // Checked before any query so a batch started after an earlier failure or a
                    // cancel does no database work.
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }//判断取消
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    // The filter is on the group table by UUID membership in this batch, not on
                    // the atlas table.
                    SqlWhere _wGroup = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.UUID), (List<long>)taskUuid);
                    _Where.Add(_wGroup);
                    // One insert command is prepared for the whole batch and reused for each row
                    // by resetting its parameters.
                    using (DbCommand _InsertComm = dal.GetInsertCommand(_DBHelper.Conn))
                    {
                        // Rows arrive through a callback that BGroup runs with a reader; a null
                        // reader is skipped, giving no inserts.
                        BGroup.GetDataReader(_DBHelper.Conn, _Where, null, null,
                        (_Reader) =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Re-checked per row so a failure in another task or a cancel
                                    // stops the loop after the current row.
                                    if (_TaskResult == false) { break; }
                                    if (aComm.IsCancel) { break; }//判断取消
                                    MSeniorHeaderAtlas _Model = new MSeniorHeaderAtlas();
                                    // BaseCopy takes the template values from aData; the fields
                                    // set below then override group, plan, key and identity for
                                    // this group.
                                    _Model.BaseCopy(aData);
                                    _Model.GroupID = MyConvert.ToLong(_Reader[nameof(JW_Group.ID)]);
                                    _Model.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.UUID)]);
                                    _Model.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanID)]);
                                    _Model.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanUUID)]);
                                    // ID is zeroed and UUID replaced so each inserted copy is a
                                    // new record rather than a second row with aData's keys.
                                    _Model.ID = 0;
                                    _Model.UUID = GuidFactory.GetGuid(aKey);//重设新UUID
                                    dal.SetParameter(_InsertComm, _Model);
                                    dal.ExecuteNonQuery(_InsertComm);
                                    // The new atlas is registered under its group in _GridAgent,
                                    // and the group is marked in _TreeStatus for the atlas data
                                    // type.
                                    _GridAgent.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID, _Model.UUID);//填充序号_GridAgent
                                    _TreeStatus.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID);
                                    // Progress counts processed rows, not UUIDs, is shared by all
                                    // tasks of this instance, and is reported against
                                    // _TaskTotalCount, which this code never sets.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        },
                        _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                { App.Logging.LogContext.GetLogger().Print.Error(ex); _TaskResult = false; }
            }, uuidList);
        }
        #endregion

        #region 删除

        /// <summary>
        /// Handles atlas rows by UUID in two ways depending on Tag: rows tagged Add are deleted
        /// from the table and from _GridAgent, while any other row is passed to the restore command
        /// built by dal. Example: for UUIDs 10 (Tag Add) and 11 (Tag Update) in group 5, row 10 is
        /// deleted, row 11 goes through the restore command, and _ParentDic ends with 5 once.
        /// </summary>
        public void DeleteUUID(TaskCommand aComm, DBHelper _DBHelper, List<long> uuidList, SqlColumn[] _SelectColumns)
        {
            Task.Factory.StartNew((taskUuid) =>
            {

                try
                {
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }//判断取消
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    // Unlike export, this filters the atlas table itself by its UUID column.
                    SqlWhere _w = dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, (List<long>)taskUuid);
                    _Where.Add(_w);
                    // The select, restore and delete commands are built once per batch with a
                    // placeholder key of 0 and get the real UUID per row through SetParameter; the
                    // reader is declared last so it is disposed first.
                    using (DbCommand _SelectComm = dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _RestoreComm = dal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand _DeleteComm = dal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader _Reader = dal.ExecuteReader(_SelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (_TaskResult == false) { break; }
                                if (aComm.IsCancel) { break; }//判断取消
                                MSeniorHeaderAtlas _Model = new MSeniorHeaderAtlas();
                                // The branch and bookkeeping below read Tag, UUID and GroupUUID
                                // from the model, so they depend on those being among
                                // _SelectColumns.
                                ReaderToModel(_Reader, _Model, _SelectColumns);


                                if (_Model.Tag == ETagType.Add)
                                {
                                    //网格索引
                                    _GridAgent.Delete(EDataType.SeniorHeaderAtlas, _Model.UUID);
                                    dal.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                    dal.ExecuteNonQuery(_DeleteComm);
                                }
                                else
                                {
                                    dal.SetParameter(_RestoreComm, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                    dal.ExecuteNonQuery(_RestoreComm);
                                }


                                // Keyed by the group UUID itself, so a group met by several rows
                                // is stored once.
                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                            }
                        }
                    }
                }
                catch (Exception ex)
                { App.Logging.LogContext.GetLogger().Print.Error(ex); _TaskResult = false; }
            }, uuidList);
        }
        #endregion

        #region 撤销删除
        /// <summary>
        /// 根据UUID撤销
        /// </summary>
        /// <param name="uuidList"></param>
        public void RestoreUUID(TaskCommand aComm, DBHelper _DBHelper, List<long> uuidList, SqlColumn[] _SelectColumns, string[] _UpdateColumns)
        {
            // Undoes a deletion for the listed atlas UUIDs: rows tagged Add are deleted and
            // dropped from _GridAgent, other rows are retagged Update, stamped with the current
            // time and written back with only _UpdateColumns.
            Task.Factory.StartNew((taskUuid) =>
            {
                try
                {
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }//判断取消
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _w = dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, (List<long>)taskUuid);
                    _Where.Add(_w);
                    using (DbCommand _SelectComm = dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _UpdateComm = dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand _DeleteComm = dal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader _Reader = dal.ExecuteReader(_SelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (_TaskResult == false) { break; }
                                if (aComm.IsCancel) { break; }//判断取消
                                MSeniorHeaderAtlas _Model = new MSeniorHeaderAtlas();
                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                //网格索引
                                if (_Model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorHeaderAtlas, _Model.UUID);
                                    dal.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                    dal.ExecuteNonQuery(_DeleteComm);
                                }
                                else
                                {
                                    // Tag and LastUpdateTime are set before the parameters are
                                    // filled, so the written row carries the new tag and time when
                                    // _UpdateColumns includes them.
                                    _Model.Tag = ETagType.Update;
                                    _Model.LastUpdateTime = DateTime.Now;

                                    // The key parameter is bound on its own; the model overload of
                                    // SetParameter then fills only the names in _UpdateColumns.
                                    dal.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                    //先设置键值
                                    dal.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                    dal.ExecuteNonQuery(_UpdateComm);
                                }
                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                { App.Logging.LogContext.GetLogger().Print.Error(ex); _TaskResult = false; }
            }, uuidList);
        }
        #endregion

        #region 删除重新添加
        /// <summary>
        /// 根据UUID删除并以新UUID重新添加
        /// </summary>
        /// <param name="uuidList"></param>
        public void DeleteReAddUUID(TaskCommand aComm, DBHelper _DBHelper, List<long> uuidList, DBKey aKey, SqlColumn[] _SelectColumns, string[] _UpdateColumns)
        {
            // For each listed atlas, runs dal's delete-re-add command to create its replacement
            // under a new UUID in the same plan and group, registers the new UUID in _GridAgent,
            // then treats the old row as RestoreUUID does: deleted if tagged Add, otherwise
            // retagged Update and rewritten. Unlike the delete and restore tasks it records no
            // group in _ParentDic.
            Task.Factory.StartNew((taskUuid) =>
            {
                try
                {
                    if (_TaskResult == false) { return; }
                    if (aComm.IsCancel) { return; }//判断取消
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _w = dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, (List<long>)taskUuid);
                    _Where.Add(_w);
                    using (DbCommand _SelectComm = dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _UpdateComm = dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand _DeleteComm = dal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader _Reader = dal.ExecuteReader(_SelectComm))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (_TaskResult == false) { break; }
                                if (aComm.IsCancel) { break; }//判断取消
                                MSeniorHeaderAtlas _Model = new MSeniorHeaderAtlas();
                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                // A fresh key is drawn from aKey for every source row.
                                long _NewUUID = GuidFactory.GetGuid(aKey);
                                // Built per row because it takes the old UUID, the plan and group
                                // identifiers and the new UUID when created, unlike the reused
                                // update and delete commands.
                                using (DbCommand _ReAddComm = dal.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID, _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _NewUUID))
                                {
                                    dal.ExecuteNonQuery(_ReAddComm);
                                }
                                // The new UUID is registered before the old one may be removed
                                // below, so for an Add-tagged row with UUID 20 in group 7 and new
                                // UUID 30, _GridAgent gains 30 under 7 and then loses 20.
                                _GridAgent.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID, _NewUUID);
                                //网格索引
                                if (_Model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorHeaderAtlas, _Model.UUID);
                                    dal.SetParameter(_DeleteComm, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                    dal.ExecuteNonQuery(_DeleteComm);
                                }
                                else
                                {
                                    _Model.Tag = ETagType.Update;
                                    _Model.LastUpdateTime = DateTime.Now;
                                    dal.SetParameter(_UpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorHeaderAtlas.UUID, _Model.UUID);
                                    //先设置键值
                                    dal.SetParameter(_UpdateComm, _Model, _UpdateColumns);
                                    dal.ExecuteNonQuery(_UpdateComm);
                                }
                                // Only _TreeStatus is told about the group here, and progress
                                // advances by one per source row, not per new UUID.
                                _TreeStatus.Add(EDataType.SeniorHeaderAtlas, _Model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                        }
                    }
                }
                catch (Exception ex)
                { App.Logging.LogContext.GetLogger().Print.Error(ex); _TaskResult = false; }
            }, uuidList);
        }
        #endregion
    }
}
