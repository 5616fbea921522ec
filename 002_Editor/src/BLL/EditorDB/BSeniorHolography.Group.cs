/*
 * Runs four batch jobs over senior holography rows selected by UUID: deleting them, re-creating
 * them under new UUIDs in their own group, moving them into a target group, and copying them into
 * a target group. Each job hands a callback to Server.HWSConfig.ForeachUuidTask, which supplies
 * UUID batches. For each batch the callback opens a reader, turns every row into an
 * MSeniorHolography, writes through _DA, and updates the grid index and tree edit status. A shared
 * _TaskResult flag and aComm.IsCancel stop further rows. Three of the jobs afterwards recalculate
 * group counts in the Company database inside one transaction.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;

// ReSharper disable InconsistentNaming

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 三创建 业务逻辑类
    /// </summary>
    public partial class BSeniorHolography
    {
        /// <summary>
        /// 删除父节点下所有实体对象的任务
        /// </summary>
        public TaskCommand DeleteByParentGroupTask(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            // Deletes every row whose UUID is in the batches supplied for this task, either
            // physically or by tagging. _TaskResult, _TaskCurrentCount and _ParentDic are captured
            // by the callback and shared across all batches. So one failing batch makes later
            // batches skip, and the counter keeps rising across batches rather than restarting for
            // each one.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // This column list builds the SELECT and also tells ReaderToModel which fields to
            // fill. Tag and GroupUUID must stay in it because the branch and the parent
            // bookkeeping below read them.
            SqlColumn[] _SelectColumns = SqlColumn.CreateSqlColumnArray(JW_SeniorHolography.DB_TABLE_NAME, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupID, JW_SeniorHolography.FD_SAVE_UUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime, JW_SeniorHolography.FD_PROPERTY);
            // Only Tag and LastUpdateTime are written when a row is marked deleted; every other
            // column of the row is left as it is.
            string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime };
            // Keys are the distinct group UUIDs touched, and the value repeats the key so the
            // dictionary acts as a set. Example: rows in groups 10, 10 and 20 leave keys 10 and
            // 20, so each group is recounted once.
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

            Server.HWSConfig.ForeachUuidTask((taskUuid) =>
            {
                try
                {
                    // A failure in an earlier batch makes this batch do nothing. Returning from
                    // the callback ends only the current batch, not the whole task.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere;
                    // Restricts the SELECT to rows whose UUID is contained in this batch's
                    // taskUuid value.
                    _SqlWhere = _DA.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHolography.FD_UUID, taskUuid);
                    _Where.Add(_SqlWhere);
                    // The update and delete commands are built once per batch and reused for every
                    // row, with only their parameters replaced before each execution. All four
                    // disposables are released when the batch ends, including on an early return.
                    using (DbCommand _Command = _DA.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = _DA.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DeleteCommand = _DA.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = _DA.ExecuteReader(_Command))
                    {
                        // A null reader is handled as an empty batch.
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                // These checks repeat for every row, so a failure or cancel raised
                                // while this batch runs stops it before the next row is written.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHolography _LModel = new MSeniorHolography();
                                ReaderToModel(_Reader, _LModel, _SelectColumns);
                                // Rows tagged Add are removed from the grid index and physically
                                // deleted; they are never kept as tagged rows.
                                if (_LModel.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorHolography, _LModel.UUID);
                                    _DA.SetParameter(_DeleteCommand, JW_SeniorHolography.FD_UUID, _LModel.UUID);
                                    _DA.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    // Rows with any other tag stay in the table but are marked
                                    // Delete with the current local time, written through the two
                                    // columns in _UpdateColumns.
                                    _LModel.Tag = ETagType.Delete;
                                    _LModel.LastUpdateTime = DateTime.Now;

                                    // The UUID parameter selects the row to update; the second
                                    // call fills the Tag and LastUpdateTime values from the model.
                                    _DA.SetParameter(_UpdateCommand, JW_SeniorHolography.FD_UUID, _LModel.UUID);
                                    _DA.SetParameter(_UpdateCommand, _LModel, _UpdateColumns);
                                    _DA.ExecuteNonQuery(_UpdateCommand);
                                }
                                // The group is recorded for both physical and tagged deletes, so
                                // its count is recalculated after the batches finish.
                                _ParentDic[_LModel.GroupUUID] = _LModel.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorHolography, _LModel.GroupUUID);
                                // The counter is passed by reference so the helper updates the
                                // shared value; progress is then reported with the running count.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and swallowed. Clearing _TaskResult makes the
                    // remaining rows and batches skip, while the task itself still returns
                    // normally.
                    ME.ETS().Print.Error(e);
                    _TaskResult = false;
                }
            }, aComm, _DBHelper, aKey);

            // This step runs even after a cancel or a batch failure, so groups touched before the
            // stop still get their counts recalculated. With no rows processed it is skipped.
            if (_ParentDic.Count > 0)
            {
                // Counts live in the Company database, reached through a DBHelper separate from
                // the one the rows were changed in. The count updates are therefore committed or
                // rolled back on their own, apart from the row changes.
                DBHelper _Company = DBHelperFactory.GetInstance(EEditorType.Company, ME.PlanKey, ME.CurrentVersion);
                _Company.StartTransaction();
                try
                {
                    foreach (long it in _ParentDic.Keys)
                    {
                        // Each touched group is recounted for the SeniorHolography data type
                        // within the same transaction.
                        BGroup.UpdateGroupCountInDescendants(_Company, EDataType.SeniorHolography, it);
                    }
                    _Company.Commit();
                }
                catch (Exception e)
                {
                    // On any failure all count updates are rolled back together and the error is
                    // only logged. The caller sees no exception and the row changes stay in place.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _Company.Rollback();
                }
            }
            // aComm is returned whether the job finished, was cancelled or failed; a failure shows
            // only in the log.
            return aComm;
        }

        /// <summary>
        /// 复制父节点下所有实体对象的任务
        /// </summary>
        public TaskCommand CopyByParentGroupTask(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            // Gives each selected row a new UUID in its own group. A new record is written under a
            // freshly generated id, then the original is removed by the same rule the delete task
            // uses. Unlike the other tasks it keeps no set of parent groups and recalculates no
            // group counts.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            SqlColumn[] _SelectColumns = SqlColumn.CreateSqlColumnArray(JW_SeniorHolography.DB_TABLE_NAME, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupID, JW_SeniorHolography.FD_SAVE_UUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime, JW_SeniorHolography.FD_PROPERTY);
            string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime };

            Server.HWSConfig.ForeachUuidTask((taskUuid) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere;
                    _SqlWhere = _DA.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHolography.FD_UUID, taskUuid);
                    _Where.Add(_SqlWhere);
                    using (DbCommand _Command = _DA.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = _DA.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DeleteCommand = _DA.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = _DA.ExecuteReader(_Command))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHolography _LModel = new MSeniorHolography();
                                ReaderToModel(_Reader, _LModel, _SelectColumns);

                                // A new id from GuidFactory for this DBKey is drawn for each row,
                                // so every new record gets its own UUID.
                                long LNewGuid = GuidFactory.GetGuid(aKey);
                                // The command is built from the source UUID, the row's own plan
                                // and group fields, and the new id, so the new record stays in the
                                // same plan and group. Unlike the reused update and delete
                                // commands, it is built anew for each row.
                                DbCommand _LCommand = _DA.GetDeleteReAddCommand(_DBHelper.Conn,
                                    _LModel.UUID,
                                    _LModel.PlanUUID,
                                    _LModel.PlanID,
                                    _LModel.GroupUUID,
                                    _LModel.GroupID,
                                    LNewGuid
                                    );
                                _DA.ExecuteNonQuery(_LCommand);
                                // The new id is registered in the grid index under the unchanged
                                // group before the old UUID is removed from the index below.
                                _GridAgent.Add(EDataType.SeniorHolography, _LModel.GroupUUID, LNewGuid);

                                // Same removal rule as the delete task: rows tagged Add are
                                // deleted outright, and all others are marked Delete.
                                if (_LModel.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorHolography, _LModel.UUID);
                                    _DA.SetParameter(_DeleteCommand, JW_SeniorHolography.FD_UUID, _LModel.UUID);
                                    _DA.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    _LModel.Tag = ETagType.Delete;
                                    _LModel.LastUpdateTime = DateTime.Now;

                                    _DA.SetParameter(_UpdateCommand, JW_SeniorHolography.FD_UUID, _LModel.UUID);
                                    _DA.SetParameter(_UpdateCommand, _LModel, _UpdateColumns);
                                    _DA.ExecuteNonQuery(_UpdateCommand);
                                }
                                // Only the row's own group is marked in the tree status, since the
                                // new record lives in that group too.
                                _TreeStatus.Add(EDataType.SeniorHolography, _LModel.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ME.ETS().Print.Error(e);
                    _TaskResult = false;
                }
            }, aComm, _DBHelper, aKey);

            return aComm;
        }

        /// <summary>
        /// 粘贴所有子节点的任务（粘贴所有实对象）
        /// </summary>
        public TaskCommand PasteAllByGroupTask(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, MGroup _ParentGroup, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            // Moves every selected row into _ParentGroup. Each row is copied under a new UUID
            // using the target group's plan and group fields, then the source row is removed by
            // the same Add/Delete rule as the delete task. Both the target group and each source
            // group are recorded so their counts are recalculated afterwards.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            SqlColumn[] _SelectColumns = SqlColumn.CreateSqlColumnArray(JW_SeniorHolography.DB_TABLE_NAME, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupID, JW_SeniorHolography.FD_SAVE_UUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime, JW_SeniorHolography.FD_PROPERTY);
            string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime };
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

            Server.HWSConfig.ForeachUuidTask((taskUuid) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere;
                    _SqlWhere = _DA.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHolography.FD_UUID, taskUuid);
                    _Where.Add(_SqlWhere);
                    using (DbCommand _Command = _DA.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = _DA.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DeleteCommand = _DA.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = _DA.ExecuteReader(_Command))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHolography _LModel = new MSeniorHolography();
                                ReaderToModel(_Reader, _LModel, _SelectColumns);

                                // Each copy gets its own new id, so pasting n rows produces n new
                                // UUIDs.
                                long LNewGuid = GuidFactory.GetGuid(aKey);
                                // Plan and group values come from _ParentGroup rather than from
                                // the source row, which places the copy in the target group. The
                                // source UUID is what ties the command to the row being copied.
                                DbCommand _LCommand = _DA.GetCopyCommand(_DBHelper.Conn,
                                    _LModel.UUID,
                                    _ParentGroup.PlanUUID,
                                    _ParentGroup.PlanID,
                                    _ParentGroup.UUID,
                                    _ParentGroup.ID,
                                    LNewGuid
                                    );
                                _DA.ExecuteNonQuery(_LCommand);
                                // The copy is registered under the target group in the grid index,
                                // and the target is marked in the tree status, before the source
                                // is touched. A failure while removing the source therefore still
                                // leaves the copy indexed.
                                _GridAgent.Add(EDataType.SeniorHolography, _ParentGroup.UUID, LNewGuid);
                                _TreeStatus.Add(EDataType.SeniorHolography, _ParentGroup.UUID);
                                // Only the keys of _ParentDic are read below; the target group is
                                // recorded under its own UUID.
                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                // Source removal mirrors the delete task, so once a row is handled
                                // it remains only as a new UUID in the target group.
                                if (_LModel.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorHolography, _LModel.UUID);
                                    _DA.SetParameter(_DeleteCommand, JW_SeniorHolography.FD_UUID, _LModel.UUID);
                                    _DA.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    _LModel.Tag = ETagType.Delete;
                                    _LModel.LastUpdateTime = DateTime.Now;

                                    _DA.SetParameter(_UpdateCommand, JW_SeniorHolography.FD_UUID, _LModel.UUID);
                                    _DA.SetParameter(_UpdateCommand, _LModel, _UpdateColumns);
                                    _DA.ExecuteNonQuery(_UpdateCommand);
                                }
                                _TreeStatus.Add(EDataType.SeniorHolography, _LModel.GroupUUID);
                                // The keys are the target and source group UUIDs; these are the
                                // groups whose counts are recalculated after all batches end.
                                _ParentDic[_LModel.GroupUUID] = _LModel.GroupUUID;
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged and swallowed as in the delete task; later rows and batches then stop
                    // at the _TaskResult checks.
                    ME.ETS().Print.Error(e);
                    _TaskResult = false;
                }
            }, aComm, _DBHelper, aKey);

            // Example: three rows pasted from group 10 into group 50 leave keys 50 and 10. Both
            // the group that gained rows and the group that lost them are then recounted in one
            // Company transaction.
            if (_ParentDic.Count > 0)
            {
                DBHelper _Company = DBHelperFactory.GetInstance(EEditorType.Company, ME.PlanKey, ME.CurrentVersion);
                _Company.StartTransaction();
                try
                {
                    foreach (long it in _ParentDic.Keys)
                    {
                        BGroup.UpdateGroupCountInDescendants(_Company, EDataType.SeniorHolography, it);
                    }
                    _Company.Commit();
                }
                catch (Exception e)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _Company.Rollback();
                }
            }
            return aComm;
        }

        /// <summary>
        /// 粘贴所有子节点的任务（仅粘贴该父节点的UUID）
        /// </summary>
        public TaskCommand PasteParentGroupUUIDAllByGroupTask(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, MGroup _ParentGroup, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            // Copies every selected row into _ParentGroup under new UUIDs and leaves the source
            // rows untouched, so only the target group needs its count recalculated afterwards. No
            // update or delete commands are prepared because nothing is removed.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            SqlColumn[] _SelectColumns = SqlColumn.CreateSqlColumnArray(JW_SeniorHolography.DB_TABLE_NAME, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.UUID,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.PlanID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupUUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.GroupID, JW_SeniorHolography.FD_SAVE_UUID, Editor.Domain.EditorDB.TableColumn.CSeniorHolography.Tag,
                Editor.Domain.EditorDB.TableColumn.CSeniorHolography.LastUpdateTime, JW_SeniorHolography.FD_PROPERTY);
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

            Server.HWSConfig.ForeachUuidTask((taskUuid) =>
            {
                try
                {
                    // _TaskResult and cancel are checked only for each row inside the loop. A
                    // batch after a failure or cancel still runs its SELECT but writes nothing.
                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere;
                    _SqlWhere = _DA.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHolography.FD_UUID, taskUuid);
                    _Where.Add(_SqlWhere);
                    using (DbCommand _Command = _DA.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    using (DbDataReader _Reader = _DA.ExecuteReader(_Command))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorHolography _LModel = new MSeniorHolography();
                                ReaderToModel(_Reader, _LModel, _SelectColumns);

                                // One new id is drawn for each source row, and the copy takes the
                                // target group's plan and group values.
                                long LNewGuid = GuidFactory.GetGuid(aKey);
                                DbCommand _LCommand = _DA.GetCopyCommand(_DBHelper.Conn,
                                    _LModel.UUID,
                                    _ParentGroup.PlanUUID,
                                    _ParentGroup.PlanID,
                                    _ParentGroup.UUID,
                                    _ParentGroup.ID,
                                    LNewGuid
                                    );
                                _DA.ExecuteNonQuery(_LCommand);
                                _GridAgent.Add(EDataType.SeniorHolography, _ParentGroup.UUID, LNewGuid);
                                _TreeStatus.Add(EDataType.SeniorHolography, _ParentGroup.UUID);
                                // Every key written here is the same target UUID, so the set ends
                                // with at most one entry.
                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged and swallowed as in the other tasks; later rows then stop at the
                    // per-row _TaskResult check.
                    ME.ETS().Print.Error(e);
                    _TaskResult = false;
                }
            }, aComm, _DBHelper, aKey);

            // Recounts just the target group, at most once, however many rows were copied.
            if (_ParentDic.Count > 0)
            {
                DBHelper _Company = DBHelperFactory.GetInstance(EEditorType.Company, ME.PlanKey, ME.CurrentVersion);
                _Company.StartTransaction();
                try
                {
                    foreach (long it in _ParentDic.Keys)
                    {
                        BGroup.UpdateGroupCountInDescendants(_Company, EDataType.SeniorHolography, it);
                    }
                    _Company.Commit();
                }
                catch (Exception e)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _Company.Rollback();
                }
            }
            return aComm;
        }
    }
}
