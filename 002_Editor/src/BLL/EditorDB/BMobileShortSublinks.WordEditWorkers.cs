/*
 * Runs batch word edits over mobile short sublink rows. Each ProcessRecords call selects the rows
 * whose UUID is in the given batch, applies one kind of edit, and writes only the changed rows
 * back: as inserted rows when NeedBackup is set, otherwise as in-place updates limited to
 * _UpdateColumns. For each written row it validates the row, merges the errors into its
 * LocalStatus JSON, promotes a Default tag to Update, records the group UUID, and advances the
 * grid, tree, progress and success trackers. All of this state lives in public fields that the
 * caller fills before the first batch. An exception clears _TaskResult, so later calls on the same
 * object do nothing. SublinkTaskState holds a condition template alongside the same command,
 * counters, result flag and update time fields.
 */
#pragma warning disable  //0108, 0114, 0162, 0219, 0414
using System;
namespace Editor.BLL.EditorDB
{
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;








    public partial class BMobileShortSublinks
    {
        private sealed partial class SublinkInsertWorker
        {
            /// <summary>
            /// 按编号读取记录，应用编辑后写回数据库
            /// </summary>
            /// <param name="taskUuid">当前任务的列表</param>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ProcessRecords(List<long> taskUuid)
            {
                // Processes one batch through ApplyWordInsertEdits. Any exception is logged and
                // turns _TaskResult false instead of propagating, so the caller learns of a
                // failure only by reading that flag after the batches finish.
                try
                {
                    // An earlier failed batch on this same object leaves _TaskResult false, so
                    // every later batch returns here without querying the database.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancellation ends the call quietly. _TaskResult keeps its value, so a
                    // cancelled run is not recorded as a failure.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // The select uses one contains-condition over the whole taskUuid list, so a
                    // batch of N ids costs one query rather than N.
                    List<SqlWhere> list = new List<SqlWhere>();
                    // The same string-table entry names the column filtered against taskUuid here
                    // and the parameter later bound to each row's UUID on the update path.
                    SqlWhere item = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.None, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    list.Add(item);
                    DbCommand dbCommand;
                    // The write command is built once, before any row is read, and its parameters
                    // are overwritten for every row. With NeedBackup each edited row is inserted
                    // as a new row; otherwise the existing row is updated.
                    if (aData.NeedBackup)
                    {
                        dbCommand = mobileShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        // The update covers only the columns listed in _UpdateColumns. A model
                        // value in any other column does not reach the database on this path.
                        dbCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    // The using blocks dispose the select command, the default-tag command and the
                    // reader whenever the method leaves, including the returns inside the row
                    // loop.
                    using (DbCommand selectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, list, null, null))
                    {
                        // The default-tag command is prepared in both modes but executed only on
                        // the update path, and only when the tag check is enabled.
                        using (DbCommand defaultTagCommand = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader dbDataReader = mobileShortSublinksDal.ExecuteReader(selectCommand))
                            {
                                // If ExecuteReader gives null, no rows are processed and neither
                                // counter moves for this batch.
                                if (dbDataReader != null)
                                {
                                    while (dbDataReader.Read())
                                    {
                                        // The flags are checked again for every row. A failure
                                        // recorded on this object, or a cancel request, therefore
                                        // stops the loop at the next row instead of after the
                                        // whole batch.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        // A new model is created for each row, so no field values
                                        // carry over from the previous record.
                                        MMobileShortSublinks mMobileShortSublinks = new MMobileShortSublinks();
                                        ReaderToModel(dbDataReader, mMobileShortSublinks);
                                        // A false result means the insert edit changed nothing.
                                        // Such a row still advances progress, but it is not
                                        // written and does not count as a success. For example, a
                                        // batch of 5 rows with 2 unchanged adds 5 to
                                        // _TaskCurrentCount and 3 to SuccessCount.
                                        if (!ApplyWordInsertEdits(mMobileShortSublinks, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                        else
                                        {
                                            // On the backup path the steps run in this order:
                                            // defaults are set for aKey, then the repeat handling
                                            // when _NeedRepeat is set, then UpdateBak. All of this
                                            // happens before ToValid, so validation sees the final
                                            // values.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, mMobileShortSublinks);
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(mMobileShortSublinks);
                                                }
                                                UpdateBak(mMobileShortSublinks);
                                            }
                                            else
                                            {
                                                // Every row updated in this run gets the same
                                                // _UpdateTime, not the moment of its own write.
                                                mMobileShortSublinks.LastUpdateTime = _UpdateTime;
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(mMobileShortSublinks);
                                                }
                                            }
                                            // Validation runs after every field change above, so
                                            // its results describe exactly the values about to be
                                            // written.
                                            List<ValidResult> validResults = ToValid(aKey, mMobileShortSublinks);
                                            List<LocalStatusModel> list2 = null;
                                            // Each ValidResult becomes a LocalStatusModel carrying
                                            // its column name and error code. list2 stays null
                                            // when validation reports nothing.
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                list2 = new List<LocalStatusModel>();
                                                foreach (ValidResult item2 in validResults)
                                                {
                                                    LocalStatusModel localStatusModel = new LocalStatusModel();
                                                    localStatusModel.ColumnName = item2.ColumnName;
                                                    localStatusModel.ErrorCode = item2.ErrorCode;
                                                    list2.Add(localStatusModel);
                                                }
                                            }
                                            // LocalStatus stores the row's status entries as a
                                            // JSON list. list3 is whatever that text deserializes
                                            // to and may be null.
                                            List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mMobileShortSublinks.LocalStatus);
                                            // When there are new errors, entries selected by the
                                            // cached MatchColumn7 predicate are dropped before the
                                            // new ones are appended. For example, a stored list of
                                            // 3 entries, 2 of which match, plus 1 new error ends
                                            // with 2 entries.
                                            if (list2 != null && list2.Count > 0)
                                            {
                                                // With no stored list, the new errors simply become
                                                // the whole list.
                                                if (list3 == null)
                                                {
                                                    list3 = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    list3.RemoveAll(ColumnPredicateCache.Instance.MatchColumn7);
                                                }
                                                list3.AddRange(list2);
                                            }
                                            else if (list3 != null)
                                            {
                                                list3.RemoveAll(ColumnPredicateCache.Instance.MatchColumn8);
                                            }
                                            // An empty or absent list is stored as an empty
                                            // string, not as an empty JSON array. For example, one
                                            // stored entry removed by the predicate, with no new
                                            // errors, leaves LocalStatus as "".
                                            if (list3 == null || list3.Count == 0)
                                            {
                                                mMobileShortSublinks.LocalStatus = "";
                                            }
                                            else
                                            {
                                                mMobileShortSublinks.LocalStatus = JsonHelper.SerializeObject(list3);
                                            }
                                            // Only a Default tag is promoted to Update; any other
                                            // tag is written back unchanged. This happens before
                                            // the parameters are bound, so the write carries the
                                            // new tag.
                                            if (mMobileShortSublinks.Tag == ETagType.Default)
                                            {
                                                mMobileShortSublinks.Tag = ETagType.Update;
                                            }
                                            // The group UUID is used as both key and value.
                                            // Because the indexer overwrites, rows sharing a group
                                            // leave one entry: four rows in group 7 give the
                                            // single key 7.
                                            if (_NeedRepeat || aData.NeedBackup)
                                            {
                                                _ParentDic[mMobileShortSublinks.GroupUUID] = mMobileShortSublinks.GroupUUID;
                                            }
                                            // For the backup path, every model value is bound to
                                            // the insert command, and the row is written
                                            // immediately instead of being collected.
                                            if (aData.NeedBackup)
                                            {
                                                mobileShortSublinksDal.SetParameter(dbCommand, mMobileShortSublinks);
                                                mobileShortSublinksDal.ExecuteNonQuery(dbCommand);
                                            }
                                            else
                                            {
                                                // The UUID parameter selects the row to update. The
                                                // column parameters come next from the model. Both
                                                // must be set before each execution, because the
                                                // command is reused across rows.
                                                mobileShortSublinksDal.SetParameter(dbCommand, StringTable.StringTable.dFpVGWpYY4(27442), mMobileShortSublinks.UUID);
                                                mobileShortSublinksDal.SetParameter(dbCommand, mMobileShortSublinks, _UpdateColumns.ToArray());
                                                mobileShortSublinksDal.ExecuteNonQuery(dbCommand);
                                                // When EditorConfig.IgnoreTagCheck is 0, the
                                                // default-tag command runs for the same UUID right
                                                // after the update. Any other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    mobileShortSublinksDal.SetParameter(defaultTagCommand, StringTable.StringTable.dFpVGWpYY4(27442), mMobileShortSublinks.UUID);
                                                    mobileShortSublinksDal.ExecuteNonQuery(defaultTagCommand);
                                                }
                                            }
                                            // Grid index entries are added only for inserted rows.
                                            // Updated rows keep their existing grid position.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.MobileShortSublinks, mMobileShortSublinks.GroupUUID, mMobileShortSublinks.UUID);
                                            }
                                            // The group's tree status is marked in both modes, so
                                            // the group shows as edited whether the row was
                                            // inserted or updated.
                                            _TreeStatus.Add(EDataType.MobileShortSublinks, mMobileShortSublinks.GroupUUID);
                                            // Progress and success are advanced through
                                            // MyTools.CountIncrement by reference rather than a
                                            // plain increment. _EditResult is the shared object
                                            // the field remarks describe for multi-task runs.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After logging, the result flag is cleared. The current batch ends at the
                    // failing row, and any rows already written stay written.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the per-run state for word-delete edits. The caller fills the public fields, then
        /// calls ProcessRecords once per batch of UUIDs. aData is a WordDeleteEditModel, which
        /// ClearDeletedColumns consumes.
        /// </summary>
        private sealed class TaskEditContext
        {
            /// <summary>
            /// Reports progress through ReportValue and is polled through IsCancel before the batch
            /// starts and before every row.
            /// </summary>
            public TaskCommand aComm;

            /// <summary>
            /// 基础：用于记录需要批量处理的数据
            /// </summary>
            public WordDeleteEditModel aData;

            /// <summary>
            /// 基础：用于记录：DBHelper
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 基础：用于记录：操作数据库使用的<see cref="T:Editor.Domain.Common.DBKey" />
            /// </summary>
            public DBKey aKey;

            /// <summary>
            /// 基础：用于记录：GridIndexFactory
            /// </summary>
            public GridIndexFactory _GridAgent;

            /// <summary>
            /// 基础：用于记录：TreeEditStatusFactory
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 基础：用于记录：AdvEditResult
            /// </summary>
            /// <remarks>因为之版编辑后的更新操作是叠加产生的效果，而且是多任务操作，所以类进入工厂中保证调用对象是同一个对象；在方法中保证使用线程安全操作，进行更新操作如对AdvEditResult中的属性的更新使用计数工具</remarks>
            public AdvEditResult _EditResult;

            /// <summary>
            /// 更新：用于记录：TaskResult任务是否成功标识
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 更新：用于记录：列名信息
            /// </summary>
            public List<string> _UpdateColumns;

            /// <summary>
            /// 更新：用于记录：多任务中的统计位置记录
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 更新：用于记录：多任务中的统计总数记录
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 强制：需要重复处理
            /// </summary>
            public bool _NeedRepeat;

            /// <summary>
            /// 强制：记录通用更新时间
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// 强制：记录所有查询出来的GroupUUID以至于吓一步处理
            /// </summary>
            public global::System.Collections.Concurrent.ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// 按编号读取记录，应用编辑后写回数据库
            /// </summary>
            /// <param name="taskUuid">当前任务的列表</param>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ProcessRecords(List<long> taskUuid)
            {
                // Same flow as the insert worker, but the edit step is ClearDeletedColumns.
                // Exceptions are swallowed here and surface only as _TaskResult becoming false.
                try
                {
                    // A false flag from an earlier batch turns this call into a no-op.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A cancel returns without marking the task failed.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // The batch's UUIDs are sent in one contains-condition on the column named by
                    // the shared string-table entry.
                    List<SqlWhere> list = new List<SqlWhere>();
                    SqlWhere item = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.None, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    list.Add(item);
                    DbCommand dbCommand;
                    // The mode decides the write command once for the batch: an insert for backup,
                    // or an update restricted to _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        dbCommand = mobileShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        dbCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    // Disposal of the select command, the default-tag command and the reader is
                    // tied to these using blocks, so the early returns release them as well.
                    using (DbCommand selectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, list, null, null))
                    {
                        using (DbCommand defaultTagCommand = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader dbDataReader = mobileShortSublinksDal.ExecuteReader(selectCommand))
                            {
                                // A null reader skips the batch entirely and leaves the counters
                                // untouched.
                                if (dbDataReader != null)
                                {
                                    while (dbDataReader.Read())
                                    {
                                        // Checked for every row, so a failure or cancel stops
                                        // before the next record is read into a model.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        // Each row is read into its own model instance.
                                        MMobileShortSublinks mMobileShortSublinks = new MMobileShortSublinks();
                                        ReaderToModel(dbDataReader, mMobileShortSublinks);
                                        // ClearDeletedColumns reports whether it changed the row.
                                        // An unchanged row advances progress only, so
                                        // _TaskCurrentCount still reaches the batch size even when
                                        // no row is edited.
                                        if (!ClearDeletedColumns(mMobileShortSublinks, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                        else
                                        {
                                            // Backup rows get add defaults, optional repeat
                                            // handling and UpdateBak, in that order, before they
                                            // are validated.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, mMobileShortSublinks);
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(mMobileShortSublinks);
                                                }
                                                UpdateBak(mMobileShortSublinks);
                                            }
                                            else
                                            {
                                                // Updated rows share the run-wide _UpdateTime stamp.
                                                mMobileShortSublinks.LastUpdateTime = _UpdateTime;
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(mMobileShortSublinks);
                                                }
                                            }
                                            // Validating after the edits and defaults means the
                                            // stored status matches what is written.
                                            List<ValidResult> validResults = ToValid(aKey, mMobileShortSublinks);
                                            List<LocalStatusModel> list2 = null;
                                            // list2 collects one status entry per validation
                                            // error, and stays null when there are none.
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                list2 = new List<LocalStatusModel>();
                                                foreach (ValidResult item2 in validResults)
                                                {
                                                    LocalStatusModel localStatusModel = new LocalStatusModel();
                                                    localStatusModel.ColumnName = item2.ColumnName;
                                                    localStatusModel.ErrorCode = item2.ErrorCode;
                                                    list2.Add(localStatusModel);
                                                }
                                            }
                                            // A null result means the row had no usable stored
                                            // status list.
                                            List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mMobileShortSublinks.LocalStatus);
                                            // New errors replace the entries picked by
                                            // MatchColumn9 and are then appended. With no stored
                                            // list, the new errors become the whole list.
                                            if (list2 != null && list2.Count > 0)
                                            {
                                                if (list3 == null)
                                                {
                                                    list3 = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    list3.RemoveAll(ColumnPredicateCache.Instance.MatchColumn9);
                                                }
                                                list3.AddRange(list2);
                                            }
                                            else if (list3 != null)
                                            {
                                                list3.RemoveAll(ColumnPredicateCache.Instance.MatchColumn10);
                                            }
                                            // An empty result is written as an empty string rather
                                            // than as serialized JSON.
                                            if (list3 == null || list3.Count == 0)
                                            {
                                                mMobileShortSublinks.LocalStatus = "";
                                            }
                                            else
                                            {
                                                mMobileShortSublinks.LocalStatus = JsonHelper.SerializeObject(list3);
                                            }
                                            // A Default tag becomes Update before binding, so the
                                            // write records the row as edited.
                                            if (mMobileShortSublinks.Tag == ETagType.Default)
                                            {
                                                mMobileShortSublinks.Tag = ETagType.Update;
                                            }
                                            // The group UUID is recorded only when repeat handling
                                            // or backup is active. Repeated groups overwrite one
                                            // key.
                                            if (_NeedRepeat || aData.NeedBackup)
                                            {
                                                _ParentDic[mMobileShortSublinks.GroupUUID] = mMobileShortSublinks.GroupUUID;
                                            }
                                            // In backup mode the whole model is bound to the
                                            // insert command and executed at once.
                                            if (aData.NeedBackup)
                                            {
                                                mobileShortSublinksDal.SetParameter(dbCommand, mMobileShortSublinks);
                                                mobileShortSublinksDal.ExecuteNonQuery(dbCommand);
                                            }
                                            else
                                            {
                                                // In update mode the row's UUID and the selected
                                                // columns are rebound on the shared command before
                                                // each execution.
                                                mobileShortSublinksDal.SetParameter(dbCommand, StringTable.StringTable.dFpVGWpYY4(27442), mMobileShortSublinks.UUID);
                                                mobileShortSublinksDal.SetParameter(dbCommand, mMobileShortSublinks, _UpdateColumns.ToArray());
                                                mobileShortSublinksDal.ExecuteNonQuery(dbCommand);
                                                // The default-tag command runs per updated UUID only
                                                // while EditorConfig.IgnoreTagCheck equals 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    mobileShortSublinksDal.SetParameter(defaultTagCommand, StringTable.StringTable.dFpVGWpYY4(27442), mMobileShortSublinks.UUID);
                                                    mobileShortSublinksDal.ExecuteNonQuery(defaultTagCommand);
                                                }
                                            }
                                            // Only inserted rows are added to the grid index.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.MobileShortSublinks, mMobileShortSublinks.GroupUUID, mMobileShortSublinks.UUID);
                                            }
                                            // The tree status for the group is marked for both
                                            // inserted and updated rows.
                                            _TreeStatus.Add(EDataType.MobileShortSublinks, mMobileShortSublinks.GroupUUID);
                                            // Progress counts every processed row, while
                                            // SuccessCount counts only the rows that were written.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged, and the cleared flag then stops every later batch
                    // on this object.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the per-run state for common word edits. Its fields match the delete context
        /// except that aData is a WordCommonEditModel, which ApplyWordEdits consumes.
        /// ProcessRecords is called once per UUID batch after the fields are set.
        /// </summary>
        private sealed class WordCommonContext
        {
            /// <summary>
            /// Polled through IsCancel for cancellation, and given progress as current and total
            /// counts through ReportValue.
            /// </summary>
            public TaskCommand aComm;

            /// <summary>
            /// 基础：用于记录需要批量处理的数据
            /// </summary>
            public WordCommonEditModel aData;

            /// <summary>
            /// 基础：用于记录：DBHelper
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 基础：用于记录：操作数据库使用的<see cref="T:Editor.Domain.Common.DBKey" />
            /// </summary>
            public DBKey aKey;

            /// <summary>
            /// 基础：用于记录：GridIndexFactory
            /// </summary>
            public GridIndexFactory _GridAgent;

            /// <summary>
            /// 基础：用于记录：TreeEditStatusFactory
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 基础：用于记录：AdvEditResult
            /// </summary>
            /// <remarks>因为之版编辑后的更新操作是叠加产生的效果，而且是多任务操作，所以类进入工厂中保证调用对象是同一个对象；在方法中保证使用线程安全操作，进行更新操作如对AdvEditResult中的属性的更新使用计数工具</remarks>
            public AdvEditResult _EditResult;

            /// <summary>
            /// 更新：用于记录：TaskResult任务是否成功标识
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 更新：用于记录：列名信息
            /// </summary>
            public List<string> _UpdateColumns;

            /// <summary>
            /// 更新：用于记录：多任务中的统计位置记录
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 更新：用于记录：多任务中的统计总数记录
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 强制：需要重复处理
            /// </summary>
            public bool _NeedRepeat;

            /// <summary>
            /// 强制：记录通用更新时间
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>
            /// 强制：记录所有查询出来的GroupUUID以至于吓一步处理
            /// </summary>
            public global::System.Collections.Concurrent.ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// 按编号读取记录，应用编辑后写回数据库
            /// </summary>
            /// <param name="taskUuid">当前任务的列表</param>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void ProcessRecords(List<long> taskUuid)
            {
                // Same flow again, with ApplyWordEdits as the edit step. Errors are caught, logged
                // and turned into a false _TaskResult.
                try
                {
                    // A batch after a failure returns here without any database work.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancelling returns early and leaves _TaskResult unchanged.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    // One contains-condition covers every UUID in the batch, so the rows come back
                    // from a single select.
                    List<SqlWhere> list = new List<SqlWhere>();
                    SqlWhere item = mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.None, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    list.Add(item);
                    DbCommand dbCommand;
                    // The insert or update command is chosen once per batch and reused for every
                    // row.
                    if (aData.NeedBackup)
                    {
                        dbCommand = mobileShortSublinksDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        dbCommand = mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    // The using blocks release the commands and the reader on both normal and
                    // early exits.
                    using (DbCommand selectCommand = mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, list, null, null))
                    {
                        using (DbCommand defaultTagCommand = mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                        {
                            using (DbDataReader dbDataReader = mobileShortSublinksDal.ExecuteReader(selectCommand))
                            {
                                // No rows are processed if the reader is null.
                                if (dbDataReader != null)
                                {
                                    while (dbDataReader.Read())
                                    {
                                        // Per-row checks let a failure or cancel stop the batch at
                                        // the next row.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        // A new model per row avoids leftover values from the
                                        // previous record.
                                        MMobileShortSublinks mMobileShortSublinks = new MMobileShortSublinks();
                                        ReaderToModel(dbDataReader, mMobileShortSublinks);
                                        // A false result from ApplyWordEdits leaves the row
                                        // unwritten and counts it toward progress only.
                                        if (!ApplyWordEdits(mMobileShortSublinks, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                        else
                                        {
                                            // The backup path prepares the row as an added copy:
                                            // defaults for aKey, optional repeat handling, then
                                            // UpdateBak.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, mMobileShortSublinks);
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(mMobileShortSublinks);
                                                }
                                                UpdateBak(mMobileShortSublinks);
                                            }
                                            else
                                            {
                                                // The update path stamps the shared _UpdateTime and
                                                // then applies repeat handling if it is requested.
                                                mMobileShortSublinks.LastUpdateTime = _UpdateTime;
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(mMobileShortSublinks);
                                                }
                                            }
                                            // Validation sees the row after every change made
                                            // above.
                                            List<ValidResult> validResults = ToValid(aKey, mMobileShortSublinks);
                                            List<LocalStatusModel> list2 = null;
                                            // Each validation result becomes a LocalStatusModel
                                            // holding its column name and error code.
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                list2 = new List<LocalStatusModel>();
                                                foreach (ValidResult item2 in validResults)
                                                {
                                                    LocalStatusModel localStatusModel = new LocalStatusModel();
                                                    localStatusModel.ColumnName = item2.ColumnName;
                                                    localStatusModel.ErrorCode = item2.ErrorCode;
                                                    list2.Add(localStatusModel);
                                                }
                                            }
                                            // The stored status JSON is parsed so that it can be
                                            // merged with the new results.
                                            List<LocalStatusModel> list3 = JsonHelper.Deserialize<List<LocalStatusModel>>(mMobileShortSublinks.LocalStatus);
                                            // With new errors, MatchColumn11 removes the selected
                                            // stored entries, and the new ones are appended after
                                            // them.
                                            if (list2 != null && list2.Count > 0)
                                            {
                                                if (list3 == null)
                                                {
                                                    list3 = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    list3.RemoveAll(ColumnPredicateCache.Instance.MatchColumn11);
                                                }
                                                list3.AddRange(list2);
                                            }
                                            else if (list3 != null)
                                            {
                                                list3.RemoveAll(ColumnPredicateCache.Instance.MatchColumn12);
                                            }
                                            // An empty merge result clears LocalStatus to an empty
                                            // string; otherwise the list is serialized back to
                                            // JSON.
                                            if (list3 == null || list3.Count == 0)
                                            {
                                                mMobileShortSublinks.LocalStatus = "";
                                            }
                                            else
                                            {
                                                mMobileShortSublinks.LocalStatus = JsonHelper.SerializeObject(list3);
                                            }
                                            // Only a Default tag changes to Update; other tags
                                            // pass through.
                                            if (mMobileShortSublinks.Tag == ETagType.Default)
                                            {
                                                mMobileShortSublinks.Tag = ETagType.Update;
                                            }
                                            // The concurrent dictionary gathers each distinct
                                            // group UUID seen when repeat handling or backup is
                                            // on.
                                            if (_NeedRepeat || aData.NeedBackup)
                                            {
                                                _ParentDic[mMobileShortSublinks.GroupUUID] = mMobileShortSublinks.GroupUUID;
                                            }
                                            // Backup writes the whole model as a new row.
                                            if (aData.NeedBackup)
                                            {
                                                mobileShortSublinksDal.SetParameter(dbCommand, mMobileShortSublinks);
                                                mobileShortSublinksDal.ExecuteNonQuery(dbCommand);
                                            }
                                            else
                                            {
                                                // An update binds the key UUID first and then the
                                                // columns from _UpdateColumns, on the command shared
                                                // across rows.
                                                mobileShortSublinksDal.SetParameter(dbCommand, StringTable.StringTable.dFpVGWpYY4(27442), mMobileShortSublinks.UUID);
                                                mobileShortSublinksDal.SetParameter(dbCommand, mMobileShortSublinks, _UpdateColumns.ToArray());
                                                mobileShortSublinksDal.ExecuteNonQuery(dbCommand);
                                                // An IgnoreTagCheck value of 0 adds the default-tag
                                                // command for this UUID after the update.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    mobileShortSublinksDal.SetParameter(defaultTagCommand, StringTable.StringTable.dFpVGWpYY4(27442), mMobileShortSublinks.UUID);
                                                    mobileShortSublinksDal.ExecuteNonQuery(defaultTagCommand);
                                                }
                                            }
                                            // The grid index grows only for inserted rows.
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.MobileShortSublinks, mMobileShortSublinks.GroupUUID, mMobileShortSublinks.UUID);
                                            }
                                            // The group is marked in the tree for every written
                                            // row.
                                            _TreeStatus.Add(EDataType.MobileShortSublinks, mMobileShortSublinks.GroupUUID);
                                            // Progress is reported after each written row, and the
                                            // shared success count is increased through the
                                            // counting helper.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and _TaskResult is cleared, which ends this batch
                    // and makes later batches on this object return at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class SublinkTaskState
        {
            /// <summary>
            /// This is the command handle for cancellation checks and progress reports. Unlike the
            /// word-edit contexts, the fields declared with it include a condition template instead
            /// of an edit model, and no grid factory, repeat flag or parent dictionary.
            /// </summary>
            public TaskCommand aComm;

            /// <summary>
            /// 基础：用于记录模板
            /// </summary>
            public MConditionTemplate aTemplate;

            /// <summary>
            /// 基础：用于记录：DBHelper
            /// </summary>
            public DBHelper _DBHelper;

            /// <summary>
            /// 基础：用于记录：操作数据库使用的<see cref="T:Editor.Domain.Common.DBKey" />
            /// </summary>
            public DBKey aKey;

            /// <summary>
            /// 基础：用于记录：TreeEditStatusFactory
            /// </summary>
            public TreeEditStatusFactory _TreeStatus;

            /// <summary>
            /// 基础：用于记录：AdvEditResult
            /// </summary>
            /// <remarks>因为之版编辑后的更新操作是叠加产生的效果，而且是多任务操作，所以类进入工厂中保证调用对象是同一个对象；在方法中保证使用线程安全操作，进行更新操作如对AdvEditResult中的属性的更新使用计数工具</remarks>
            public AdvEditResult _EditResult;

            /// <summary>
            /// 更新：用于记录：TaskResult任务是否成功标识
            /// </summary>
            public bool _TaskResult;

            /// <summary>
            /// 更新：用于记录：列名信息
            /// </summary>
            public List<string> _UpdateColumns;

            /// <summary>
            /// 更新：用于记录：多任务中的统计位置记录
            /// </summary>
            public int _TaskCurrentCount;

            /// <summary>
            /// 更新：用于记录：多任务中的统计总数记录
            /// </summary>
            public int _TaskTotalCount;

            /// <summary>
            /// 强制：记录通用更新时间
            /// </summary>
            public DateTime _UpdateTime;
        }
    }
}
