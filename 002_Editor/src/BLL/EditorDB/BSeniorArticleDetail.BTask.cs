/*
 * Runs batch operations over senior article detail rows. Depending on the method, it marks rows as
 * deleted, removes rows still tagged Add, copies or moves rows into a target group, or clones rows
 * into another database. Each public method builds a lambda that takes one list of long keys,
 * selects the matching rows and walks them with a data reader. While doing so it keeps the grid
 * index (_GridAgent), the tree edit status (_TreeStatus) and, in most methods, the caller's
 * _ParentDic of touched groups in step with the table. The lambda goes to AutoPageResult with the
 * UUID column and a database, and the method returns that result ANDed with the captured
 * _TaskResult, which any caught exception sets to false. aComm.IsCancel is polled before each row
 * and, except in CopyPaste, before each batch, and progress is reported after every processed row.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using log4net;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;


namespace Editor.BLL.EditorDB {
    public partial class BSeniorArticleDetail {
        /// <summary>
        /// Holds only static methods and keeps no state of its own, so everything shared between
        /// rows and batches travels through each method's parameters and the locals its lambda
        /// captures.
        /// </summary>
        public class BTask {

            #region 删除标记资源
            /// <summary>
            /// 进行删除标记操作
            /// </summary>
            public static bool DeleteTagResource(MProject aProject, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, bool _TaskResult, TaskCommand aComm, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, int _TaskCurrentCount, int _TaskTotalCount) {
                // A null project ends the call with false before any batch runs; the project is
                // not read anywhere else in this method.
                if (aProject == null) {
                    return false;
                }

                // Runs once per batch handed over by AutoPageResult, with taskUuid as that batch's
                // list of keys. Here the keys are matched against the TAG_UUID column, not UUID.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        // _TaskResult is the captured parameter, so a failure in an earlier batch
                        // makes this batch return before it touches the database.
                        if (!_TaskResult) {
                            return;
                        }

                        if (aComm.IsCancel) {
                            return;
                        }

                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // The contain condition is the only filter, so the select returns every
                        // row whose TAG_UUID appears in taskUuid.
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.TAG_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        // The select, update and delete commands are built on _DBHelper.Conn once
                        // per batch and reused for every row, with only parameters rebound each
                        // time. The nested using blocks dispose all three when the batch ends or
                        // returns early.
                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns)) {

                            using (DbCommand _UpdateCommand = BSeniorArticleDetail.iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns)) {

                                using (DbCommand _DeleteCommand = BSeniorArticleDetail.iObject.GetDeleteCommand(_DBHelper.Conn, 0)) {


                                    // The update and delete commands below run on the same
                                    // connection while this reader is still open. A null reader
                                    // makes the batch end without doing anything.
                                    using (DbDataReader _DbDataReader = (_DBHelper.DB as IBasic).ExecuteReader(_DbCommand)) {
                                        if (_DbDataReader != null) {
                                            while (_DbDataReader.Read()) {

                                                // Checked again for every row, so a failure or
                                                // cancel stops the batch at once. Rows already
                                                // changed in this or earlier batches stay changed.
                                                if (!_TaskResult) {
                                                    return;
                                                }

                                                if (aComm.IsCancel) {
                                                    return;
                                                }

                                                MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                                // The model is filled from the reader using
                                                // _SelectColumns. The rest of the loop relies on its
                                                // Tag, UUID and GroupUUID.
                                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);


                                                // Each row takes one of two outcomes. A row tagged
                                                // Add is removed from the grid index and deleted
                                                // from the table. Any other row stays in the table
                                                // but is rewritten with Tag Delete and a fresh
                                                // LastUpdateTime.
                                                if (_Model.Tag == ETagType.Add) {
                                                    //删除时遇到新增则移除
                                                    _GridAgent.Delete(EDataType.SeniorArticleDetail, _Model.UUID);

                                                    (_DBHelper.DB as IBasic).SetParameter(_DeleteCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    (_DBHelper.DB as IBasic).ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else {
                                                    // Tag and time are set on the model before the
                                                    // update parameters are bound, so the values bound
                                                    // from the model are the new ones.
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;

                                                    (_DBHelper.DB as IBasic).SetParameter(_UpdateCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    // The UUID parameter is bound first, then the
                                                    // remaining parameters are filled from the model for
                                                    // each name in _UpdateColumns.
                                                    DB.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    (_DBHelper.DB as IBasic).ExecuteNonQuery(_UpdateCommand);
                                                }

                                                // Runs after either branch, keyed and valued by the
                                                // group's own UUID, so several rows of one group
                                                // leave one entry. The dictionary is not cleared in
                                                // this method, so entries from earlier calls remain.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                // The row's group is flagged in the tree edit status
                                                // whichever branch handled the row.
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID);

                                                // Among the methods here, only this one calls
                                                // CopyPending_NP, and it does so after the row's
                                                // database work.
                                                _Model.CopyPending_NP();


                                                //进度信息 已处理信息
                                                _TaskCurrentCount.CountIncrement();
                                                // Progress is reported against _TaskTotalCount after
                                                // each row, whichever branch ran.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        // The exception is logged and the captured flag is cleared; nothing
                        // already written in this or earlier batches is undone.
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // A false from AutoPageResult, or any failed batch, makes the whole call return
                // false. A cancel only stops the loops and does not itself clear _TaskResult.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _DBHelper.DB) && _TaskResult;
            }

            /// <summary>
            /// 进行删除操作
            /// </summary>
            public static bool Del(MProject aProject, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, bool _TaskResult, TaskCommand aComm, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, int _TaskCurrentCount, int _TaskTotalCount) {
                // As in DeleteTagResource, a null project returns false before any work, and the
                // project is not read afterwards.
                if (aProject == null) {
                    return false;
                }

                // Follows the same per-batch flow as DeleteTagResource, with two differences: the
                // keys are matched against the UUID column, and CopyPending_NP is not called.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        if (!_TaskResult) {
                            return;
                        }

                        if (aComm.IsCancel) {
                            return;
                        }

                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // Each key in taskUuid selects the row whose UUID equals it.
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns)) {

                            using (DbCommand _UpdateCommand = BSeniorArticleDetail.iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns)) {

                                using (DbCommand _DeleteCommand = BSeniorArticleDetail.iObject.GetDeleteCommand(_DBHelper.Conn, 0)) {

                                    // The reader, updates and deletes here go through DB, while
                                    // the commands themselves are built on _DBHelper.Conn.
                                    using (DbDataReader _DbDataReader = (DB as IBasic).ExecuteReader(_DbCommand)) {
                                        if (_DbDataReader != null) {
                                            while (_DbDataReader.Read()) {
                                                if (!_TaskResult) {
                                                    return;
                                                }

                                                if (aComm.IsCancel) {
                                                    return;
                                                }

                                                MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);


                                                // Rows tagged Add are physically deleted and dropped
                                                // from the grid index. All other rows are
                                                // soft-deleted by rewriting Tag as Delete.
                                                if (_Model.Tag == ETagType.Add) {
                                                    //删除时遇到新增则移除
                                                    _GridAgent.Delete(EDataType.SeniorArticleDetail, _Model.UUID);

                                                    (DB as IBasic).SetParameter(_DeleteCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    (DB as IBasic).ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else {
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;

                                                    (DB as IBasic).SetParameter(_UpdateCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    // The model's new Tag and LastUpdateTime were set
                                                    // just above, so they are what gets bound here.
                                                    DB.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    (DB as IBasic).ExecuteNonQuery(_UpdateCommand);
                                                }

                                                // Records the row's group for the caller in both
                                                // _ParentDic and the tree status. The dictionary is
                                                // shared by reference, so the caller sees these
                                                // entries after the call.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID);

                                                //进度信息 已处理信息
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // Paging runs on _DBHelper.DB, while the row work inside the lambda uses DB.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _DBHelper.DB) && _TaskResult;
            }

            /// <summary>
            /// 进行先删后增操作
            /// </summary>
            public static bool DelReAdd(MProject aProject, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, bool _TaskResult, TaskCommand aComm, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, int _TaskCurrentCount, int _TaskTotalCount) {
                // A null project returns false before any work is done.
                if (aProject == null) {
                    return false;
                }

                // Replaces each selected row with a copy under a fresh key in the same plan and
                // group. The original is then deleted or soft-deleted, so the group ends up
                // holding the new key.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        if (!_TaskResult) {
                            return;
                        }

                        if (aComm.IsCancel) {
                            return;
                        }

                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns)) {

                            using (DbCommand _UpdateCommand = BSeniorArticleDetail.iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns)) {

                                using (DbCommand _DeleteCommand = BSeniorArticleDetail.iObject.GetDeleteCommand(_DBHelper.Conn, 0)) {

                                    using (DbDataReader _DbDataReader = (DB as IBasic).ExecuteReader(_DbCommand)) {
                                        if (_DbDataReader != null) {
                                            while (_DbDataReader.Read()) {
                                                if (!_TaskResult) {
                                                    return;
                                                }

                                                if (aComm.IsCancel) {
                                                    return;
                                                }

                                                MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);


                                                // A fresh key is taken from aKey for every row
                                                // before any command runs. GetDeleteReAddCommand
                                                // receives the old UUID, the row's own plan and
                                                // group identifiers, and this new key.
                                                long _UUID = aKey.GetGuid();
                                                //需先删后增
                                                DbCommand _CopyCommand = BSeniorArticleDetail.iObject.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID,
               _Model.PlanUUID, _Model.PlanID, _Model.GroupUUID, _Model.GroupID, _UUID);
                                                (DB as IBasic).ExecuteNonQuery(_CopyCommand);

                                                // The new key is indexed under the row's own group
                                                // before the original is handled below.
                                                _GridAgent.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID, _UUID);

                                                // The original is handled as in Del. If it was
                                                // tagged Add, its old key leaves the grid index.
                                                // Otherwise the old key stays in the index next to
                                                // the new one, and the row keeps Tag Delete.
                                                if (_Model.Tag == ETagType.Add) {
                                                    //删除时遇到新增则移除
                                                    _GridAgent.Delete(EDataType.SeniorArticleDetail, _Model.UUID);


                                                    (DB as IBasic).SetParameter(_DeleteCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    (DB as IBasic).ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else {
                                                    // Set before binding so the update carries the
                                                    // Delete tag and the new time.
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;

                                                    (DB as IBasic).SetParameter(_UpdateCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    DB.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    (DB as IBasic).ExecuteNonQuery(_UpdateCommand);
                                                }

                                                // Only the tree status is flagged for the group;
                                                // this method never writes to _ParentDic.
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID);

                                                //进度信息 已处理信息
                                                _TaskCurrentCount.CountIncrement();
                                                // Reports progress after the copy and the cleanup of
                                                // the original have both run for this row.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // The result is AutoPageResult's result ANDed with the captured flag, as in the
                // methods above.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _DBHelper.DB) && _TaskResult;
            }

            /// <summary>
            /// 进行先删后增粘贴操作
            /// </summary>
            public static bool DelReAddPaste(MGroup _ParentGroup, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, bool _TaskResult, TaskCommand aComm, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, int _TaskCurrentCount, int _TaskTotalCount) {
                // The caller's dictionary is emptied first, so after the call it names only the
                // target and source groups this run touched.
                _ParentDic.Clear();

                // Moves rows. Each selected row is re-added under _ParentGroup's plan and group
                // with a fresh key, and the original is then deleted or soft-deleted.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        if (!_TaskResult) {
                            return;
                        }

                        if (aComm.IsCancel) {
                            return;
                        }

                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // As in DeleteTagResource, the batch keys are matched against TAG_UUID.
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.TAG_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns)) {

                            using (DbCommand _UpdateCommand = BSeniorArticleDetail.iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns)) {

                                using (DbCommand _DeleteCommand = BSeniorArticleDetail.iObject.GetDeleteCommand(_DBHelper.Conn, 0)) {

                                    using (DbDataReader _DbDataReader = (_DBHelper.DB as IBasic).ExecuteReader(_DbCommand)) {
                                        if (_DbDataReader != null) {
                                            while (_DbDataReader.Read()) {
                                                if (!_TaskResult) {
                                                    return;
                                                }

                                                if (aComm.IsCancel) {
                                                    return;
                                                }

                                                MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);


                                                //需先删后增
                                                long _UUID = aKey.GetGuid();
                                                // Unlike DelReAdd, the plan and group come from
                                                // _ParentGroup rather than from the row, so the new
                                                // row lands in the target group.
                                                DbCommand _CopyCommand = BSeniorArticleDetail.iObject.GetDeleteReAddCommand(_DBHelper.Conn, _Model.UUID,
                         _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _UUID);
                                                (_DBHelper.DB as IBasic).ExecuteNonQuery(_CopyCommand);

                                                // The new key is indexed under the target group, not
                                                // under the row's original group.
                                                _GridAgent.Add(EDataType.SeniorArticleDetail, _ParentGroup.UUID, _UUID);
                                                // The target group's tree status is flagged for
                                                // every row that is moved in.
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _ParentGroup.UUID);


                                                // The target group is recorded under its own UUID;
                                                // the source group gets its entry at the end of this
                                                // iteration.
                                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;


                                                // Cleanup of the original follows the same two
                                                // branches as Del, and runs only after the copy has
                                                // been written.
                                                if (_Model.Tag == ETagType.Add) {
                                                    //删除时遇到新增则移除
                                                    _GridAgent.Delete(EDataType.SeniorArticleDetail, _Model.UUID);


                                                    (_DBHelper.DB as IBasic).SetParameter(_DeleteCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    (_DBHelper.DB as IBasic).ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else {
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;

                                                    (_DBHelper.DB as IBasic).SetParameter(_UpdateCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    DB.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    (_DBHelper.DB as IBasic).ExecuteNonQuery(_UpdateCommand);
                                                }

                                                // The source group is flagged in both the tree
                                                // status and _ParentDic. If source and target are
                                                // the same group, the dictionary still holds a
                                                // single entry for it.
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID);
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;

                                                //进度信息 已处理信息
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // Paging and the row work both use _DBHelper.DB in this method.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _DBHelper.DB) && _TaskResult;
            }

            /// <summary>
            /// 进 行复制副本粘贴
            /// </summary>
            public static bool CopyPastedItems(MGroup _ParentGroup, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, bool _TaskResult, TaskCommand aComm, SqlColumn[] _SelectColumns, string[] _UpdateColumns, ConcurrentDictionary<long, long> _ParentDic, int _TaskCurrentCount, int _TaskTotalCount) {
                // Clearing happens before the null check, so even a false return for a null group
                // leaves the caller's dictionary empty.
                _ParentDic.Clear();
                if (_ParentGroup == null) {
                    return false;
                }

                // Differs from DelReAddPaste in two ways: the keys are matched on UUID, and the
                // new row is built with GetCopyCommand instead of GetDeleteReAddCommand. The
                // original is still deleted or soft-deleted afterwards.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        if (!_TaskResult) {
                            return;
                        }

                        if (aComm.IsCancel) {
                            return;
                        }

                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns)) {

                            using (DbCommand _UpdateCommand = BSeniorArticleDetail.iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns)) {

                                using (DbCommand _DeleteCommand = BSeniorArticleDetail.iObject.GetDeleteCommand(_DBHelper.Conn, 0)) {
                                    using (DbDataReader _DbDataReader = (DB as IBasic).ExecuteReader(_DbCommand)) {
                                        if (_DbDataReader != null) {
                                            while (_DbDataReader.Read()) {
                                                if (!_TaskResult) {
                                                    return;
                                                }

                                                if (aComm.IsCancel) {
                                                    return;
                                                }

                                                MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                                ReaderToModel(_DbDataReader, _Model, _SelectColumns);


                                                long _UUID = aKey.GetGuid();
                                                // The copy is written into _ParentGroup's plan and
                                                // group under the fresh key, on _DBHelper.Conn but
                                                // executed through DB.
                                                DbCommand _CopyCommand = BSeniorArticleDetail.iObject.GetCopyCommand(_DBHelper.Conn, _Model.UUID,
                                                _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _UUID);
                                                (DB as IBasic).ExecuteNonQuery(_CopyCommand);


                                                // The new key is indexed under the target group, and
                                                // the target's tree status is flagged.
                                                _GridAgent.Add(EDataType.SeniorArticleDetail, _ParentGroup.UUID, _UUID);
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _ParentGroup.UUID);


                                                // The target group is recorded under its own UUID;
                                                // the source group gets its entry at the end of this
                                                // iteration.
                                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;


                                                // Once the copy exists, the original is removed if
                                                // tagged Add, or otherwise kept with Tag Delete and
                                                // a new time.
                                                if (_Model.Tag == ETagType.Add) {
                                                    //删除时遇到新增则移除
                                                    _GridAgent.Delete(EDataType.SeniorArticleDetail, _Model.UUID);


                                                    (DB as IBasic).SetParameter(_DeleteCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    (DB as IBasic).ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else {
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = DateTime.Now;

                                                    (DB as IBasic).SetParameter(_UpdateCommand, JW_SeniorArticleDetail.UUID, _Model.UUID);
                                                    DB.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    (DB as IBasic).ExecuteNonQuery(_UpdateCommand);
                                                }

                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID);
                                                // The source group is added after the target. When a
                                                // row is pasted into its own group, both writes hit
                                                // the same key.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;

                                                //进度信息 已处理信息
                                                _TaskCurrentCount.CountIncrement();
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };
                // Returns false if paging or any batch failed; copies already written are not
                // undone.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _DBHelper.DB) && _TaskResult;
            }

            /// <summary>
            /// 进 行复制副本粘贴
            /// </summary>
            public static bool CopyPaste(MGroup _ParentGroup, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, bool _TaskResult, TaskCommand aComm, SqlColumn[] _SelectColumns, ConcurrentDictionary<long, long> _ParentDic, int _TaskCurrentCount, int _TaskTotalCount) {
                // Unlike the methods above, this method does not clear _ParentDic, takes no update
                // columns and prepares no update or delete command.
                if (_ParentGroup == null) {
                    return false;
                }

                // Pure copy: each selected row gets a duplicate under _ParentGroup with a fresh
                // key, and the source row is not modified.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        // There is no check of _TaskResult or cancel before the select here; both
                        // are checked only per row inside the loop.
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns)) {

                            using (DbDataReader _DbDataReader = (DB as IBasic).ExecuteReader(_DbCommand)) {
                                if (_DbDataReader != null) {
                                    while (_DbDataReader.Read()) {
                                        // A failure in an earlier batch still stops this one at
                                        // its first row, because the captured flag is checked
                                        // here.
                                        if (!_TaskResult) {
                                            return;
                                        }

                                        if (aComm.IsCancel) {
                                            return;
                                        }

                                        MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                        ReaderToModel(_DbDataReader, _Model, _SelectColumns);


                                        // One new key is taken per row, so pasting n rows calls
                                        // GetGuid n times and yields n distinct copies.
                                        long _UUID = aKey.GetGuid();

                                        DbCommand _CopyCommand = BSeniorArticleDetail.iObject.GetCopyCommand(_DBHelper.Conn, _Model.UUID,
                               _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _UUID);
                                        (DB as IBasic).ExecuteNonQuery(_CopyCommand);


                                        // Only the new key is added to the grid index; the source
                                        // keys stay as they were.
                                        _GridAgent.Add(EDataType.SeniorArticleDetail, _ParentGroup.UUID, _UUID);
                                        _TreeStatus.Add(EDataType.SeniorArticleDetail, _ParentGroup.UUID);
                                        // Only the target group is recorded. For example, pasting
                                        // three rows into one group leaves that group's UUID in
                                        // _ParentDic, plus whatever entries the caller already
                                        // had.
                                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                        //进度信息 已处理信息
                                        _TaskCurrentCount.CountIncrement();
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };

                // Same result rule as the other methods: paging success ANDed with the captured
                // flag.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _DBHelper.DB) && _TaskResult;
            }

            /// <summary>
            /// 进行副本复制
            /// </summary>
            public static bool CopyClone(string aSourceConnStr, string aTargetConnStr, MGroup _ParentGroup, List<string> _ValidColumns, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, GridIndexFactory _GridAgent, bool _TaskResult, TaskCommand aComm, string _Para, int _TaskCurrentCount, int _TaskTotalCount) {
                // Apart from this null check, _ParentGroup is not read, so cloned rows keep the
                // group they had in the source.
                if (_ParentGroup == null) {
                    return false;
                }

                // Copies rows from the source database into the target database as new inserts,
                // leaving the source rows unchanged.
                Action<List<long>> action = (taskUuid) => {
                    try {
                        if (!_TaskResult) {
                            return;
                        }

                        if (aComm.IsCancel) {
                            return;
                        }

                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // The batch keys are matched against TAG_UUID in the source table.
                        SqlWhere _SqlWhere2 = BSeniorArticleDetail.iObject.GetWhereContain(ESqlConnectionSign.And, JW_SeniorArticleDetail.TAG_UUID, taskUuid);
                        _SqlWheres.Add(_SqlWhere2);


                        // No column list is passed to the select. The model is then filled using
                        // _ValidColumns.
                        using (DbCommand _DbCommand = BSeniorArticleDetail.iObject.GetSelectCommand(_SourceDBHelper.Conn, _SqlWheres, null, null, null)) {

                            using (DbDataReader _DbDataReader = (_SourceDBHelper.DB as IBasic).ExecuteReader(_DbCommand)) {
                                if (_DbDataReader != null) {
                                    while (_DbDataReader.Read()) {
                                        if (!_TaskResult) {
                                            return;
                                        }

                                        if (aComm.IsCancel) {
                                            return;
                                        }


                                        MSeniorArticleDetail _Model = new MSeniorArticleDetail();
                                        // Here the overload taking _ValidColumns is used instead
                                        // of the SqlColumn array used by the other methods.
                                        ReaderToModel(_DbDataReader, _Model, _ValidColumns);
                                        // A row gets a new UUID only when the source and target
                                        // connection strings are equal. When they differ, the row
                                        // is inserted with its original UUID.
                                        if (aSourceConnStr == aTargetConnStr) {
                                            // For example, with equal connection strings, a row
                                            // read with UUID 5 is inserted under a key freshly
                                            // taken from aKey, so it does not collide with row 5.
                                            long _NewUUID = aKey.GetGuid();
                                            _Model.UUID = _NewUUID;
                                        }


                                        // A new insert command is built on the target connection
                                        // for every row, with _Para passed through, and is
                                        // disposed after its single insert.
                                        using (DbCommand _InsertCommand = BSeniorArticleDetail.iObject.GetInsertCommand(_TargetDBHelper.Conn, _Para)) {
                                            BSeniorArticleDetail.iObject.SetParameter(_InsertCommand, _Model);
                                            (_TargetDBHelper.DB as IBasic).ExecuteNonQuery(_InsertCommand);
                                        }

                                        // The grid entry uses the model's own GroupUUID and the
                                        // UUID that was just inserted, which is the new one
                                        // whenever the connection strings are equal.
                                        _GridAgent.Add(EDataType.SeniorArticleDetail, _Model.GroupUUID, _Model.UUID);

                                        //进度信息 已处理信息
                                        _TaskCurrentCount.CountIncrement();
                                        // Progress counts rows inserted into the target, one per
                                        // row read from the source.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        // The exception is logged and the flag is cleared; rows already inserted
                        // into the target remain.
                        Common.GetInstance().Print.Error(ex);
                        _TaskResult = false;
                    }
                };

                // Paging runs against the source database, the one the rows are read from.
                return action.AutoPageResult(JW_SeniorArticleDetail.UUID, _SourceDBHelper.DB) && _TaskResult;
            }
            #endregion
        }

    }
}
