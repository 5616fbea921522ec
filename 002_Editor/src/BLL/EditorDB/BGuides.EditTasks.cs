/*
 * Applies bulk edits to guide records, one batch of UUIDs at a time, for URL edits, word
 * replacement and word insertion. Each worker selects the batch's rows, loads each into an MGuides
 * model and runs an edit routine; a row the routine rejects only advances progress. An edited row
 * has its validation errors merged into its LocalStatus JSON and a Default tag raised to Update.
 * It is then either updated in place, followed by the tag command when IgnoreTagCheck is 0, or
 * inserted as a new record when backup is requested. Each worker reads and writes its own object's
 * _TaskResult flag, counters and tracking collections, and an exception logs and clears that flag.
 */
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
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        private sealed partial class EditGuidesScope
        {
            /// <summary>
            /// Edits one batch of guide rows identified by taskUuid. Results are side effects only:
            /// rows rewritten, progress and success counters advanced, groups recorded in
            /// _TreeStatus.
            /// </summary>
            internal void RunUrlEdit(List<long> taskUuid)
            {
                try
                {
                    // A failure caught earlier on this object clears _TaskResult, so later batches
                    // return here before any query is issued.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    // One contain condition on the key column over the whole taskUuid list lets a
                    // single select return every row of the batch.
                    SqlWhere uuidWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    whereList.Add(uuidWhere);
                    // The update and tag commands are built once with a key of 0 and reused for
                    // every row. Only their parameters are reset inside the loop.
                    using (DbCommand selectCommand = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand updateCommand = guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagCommand = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = guideDal.ExecuteReader(selectCommand))
                    {
                        // A null reader ends the batch with nothing counted, so progress for these
                        // ids is never reported.
                        if (reader == null)
                        {
                            return;
                        }
                        // Flag and cancellation are rechecked per row, so a stop takes effect
                        // mid-batch. Rows already written before that point stay written.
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
                            // A new model per row keeps values from the previous row out of this
                            // one.
                            MGuides model = new MGuides();
                            ReaderToModel(reader, model, null);
                            // False means the row needs no change. It counts toward progress but
                            // not success, and nothing is written. For example, a batch of 10 rows
                            // with 3 rejected adds 10 to _TaskCurrentCount and 7 to SuccessCount.
                            if (!URLEditFun(model, aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // Validation runs on the edited model, and each result becomes a
                            // status entry carrying its column name and error code.
                            List<ValidResult> validResults = ToValid(aKey, model);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult validResult in validResults)
                                {
                                    newStatus.Add(new LocalStatusModel
                                    {
                                        ColumnName = validResult.ColumnName,
                                        ErrorCode = validResult.ErrorCode
                                    });
                                }
                            }
                            // Merge: if new errors exist, entries matched by the predicate are
                            // dropped and the new ones appended. With no errors, the matched
                            // entries are only dropped. For example, stored [X, Y] with the
                            // predicate matching Y and one new error Z gives [X, Z].
                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (statusList == null)
                                {
                                    statusList = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    statusList.RemoveAll(ColumnPredicates.Instance.MatchColumn3);
                                }
                                statusList.AddRange(newStatus);
                            }
                            else if (statusList != null)
                            {
                                statusList.RemoveAll(ColumnPredicates.Instance.MatchColumn4);
                            }
                            // An empty merged list is stored as an empty string, not as an empty
                            // JSON array.
                            model.LocalStatus = statusList == null || statusList.Count == 0
                                ? ""
                                : JsonHelper.SerializeObject(statusList);

                            // Only a Default tag is promoted. Any other tag value is left as it
                            // is.
                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            // Every row edited by this object gets the same _UpdateTime stamp
                            // rather than the current clock.
                            model.LastUpdateTime = _UpdateTime;

                            // The key parameter is set first, then the values of the columns
                            // listed in _UpdateColumns from the edited model.
                            guideDal.SetParameter(updateCommand, StringTable.StringTable.dFpVGWpYY4(27442), model.UUID);
                            guideDal.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                            guideDal.ExecuteNonQuery(updateCommand);
                            // The tag command runs only when IgnoreTagCheck is exactly 0. Any
                            // other value skips it.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                guideDal.SetParameter(tagCommand, StringTable.StringTable.dFpVGWpYY4(27442), model.UUID);
                                guideDal.ExecuteNonQuery(tagCommand);
                            }
                            _TreeStatus.Add(EDataType.Guides, model.GroupUUID);

                            // Progress is counted on both the skip and the write paths, but
                            // SuccessCount only after a successful write.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception by)
                {
                    // Logging and clearing the flag stops this and later batches on this object.
                    // Rows written before the exception are not undone here.
                    LogContext.GetLogger().Print.Error(by);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the inputs, database context, counters and tracking collections for a word replace
        /// run. RunWordReplace reads and updates these fields directly.
        /// </summary>
        private sealed class WordReplaceState
        {
            /// <summary>
            /// Source of the cancellation flag and the progress reporting sink used per row.
            /// </summary>
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            /// <summary>
            /// Pattern passed to ReplaceWordsInGuide for every row, so it is built once per state
            /// object rather than once per row.
            /// </summary>
            public Regex _Regex;
            /// <summary>
            /// Rows handled so far, skipped or edited. It is reported against _TaskTotalCount after
            /// every row.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// When true, UpdateRepeat runs on each edited row and the row's group is recorded in
            /// _ParentDic.
            /// </summary>
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Used as a set of group ids: key and value are both the GroupUUID, and indexer
            /// assignment overwrites duplicates.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Same per-row pipeline as RunUrlEdit, with word replacement as the edit and an
            /// optional insert-as-backup save path.
            /// </summary>
            internal void RunWordReplace(List<long> taskUuid)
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
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere uuidWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    whereList.Add(uuidWhere);
                    // Backup mode picks the insert command, so the edited row is written as a new
                    // record. Otherwise it is updated in place. The choice is made once per batch.
                    DbCommand saveCommand = aData.NeedBackup
                        ? guideDal.GetInsertCommand(_DBHelper.Conn)
                        : guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    using (DbCommand selectCommand = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand tagCommand = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = guideDal.ExecuteReader(selectCommand))
                    {
                        if (reader == null)
                        {
                            return;
                        }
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
                            MGuides model = new MGuides();
                            ReaderToModel(reader, model, null);
                            // False means the pattern changed nothing in this row. It is counted
                            // and skipped with no write.
                            if (!ReplaceWordsInGuide(model, _Regex, aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // SetAddDefault runs first, so UpdateRepeat and UpdateBak see the
                            // model after it has been changed. LastUpdateTime is not stamped on
                            // this path.
                            if (aData.NeedBackup)
                            {
                                SetAddDefault(aKey, model);
                                if (_NeedRepeat)
                                {
                                    UpdateRepeat(model);
                                }
                                UpdateBak(model);
                            }
                            else
                            {
                                // The in-place path stamps the shared run time before the optional
                                // UpdateRepeat.
                                model.LastUpdateTime = _UpdateTime;
                                if (_NeedRepeat)
                                {
                                    UpdateRepeat(model);
                                }
                            }

                            // Same status merge as in RunUrlEdit, using the MatchColumn5 and
                            // MatchColumn6 predicates.
                            List<ValidResult> validResults = ToValid(aKey, model);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult validResult in validResults)
                                {
                                    newStatus.Add(new LocalStatusModel
                                    {
                                        ColumnName = validResult.ColumnName,
                                        ErrorCode = validResult.ErrorCode
                                    });
                                }
                            }
                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (statusList == null)
                                {
                                    statusList = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    statusList.RemoveAll(ColumnPredicates.Instance.MatchColumn5);
                                }
                                statusList.AddRange(newStatus);
                            }
                            else if (statusList != null)
                            {
                                statusList.RemoveAll(ColumnPredicates.Instance.MatchColumn6);
                            }
                            model.LocalStatus = statusList == null || statusList.Count == 0
                                ? ""
                                : JsonHelper.SerializeObject(statusList);

                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            // A group is recorded whenever the repeat step ran or a new record is
                            // being inserted.
                            if (_NeedRepeat || aData.NeedBackup)
                            {
                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                            }

                            // Inserting binds every model value, with no column list and no key
                            // parameter. The tag command is not run on this path.
                            if (aData.NeedBackup)
                            {
                                guideDal.SetParameter(saveCommand, model);
                                guideDal.ExecuteNonQuery(saveCommand);
                            }
                            else
                            {
                                // The in-place path mirrors RunUrlEdit: key, then listed columns,
                                // then the tag command when IgnoreTagCheck is 0.
                                guideDal.SetParameter(saveCommand, StringTable.StringTable.dFpVGWpYY4(27442), model.UUID);
                                guideDal.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                guideDal.ExecuteNonQuery(saveCommand);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    guideDal.SetParameter(tagCommand, StringTable.StringTable.dFpVGWpYY4(27442), model.UUID);
                                    guideDal.ExecuteNonQuery(tagCommand);
                                }
                            }

                            // Only inserted rows are registered with _GridAgent, keyed by their
                            // group and UUID.
                            if (aData.NeedBackup)
                            {
                                _GridAgent.Add(EDataType.Guides, model.GroupUUID, model.UUID);
                            }
                            // Every written row marks its group in _TreeStatus, whether it was
                            // inserted or updated.
                            _TreeStatus.Add(EDataType.Guides, model.GroupUUID);

                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception by)
                {
                    // Clearing _TaskResult makes further rows and batches on this object return at
                    // their checks.
                    LogContext.GetLogger().Print.Error(by);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the inputs, database context, counters and tracking collections for a word insert
        /// run. It has the same fields as WordReplaceState apart from the regex.
        /// </summary>
        private sealed class WordInsertContext
        {
            public TaskCommand aComm;
            /// <summary>
            /// Edit settings passed to InsertWordIntoGuides. Its NeedBackup selects insert versus
            /// update.
            /// </summary>
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            /// <summary>
            /// Group ids touched when repeat or backup applies, with duplicates collapsed by key.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;

            /// <summary>
            /// Same pipeline as RunWordReplace, with InsertWordIntoGuides as the edit. Rows it
            /// rejects are counted and skipped.
            /// </summary>
            internal void RunWordInsert(List<long> taskUuid)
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
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere uuidWhere = guideDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.dFpVGWpYY4(27442), taskUuid);
                    whereList.Add(uuidWhere);
                    // Chosen once per batch: insert for backup, otherwise update limited to
                    // _UpdateColumns.
                    DbCommand saveCommand = aData.NeedBackup
                        ? guideDal.GetInsertCommand(_DBHelper.Conn)
                        : guideDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    using (DbCommand selectCommand = guideDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand tagCommand = guideDal.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = guideDal.ExecuteReader(selectCommand))
                    {
                        if (reader == null)
                        {
                            return;
                        }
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
                            MGuides model = new MGuides();
                            ReaderToModel(reader, model, null);
                            // False leaves the row untouched and unwritten, counting only toward
                            // progress.
                            if (!InsertWordIntoGuides(model, aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // In backup mode, defaults, the repeat step and backup handling are
                            // applied in that order before validation.
                            if (aData.NeedBackup)
                            {
                                SetAddDefault(aKey, model);
                                if (_NeedRepeat)
                                {
                                    UpdateRepeat(model);
                                }
                                UpdateBak(model);
                            }
                            else
                            {
                                model.LastUpdateTime = _UpdateTime;
                                if (_NeedRepeat)
                                {
                                    UpdateRepeat(model);
                                }
                            }

                            // Validation sees the fully prepared model, so its errors reflect the
                            // values about to be saved.
                            List<ValidResult> validResults = ToValid(aKey, model);
                            List<LocalStatusModel> newStatus = null;
                            if (validResults != null && validResults.Count > 0)
                            {
                                newStatus = new List<LocalStatusModel>();
                                foreach (ValidResult validResult in validResults)
                                {
                                    newStatus.Add(new LocalStatusModel
                                    {
                                        ColumnName = validResult.ColumnName,
                                        ErrorCode = validResult.ErrorCode
                                    });
                                }
                            }
                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (newStatus != null && newStatus.Count > 0)
                            {
                                if (statusList == null)
                                {
                                    statusList = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // New errors replace the entries matched by MatchColumn7. With
                                    // no errors, entries matched by MatchColumn8 are dropped.
                                    statusList.RemoveAll(ColumnPredicates.Instance.MatchColumn7);
                                }
                                statusList.AddRange(newStatus);
                            }
                            else if (statusList != null)
                            {
                                statusList.RemoveAll(ColumnPredicates.Instance.MatchColumn8);
                            }
                            model.LocalStatus = statusList == null || statusList.Count == 0
                                ? ""
                                : JsonHelper.SerializeObject(statusList);

                            if (model.Tag == ETagType.Default)
                            {
                                model.Tag = ETagType.Update;
                            }
                            // Group recording happens before the save, so a group is listed even
                            // if the write then throws.
                            if (_NeedRepeat || aData.NeedBackup)
                            {
                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                            }

                            // An inserted backup record does not get the tag command.
                            if (aData.NeedBackup)
                            {
                                guideDal.SetParameter(saveCommand, model);
                                guideDal.ExecuteNonQuery(saveCommand);
                            }
                            else
                            {
                                guideDal.SetParameter(saveCommand, StringTable.StringTable.dFpVGWpYY4(27442), model.UUID);
                                guideDal.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                guideDal.ExecuteNonQuery(saveCommand);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    guideDal.SetParameter(tagCommand, StringTable.StringTable.dFpVGWpYY4(27442), model.UUID);
                                    guideDal.ExecuteNonQuery(tagCommand);
                                }
                            }

                            // _GridAgent learns only of rows saved as new records.
                            if (aData.NeedBackup)
                            {
                                _GridAgent.Add(EDataType.Guides, model.GroupUUID, model.UUID);
                            }
                            _TreeStatus.Add(EDataType.Guides, model.GroupUUID);

                            // Progress is reported after every row; SuccessCount rises only for
                            // rows written.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception by)
                {
                    // Logged and flagged; the calling code sees the failure only through
                    // _TaskResult.
                    LogContext.GetLogger().Print.Error(by);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class WordDeleteTask
        {
            /// <summary>
            /// State for a word delete run: the same field set as WordInsertContext, but with
            /// WordDeleteEditModel as its edit settings.
            /// </summary>
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            public ConcurrentDictionary<long, long> _ParentDic;
        }
    }
}
