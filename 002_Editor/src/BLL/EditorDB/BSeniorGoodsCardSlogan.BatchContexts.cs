/*
 * Batch workers for one data type, each handed a list of ids: re-validating rows and rewriting
 * their stored error list, inserting a copy of a template row under each selected group, deleting
 * or restoring rows, and reverting rows to the default tag. Each context class carries the state
 * its worker reads, including a shared success flag and a progress counter. Any caught exception
 * sets the flag to false, so later calls return at once; the insert, delete and revert workers
 * also check the flag and the cancel request before each row. A worker builds a contains filter
 * over the ids, creates its write commands once, then streams the reader and reuses those commands
 * by resetting their parameters for each row. The grid index and tree edit status objects are told
 * which rows and groups changed.
 */
using Editor.Domain.CommEnum;
using System;
using Pro.Common;
using Editor.Domain.Common;
using System.Data.Common;
using Editor.Domain.EditorDB;
using System.Collections.Generic;
using Editor.Domain.SQL.Model;
using System.Linq;
using Editor.Domain.Error;
using System.Security.Cryptography;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Config;
using Editor.Domain.SQL;
using Editor.BLL.Factory;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {

        #region 批量验证相关

        private sealed partial class ValidBatchContext
        {
            /// <summary>
            /// 批量验证数据
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void ValidBatchTask(List<long> taskUuid)
            {

                // Any exception from building, executing or reading is caught below, so a single
                // failing batch marks the whole task failed rather than throwing to the caller.
                try
                {
                    // Cancellation and earlier failure are checked only here, before any command
                    // is built; once the loop starts, every matching row is processed.
                    if (aCommand.IsCancel || _TaskResult == false)
                    {
                        return;
                    }
                    // The filter matches the rows whose key column is one of the ids in taskUuid;
                    // an empty list is passed to GetWhereContain unchanged.
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere parentWhere = _Basic.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    _Wheres.Add(parentWhere);
                    // The select uses only _SelectColumn, so ReaderToModel fills just those
                    // properties and the update later writes back only _UpdateColumn.
                    using (DbCommand _Comm = _Basic.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumn))
                    {
                        // The update command is built with 0L and gets the real row key through
                        // SetParameter on each row, so one command serves the whole batch.
                        using (DbCommand _UpdateComm = _Basic.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                        {
                            // The tag command is created even when EditorConfig.IgnoreTagCheck
                            // skips it later, and is disposed with the others.
                            using (DbCommand _TagComm = _Basic.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                // The three commands are opened before the reader and live for the
                                // whole read, so the writes inside the loop run on the same
                                // connection while the reader is open.
                                using (DbDataReader _Reader = _Basic.ExecuteReader(_Comm))
                                {
                                    // A null reader is treated as no rows: the method returns
                                    // without touching the counter or the flag.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            //复制一份数据，防止修改后找不到数据，新增UI树时报错
                                            MSeniorGoodsCardSlogan _Data = new MSeniorGoodsCardSlogan();
                                            // The model is filled from this row only for the
                                            // selected columns; other properties keep their
                                            // default values.
                                            ReaderToModel(_Reader, _Data, _SelectColumn);

                                            // Rows that need no validation still count as
                                            // processed, so the reported current count can reach
                                            // the total.
                                            if (IsNeedValid(_Data, _ValidColumns) == false)
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            else
                                            {
                                                //验证数据完整性
                                                List<ValidResult> tmp = ToValid(aKey, _Data, _ValidColumns, true);
                                                // Stays null when validation returns null or an
                                                // empty list, which sends the code to the branch
                                                // that only clears old errors.
                                                List<LocalStatusModel> tmpLocalStatus = null;
                                                // Each ValidResult is reduced to its column name and
                                                // error code, the shape stored in LocalStatus as
                                                // JSON.
                                                if (tmp != null && tmp.Count > 0)
                                                {
                                                    tmpLocalStatus = new List<LocalStatusModel>();
                                                    foreach (ValidResult item in tmp)
                                                    {
                                                        LocalStatusModel a = new LocalStatusModel();
                                                        a.ColumnName = item.ColumnName;
                                                        a.ErrorCode = item.ErrorCode;
                                                        tmpLocalStatus.Add(a);
                                                    }
                                                }
                                                //错误字段
                                                List<LocalStatusModel> tmpJSON = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
                                                // Merge of old and new errors: entries for columns
                                                // in _UpdateColumn are dropped and new errors
                                                // appended, while entries for other columns are
                                                // kept. Example: stored [{A,1},{B,2}], A in
                                                // _UpdateColumn, new [{A,3}] gives [{B,2},{A,3}].
                                                if (tmpLocalStatus != null && tmpLocalStatus.Count > 0)
                                                {
                                                    if (tmpJSON == null)
                                                    {
                                                        tmpJSON = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // RemoveAll keeps the order of the remaining stored
                                                        // entries; the new ones are appended after them.
                                                        tmpJSON.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                    tmpJSON.AddRange(tmpLocalStatus);

                                                }
                                                else
                                                {
                                                    // No new errors: stale entries for the checked
                                                    // columns are removed; if nothing was stored,
                                                    // tmpJSON stays null.
                                                    if (tmpJSON != null)
                                                    {
                                                        tmpJSON.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                }

                                                // An empty or null list is written as an empty
                                                // string rather than "[]", so a row with no errors
                                                // stores no JSON.
                                                if (tmpJSON == null || tmpJSON.Count == 0)
                                                {
                                                    _Data.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _Data.LocalStatus = JsonHelper.SerializeObject(tmpJSON);
                                                }

                                                // Only Default becomes Update; a row tagged Add or
                                                // any other tag keeps its tag, so a newly added row
                                                // is not relabelled as an update.
                                                if (_Data.Tag == ETagType.Default)
                                                {
                                                    _Data.Tag = ETagType.Update;
                                                }
                                                // Every row in the batch gets the same _UpdateTime
                                                // value rather than the time of its own write.
                                                _Data.LastUpdateTime = _UpdateTime;
                                                // The row key is set first, then the column values
                                                // named in _UpdateColumn are copied from the model
                                                // onto the reused command.
                                                _Basic.SetParameter(_UpdateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Data.UUID);
                                                _Basic.SetParameter(_UpdateComm, _Data, _UpdateColumn.ToArray());
                                                // Issued for every validated row, even when neither
                                                // the error list nor the tag changed.
                                                _Basic.ExecuteNonQuery(_UpdateComm);
                                                // The tag command runs only when IgnoreTagCheck is
                                                // exactly 0; any other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    _Basic.SetParameter(_TagComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Data.UUID);
                                                    _Basic.ExecuteNonQuery(_TagComm);
                                                }
                                                //父节点编辑状态更新
                                                _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Data.GroupUUID);
                                                // Counted after the writes, so a row whose update
                                                // throws is not counted and the catch ends the
                                                // batch.
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged with a fixed message and the exception; the failure is only reported
                    // through _TaskResult.
                    App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(192234), e);
                    // Setting the shared flag to false makes every later call on this context
                    // return immediately.
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 根据分组ID批量新增
        /// <summary>
        /// Holds the state for inserting one copy of a template row under each group whose id is in
        /// the batch.
        /// </summary>
        private sealed class InsertBatchContext
        {
            /// <summary>
            /// Task command polled for cancellation and used to report progress.
            /// </summary>
            public TaskCommand aComm;
            /// <summary>
            /// Supplies the connection used for the group read and the insert.
            /// </summary>
            public DBHelper _DBHelper;
            /// <summary>
            /// Template row; each insert copies it with BaseCopy and then overwrites its group,
            /// plan and id fields.
            /// </summary>
            public MSeniorGoodsCardSlogan aData;
            /// <summary>
            /// Passed to GuidFactory.GetGuid to obtain the key of each new row.
            /// </summary>
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag: false makes this and later calls stop; the catch below sets it
            /// to false.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Incremented by ref per inserted row and reported with _TaskTotalCount after each
            /// one.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Columns read from the group rows; they must include every column the reader indexer
            /// asks for below, or the lookup fails and the batch is marked failed.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// 插入数据库线程方法
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void InsertTask(List<long> taskUuid)
            {
                // An exception anywhere, including inside the reader callback, ends this call and
                // clears _TaskResult.
                try
                {
                    // Both checks return before any command is built, so a failed or cancelled
                    // task does no work.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // The filter is built by the group data access object because the rows read
                    // here are groups, not rows of this type.
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    //父类ID
                    SqlWhere parentWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    _Wheres.Add(parentWhere);
                    // Created once and reused for every group; the finally block disposes it even
                    // when the reader callback throws.
                    DbCommand _InsertComm = _Basic.GetInsertCommand(_DBHelper.Conn);
                    // Inner try only guarantees disposal; the exception still reaches the outer
                    // catch.
                    try
                    {
                        //查找父类
                        BGroup.GetDataReader(_DBHelper.Conn, _Wheres, null, null, _Reader =>
                        {
                            // A null reader is treated as no groups: nothing is inserted.
                            if (_Reader != null)
                            {
                                // Each group row yields exactly one inserted row, so the number of
                                // inserts equals the number of matching groups.
                                while (_Reader.Read())
                                {
                                    // Returning here leaves only the callback; rows already
                                    // inserted stay in the database.
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    //复制
                                    MSeniorGoodsCardSlogan _Data = new MSeniorGoodsCardSlogan();
                                    // Copies the template into a fresh model so values set for one
                                    // group never reach the next.
                                    _Data.BaseCopy(aData);
                                    //组件赋值
                                    _Data.GroupID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902)]);
                                    // The group key taken from the reader becomes the parent of
                                    // the new row and is used for the grid and tree updates below.
                                    _Data.GroupUUID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)]);
                                    // Plan id and plan key are also taken from the group row, so
                                    // the new row follows the plan of its group rather than the
                                    // template.
                                    _Data.PlanID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928)]);
                                    _Data.PlanUUID = MyConvert.ToLong(_Reader[lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762)]);
                                    // ID is reset to 0 and a fresh UUID drawn, so copies never
                                    // share the template's identity.
                                    _Data.ID = 0;
                                    // One key per insert; two groups in the batch give two
                                    // distinct keys.
                                    _Data.UUID = GuidFactory.GetGuid(aKey);

                                    //保存
                                    _Basic.SetParameter(_InsertComm, _Data);
                                    // The row is saved before it is added to the grid index, so a
                                    // failed insert never shows up there.
                                    _Basic.ExecuteNonQuery(_InsertComm);

                                    //刷新表格列表
                                    _GridAgent.Add(EDataType.SeniorGoodsCardSlogan, _Data.GroupUUID, _Data.UUID);
                                    //父节点编辑状态新增
                                    _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Data.GroupUUID);

                                    // Counted only after a successful insert and index update.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }, _ParentSelectColumns.ToArray());
                    }
                    finally
                    {
                        // Disposes the insert command built above.
                        if (_InsertComm != null)
                            _InsertComm.Dispose();
                    }

                }
                catch (Exception e)
                {
                    // Logged without a message; the failure is only reported through _TaskResult.
                    App.Logging.LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 批量删除，只删除自己的
        /// <summary>
        /// Holds the state for deleting the rows whose ids are in the batch and for collecting
        /// their parent groups.
        /// </summary>
        private sealed class DeleteBatchContext
        {
            /// <summary>
            /// Polled for cancellation and used to report progress.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag, cleared by the catch below and checked before any work and
            /// before each row.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Must include at least the tag, key and group key, since the loop reads all three
            /// from the model.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Keyed and valued by group key, so several rows of the same group leave one entry; a
            /// concurrent dictionary type.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Incremented by ref per processed row, whichever branch it took.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 根据ID批量删除
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void DeleteBatchTask(List<long> taskUuid)
            {
                // An exception clears _TaskResult; rows already processed keep their changes.
                try
                {
                    // Both checks return before any command is built.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // Selects the rows to delete by key, matching any id in taskUuid.
                    SqlWhere parentWhere = _Basic.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    _Wheres.Add(parentWhere);
                    // The three commands are disposed in reverse order of creation when the block
                    // exits, including on early return.
                    using (DbCommand _Comm = _Basic.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    {
                        // Built with 0L and given each row's key through SetParameter, like the
                        // delete command below.
                        using (DbCommand _RestoreComm = _Basic.GetRestoreCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbCommand _DeleteComm = _Basic.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {

                                // Returning from inside the loop still closes the reader and
                                // disposes the commands through the using blocks.
                                using (DbDataReader _Reader = _Basic.ExecuteReader(_Comm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Checked per row, so a failure in another call stops
                                            // this one at its next row.
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorGoodsCardSlogan _Data = new MSeniorGoodsCardSlogan();
                                            //读取数据
                                            ReaderToModel(_Reader, _Data, _SelectColumns);
                                            // Rows tagged Add are removed from the grid index and
                                            // deleted; any other tag runs the restore command
                                            // instead and the row stays in the grid index.
                                            if (_Data.Tag == ETagType.Add)
                                            {
                                                //物理删除
                                                _GridAgent.Delete(EDataType.SeniorGoodsCardSlogan, _Data.UUID);
                                                // The grid index is updated before the delete
                                                // executes.
                                                _Basic.SetParameter(_DeleteComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Data.UUID);
                                                _Basic.ExecuteNonQuery(_DeleteComm);
                                            }
                                            else
                                            {
                                                // The restore command receives only the row key; no
                                                // model values are set on it.
                                                _Basic.SetParameter(_RestoreComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Data.UUID);
                                                _Basic.ExecuteNonQuery(_RestoreComm);
                                            }

                                            //记录父类ID
                                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;

                                            //父节点编辑状态更新
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Data.GroupUUID);
                                            // Counted for both branches, so progress covers every
                                            // row read.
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
                    // Logged and reported only through _TaskResult, so the caller sees a failure
                    // as a false flag.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 批量撤回操作
        /// <summary>
        /// Reverts the selected rows. Rows added in this session are deleted; all others are tagged
        /// Default (back to the platform's values).
        /// </summary>
        private sealed class BackBatchContext
        {
            /// <summary>
            /// Polled for cancellation and used to report progress.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag; false stops this and every later call at the next check.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Must provide at least tag, key and group key, which the loop reads from the model.
            /// </summary>
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Names the model properties written back for reverted rows, including the tag and
            /// update time set in the loop.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// Collects the group key of every processed row; repeated groups overwrite the same
            /// entry.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            /// <summary>
            /// Incremented by ref per row, deleted or reverted.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 根据ID批量撤回
            /// </summary>
            /// <param name="taskUuid"></param>
            internal void BackBatchTask(List<long> taskUuid)
            {
                // An exception clears _TaskResult; rows handled before it keep their changes.
                try
                {
                    // Both checks return before any command is built.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere parentWhere = _Basic.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    _Wheres.Add(parentWhere);
                    // Selects the rows to revert by key, matching any id in taskUuid.
                    using (DbCommand _Comm = _Basic.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    {

                        //删除新增的，其余标记撤回,更新时间为操作时间
                        using (DbCommand _UpdateComm = _Basic.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            // The update and delete commands are built with 0L and receive each
                            // row's key through SetParameter.
                            using (DbCommand _DeleteComm = _Basic.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {

                                // The using blocks close the reader and dispose the commands even
                                // when the loop returns early.
                                using (DbDataReader _Reader = _Basic.ExecuteReader(_Comm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (_TaskResult == false)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            //读取数据
                                            MSeniorGoodsCardSlogan _Data = new MSeniorGoodsCardSlogan();
                                            ReaderToModel(_Reader, _Data, _SelectColumns);
                                            // A row tagged Add is removed from the grid index and
                                            // deleted; every other row is kept and set back to
                                            // Default.
                                            if (_Data.Tag == ETagType.Add)
                                            {
                                                // The grid index is updated before the delete
                                                // executes.
                                                _GridAgent.Delete(EDataType.SeniorGoodsCardSlogan, _Data.UUID);
                                                _Basic.SetParameter(_DeleteComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Data.UUID);
                                                _Basic.ExecuteNonQuery(_DeleteComm);
                                            }
                                            else
                                            {
                                                //更新
                                                _Data.Tag = ETagType.Default;
                                                // Each row gets its own DateTime.Now, unlike
                                                // validation, which stamps a whole batch with one
                                                // value.
                                                _Data.LastUpdateTime = DateTime.Now;
                                                // The key is set first, then only the properties
                                                // named in _UpdateColumns are copied from the model.
                                                _Basic.SetParameter(_UpdateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), _Data.UUID);
                                                _Basic.SetParameter(_UpdateComm, _Data, _UpdateColumns);
                                                _Basic.ExecuteNonQuery(_UpdateComm);
                                            }

                                            //记录父类ID
                                            _ParentDic[_Data.GroupUUID] = _Data.GroupUUID;

                                            //父节点编辑状态更新
                                            _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Data.GroupUUID);
                                            // Counted for both branches, so the report reaches the
                                            // total when every row is read.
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
                    // Logged and reported only through _TaskResult.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion

        #region 批量修改
        private sealed partial class UpdateBatchContext
        {
            /// <summary>
            /// Polled for cancellation and used to report progress.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Key value of the kind passed to GuidFactory.GetGuid and ToValid elsewhere in this
            /// file.
            /// </summary>
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag, with the same meaning as in the other contexts: false stops
            /// later work.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Column names written back by the update command.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// Progress counter reported together with _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
        #endregion

    }
}
