/*
 * Batch workers that rewrite Lists rows in place. Each worker selects the rows whose UUID is in
 * the given list and changes some fields in memory: the full edit blanks the 5 and 6 text/link
 * fields, the partial edit blanks only the 6 fields, and the add-track worker calls
 * ReplaceUrlsInColumns. Each rewritten row is then re-validated with ToValid, its LocalStatus JSON
 * is merged with the new errors, it is stamped and tagged, and it is written back. The state
 * objects hold the connection, cancel command, key, tree tracker, success flag and counters, so
 * repeated calls on one instance share progress and any failure.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using CLists = Editor.Domain.EditorDB.TableColumn.CLists;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 排行榜
    /// </summary>
    public partial class BLists
    {
        private sealed partial class EditDeleteFullState
        {
            internal void UpdateTagsAll(List<long> taskUuid)
            {
                // Any exception in the select, the row mapping, validation or the writes is caught
                // at the end of this block. It is logged and turns _TaskResult false rather than
                // propagating.
                try
                {
                    // A failed earlier call on this state ends this one before any command is
                    // built, so nothing more is written after the first error.
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (aComm.IsCancel == true)
                    {
                        return;
                    }

                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // The select is limited to the UUIDs in taskUuid, so the method touches only
                    // that list's rows; the reader yields no rows if no UUID matches.
                    SqlWhere aWhere = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    _SqlWhere.Add(aWhere);
                    DbCommand aId = listsDal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, null);
                    // The update and default-tag commands are built once with a placeholder and
                    // rebound for each row below, instead of being rebuilt per row.
                    DbCommand aUpdate = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    DbCommand aDefaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

                    using (DbDataReader aReader = listsDal.ExecuteReader(aId))
                    {
                        // A null reader means the select could not be run; the method returns
                        // quietly and leaves _TaskResult as it was.
                        if (aReader == null)
                        {
                            return;
                        }

                        while (aReader.Read())
                        {
                            // Rechecked per row so a failure flagged elsewhere on this state, or a
                            // cancel, stops the loop mid-list; rows already written stay written.
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            if (aComm.IsCancel == true)
                            {
                                return;
                            }

                            MLists mKey = new MLists();
                            ReaderToModel(aReader, mKey, null);

                            // The full edit blanks every text and link field of both the 5 and 6
                            // slots before validation, so ToValid judges the row as it will be
                            // stored.
                            mKey.Title5 = string.Empty;
                            mKey.Description5 = string.Empty;
                            mKey.Text5 = string.Empty;
                            mKey.ClickTitle5 = string.Empty;
                            mKey.Url5 = string.Empty;
                            mKey.Title6 = string.Empty;
                            mKey.Description6 = string.Empty;
                            mKey.Text6 = string.Empty;
                            mKey.ClickTitle6 = string.Empty;
                            mKey.Url6 = string.Empty;

                            // ToValid's results are copied into LocalStatusModel entries holding
                            // only the column name and error code, the shape kept in the
                            // LocalStatus JSON.
                            List<ValidResult> valids = ToValid(aKey, mKey);
                            List<LocalStatusModel> validModels = null;
                            if (valids != null && valids.Count > 0)
                            {
                                validModels = new List<LocalStatusModel>();
                                foreach (var aValidResult in valids)
                                {
                                    var aValidModel = new LocalStatusModel();
                                    aValidModel.ColumnName = aValidResult.ColumnName;
                                    aValidModel.ErrorCode = aValidResult.ErrorCode;
                                    validModels.Add(aValidModel);
                                }
                            }

                            // LocalStatus holds the errors already stored for this row; an empty
                            // or unreadable value can come back null, which the branches below
                            // handle.
                            List<LocalStatusModel> nonModels = JsonHelper.Deserialize<List<LocalStatusModel>>(mKey.LocalStatus);
                            // With new errors, stored entries matching IsLocalColumn03 are dropped
                            // and the new ones appended. Without new errors, only entries matching
                            // IsLocalColumn04 are dropped. Entries the predicate does not match
                            // survive either way.
                            if (validModels != null && validModels.Count > 0)
                            {
                                if (nonModels == null)
                                {
                                    nonModels = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    nonModels.RemoveAll(PredicateCache.Instance.IsLocalColumn03);
                                }
                                nonModels.AddRange(validModels);
                            }
                            else if (nonModels != null)
                            {
                                nonModels.RemoveAll(PredicateCache.Instance.IsLocalColumn04);
                            }

                            // An empty result is stored as an empty string, never as "[]", so a
                            // row with no errors has a blank LocalStatus.
                            if (nonModels == null || nonModels.Count == 0)
                            {
                                mKey.LocalStatus = "";
                            }
                            else
                            {
                                mKey.LocalStatus = JsonHelper.SerializeObject(nonModels);
                            }

                            // Only an untouched row (Default) becomes Update. Any other tag is kept, so
                            // an existing mark is never overwritten by Edit.
                            if (mKey.Tag == ETagType.Default)
                            {
                                mKey.Tag = ETagType.Update;
                            }
                            // Every row written in one run gets the same _UpdateTime, not the
                            // clock time of its own write.
                            mKey.LastUpdateTime = _UpdateTime;

                            // The UUID binding picks the row to update. The model binding fills
                            // the value parameters for exactly the columns named in
                            // _UpdateColumns, the same list the command was built from, so the two
                            // stay aligned.
                            listsDal.SetParameter(aUpdate, CLists.UUID, mKey.UUID);
                            listsDal.SetParameter(aUpdate, mKey, _UpdateColumns.ToArray());

                            listsDal.ExecuteNonQuery(aUpdate);
                            // When IgnoreTagCheck is 0, the default-tag command also runs for this
                            // UUID after the update. With any other value only the update itself
                            // is written.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                listsDal.SetParameter(aDefaultTagCommand, CLists.UUID, mKey.UUID);
                                listsDal.ExecuteNonQuery(aDefaultTagCommand);
                            }
                            // The row's group is recorded as edited so the tree can be refreshed
                            // after the run.
                            _TreeStatus.Add(EDataType.Lists, mKey.GroupUUID);
                            // The counter is passed by ref so the field itself advances. The
                            // progress report then shows how many rows of _TaskTotalCount have
                            // been handled across all calls on this state.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The stack is not rethrown; the caller learns of the failure only through
                    // _TaskResult.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Same flow as the full edit, but only the 6 text/link fields are blanked and a different
        /// predicate pair filters the stored status entries. All fields are public and must be set
        /// by the caller before UpdateTagsPartial runs.
        /// </summary>
        private sealed class EditDeletePartialState
        {
            /// <summary>
            /// Polled before the select and before each row; its ReportValue receives the running
            /// progress.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Passed to ToValid with each row.
            /// </summary>
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Must be true for the method to do anything. It doubles as the abort flag that any
            /// exception sets false for all later calls.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Used both to build the update command and to bind each row's values; only these
            /// columns are written.
            /// </summary>
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            /// <summary>
            /// Progress counters shared across calls on this instance. The current count grows by
            /// one per written row and is never reset here.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void UpdateTagsPartial(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }

                    if (aComm.IsCancel == true)
                    {
                        return;
                    }

                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    SqlWhere aWhere = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    _SqlWhere.Add(aWhere);
                    DbCommand aId = listsDal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, null);
                    DbCommand aUpdate = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    DbCommand aDefaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

                    using (DbDataReader aReader = listsDal.ExecuteReader(aId))
                    {
                        if (aReader == null)
                        {
                            return;
                        }

                        while (aReader.Read())
                        {
                            if (_TaskResult == false)
                            {
                                return;
                            }

                            if (aComm.IsCancel == true)
                            {
                                return;
                            }

                            MLists mKey = new MLists();
                            ReaderToModel(aReader, mKey, null);

                            // Only the 6 slot is emptied; the 5 slot keeps whatever the row
                            // already holds and is validated as is.
                            mKey.Title6 = string.Empty;
                            mKey.Description6 = string.Empty;
                            mKey.Text6 = string.Empty;
                            mKey.ClickTitle6 = string.Empty;
                            mKey.Url6 = string.Empty;

                            List<ValidResult> valids = ToValid(aKey, mKey);
                            List<LocalStatusModel> validModels = null;
                            if (valids != null && valids.Count > 0)
                            {
                                validModels = new List<LocalStatusModel>();
                                foreach (var aValidResult in valids)
                                {
                                    var aValidModel = new LocalStatusModel();
                                    aValidModel.ColumnName = aValidResult.ColumnName;
                                    aValidModel.ErrorCode = aValidResult.ErrorCode;
                                    validModels.Add(aValidModel);
                                }
                            }

                            List<LocalStatusModel> nonModels = JsonHelper.Deserialize<List<LocalStatusModel>>(mKey.LocalStatus);
                            // The merge works like the full edit's, with IsLocalColumn05 filtering
                            // when new errors exist and IsLocalColumn06 when none do.
                            if (validModels != null && validModels.Count > 0)
                            {
                                if (nonModels == null)
                                {
                                    nonModels = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    nonModels.RemoveAll(PredicateCache.Instance.IsLocalColumn05);
                                }
                                nonModels.AddRange(validModels);
                            }
                            else if (nonModels != null)
                            {
                                nonModels.RemoveAll(PredicateCache.Instance.IsLocalColumn06);
                            }

                            if (nonModels == null || nonModels.Count == 0)
                            {
                                mKey.LocalStatus = "";
                            }
                            else
                            {
                                mKey.LocalStatus = JsonHelper.SerializeObject(nonModels);
                            }

                            // As in the full edit, only a Default tag is promoted; any other tag
                            // stays.
                            if (mKey.Tag == ETagType.Default)
                            {
                                mKey.Tag = ETagType.Update;
                            }
                            mKey.LastUpdateTime = _UpdateTime;

                            listsDal.SetParameter(aUpdate, CLists.UUID, mKey.UUID);
                            listsDal.SetParameter(aUpdate, mKey, _UpdateColumns.ToArray());

                            listsDal.ExecuteNonQuery(aUpdate);
                            // The default-tag command runs only when IgnoreTagCheck is 0, and
                            // after this row's update.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                listsDal.SetParameter(aDefaultTagCommand, CLists.UUID, mKey.UUID);
                                listsDal.ExecuteNonQuery(aDefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.Lists, mKey.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// State for the add-track edit, which rewrites URLs in chosen columns using the two
        /// parameter strings. Unlike the other workers, the columns whose status entries are
        /// replaced are the update columns themselves, not a cached predicate.
        /// </summary>
        private sealed class AddTrackParaState
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// Defines both the columns written back and which stored LocalStatus entries are
            /// replaced.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Passed to ReplaceUrlsInColumns to pick the columns whose URLs are edited.
            /// </summary>
            public List<string> _ValidColumns;
            /// <summary>
            /// The two parameter strings handed to ReplaceUrlsInColumns with each row.
            /// </summary>
            public string _PCPara;
            public string _MPara;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            internal void UpdateTagsFiltered(List<long> taskUuid)
            {
                try
                {
                    // Cancellation and the failure flag are checked only here. Once the reader is
                    // open, every row in the list is processed.
                    if (aCommand.IsCancel || _TaskResult == false)
                    {
                        return;
                    }

                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    SqlWhere aWhere = listsDal.GetWhereContain(ESqlConnectionSign.And, CLists.UUID, taskUuid);
                    _SqlWhere.Add(aWhere);
                    DbCommand aId = listsDal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null);
                    DbCommand aUpdate = listsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);
                    DbCommand aDefaultTagCommand = listsDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

                    using (DbDataReader aReader = listsDal.ExecuteReader(aId))
                    {
                        if (aReader == null)
                        {
                            return;
                        }

                        while (aReader.Read())
                        {
                            MLists mKey = new MLists();
                            ReaderToModel(aReader, mKey);

                            // A row for which ReplaceUrlsInColumns returns false is still counted
                            // and reported, so progress can reach the total, but it is not
                            // re-validated or written.
                            if (!ReplaceUrlsInColumns(mKey, _ValidColumns, _PCPara, _MPara))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }

                            List<ValidResult> valids = ToValid(aKey, mKey);
                            List<LocalStatusModel> validModels = null;
                            if (valids != null && valids.Count > 0)
                            {
                                validModels = new List<LocalStatusModel>();
                                foreach (var aValidResult in valids)
                                {
                                    var aValidModel = new LocalStatusModel();
                                    aValidModel.ColumnName = aValidResult.ColumnName;
                                    aValidModel.ErrorCode = aValidResult.ErrorCode;
                                    validModels.Add(aValidModel);
                                }
                            }

                            List<LocalStatusModel> nonModels = JsonHelper.Deserialize<List<LocalStatusModel>>(mKey.LocalStatus);
                            if (validModels != null && validModels.Count > 0)
                            {
                                if (nonModels == null)
                                {
                                    nonModels = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    // Every stored entry whose column is in _UpdateColumn is
                                    // dropped before the new errors are added. For example, with
                                    // _UpdateColumn {A, B}, stored entries for A and C, and one
                                    // new error on B, the result is C and B.
                                    nonModels.RemoveAll(x => _UpdateColumn.Contains(x.ColumnName));
                                }
                                nonModels.AddRange(validModels);
                            }
                            else if (nonModels != null)
                            {
                                // With no new errors, the entries for the updated columns are
                                // still cleared. With _UpdateColumn {A, B} and stored entries for
                                // A and C, only C is kept. If only A was stored, the list becomes
                                // empty and LocalStatus is set to an empty string.
                                nonModels.RemoveAll(x => _UpdateColumn.Contains(x.ColumnName));
                            }

                            if (nonModels == null || nonModels.Count == 0)
                            {
                                mKey.LocalStatus = "";
                            }
                            else
                            {
                                mKey.LocalStatus = JsonHelper.SerializeObject(nonModels);
                            }

                            // Only a Default tag becomes Update; other tags are left alone.
                            if (mKey.Tag == ETagType.Default)
                            {
                                mKey.Tag = ETagType.Update;
                            }
                            mKey.LastUpdateTime = _UpdateTime;

                            listsDal.SetParameter(aUpdate, CLists.UUID, mKey.UUID);
                            // Binds the row's values for the same column set the update command
                            // was built with.
                            listsDal.SetParameter(aUpdate, mKey, _UpdateColumn.ToArray());

                            listsDal.ExecuteNonQuery(aUpdate);
                            // When IgnoreTagCheck is 0, the default-tag command runs for each
                            // written row; rows skipped above never reach it.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                listsDal.SetParameter(aDefaultTagCommand, CLists.UUID, mKey.UUID);
                                listsDal.ExecuteNonQuery(aDefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.Lists, mKey.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The log entry names this method; the failure is reported to the caller only
                    // through _TaskResult.
                    LogContext.GetLogger().Print.Error(nameof(UpdateTagsFiltered), ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class ColumnFilterState
        {
            /// <summary>
            /// Carries the same kind of shared context as the other worker states: command,
            /// connection, key, tree tracker, success flag, column lists, counters and a run-wide
            /// update time.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            /// <summary>
            /// Both fields have the Predicate&lt;LocalStatusModel&gt; type that RemoveAll takes,
            /// the same type as the cached predicates the workers above use to filter stored status
            /// entries.
            /// </summary>
            public Predicate<LocalStatusModel> ReplaceFilter;
            public Predicate<LocalStatusModel> ClearFilter;
        }
    }
}
