/*
 * Background workers for guide records, each holding shared settings and counters for one task,
 * with a batch method that receives a list of guide or group UUIDs. Two workers reload guides,
 * rewrite their URL columns, rerun validation, merge the results into the stored LocalStatus JSON
 * and write the rows back. One worker clones a template guide under each selected group, using a
 * row handler that a group reader invokes. Another undoes edits to selected guides, either
 * deleting new guides or restoring earlier ones. Every worker stops when the task is cancelled or
 * an earlier batch has failed, and counts each processed row toward one running progress figure.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///     导游
    /// </summary>
    public partial class BGuides
    {
        /// <summary>
        /// Per-task state for the URL replacement pass: the caller sets these fields, then calls
        /// ProcessGuideBatch once per batch of guide UUIDs.
        /// </summary>
        private sealed class GuideValidationTask
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag: once a batch catches an exception it becomes false, and every
            /// later batch returns at its first check.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns written back by the update command; also the set of columns whose old
            /// LocalStatus entries are discarded before merging.
            /// </summary>
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public string _DefaultUrl;
            /// <summary>
            /// Running progress count across all batches, raised only through
            /// MyTools.CountIncrement by reference, and reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public System.DateTime _UpdateTime;
            /// <summary>
            /// Predicates built from the instance methods on first use and reused for every later
            /// row and batch instead of a new delegate each time.
            /// </summary>
            public System.Predicate<LocalStatusModel> CachedAddFilter;
            public System.Predicate<LocalStatusModel> CachedRemoveFilter;

            /// <summary>
            /// Reads each guide in the batch, replaces its URLs and, for changed rows only,
            /// revalidates, merges error status, stamps the tag and time, and updates the row.
            /// </summary>
            internal void ProcessGuideBatch(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    var whereList = new List<SqlWhere>();
                    // Filters the guide table to rows whose key column is among the batch UUIDs;
                    // the same column name binds model.UUID to the update and tag commands below.
                    SqlWhere where = guideDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    whereList.Add(where);
                    DbCommand selectComm = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null);
                    // The update and tag commands are built once per batch with placeholder key 0
                    // and rebound to each row's UUID before execution.
                    DbCommand updateComm = guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn);
                    DbCommand tagComm = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L);
                    using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                    {
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            var model = new MGuides();
                            ReaderToModel(reader, model);
                            // When no URL changes, the row is counted toward progress but is
                            // neither revalidated nor written.
                            if (!ReplaceGuideUrls(model, _ValidColumns, _PCPara, _MPara, _DefaultUrl))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // Each validation failure becomes one LocalStatusModel with the column
                            // and error code; no failures leaves newStatus null.
                            List<ValidResult> validList = ToValid(aKey, model);
                            List<LocalStatusModel> newStatus = null;
                            if (validList != null && validList.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult item in validList)
                                {
                                    var status = new LocalStatusModel();
                                    status.ColumnName = item.ColumnName;
                                    status.ErrorCode = item.ErrorCode;
                                    newStatus.Add(status);
                                }
                            }

                            // Merge rule: old entries for columns in _UpdateColumn are dropped and
                            // replaced by fresh errors, while entries for other columns survive.
                            // Example: old [A:1, B:2], _UpdateColumn [A], new error A:3 gives
                            // [B:2, A:3]; with no new errors it gives [B:2].
                            List<LocalStatusModel> oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (oldStatus == null)
                                {
                                    oldStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // With no old status the new errors become the whole list, so
                                    // no filtering is needed.
                                    if (CachedAddFilter == null)
                                    {
                                        CachedAddFilter = IsAddedColumn;
                                    }
                                    oldStatus.RemoveAll(CachedAddFilter);
                                }
                                oldStatus.AddRange(newStatus);
                            }
                            else if (oldStatus != null)
                            {
                                // No new errors: only stale entries for the updated columns are
                                // removed, clearing those columns' earlier error marks.
                                if (CachedRemoveFilter == null)
                                {
                                    CachedRemoveFilter = IsRemovedColumn;
                                }
                                oldStatus.RemoveAll(CachedRemoveFilter);
                            }

                            // A status list emptied by the merge is stored as an empty string
                            // instead of serialised JSON.
                            if (oldStatus == null || oldStatus.Count == 0)
                            {
                                model.LocalStatus = "";
                            }
                            else
                            {
                                model.LocalStatus = JsonHelper.SerializeObject(oldStatus);
                            }
                            // Rows still tagged Default become Update; Add or other tags are kept
                            // as they are.
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            model.LastUpdateTime = _UpdateTime;
                            guideDal.SetParameter(updateComm, StringTable.StringTable.GetString(27442), model.UUID);
                            // Binds only the _UpdateColumn fields of the model, so other columns
                            // in the row are left as stored.
                            guideDal.SetParameter(updateComm, (JW_Guides)model, _UpdateColumn.ToArray());
                            guideDal.ExecuteNonQuery(updateComm);
                            // The default tag command runs after the update only when
                            // IgnoreTagCheck is zero.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                guideDal.SetParameter(tagComm, StringTable.StringTable.GetString(27442), model.UUID);
                                guideDal.ExecuteNonQuery(tagComm);
                            }
                            // Marks the guide's group as edited for the tree view.
                            _TreeStatus.Add(EDataType.Guides, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception ends this batch, logs it, and flips the shared flag so
                    // remaining batches skip their work.
                    LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(160248), ex);
                    _TaskResult = false;
                }
            }

            /// <summary>
            /// True for status entries whose column is being rewritten; used to drop them before
            /// new errors are appended.
            /// </summary>
            internal bool IsAddedColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains(e.ColumnName);
            }

            /// <summary>
            /// Same test as IsAddedColumn; used in the branch with no new errors to clear entries
            /// for rewritten columns.
            /// </summary>
            internal bool IsRemovedColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Per-task state for a second URL pass that follows the same read, validate, merge and
        /// update path as GuideValidationTask but edits URLs through ApplyUrlEdits with only the
        /// valid column list.
        /// </summary>
        private sealed class DeleteTrackParaContext
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public System.DateTime _UpdateTime;
            public System.Predicate<LocalStatusModel> CachedCheckAddFilter;
            public System.Predicate<LocalStatusModel> CachedCheckRemoveFilter;

            /// <summary>
            /// Same batch flow and LocalStatus merge rules as ProcessGuideBatch, so changes to one
            /// usually belong in both.
            /// </summary>
            internal void ProcessGuideCheckBatch(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    var whereList = new List<SqlWhere>();
                    SqlWhere where = guideDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    whereList.Add(where);
                    DbCommand selectComm = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null);
                    DbCommand updateComm = guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn);
                    DbCommand tagComm = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L);
                    using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                    {
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            var model = new MGuides();
                            ReaderToModel(reader, model);
                            // Rows that ApplyUrlEdits reports as unchanged are counted for
                            // progress and skipped without a write.
                            if (!ApplyUrlEdits(model, _ValidColumns))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            List<ValidResult> validList = ToValid(aKey, model);
                            List<LocalStatusModel> newStatus = null;
                            if (validList != null && validList.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult item in validList)
                                {
                                    var status = new LocalStatusModel();
                                    status.ColumnName = item.ColumnName;
                                    status.ErrorCode = item.ErrorCode;
                                    newStatus.Add(status);
                                }
                            }

                            // Old entries for _UpdateColumn columns are replaced by new errors, or
                            // simply removed when validation found none.
                            List<LocalStatusModel> oldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (oldStatus == null)
                                {
                                    oldStatus = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // Filters are cached on the instance after first use and
                                    // shared across batches.
                                    if (CachedCheckAddFilter == null)
                                    {
                                        CachedCheckAddFilter = IsCheckAddedColumn;
                                    }
                                    oldStatus.RemoveAll(CachedCheckAddFilter);
                                }
                                oldStatus.AddRange(newStatus);
                            }
                            else if (oldStatus != null)
                            {
                                if (CachedCheckRemoveFilter == null)
                                {
                                    CachedCheckRemoveFilter = IsCheckRemovedColumn;
                                }
                                oldStatus.RemoveAll(CachedCheckRemoveFilter);
                            }

                            if (oldStatus == null || oldStatus.Count == 0)
                            {
                                model.LocalStatus = "";
                            }
                            else
                            {
                                model.LocalStatus = JsonHelper.SerializeObject(oldStatus);
                            }
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            model.LastUpdateTime = _UpdateTime;
                            guideDal.SetParameter(updateComm, StringTable.StringTable.GetString(27442), model.UUID);
                            guideDal.SetParameter(updateComm, (JW_Guides)model, _UpdateColumn.ToArray());
                            guideDal.ExecuteNonQuery(updateComm);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                guideDal.SetParameter(tagComm, StringTable.StringTable.GetString(27442), model.UUID);
                                guideDal.ExecuteNonQuery(tagComm);
                            }
                            _TreeStatus.Add(EDataType.Guides, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(160316), ex);
                    _TaskResult = false;
                }
            }

            internal bool IsCheckAddedColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains(e.ColumnName);
            }

            internal bool IsCheckRemovedColumn(LocalStatusModel e)
            {
                return _UpdateColumn.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// Per-task state for cloning the template guide aData into each group selected by UUID.
        /// </summary>
        private sealed class AddContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public MGuides aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Group columns read for each clone; the handler needs the group ID and UUID and plan
            /// ID and UUID columns among them.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// Reads the batch's group rows and lets a GuideCopyRowHandler insert one new guide per
            /// group row.
            /// </summary>
            internal void CopyGuidesBatch(List<long> taskUuid)
            {
                try
                {
                    // Stops at once if an earlier batch failed or the task was cancelled.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    var whereList = new List<SqlWhere>();
                    // The filter is built with the group DAL because this batch holds group UUIDs,
                    // not guide UUIDs.
                    SqlWhere where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    whereList.Add(where);
                    // The handler reaches back to this context for the template, key, counters and
                    // shared indexes.
                    var handler = new GuideCopyRowHandler();
                    handler.ParentTask = this;
                    // The insert command is disposed when this block ends, so the handler may use
                    // it only during the GetDataReader call inside the block.
                    using (handler._InsertComm = guideDal.GetInsertCommand(_DBHelper.Conn))
                    {
                        // The handler's CopyGuideRows is passed as the reader callback that
                        // receives the group rows.
                        BGroup.GetDataReader(_DBHelper.Conn, whereList, null, null, new IDbDataReaderCallBack(handler.CopyGuideRows), _ParentSelectColumns.ToArray());
                    }
                }
                catch (System.Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Row callback for AddContext: turns each group row into one inserted guide copy.
        /// </summary>
        private sealed class GuideCopyRowHandler
        {
            public DbCommand _InsertComm;
            public AddContext ParentTask;

            /// <summary>
            /// A null reader inserts nothing; a failed flag or cancellation stops the loop before
            /// the next row.
            /// </summary>
            internal void CopyGuideRows(DbDataReader _Reader)
            {
                if (_Reader == null)
                {
                    return;
                }
                while (_Reader.Read())
                {
                    if (!ParentTask._TaskResult)
                    {
                        return;
                    }
                    if (ParentTask.aComm.IsCancel)
                    {
                        return;
                    }
                    var model = new MGuides();
                    // Starts from the template's base values, then the four group and plan links
                    // are overwritten from the current row.
                    model.BaseCopy(ParentTask.aData);
                    model.GroupID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(51908)]);
                    model.GroupUUID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(27442)]);
                    model.PlanID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(51934)]);
                    model.PlanUUID = MyConvert.ToLong(_Reader[StringTable.StringTable.GetString(52788)]);
                    // ID is reset to zero and a fresh UUID is drawn from the database key, so each
                    // copy is a distinct record.
                    model.ID = 0L;
                    model.UUID = GuidFactory.GetGuid(ParentTask.aKey);
                    guideDal.SetParameter(_InsertComm, (JW_Guides)model);
                    guideDal.ExecuteNonQuery(_InsertComm);
                    // Registers the new guide under its group in the grid index and marks the
                    // group edited.
                    ParentTask._GridAgent.Add(EDataType.Guides, model.GroupUUID, model.UUID);
                    ParentTask._TreeStatus.Add(EDataType.Guides, model.GroupUUID);
                    MyTools.CountIncrement(ref ParentTask._TaskCurrentCount);
                    ParentTask.aComm.ReportValue(ParentTask._TaskCurrentCount, ParentTask._TaskTotalCount, null);
                }
            }
        }

        /// <summary>
        /// Per-task state for undoing edits to selected guides and noting which groups they belong
        /// to.
        /// </summary>
        private sealed class GuideRestoreTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// Group UUIDs touched by the restore, stored as key and value alike so the dictionary
            /// serves as a set.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// For each guide in the batch: rows tagged Add are deleted from the grid index and
            /// table, and all others run the restore command.
            /// </summary>
            internal void RestoreGuidesBatch(List<long> taskUuid)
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
                    var whereList = new List<SqlWhere>();
                    SqlWhere where = guideDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), taskUuid);
                    whereList.Add(where);
                    // All commands and the reader are disposed when the batch ends; the reader is
                    // declared last, so it is closed before the commands.
                    using (DbCommand selectComm = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                    using (DbCommand restoreComm = guideDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand deleteComm = guideDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = guideDal.ExecuteReader(selectComm))
                    {
                        // Nothing is restored when the reader is null.
                        if (reader == null)
                        {
                            return;
                        }
                        while (reader.Read())
                        {
                            // Failure and cancellation are checked again on each row so a long
                            // batch stops early.
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            var model = new MGuides();
                            ReaderToModel(reader, model, _SelectColumns);
                            // A guide tagged Add has no earlier state to return to, so undoing it
                            // means removing it and its grid index entry.
                            if (model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.Guides, model.UUID);
                                guideDal.SetParameter(deleteComm, StringTable.StringTable.GetString(27442), model.UUID);
                                guideDal.ExecuteNonQuery(deleteComm);
                            }
                            else
                            {
                                // Any other tag runs the restore command with the row's UUID.
                                guideDal.SetParameter(restoreComm, StringTable.StringTable.GetString(27442), model.UUID);
                                guideDal.ExecuteNonQuery(restoreComm);
                            }
                            // Whether deleted or restored, the parent group is recorded and marked
                            // edited, and the row counts toward progress.
                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            _TreeStatus.Add(EDataType.Guides, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class DeleteContext
        {
            /// <summary>
            /// State for guide deletion tasks, with the same cancellation, failure flag and
            /// progress fields as the other workers.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Shared success flag: false once any batch fails.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            /// <summary>
            /// Group UUIDs affected by the deletion, stored as key and value alike.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
