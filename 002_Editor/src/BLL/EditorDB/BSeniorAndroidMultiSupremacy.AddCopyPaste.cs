/*
 * Moves, copies and pastes JW_SeniorAndroidMultiSupremacy rows for the editor's batch operations,
 * keeping the grid index, the tree edit status and a set of touched group UUIDs in step with the
 * database. Each public method hands a callback to mDal.CommandTrxFllRecycle, which supplies
 * taskUuid. The callback selects the rows whose UUID the GetWhereContain condition matches against
 * taskUuid and walks them with a data reader. Per row a method rewrites the original (deletes it
 * when tagged Delete, otherwise marks it Operated and updates it), inserts a copy under a new id
 * from GuidFactory, or does both. An exception is logged and turns the captured _TaskResult false,
 * and that flag is what each method returns.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows;

using Pro.Common;

using Prilarix.Common;

using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;

using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    // <summary>
    // JW_SeniorAndroidMultiSupremacy数据表的业务类
    // </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        /// <summary>
        /// 多选关卡
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="_ParentDic"></param>
        /// <param name="_TaskResult"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        public bool AddMore(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, JW_Group _ParentGroup, ConcurrentDictionary<long, long> _ParentDic, bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, int _TaskCurrentCount, int _TaskTotalCount)
        {
            // The whole operation runs inside the callback given to CommandTrxFllRecycle, and
            // taskUuid is the value it passes in to decide which rows are selected. Because
            // _TaskResult is a parameter captured by the lambda, whatever the callback leaves in
            // it is what the method returns at the end.
            mDal.CommandTrxFllRecycle((IBasic)Dal, (taskUuid) =>
            {
                try
                {
                    // A false _TaskResult coming in means an earlier step already failed, so the
                    // callback does nothing and the method returns false unchanged.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // On cancellation the callback leaves without touching _TaskResult, so a
                    // cancelled run still returns the value that was passed in.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // The select has exactly one condition, joined with And: the UUID column
                    // matched against taskUuid by GetWhereContain.
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _WhereContain = mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy._.UUID, taskUuid);
                    _SqlWheres.Add(_WhereContain);

                    // The select, update and delete commands all use _DBHelper.Conn. The update
                    // and delete commands are built once here and reused for every row; only their
                    // UUID parameter changes between executions.
                    using (DbCommand _SelectCommand = mDal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                    {
                        // Built with 0L as its key and with _UpdateColumns as the columns to
                        // write; each row's real UUID is set on it just before it runs.
                        using (DbCommand _UpdateCommand = mDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            // Same pattern as the update command: created with 0L and pointed at
                            // each row's UUID right before execution.
                            using (DbCommand _DeleteCommand = mDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                // The nested using blocks dispose the reader first and the
                                // commands after it, in reverse order of creation, whether the
                                // loop ends normally, returns early or throws.
                                using (DbDataReader _DbDataReader = ((IBasic)Dal).ExecuteReader(_SelectCommand))
                                {
                                    // A null reader is treated as no matching rows: nothing is
                                    // written and no progress is reported.
                                    if (_DbDataReader != null)
                                    {
                                        while (_DbDataReader.Read())
                                        {
                                            // Checked again on every row, so a failure or a cancel
                                            // stops the walk before the next row is turned into a
                                            // model.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorAndroidMultiSupremacy _MSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                                            // ReaderToModel fills the fresh model from the current
                                            // reader row using _SelectColumns. The branches below
                                            // read UUID, Tag and GroupUUID from this model.
                                            ReaderToModel(_DbDataReader, _MSeniorAndroidMultiSupremacy, _SelectColumns);

                                            // Rows tagged Delete are removed from both the grid
                                            // index and the table, and every other tag is
                                            // rewritten as Operated. Example: a Delete row with
                                            // UUID 42 leads to _GridAgent.Delete for 42 and the
                                            // delete command run with UUID 42.
                                            if (_MSeniorAndroidMultiSupremacy.Tag == ETagType.Delete)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.UUID);
                                                ((IBasic)Dal).SetParameter(_DeleteCommand, JW_SeniorAndroidMultiSupremacy._.UUID, _MSeniorAndroidMultiSupremacy.UUID);
                                                ((IBasic)Dal).ExecuteNonQuery(_DeleteCommand);
                                            }
                                            else
                                            {
                                                // The model is changed before its values are bound
                                                // to the update command, so the new Tag and the
                                                // local time stamp are the values that get bound.
                                                _MSeniorAndroidMultiSupremacy.Tag = ETagType.Operated;
                                                _MSeniorAndroidMultiSupremacy.LastUpdateTime = DateTime.Now;

                                                ((IBasic)Dal).SetParameter(_UpdateCommand, JW_SeniorAndroidMultiSupremacy._.UUID, _MSeniorAndroidMultiSupremacy.UUID);
                                                // The UUID parameter is set first, then the model's
                                                // values for _UpdateColumns are bound onto the same
                                                // reused command.
                                                mDal.SetParameter(_UpdateCommand, _MSeniorAndroidMultiSupremacy, _UpdateColumns);
                                                ((IBasic)Dal).ExecuteNonQuery(_UpdateCommand);
                                            }

                                            // _ParentDic works as a set of touched group UUIDs.
                                            // The indexer overwrites, so three rows from group 7
                                            // and one from group 9 leave exactly two entries, 7→7
                                            // and 9→9. Its indexer may be called from several
                                            // threads at once.
                                            _ParentDic[_MSeniorAndroidMultiSupremacy.GroupUUID] = _MSeniorAndroidMultiSupremacy.GroupUUID;

                                            // The row's own GroupUUID is marked in the tree edit
                                            // status for both the delete and the update branch.
                                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.GroupUUID);
                                            // _TaskCurrentCount is this call's own copy of the
                                            // counter. Progress continues from the value the
                                            // caller passed, advances through
                                            // MyTools.CountIncrement once per row and is reported
                                            // against _TaskTotalCount.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the select, delete or update path lands here. It is
                    // logged and _TaskResult turns false; if the callback is entered again, the
                    // first check then makes it leave at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            // Returns the captured flag as the callback left it: true only if it came in true and
            // no exception was caught.
            return _TaskResult;
        }

        /// <summary>
        /// 多选关卡
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="_ParentDic"></param>
        /// <param name="_TaskResult"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        public bool AddCopy(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGroup _ParentGroup, ConcurrentDictionary<long, long> _ParentDic, bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, int _TaskCurrentCount, int _TaskTotalCount)
        {
            // Unlike the other methods there is no check before the select, so an already-failed
            // _TaskResult or a cancel is seen only after the first row has been read.
            mDal.CommandTrxFllRecycle((IBasic)Dal, (taskUuid) =>
            {
                try
                {
                    // Same UUID-against-taskUuid filter as the other methods; only rows matched
                    // here are copied.
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _WhereContain = mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy._.UUID, taskUuid);
                    _SqlWheres.Add(_WhereContain);

                    // Only a select command is prepared. The source rows are read but not changed,
                    // and each copy gets its own command.
                    using (DbCommand _SelectCommand = mDal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                    {
                        using (DbDataReader _DbDataReader = ((IBasic)Dal).ExecuteReader(_SelectCommand))
                        {
                            if (_DbDataReader != null)
                            {
                                while (_DbDataReader.Read())
                                {
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MSeniorAndroidMultiSupremacy _MSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                                    ReaderToModel(_DbDataReader, _MSeniorAndroidMultiSupremacy, _SelectColumns);

                                    // Each copied row gets a new id from GuidFactory for aKey.
                                    // That id is passed to the copy command and also added to the
                                    // grid index.
                                    long _NewGuid = GuidFactory.GetGuid(aKey);
                                    // The copy is aimed at _ParentGroup: its PlanUUID, PlanID,
                                    // UUID and ID are passed with the source row's UUID. The
                                    // source row's own plan and group fields are not passed.
                                    DbCommand _CopyCommand = mDal.GetCopyCommand(_DBHelper.Conn, _MSeniorAndroidMultiSupremacy.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewGuid);
                                    ((IBasic)Dal).ExecuteNonQuery(_CopyCommand);

                                    // The grid index, the tree status and _ParentDic are all keyed
                                    // by the target group here, because only that group gains
                                    // rows. The source row's group is not recorded.
                                    _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _ParentGroup.UUID, _NewGuid);
                                    _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _ParentGroup.UUID);
                                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                    // Advances this call's copy of the counter and reports it
                                    // against _TaskTotalCount after each copy.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed select or copy is logged and _TaskResult becomes false, which is
                    // what the method then returns.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            // True only when the flag came in true and no exception was caught during the copy.
            return _TaskResult;
        }

        /// <summary>
        /// 多选关卡
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="_ParentDic"></param>
        /// <param name="_TaskResult"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        public bool AddCopyMore(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGroup _ParentGroup, ConcurrentDictionary<long, long> _ParentDic, bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, int _TaskCurrentCount, int _TaskTotalCount)
        {
            // Combines AddCopy and AddMore for each row. A copy is first inserted into
            // _ParentGroup, then the original is deleted or marked Operated, so both the target
            // group and the original's group end up in the tree status and _ParentDic.
            mDal.CommandTrxFllRecycle((IBasic)Dal, (taskUuid) =>
            {
                try
                {
                    // An earlier failure makes the callback skip all work and the method returns
                    // false.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A cancel before the select leaves _TaskResult as passed in.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _WhereContain = mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy._.UUID, taskUuid);
                    _SqlWheres.Add(_WhereContain);

                    // Filter on UUID against taskUuid, as in the other methods.
                    using (DbCommand _SelectCommand = mDal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                    {
                        // Update and delete commands are built once with 0L and re-pointed at each
                        // original row's UUID.
                        using (DbCommand _UpdateCommand = mDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand _DeleteCommand = mDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                // All three commands and the reader share _DBHelper.Conn; the
                                // using blocks release them in reverse order.
                                using (DbDataReader _DbDataReader = ((IBasic)Dal).ExecuteReader(_SelectCommand))
                                {
                                    if (_DbDataReader != null)
                                    {
                                        while (_DbDataReader.Read())
                                        {
                                            // Per-row stop on failure or cancel, checked before
                                            // any copy of the current row is made.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorAndroidMultiSupremacy _MSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                                            // The model read here feeds both the copy and the
                                            // handling of the original below.
                                            ReaderToModel(_DbDataReader, _MSeniorAndroidMultiSupremacy, _SelectColumns);

                                            // The new id is drawn before the original is touched,
                                            // so a row tagged Delete is still copied.
                                            long _NewGuid = GuidFactory.GetGuid(aKey);
                                            // The copy goes into _ParentGroup's plan and group,
                                            // with the original's UUID naming the source row.
                                            DbCommand _CopyCommand = mDal.GetCopyCommand(_DBHelper.Conn, _MSeniorAndroidMultiSupremacy.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewGuid);
                                            ((IBasic)Dal).ExecuteNonQuery(_CopyCommand);

                                            // The new id is added to the grid under the target
                                            // group.
                                            _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _ParentGroup.UUID, _NewGuid);

                                            // The target group is marked changed in both the tree
                                            // status and _ParentDic.
                                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _ParentGroup.UUID);
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                            // The copy was already written, so the original's Tag
                                            // decides only what happens to the original. For a
                                            // Delete row the grid loses the original's UUID but
                                            // keeps the new id added above.
                                            if (_MSeniorAndroidMultiSupremacy.Tag == ETagType.Delete)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.UUID);
                                                ((IBasic)Dal).SetParameter(_DeleteCommand, JW_SeniorAndroidMultiSupremacy._.UUID, _MSeniorAndroidMultiSupremacy.UUID);
                                                ((IBasic)Dal).ExecuteNonQuery(_DeleteCommand);
                                            }
                                            else
                                            {
                                                // Non-deleted originals are stamped Operated with
                                                // the local time before the update command's values
                                                // are bound.
                                                _MSeniorAndroidMultiSupremacy.Tag = ETagType.Operated;
                                                _MSeniorAndroidMultiSupremacy.LastUpdateTime = DateTime.Now;

                                                ((IBasic)Dal).SetParameter(_UpdateCommand, JW_SeniorAndroidMultiSupremacy._.UUID, _MSeniorAndroidMultiSupremacy.UUID);
                                                // Binds the original's values for _UpdateColumns
                                                // after its UUID has been set.
                                                mDal.SetParameter(_UpdateCommand, _MSeniorAndroidMultiSupremacy, _UpdateColumns);
                                                ((IBasic)Dal).ExecuteNonQuery(_UpdateCommand);
                                            }

                                            // The original's group is recorded as well. When it is
                                            // already _ParentGroup, the tree status gets the same
                                            // UUID twice and _ParentDic keeps a single entry.
                                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.GroupUUID);
                                            _ParentDic[_MSeniorAndroidMultiSupremacy.GroupUUID] = _MSeniorAndroidMultiSupremacy.GroupUUID;

                                            // One counter step per source row, covering both its
                                            // copy and its rewrite.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and turns _TaskResult false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            // Returns the flag the callback left behind.
            return _TaskResult;
        }

        /// <summary>
        /// 复制粘贴数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_SourceDBHelper"></param>
        /// <param name="_TargetDBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        public bool CopyPasteMore(TaskCommand aComm, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, GridIndexFactory _GridAgent, MGroup _ParentGroup, bool _TaskResult, int _TaskCurrentCount, int _TaskTotalCount)
        {
            // Copies rows across databases: rows are read through _SourceDBHelper.Conn and written
            // through _TargetDBHelper.Conn, while commands still run through this class's Dal. The
            // extra delegate passed to CommandTrxFllRecycle returns !_TaskResult, so the helper
            // can ask whether the callback has failed.
            mDal.CommandTrxFllRecycle((IBasic)Dal, (taskUuid) =>
            {
                try
                {
                    // A prior failure skips the whole callback.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A cancel leaves the flag as passed in.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // Rows are chosen by UUID against taskUuid, as elsewhere.
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _WhereContain = mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy._.UUID, taskUuid);
                    _SqlWheres.Add(_WhereContain);
                    // Reads every column GetColumns gives for the JW_SeniorAndroidMultiSupremacy
                    // type instead of a caller-supplied list. Only a select is prepared; the
                    // source rows are not changed.
                    using (DbCommand _SelectCommand = mDal.GetSelectCommand(_SourceDBHelper.Conn, _SqlWheres, null, null, mDal.GetColumns(typeof(JW_SeniorAndroidMultiSupremacy))))
                    {
                        // The reader runs on the source connection, and the using blocks close it
                        // before the select command is disposed.
                        using (DbDataReader _DbDataReader = ((IBasic)Dal).ExecuteReader(_SelectCommand))
                        {
                            if (_DbDataReader != null)
                            {
                                while (_DbDataReader.Read())
                                {
                                    // Per-row stop on failure or cancel.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }

                                    MSeniorAndroidMultiSupremacy _MSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                                    // ReaderToModel is given a second GetColumns result for the
                                    // same type.
                                    ReaderToModel(_DbDataReader, _MSeniorAndroidMultiSupremacy, mDal.GetColumns(typeof(JW_SeniorAndroidMultiSupremacy)));

                                    // A new id for each pasted row, drawn from GuidFactory with
                                    // aKey.
                                    long _NewGuid = GuidFactory.GetGuid(aKey);
                                    // The delete-and-re-add targets _ParentGroup's plan and group
                                    // on the target connection. Unlike the other methods, this
                                    // command is disposed after each row.
                                    using (DbCommand _DeleteReAddCommand = mDal.GetDeleteReAddCommand(_TargetDBHelper.Conn, _MSeniorAndroidMultiSupremacy.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewGuid))
                                    {
                                        ((IBasic)Dal).ExecuteNonQuery(_DeleteReAddCommand);
                                    }
                                    
                                    // The grid index gains the new id under the target group. This
                                    // method updates no tree status and no _ParentDic, and it
                                    // neither deletes nor updates the source row.
                                    _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _ParentGroup.UUID, _NewGuid);

                                    // Counter step and progress report per pasted row.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on either connection is logged and makes _TaskResult false, which
                    // the extra delegate then reports as true.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }, () => { return !_TaskResult; });

            // The same captured flag the extra delegate exposed to CommandTrxFllRecycle.
            return _TaskResult;
        }

        /// <summary>
        /// 粘贴数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="_ParentDic"></param>
        /// <param name="_TaskResult"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        public bool Paste(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, JW_Group _ParentGroup, ConcurrentDictionary<long, long> _ParentDic, bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, int _TaskCurrentCount, int _TaskTotalCount)
        {
            // Each selected row is deleted and re-added under a new id in its own plan and group,
            // read from the row rather than from _ParentGroup. The original is then deleted or
            // marked Operated according to its Tag.
            mDal.CommandTrxFllRecycle((IBasic)Dal, (taskUuid) =>
            {
                try
                {
                    // An earlier failure means nothing is pasted and false is returned.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A cancel before the select leaves the flag as passed in.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // Rows are chosen by UUID against taskUuid.
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    SqlWhere _WhereContain = mDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy._.UUID, taskUuid);
                    _SqlWheres.Add(_WhereContain);

                    // The select, update and delete commands share _DBHelper.Conn. The update and
                    // delete commands are reused across rows with their UUID re-set each time.
                    using (DbCommand _SelectCommand = mDal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateCommand = mDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand _DeleteCommand = mDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader _DbDataReader = ((IBasic)Dal).ExecuteReader(_SelectCommand))
                                {
                                    if (_DbDataReader != null)
                                    {
                                        while (_DbDataReader.Read())
                                        {
                                            // Per-row stop on failure or cancel.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
            
                                            MSeniorAndroidMultiSupremacy _MSeniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
                                            // PlanUUID, PlanID, GroupUUID, GroupID, Tag and UUID
                                            // are read from this model below.
                                            ReaderToModel(_DbDataReader, _MSeniorAndroidMultiSupremacy, _SelectColumns);

                                            // Every pasted row gets a fresh id, even when its Tag
                                            // is Delete.
                                            long _NewGuid = GuidFactory.GetGuid(aKey);
                                            // The plan and group arguments come from the row
                                            // itself, so the re-added row stays where the source
                                            // row already belongs.
                                            DbCommand _DeleteReAddCommand = mDal.GetDeleteReAddCommand(_DBHelper.Conn, _MSeniorAndroidMultiSupremacy.UUID, _MSeniorAndroidMultiSupremacy.PlanUUID, _MSeniorAndroidMultiSupremacy.PlanID, _MSeniorAndroidMultiSupremacy.GroupUUID, _MSeniorAndroidMultiSupremacy.GroupID, _NewGuid);
                                            ((IBasic)Dal).ExecuteNonQuery(_DeleteReAddCommand);

                                            // The new id is added to the grid under the row's own
                                            // group.
                                            _GridAgent.Add(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.GroupUUID, _NewGuid);

                                            // As in AddCopyMore, the re-add has already happened,
                                            // so a Delete tag removes only the original UUID from
                                            // the grid and the table.
                                            if (_MSeniorAndroidMultiSupremacy.Tag == ETagType.Delete)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.UUID);
                                                ((IBasic)Dal).SetParameter(_DeleteCommand, JW_SeniorAndroidMultiSupremacy._.UUID, _MSeniorAndroidMultiSupremacy.UUID);
                                                ((IBasic)Dal).ExecuteNonQuery(_DeleteCommand);
                                            }
                                            else
                                            {
                                                // Other originals are stamped Operated with the
                                                // local time before their values are bound.
                                                _MSeniorAndroidMultiSupremacy.Tag = ETagType.Operated;
                                                _MSeniorAndroidMultiSupremacy.LastUpdateTime = DateTime.Now;

                                                ((IBasic)Dal).SetParameter(_UpdateCommand, JW_SeniorAndroidMultiSupremacy._.UUID, _MSeniorAndroidMultiSupremacy.UUID);
                                                // Binds the original's _UpdateColumns values after
                                                // its UUID parameter is set.
                                                mDal.SetParameter(_UpdateCommand, _MSeniorAndroidMultiSupremacy, _UpdateColumns);
                                                ((IBasic)Dal).ExecuteNonQuery(_UpdateCommand);
                                            }

                                            // Only the row's own group is marked in the tree
                                            // status.
                                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _MSeniorAndroidMultiSupremacy.GroupUUID);

                                            // One counter step and progress report per pasted row.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and turns _TaskResult false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });

            // True only if the flag came in true and no exception was caught.
            return _TaskResult;
        }
    }
}
