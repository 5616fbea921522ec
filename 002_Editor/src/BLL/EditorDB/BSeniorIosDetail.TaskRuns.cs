/*
 * Each nested state class holds the shared inputs, flags and progress counters for one batch job
 * over iOS detail rows, and its Run method handles one chunk of UUIDs. Run checks the shared
 * success flag and the cancel flag, builds one UUID-contains filter, reads the matching rows, and
 * writes each row back through commands that are built once and only have their parameters reset
 * per row. Update revalidates rows and merges per-column errors into LocalStatus. Copy inserts a
 * clone of one template row under each selected group. Restore and delete handle rows tagged Add
 * by deleting them outright, and restore or soft-delete the rest. Every row handled bumps the
 * shared counter, reports progress and marks its group in the tree status, while an exception is
 * logged and clears _TaskResult so that later Run calls return at once.
 */
namespace Editor.BLL.EditorDB
{
    using Editor.BLL.Factory;
    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;
    using Editor.Domain.Config;
    using Editor.Domain.EditorDB;
    using Editor.Domain.Error;
    using Editor.Domain.SQL.Enum;
    using Editor.Domain.SQL.Model;
    using Pro.Common;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;

    public partial class BSeniorIosDetail
    {
        private sealed partial class UpdateTaskState
        {
            /// <summary>
            /// Revalidates every row whose UUID is in taskUuid and rewrites the columns named in
            /// _UpdateColumn. Cancellation is checked only before the query, so a chunk that has
            /// started runs through all of its rows.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // An early return here reports no progress for this chunk.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<SqlWhere> WhereList = new List<SqlWhere>();
                    // A single Contains condition on UUID selects the whole chunk in one query,
                    // rather than one query per UUID.
                    SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), taskUuid);
                    WhereList.Add(where);
                    // The select, update and default-tag commands are nested in using blocks. The
                    // reader is opened last and disposed first, so the update commands stay usable
                    // while it is open.
                    using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, WhereList, null, null, _SelectColumn))
                    {
                        using (DbCommand updateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            // The default-tag command is always created, but it only runs when
                            // EditorConfig.IgnoreTagCheck is 0.
                            using (DbCommand defCommand = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = s_ISeniorIosDetail.ExecuteReader(selectCommand))
                                {
                                    // A null reader means nothing is processed and no progress is
                                    // reported for these UUIDs.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            MSeniorIosDetail newData = new MSeniorIosDetail();
                                            ReaderToModel(reader, newData, _SelectColumn);
                                            // Rows that fail IsValid are skipped without being
                                            // written, but they still advance _TaskCurrentCount,
                                            // so the progress total can still reach
                                            // _TaskTotalCount.
                                            if (!IsValid(newData, _ValidColumns))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }
                                            // Each validation result becomes a LocalStatusModel
                                            // carrying only its column name and error code; with
                                            // no results, localDics stays null.
                                            List<ValidResult> validResults = ToValid(aKey, newData, _ValidColumns, true);
                                            List<LocalStatusModel> localDics = null;
                                            if (validResults != null && validResults.Count > 0)
                                            {
                                                localDics = new List<LocalStatusModel>();
                                                foreach (ValidResult item in validResults)
                                                {
                                                    LocalStatusModel tempStatus = new LocalStatusModel();
                                                    tempStatus.ColumnName = item.ColumnName;
                                                    tempStatus.ErrorCode = item.ErrorCode;
                                                    localDics.Add(tempStatus);
                                                }
                                            }
                                            // LocalStatus holds a JSON list of per-column status
                                            // entries, and srcList can come back null.
                                            List<LocalStatusModel> srcList = JsonHelper.Deserialize<List<LocalStatusModel>>(newData.LocalStatus);
                                            if (localDics != null && localDics.Count > 0)
                                            {
                                                if (srcList == null)
                                                {
                                                    srcList = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Entries for the updated columns are dropped before
                                                    // the new ones are added, so their old errors are
                                                    // replaced while errors on other columns survive.
                                                    // For example, if the stored list is [{A,1},{B,2}],
                                                    // _UpdateColumn holds A and the new result is {A,5},
                                                    // the list becomes [{B,2},{A,5}].
                                                    srcList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                srcList.AddRange(localDics);
                                            }
                                            else
                                            {
                                                if (srcList != null)
                                                {
                                                    // With no new errors, stale entries for the updated
                                                    // columns are still removed, so a column that now
                                                    // passes loses its old error.
                                                    srcList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty or missing list is stored as an empty
                                            // string, not as a serialized empty array.
                                            if (srcList == null || srcList.Count == 0)
                                            {
                                                newData.LocalStatus = "";
                                            }
                                            else
                                            {
                                                newData.LocalStatus = JsonHelper.SerializeObject(srcList);
                                            }
                                            // Only Default is promoted to Update; rows already
                                            // tagged Add or with another tag keep their tag.
                                            if (newData.Tag == ETagType.Default)
                                            {
                                                newData.Tag = ETagType.Update;
                                            }
                                            // Every row written in this run gets the same
                                            // _UpdateTime.
                                            newData.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter picks the target row; the next
                                            // call fills in the values of the updated columns.
                                            s_ISeniorIosDetail.SetParameter(updateCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), newData.UUID);
                                            s_ISeniorIosDetail.SetParameter(updateCommand, newData, _UpdateColumn.ToArray());
                                            s_ISeniorIosDetail.ExecuteNonQuery(updateCommand);
                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // runs for the same UUID right after the update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                s_ISeniorIosDetail.SetParameter(defCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), newData.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(defCommand);
                                            }
                                            // The row's group is recorded in the tree edit status
                                            // so the tree can show it as changed.
                                            _TreeStatus.Add(EDataType.SeniorIosDetail, newData.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged with a fixed message. Clearing _TaskResult makes
                    // every later Run call on this state return before querying.
                    App.Logging.LogContext.GetLogger().Print.Error("已知有；手机方向,启动应用,启动时截图(iOS),启动应用后向左滚屏,启动应用后向右滚屏,启动应用后向上滚屏,启动应用后向下滚屏,启动应用后向左拖拽,启动应用后向右拖拽,启动应用后向上拖拽,启动应用后向下拖拽,启动应用后向左滚屏,启动应用后向右滚屏,启动应用后向上滚屏,启动应用后向下滚屏,启动应用后向左拖拽,启动应用后向右拖拽,启动应用后向上拖拽,启动应用后向下拖拽的更新需要强制启动，滚动x的字段;", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Inserts a copy of the template row aData under each group whose UUID is in the chunk,
        /// and records each new row in the grid index and the tree status.
        /// </summary>
        private sealed class CopyTaskState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// aData is the template that every inserted copy starts from, through BaseCopy.
            /// </summary>
            public MSeniorIosDetail aData;
            /// <summary>
            /// aKey is passed to GuidFactory to create the UUID of each new copy.
            /// </summary>
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// These are the columns read from the group query, and ReadGroups reads ID, UUID,
            /// PlanID and PlanUUID from them by name.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// Here the UUIDs in taskUuid are group UUIDs, not detail UUIDs: the filter is built
            /// against the group table.
            /// </summary>
            internal void Run(List<long> taskUuid)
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
                    List<SqlWhere> WhereList = new List<SqlWhere>();
                    SqlWhere where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_Group.UUID), taskUuid);
                    WhereList.Add(where);
                    // The reader state carries the insert command plus a back-reference to this
                    // object, so the row callback can reach the template, the key, the counters
                    // and the flags.
                    CopyReaderState readerState = new CopyReaderState();
                    readerState.Owner = this;
                    readerState._InsertComm = s_ISeniorIosDetail.GetInsertCommand(_DBHelper.Conn);
                    // The using block disposes the insert command once GetDataReader returns, so
                    // ReadGroups has to finish inside that call.
                    using (readerState._InsertComm)
                    {
                        // BGroup.GetDataReader hands the opened reader to ReadGroups, which does
                        // all the inserting.
                        BGroup.GetDataReader(_DBHelper.Conn, WhereList, null, null, readerState.ReadGroups, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Callback state for the copy job: it holds the reusable insert command and the
        /// CopyTaskState whose fields it reads and updates.
        /// </summary>
        private sealed class CopyReaderState
        {
            public DbCommand _InsertComm;
            public CopyTaskState Owner;

            /// <summary>
            /// Unlike the update job, this loop checks the success flag and the cancel flag before
            /// each insert, so a cancel stops the job partway through a chunk.
            /// </summary>
            internal void ReadGroups(DbDataReader _Reader)
            {
                if (_Reader != null)
                {
                    while (_Reader.Read())
                    {
                        if (!Owner._TaskResult)
                        {
                            return;
                        }
                        if (Owner.aComm.IsCancel)
                        {
                            return;
                        }
                        MSeniorIosDetail newData = new MSeniorIosDetail();
                        // BaseCopy fills in the template's values, and the lines below then
                        // override the group and plan keys with the values from the current group
                        // row.
                        newData.BaseCopy(Owner.aData);
                        newData.GroupID = MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_Group.ID)]);
                        newData.GroupUUID = MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_Group.UUID)]);
                        // PlanID and PlanUUID are read from the group reader under the detail
                        // table's column names, so the group query has to return columns with
                        // those names.
                        newData.PlanID = MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.PlanID)]);
                        newData.PlanUUID = MyConvert.ToLong(_Reader[nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.PlanUUID)]);
                        // Resetting ID to 0 and drawing a fresh UUID makes each copy a new row
                        // instead of overwriting the template.
                        newData.ID = 0;
                        newData.UUID = GuidFactory.GetGuid(Owner.aKey);
                        s_ISeniorIosDetail.SetParameter(_InsertComm, newData);
                        s_ISeniorIosDetail.ExecuteNonQuery(_InsertComm);
                        // The grid index links the new UUID to its group so it can be found by
                        // group.
                        Owner._GridAgent.Add(EDataType.SeniorIosDetail, newData.GroupUUID, newData.UUID);
                        Owner._TreeStatus.Add(EDataType.SeniorIosDetail, newData.GroupUUID);
                        MyTools.CountIncrement(ref Owner._TaskCurrentCount);
                        Owner.aComm.ReportValue(Owner._TaskCurrentCount, Owner._TaskTotalCount, null);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes edits on the detail rows in the chunk: rows tagged Add are deleted, and all
        /// others go through the restore command.
        /// </summary>
        private sealed class RestoreTaskState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Used as a set of touched group UUIDs, with key and value equal. The concurrent
            /// dictionary accepts writes from more than one thread.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void Run(List<long> taskUuid)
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
                    List<SqlWhere> WhereList = new List<SqlWhere>();
                    SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), taskUuid);
                    WhereList.Add(where);
                    using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, WhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand restoreCommand = s_ISeniorIosDetail.GetRestoreCommand(_DBHelper.Conn, 0))
                        {
                            using (DbCommand delCommand = s_ISeniorIosDetail.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = s_ISeniorIosDetail.ExecuteReader(selectCommand))
                                {
                                    if (reader != null)
                                    {
                                        // The success flag and the cancel flag are checked again
                                        // on each row, so one failure or a cancel stops the
                                        // remaining rows of the chunk.
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorIosDetail newData = new MSeniorIosDetail();
                                            ReaderToModel(reader, newData, _SelectColumns);
                                            // A row tagged Add is deleted outright and removed
                                            // from the grid index, because restoring has no
                                            // earlier state to return it to.
                                            if (newData.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorIosDetail, newData.UUID);
                                                s_ISeniorIosDetail.SetParameter(delCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), newData.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(delCommand);
                                            }
                                            else
                                            {
                                                // For any other tag, the restore command is run on
                                                // the row's UUID.
                                                s_ISeniorIosDetail.SetParameter(restoreCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), newData.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(restoreCommand);
                                            }
                                            // Assigning through the indexer makes repeated groups
                                            // harmless: each group is stored once however many of
                                            // its rows are handled.
                                            _ParentDic[newData.GroupUUID] = newData.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorIosDetail, newData.GroupUUID);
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
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Deletes detail rows in the chunk: rows tagged Add are removed physically, and others are
        /// kept but tagged Delete.
        /// </summary>
        private sealed class DeleteTaskState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// These are the columns written by the soft-delete update. Tag and LastUpdateTime only
            /// reach the database if they are listed here.
            /// </summary>
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void Run(List<long> taskUuid)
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
                    List<SqlWhere> WhereList = new List<SqlWhere>();
                    SqlWhere where = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), taskUuid);
                    WhereList.Add(where);
                    using (DbCommand selectCommand = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, WhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand updateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand delCommand = s_ISeniorIosDetail.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = s_ISeniorIosDetail.ExecuteReader(selectCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorIosDetail newData = new MSeniorIosDetail();
                                            ReaderToModel(reader, newData, _SelectColumns);
                                            // Rows tagged Add are removed outright, both from the
                                            // table and from the grid index.
                                            if (newData.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorIosDetail, newData.UUID);
                                                s_ISeniorIosDetail.SetParameter(delCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), newData.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(delCommand);
                                            }
                                            else
                                            {
                                                // The soft delete stamps each row with the current
                                                // time, unlike the update job, which gives all its
                                                // rows one shared time.
                                                newData.Tag = ETagType.Delete;
                                                newData.LastUpdateTime = DateTime.Now;
                                                s_ISeniorIosDetail.SetParameter(updateCommand, nameof(Editor.Domain.EditorDB.JW_SeniorIosDetail.UUID), newData.UUID);
                                                s_ISeniorIosDetail.SetParameter(updateCommand, newData, _UpdateColumns);
                                                s_ISeniorIosDetail.ExecuteNonQuery(updateCommand);
                                            }
                                            // The group UUID is collected in _ParentDic as well as
                                            // in the tree status, the same way as in the restore
                                            // job.
                                            _ParentDic[newData.GroupUUID] = newData.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorIosDetail, newData.GroupUUID);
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
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class ClearTaskState
        {
            /// <summary>
            /// These fields carry the same shared inputs, flags and counters as the other task
            /// states, and they are set before any Run call uses them.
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
        }
    }
}
