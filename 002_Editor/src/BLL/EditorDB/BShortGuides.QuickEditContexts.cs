/*
 * Applies bulk edits to rows of the JW_ShortGuides table, one nested context class per kind of
 * edit, each holding the connection, validation key, progress counters and a shared success flag.
 * The three update contexts follow the same path: select the rows whose UUID is in the given
 * batch, change fields on each model, re-run validation, merge the results into the row's
 * LocalStatus JSON, promote a Default tag to Update, then write the row back with a prepared
 * update command and optionally a tag command. After each row they record the row's group in the
 * tree status and report progress. AddContext instead reads Group rows for the batch and hands
 * them, together with a prepared insert command, to a reader callback. Any exception is logged and
 * clears _TaskResult, so later batches on the same context return at once.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 囊括 编辑器库中 JW_ShortGuides 表的业务层
    /// </summary>
    public partial class BShortGuides
    {
        private sealed partial class EditDelete3And4Context
        {
            /// <summary>
            /// Clears every title, text and url field of the third and fourth blocks for the rows
            /// whose UUID is in taskUuid. Only the columns listed in _UpdateColumns are written
            /// back, so a cleared field reaches the database only if its column is in that list.
            /// </summary>
            internal void UpdateGuides(List<long> taskUuid)
            {
                try
                {
                    // A failure in an earlier batch leaves _TaskResult false, and every later call
                    // returns here without touching the database.
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    // Cancellation is also checked inside the row loop, so a cancel takes effect
                    // between rows as well as before a batch starts.
                    if (aComm.IsCancel) { return; }

                    /*-----变量定义区-----*/
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    /*-----条件区-----*/
                    SqlWhere aWhere_Group = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
                    // One IN-style condition on UUID selects the whole batch; an empty taskUuid
                    // list is passed to the DAL unchanged.
                    aWheres.Add(aWhere_Group);

                    /*-----取数并赋值区-----*/
                    using (DbCommand aSelectComm = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, aWheres, null, null, null))
                    using (DbCommand aUpdateComm = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand aTagComm = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader aReader = shortGuidesDal.ExecuteReader(aSelectComm))
                    {
                        // A null reader means no rows are processed, and neither the progress
                        // counter nor the tree status changes for this batch.
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                // Returning from inside the using blocks still disposes the reader
                                // and all three commands.
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel) { return; }
                                //转模型
                                MShortGuides aModel = new MShortGuides();
                                BShortGuides.ReaderToModel(aReader, aModel, null);
                                // The fields are cleared on the in-memory model before validation,
                                // so ToValid judges the row as it will look after the edit.
                                aModel.Title3 = string.Empty;
                                aModel.Text31 = string.Empty;
                                aModel.Text32 = string.Empty;
                                aModel.Text33 = string.Empty;
                                aModel.Text34 = string.Empty;

                                aModel.Url31 = string.Empty;
                                aModel.Url32 = string.Empty;
                                aModel.Url33 = string.Empty;
                                aModel.Url34 = string.Empty;

                                aModel.Title4 = string.Empty;
                                aModel.Text41 = string.Empty;
                                aModel.Text42 = string.Empty;
                                aModel.Text43 = string.Empty;
                                aModel.Text44 = string.Empty;

                                aModel.Url41 = string.Empty;
                                aModel.Url42 = string.Empty;
                                aModel.Url43 = string.Empty;
                                aModel.Url44 = string.Empty;
                                // The validation results are turned into LocalStatus entries that
                                // keep only the column name and error code.
                                List<ValidResult> aValidResults = BShortGuides.ToValid(aKey, aModel);

                                /***|先还原 Valid 原始的非成功的状态**/
                                List<LocalStatusModel> aLocalStatusArray = null;
                                // A null or empty result list leaves aLocalStatusArray null, and
                                // the else branch then only prunes the stored entries.
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    aLocalStatusArray = new List<LocalStatusModel>();
                                    foreach (var item in aValidResults)
                                    {
                                        LocalStatusModel aLocalStatus = new LocalStatusModel();
                                        aLocalStatus.ColumnName = item.ColumnName;
                                        aLocalStatus.ErrorCode = item.ErrorCode;
                                        aLocalStatusArray.Add(aLocalStatus);
                                    }
                                }
                                // LocalStatus holds the row's stored error entries as JSON; a null
                                // result is handled below as no stored entries.
                                List<LocalStatusModel> aModelLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                if (aLocalStatusArray != null && aLocalStatusArray.Count > 0)
                                {
                                    if (aModelLocalStatus == null)
                                    {
                                        aModelLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // This predicate matches only entries whose ColumnName
                                        // equals Title2, so those are dropped and entries for
                                        // every other column, including Title1, are kept before
                                        // the new results are appended.
                                        aModelLocalStatus.RemoveAll(e => e.ColumnName != Editor.Domain.EditorDB.TableColumn.CShortGuides.Title1 && e.ColumnName == Editor.Domain.EditorDB.TableColumn.CShortGuides.Title2);
                                    }
                                    aModelLocalStatus.AddRange(aLocalStatusArray);
                                }
                                else
                                {
                                    if (aModelLocalStatus != null)
                                    {
                                        aModelLocalStatus.RemoveAll(e => e.ColumnName != Editor.Domain.EditorDB.TableColumn.CShortGuides.Title1 && e.ColumnName == Editor.Domain.EditorDB.TableColumn.CShortGuides.Title2);
                                    }
                                }
                                // An empty list is stored as an empty string rather than as a
                                // serialized empty array.
                                if (aModelLocalStatus == null || aModelLocalStatus.Count == 0)
                                {
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus = JsonHelper.SerializeObject(aModelLocalStatus);
                                }
                                // Only a Default tag is promoted to Update; any other tag value is
                                // left as read.
                                if (aModel.Tag == ETagType.Default)
                                {
                                    //同上
                                    aModel.Tag = ETagType.Update;
                                }
                                // Every row in the run gets the same timestamp, taken from
                                // _UpdateTime rather than from the clock.
                                aModel.LastUpdateTime = _UpdateTime;

                                // The update command is prepared once and reused for every row;
                                // the UUID parameter picks the row and the second call fills the
                                // values for the update columns from the model.
                                shortGuidesDal.SetParameter(aUpdateComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aModel.UUID);
                                shortGuidesDal.SetParameter(aUpdateComm, aModel, _UpdateColumns.ToArray());
                                shortGuidesDal.ExecuteNonQuery(aUpdateComm);

                                // The tag command runs only when IgnoreTagCheck is 0; for any
                                // other value only the update is executed.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    shortGuidesDal.SetParameter(aTagComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aModel.UUID);
                                    shortGuidesDal.ExecuteNonQuery(aTagComm);
                                }
                                // The row's GroupUUID is recorded so the tree status knows which
                                // groups were edited.
                                _TreeStatus.Add(EDataType.ShortGuides, aModel.GroupUUID);
                                // The counter goes up once for each row written, and ReportValue
                                // passes the running count against the task total.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and _TaskResult is cleared; the exception is not
                    // rethrown, so callers learn of the failure only through that flag.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state for a bulk url edit that passes _PCPara and _MPara to UpdateUrlFields
        /// for each row, then rewrites the _UpdateColumn columns.
        /// </summary>
        private sealed class AddTrackParaContext
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Starts the run as set by the caller; any exception in UpdateGuides clears it, and
            /// every later call then returns at once.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Both the columns written by the update command and the columns whose old LocalStatus
            /// entries are replaced by fresh validation results.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Passed to UpdateUrlFields to choose which fields of each row it works on.
            /// </summary>
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            /// <summary>
            /// Counts processed rows, including rows skipped because no field changed;
            /// _TaskTotalCount is the total reported with it.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Cancellation and _TaskResult are checked only once, at the start of the batch; after
            /// that, each row in the batch is processed.
            /// </summary>
            internal void UpdateGuides(List<long> taskUuid)
            {
                try
                {
                    // Either a cancel or an earlier failure stops the batch before any command is
                    // built.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    /*-----条件区-----*/
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere_Group = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
                    aWheres.Add(aWhere_Group);

                    // The select, update and tag commands are built once per batch, and the update
                    // and tag commands are reused for each row by resetting their parameters.
                    DbCommand aMyComm = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, aWheres, null, null);

                    DbCommand aUpdateComm = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);

                    DbCommand aTagComm = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

                    using (DbDataReader aReader = shortGuidesDal.ExecuteReader(aMyComm))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                // declare data
                                MShortGuides aModel = new MShortGuides();
                                BShortGuides.ReaderToModel(aReader, aModel);

                                /*----构建属性----*/

                                bool aUpdateSuc = UpdateUrlFields(aModel, _ValidColumns, _PCPara, _MPara);
                                // When UpdateUrlFields reports false, the row is counted for
                                // progress but not validated or written, and its group is not
                                // added to the tree status.
                                if (!aUpdateSuc)
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }
                                //results
                                List<ValidResult> aValidResults = BShortGuides.ToValid(aKey, aModel);

                                /***|先还原 Valid 原始的非成功的状态**/
                                List<LocalStatusModel> aLocalStatusArray = null;
                                // The new validation results become LocalStatus entries holding
                                // only the column name and error code.
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    aLocalStatusArray = new List<LocalStatusModel>();
                                    foreach (var item in aValidResults)
                                    {
                                        LocalStatusModel aLocalStatus = new LocalStatusModel();
                                        aLocalStatus.ColumnName = item.ColumnName;
                                        aLocalStatus.ErrorCode = item.ErrorCode;
                                        aLocalStatusArray.Add(aLocalStatus);
                                    }
                                }
                                // Stored entries are read back so entries for untouched columns
                                // can be kept.
                                List<LocalStatusModel> aModelLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                if (aLocalStatusArray != null && aLocalStatusArray.Count > 0)
                                {
                                    if (aModelLocalStatus == null)
                                    {
                                        aModelLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // Old entries are replaced only for edited columns.
                                        // Example: with _UpdateColumn {A, B}, stored entries for A
                                        // and C, and a new result for B, the saved list is C then
                                        // B.
                                        aModelLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                    aModelLocalStatus.AddRange(aLocalStatusArray);
                                }
                                else
                                {
                                    if (aModelLocalStatus != null)
                                    {
                                        aModelLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                }
                                // An empty merged list is stored as an empty string.
                                if (aModelLocalStatus == null || aModelLocalStatus.Count == 0)
                                {
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus = JsonHelper.SerializeObject(aModelLocalStatus);
                                }
                                // Only Default is promoted to Update; other tags stay as read.
                                if (aModel.Tag == ETagType.Default)
                                {
                                    //同上
                                    aModel.Tag = ETagType.Update;
                                }
                                aModel.LastUpdateTime = _UpdateTime;

                                // The UUID parameter selects the row; the model supplies the
                                // values for _UpdateColumn, and ToArray hands the DAL a copy of
                                // that array.
                                shortGuidesDal.SetParameter(aUpdateComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aModel.UUID);
                                shortGuidesDal.SetParameter(aUpdateComm, aModel, _UpdateColumn.ToArray());
                                shortGuidesDal.ExecuteNonQuery(aUpdateComm);

                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    shortGuidesDal.SetParameter(aTagComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aModel.UUID);
                                    shortGuidesDal.ExecuteNonQuery(aTagComm);
                                }
                                _TreeStatus.Add(EDataType.ShortGuides, aModel.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged under a fixed message and _TaskResult is cleared;
                    // nothing is rethrown.
                    LogContext.GetLogger().Print.Error("并行创建短条目", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Same flow as AddTrackParaContext, but each row's url fields are rewritten by
        /// ReplaceUrlFields using only _ValidColumns, with no extra parameters.
        /// </summary>
        private sealed class DelTrackParaContext
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// Both the columns the update command writes and the columns whose old LocalStatus
            /// entries are replaced.
            /// </summary>
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Cancellation and the success flag are checked only before the batch starts, not
            /// between rows.
            /// </summary>
            internal void UpdateGuides(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    /*-----条件区-----*/
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    SqlWhere aWhere_Group = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
                    aWheres.Add(aWhere_Group);

                    DbCommand aMyComm = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, aWheres, null, null);

                    DbCommand aUpdateComm = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);

                    DbCommand aTagComm = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

                    using (DbDataReader aReader = shortGuidesDal.ExecuteReader(aMyComm))
                    {
                        if (aReader != null)
                        {
                            while (aReader.Read())
                            {
                                // declare data
                                MShortGuides aModel = new MShortGuides();
                                BShortGuides.ReaderToModel(aReader, aModel);

                                /*----构建属性----*/

                                bool aUpdateSuc = ReplaceUrlFields(aModel, _ValidColumns);
                                // A false result from ReplaceUrlFields skips the row: it is
                                // counted for progress but not written, and its group is not
                                // recorded.
                                if (!aUpdateSuc)
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }
                                /* ---更新Valid及Tag（维持再此）---*/
                                //results
                                List<ValidResult> aValidResults = BShortGuides.ToValid(aKey, aModel);

                                /***|先还原 Valid 原始的非成功的状态**/
                                List<LocalStatusModel> aLocalStatusArray = null;
                                if (aValidResults != null && aValidResults.Count > 0)
                                {
                                    aLocalStatusArray = new List<LocalStatusModel>();
                                    foreach (var item in aValidResults)
                                    {
                                        LocalStatusModel aLocalStatus = new LocalStatusModel();
                                        aLocalStatus.ColumnName = item.ColumnName;
                                        aLocalStatus.ErrorCode = item.ErrorCode;
                                        aLocalStatusArray.Add(aLocalStatus);
                                    }
                                }
                                List<LocalStatusModel> aModelLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                if (aLocalStatusArray != null && aLocalStatusArray.Count > 0)
                                {
                                    if (aModelLocalStatus == null)
                                    {
                                        aModelLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        // Stored entries for the updated columns are dropped
                                        // before the new results are appended, so each updated
                                        // column keeps only its fresh validation errors.
                                        aModelLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                    aModelLocalStatus.AddRange(aLocalStatusArray);
                                }
                                else
                                {
                                    if (aModelLocalStatus != null)
                                    {
                                        aModelLocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                }
                                if (aModelLocalStatus == null || aModelLocalStatus.Count == 0)
                                {
                                    aModel.LocalStatus = "";
                                }
                                else
                                {
                                    aModel.LocalStatus = JsonHelper.SerializeObject(aModelLocalStatus);
                                }
                                if (aModel.Tag == ETagType.Default)
                                {
                                    //同上
                                    aModel.Tag = ETagType.Update;
                                }
                                aModel.LastUpdateTime = _UpdateTime;

                                shortGuidesDal.SetParameter(aUpdateComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aModel.UUID);
                                shortGuidesDal.SetParameter(aUpdateComm, aModel, _UpdateColumn.ToArray());
                                shortGuidesDal.ExecuteNonQuery(aUpdateComm);

                                // The tag command runs only when IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    shortGuidesDal.SetParameter(aTagComm, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, aModel.UUID);
                                    shortGuidesDal.ExecuteNonQuery(aTagComm);
                                }
                                _TreeStatus.Add(EDataType.ShortGuides, aModel.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged under a fixed message and _TaskResult is cleared so
                    // later batches on this context do nothing.
                    LogContext.GetLogger().Print.Error("并行创建短条目", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the state for adding short guides under groups: the source data, validation key,
        /// grid and tree trackers, progress counters and the group columns to read.
        /// </summary>
        private sealed class AddContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public MShortGuides aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// The Group columns the reader selects; a copy of this array is passed to the reader
            /// on each call.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>
            /// Reads the Group rows whose UUID is in taskUuid and passes them to the holder's
            /// InsertGuides method, with an insert command that stays open for the whole read.
            /// </summary>
            internal void ScanGroups(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel) { return; }

                    /*-----条件区-----*/
                    List<SqlWhere> aWheres = new List<SqlWhere>();
                    // The condition is built with the Group DAL on the Group UUID column, so
                    // taskUuid holds group ids here rather than short-guide ids.
                    SqlWhere aWhere_Group = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CGroup.UUID, taskUuid);
                    aWheres.Add(aWhere_Group);

                    /*-----取数赋值区-----*/
                    InsertCommandHolder aHolder = new InsertCommandHolder();
                    // The holder carries this context so the callback can reach the shared
                    // counters, flags and source data.
                    aHolder.InsertState = this;
                    // The insert command is created once per batch and disposed when GetDataReader
                    // returns, so it is only valid for use inside that call.
                    using (aHolder._InsertComm = shortGuidesDal.GetInsertCommand(_DBHelper.Conn))
                    {
                        // No ordering arguments are passed, and the method group
                        // aHolder.InsertGuides is passed as the handler for the group reader.
                        BGroup.GetDataReader(_DBHelper.Conn, aWheres, null, null, aHolder.InsertGuides, _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and _TaskResult is cleared, so later batches on this
                    // context return at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class InsertCommandHolder
        {
            /// <summary>
            /// Set by ScanGroups from inside a using block and disposed when that block ends.
            /// </summary>
            public DbCommand _InsertComm;
            /// <summary>
            /// The AddContext whose ScanGroups created this holder.
            /// </summary>
            public AddContext InsertState;
        }
    }
}
