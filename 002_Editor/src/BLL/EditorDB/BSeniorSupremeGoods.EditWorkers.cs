/*
 * Re-edits SeniorSupremeGoods rows in batches of UUIDs, for URL edits and for word replace and
 * word insert jobs. Each worker gets one list of UUIDs, reads the matching rows through DAL, and
 * hands each row to an edit function. Rows the edit function accepts are validated against the
 * edited columns, get their LocalStatus error list merged, and are written back by an update or by
 * an insert. The task-level fields _TaskResult, _TaskCurrentCount and _TaskTotalCount belong to
 * the worker, while the cancel flag, progress reporting, tree status, grid index and success
 * counter come from a shared scope or context object. A failure in any batch clears _TaskResult,
 * and every later call then stops at its first check.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 业务逻辑的 JW_SeniorSupremeGoods 实体
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        #region WORD 和 自动编辑

        private sealed partial class URLEditBatch
        {
            /// <summary>
            /// Handles one batch: selects the rows whose key is in taskUuid, applies URLEditFun to
            /// each, and updates the changed ones in place. It has no return value; success is
            /// signalled only through _TaskResult and the shared counters.
            /// </summary>
            internal void UrlEditBatch(List<long> taskUuid)
            {
                try
                {
                    // A call made after an earlier batch has failed, or after the user cancelled,
                    // does nothing. The same two checks repeat for each row.
                    if (!_TaskResult)
                        return;
                    if (Scope.aComm.IsCancel)
                        return;

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    // The name from lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344) is
                    // used both here, as the column matched against taskUuid, and later as the
                    // parameter that binds model.UUID. All three places must use the same name.
                    SqlWhere uuidWhere = DAL.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    whereList.Add(uuidWhere);

                    // The select, update and tag commands are built once per batch and reused for
                    // every row, with only their parameters reset per row. The reader is opened
                    // last, so it is disposed first.
                    using (DbCommand selectCmd = DAL.GetSelectCommand(Scope._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand updateCmd = DAL.GetUpdateCommand(Scope._DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                    using (DbCommand tagCmd = DAL.GetDefaultTagCommand(Scope._DBHelper.Conn, 0L))
                    using (DbDataReader reader = DAL.ExecuteReader(selectCmd))
                    {
                        // A null reader counts as an empty batch: the method returns without
                        // reporting progress or clearing _TaskResult.
                        if (reader == null)
                            return;

                        while (reader.Read())
                        {
                            // Cancelling mid-batch leaves the rows already written as they are.
                            // The rows not yet read are never counted.
                            if (!_TaskResult)
                                return;
                            if (Scope.aComm.IsCancel)
                                return;

                            MSeniorSupremeGoods model = new MSeniorSupremeGoods();
                            ReaderToModel(reader, model, null);

                            // A row that URLEditFun rejects is not written. It still advances
                            // _TaskCurrentCount, so the progress bar can reach _TaskTotalCount,
                            // but it never adds to SuccessCount.
                            if (!URLEditFun(model, Scope.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Scope.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // Only the columns in Scope.aData.Coloums are validated. Each
                            // ValidResult becomes one LocalStatusModel with just its column name
                            // and error code.
                            List<ValidResult> validList = ToValid(Scope.aKey, model, Scope.aData.Coloums, true);
                            List<LocalStatusModel> errorList = null;
                            if (validList != null && validList.Count > 0)
                            {
                                errorList = new List<LocalStatusModel>();
                                foreach (ValidResult valid in validList)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = valid.ColumnName;
                                    status.ErrorCode = valid.ErrorCode;
                                    errorList.Add(status);
                                }
                            }

                            // The stored status is merged, not replaced. When the edited columns
                            // produce errors, old entries matching Scope.IsUpdateColumn are dropped and the
                            // fresh errors appended. When there are no errors, entries matching
                            // Scope.IsClearedColumn are dropped. Entries the predicate does not match survive
                            // either way.
                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (errorList != null && errorList.Count > 0)
                            {
                                if (statusList == null)
                                    statusList = new List<LocalStatusModel>();
                                else
                                    statusList.RemoveAll(Scope.IsUpdateColumn);
                                statusList.AddRange(errorList);
                            }
                            else if (statusList != null)
                            {
                                statusList.RemoveAll(Scope.IsClearedColumn);
                            }

                            // An emptied or missing list is stored as an empty string rather than
                            // as serialized JSON, so a row that is fully clean carries no status
                            // text.
                            if (statusList == null || statusList.Count == 0)
                                model.LocalStatus = "";
                            else
                                model.LocalStatus = JsonHelper.SerializeObject(statusList);

                            // Only rows still tagged Default are moved to Update. Any other tag
                            // value, whatever it is, is left as it was.
                            if (model.Tag == ETagType.Default)
                                model.Tag = ETagType.Update;
                            model.LastUpdateTime = _UpdateTime;

                            // The key parameter and the _UpdateColumns values are both bound
                            // before execution. _UpdateColumns must be the same list that built
                            // updateCmd, or the parameters will not line up.
                            DAL.SetParameter(updateCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                            DAL.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                            DAL.ExecuteNonQuery(updateCmd);

                            // The tag command runs only when EditorConfig.IgnoreTagCheck is
                            // exactly 0. Any other value skips it for every row.
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                DAL.SetParameter(tagCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                DAL.ExecuteNonQuery(tagCmd);
                            }

                            // The row's GroupUUID is recorded so the tree can refresh that group's
                            // edit status once the task is done.
                            Scope._TreeStatus.Add(EDataType.SeniorSupremeGoods, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            Scope.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref Scope._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and _TaskResult is cleared, which stops this loop
                    // and any later batch. Rows this call has already written are not undone here.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared, per-run inputs for word replace workers: the command and progress channel, the
        /// edit request, the connection, the key, and the grid, tree and result collectors.
        /// </summary>
        private sealed class WordReplaceContext
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// Used as the RemoveAll predicate when new errors exist. A stored status entry is
            /// dropped when its column is among the edited columns in aData.Coloums.
            /// </summary>
            internal bool MatchErrorColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            /// <summary>
            /// Used as the RemoveAll predicate when there are no new errors. It tests the same
            /// aData.Coloums membership as MatchErrorColumn, so both branches drop the same stored
            /// entries.
            /// </summary>
            internal bool MatchClearColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        /// <summary>
        /// Applies a word replacement to one batch of rows. Each row is either updated in place or
        /// saved as a new row, depending on aData.NeedBackup.
        /// </summary>
        private sealed class WordReplaceWorker
        {
            public bool _TaskResult;
            /// <summary>
            /// The column list that builds the update command and binds its values. It is used only
            /// when NeedBackup is false.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// The regex passed to WordReplaceFun for every row. It is built outside this class and
            /// must be set before Execute runs.
            /// </summary>
            public Regex _Regex;
            /// <summary>
            /// Counts every row read, whether it was edited or skipped. It is reported against
            /// _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public WordReplaceContext Context;

            /// <summary>
            /// Reads the rows whose key is in taskUuid and runs WordReplaceFun on each. Accepted
            /// rows are validated, their status is merged, and they are then saved.
            /// </summary>
            internal void Execute(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;
                    if (Context.aComm.IsCancel)
                        return;

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere uuidWhere = DAL.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    whereList.Add(uuidWhere);

                    // The save command depends on NeedBackup. An insert command stores every model
                    // value. An update command writes only _UpdateColumns and is keyed by the
                    // row's UUID.
                    DbCommand saveCmd;
                    if (Context.aData.NeedBackup)
                        saveCmd = DAL.GetInsertCommand(Context._DBHelper.Conn);
                    else
                        saveCmd = DAL.GetUpdateCommand(Context._DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    using (DbCommand selectCmd = DAL.GetSelectCommand(Context._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand tagCmd = DAL.GetDefaultTagCommand(Context._DBHelper.Conn, 0L))
                    using (DbDataReader reader = DAL.ExecuteReader(selectCmd))
                    {
                        if (reader == null)
                            return;

                        while (reader.Read())
                        {
                            if (!_TaskResult)
                                return;
                            if (Context.aComm.IsCancel)
                                return;

                            MSeniorSupremeGoods model = new MSeniorSupremeGoods();
                            ReaderToModel(reader, model, null);

                            // A false return means the row is not saved. It still advances
                            // progress but does not add to SuccessCount.
                            if (!WordReplaceFun(model, _Regex, Context.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // In backup mode, SetAddDefault and UpdateBak prepare the edited model
                            // to be inserted as a separate row. LastUpdateTime is set to the
                            // shared _UpdateTime only in the update path.
                            if (Context.aData.NeedBackup)
                            {
                                SetAddDefault(Context.aKey, model);
                                UpdateBak(model);
                            }
                            else
                            {
                                model.LastUpdateTime = _UpdateTime;
                            }

                            List<ValidResult> validList = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                            List<LocalStatusModel> errorList = null;
                            if (validList != null && validList.Count > 0)
                            {
                                errorList = new List<LocalStatusModel>();
                                foreach (ValidResult valid in validList)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = valid.ColumnName;
                                    status.ErrorCode = valid.ErrorCode;
                                    errorList.Add(status);
                                }
                            }

                            // Worked example with Coloums of Name and Price and a stored status of
                            // Name/E1 and Stock/E2. A new Price/E3 error gives Stock/E2 and
                            // Price/E3. No new errors give just Stock/E2.
                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (errorList != null && errorList.Count > 0)
                            {
                                if (statusList == null)
                                    statusList = new List<LocalStatusModel>();
                                else
                                    statusList.RemoveAll(Context.MatchErrorColumn);
                                statusList.AddRange(errorList);
                            }
                            else if (statusList != null)
                            {
                                statusList.RemoveAll(Context.MatchClearColumn);
                            }

                            if (statusList == null || statusList.Count == 0)
                                model.LocalStatus = "";
                            else
                                model.LocalStatus = JsonHelper.SerializeObject(statusList);

                            if (model.Tag == ETagType.Default)
                                model.Tag = ETagType.Update;

                            // The insert path binds the whole model and skips the tag command. The
                            // update path binds the key and the _UpdateColumns values, and then
                            // runs the tag command when IgnoreTagCheck is 0.
                            if (Context.aData.NeedBackup)
                            {
                                DAL.SetParameter(saveCmd, model);
                                DAL.ExecuteNonQuery(saveCmd);
                            }
                            else
                            {
                                DAL.SetParameter(saveCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                DAL.SetParameter(saveCmd, model, _UpdateColumns.ToArray());
                                DAL.ExecuteNonQuery(saveCmd);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    DAL.SetParameter(tagCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                    DAL.ExecuteNonQuery(tagCmd);
                                }
                            }

                            // Only inserted rows are added to the grid index, under their
                            // GroupUUID and the model.UUID they were saved with. Updated rows are
                            // reported to the tree status only.
                            if (Context.aData.NeedBackup)
                                Context._GridAgent.Add(EDataType.SeniorSupremeGoods, model.GroupUUID, model.UUID);
                            Context._TreeStatus.Add(EDataType.SeniorSupremeGoods, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // Clearing _TaskResult stops this batch and makes every later Execute call on
                    // this worker return at once.
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared inputs for word insert workers. They match WordReplaceContext except that aData
        /// is a WordInsertEditModel.
        /// </summary>
        private sealed class WordInsertContext
        {
            public TaskCommand aComm;
            public WordInsertEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            /// <summary>
            /// RemoveAll predicate for the error branch, matching stored entries by column name
            /// against aData.Coloums.
            /// </summary>
            internal bool MatchErrorColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            /// <summary>
            /// RemoveAll predicate for the no-error branch. It applies the same aData.Coloums test
            /// as MatchErrorColumn.
            /// </summary>
            internal bool MatchClearColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        /// <summary>
        /// Applies a word insertion to one batch of rows. It follows the same read, edit, validate,
        /// merge and save order as WordReplaceWorker but uses no regex.
        /// </summary>
        private sealed class WordInsertWorker
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public WordInsertContext Context;

            /// <summary>
            /// Each call handles one list of UUIDs. Progress and failure state stay in this
            /// worker's fields across calls.
            /// </summary>
            internal void Execute(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                        return;
                    if (Context.aComm.IsCancel)
                        return;

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere uuidWhere = DAL.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    whereList.Add(uuidWhere);

                    // NeedBackup selects between an insert of the whole model and an update of
                    // _UpdateColumns keyed by UUID. The choice is made once and holds for every
                    // row in the batch.
                    DbCommand saveCmd;
                    if (Context.aData.NeedBackup)
                        saveCmd = DAL.GetInsertCommand(Context._DBHelper.Conn);
                    else
                        saveCmd = DAL.GetUpdateCommand(Context._DBHelper.Conn, 0L, _UpdateColumns.ToArray());

                    using (DbCommand selectCmd = DAL.GetSelectCommand(Context._DBHelper.Conn, whereList, null, null, null))
                    using (DbCommand tagCmd = DAL.GetDefaultTagCommand(Context._DBHelper.Conn, 0L))
                    using (DbDataReader reader = DAL.ExecuteReader(selectCmd))
                    {
                        if (reader == null)
                            return;

                        while (reader.Read())
                        {
                            if (!_TaskResult)
                                return;
                            if (Context.aComm.IsCancel)
                                return;

                            MSeniorSupremeGoods model = new MSeniorSupremeGoods();
                            ReaderToModel(reader, model, null);

                            // Rows that WordInsertFun does not change are counted toward progress
                            // only and are never written.
                            if (!WordInsertFun(model, Context.aData))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                continue;
                            }

                            // Backup rows are prepared by SetAddDefault and UpdateBak before
                            // validation, so the validation and status merge run on the model as
                            // it will be inserted.
                            if (Context.aData.NeedBackup)
                            {
                                SetAddDefault(Context.aKey, model);
                                UpdateBak(model);
                            }
                            else
                            {
                                model.LastUpdateTime = _UpdateTime;
                            }

                            List<ValidResult> validList = ToValid(Context.aKey, model, Context.aData.Coloums, true);
                            List<LocalStatusModel> errorList = null;
                            if (validList != null && validList.Count > 0)
                            {
                                errorList = new List<LocalStatusModel>();
                                foreach (ValidResult valid in validList)
                                {
                                    LocalStatusModel status = new LocalStatusModel();
                                    status.ColumnName = valid.ColumnName;
                                    status.ErrorCode = valid.ErrorCode;
                                    errorList.Add(status);
                                }
                            }

                            // The status merge is the same as in the other workers. Entries for
                            // edited columns are replaced by the new errors, or dropped when there
                            // are none, and entries for other columns are kept.
                            List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                            if (errorList != null && errorList.Count > 0)
                            {
                                if (statusList == null)
                                    statusList = new List<LocalStatusModel>();
                                else
                                    statusList.RemoveAll(Context.MatchErrorColumn);
                                statusList.AddRange(errorList);
                            }
                            else if (statusList != null)
                            {
                                statusList.RemoveAll(Context.MatchClearColumn);
                            }

                            if (statusList == null || statusList.Count == 0)
                                model.LocalStatus = "";
                            else
                                model.LocalStatus = JsonHelper.SerializeObject(statusList);

                            if (model.Tag == ETagType.Default)
                                model.Tag = ETagType.Update;

                            // The tag command runs only on the update path, and only when
                            // IgnoreTagCheck is 0. Inserted rows never run it.
                            if (Context.aData.NeedBackup)
                            {
                                DAL.SetParameter(saveCmd, model);
                                DAL.ExecuteNonQuery(saveCmd);
                            }
                            else
                            {
                                DAL.SetParameter(saveCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                DAL.SetParameter(saveCmd, model, _UpdateColumns.ToArray());
                                DAL.ExecuteNonQuery(saveCmd);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    DAL.SetParameter(tagCmd, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                    DAL.ExecuteNonQuery(tagCmd);
                                }
                            }

                            // Grid index entries are added only for inserted rows. Every saved row
                            // adds its GroupUUID to the tree status and one to SuccessCount.
                            if (Context.aData.NeedBackup)
                                Context._GridAgent.Add(EDataType.SeniorSupremeGoods, model.GroupUUID, model.UUID);
                            Context._TreeStatus.Add(EDataType.SeniorSupremeGoods, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            Context.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            MyTools.CountIncrement(ref Context._EditResult.SuccessCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    // The error is logged and _TaskResult is cleared, so this loop ends and any
                    // later batch for this worker returns at once.
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class WordDeleteContext
        {
            /// <summary>
            /// Holds the same shared inputs as the other contexts, with a WordDeleteEditModel as
            /// the request.
            /// </summary>
            public TaskCommand aComm;
            public WordDeleteEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>
            /// The two status filters are Predicate fields here rather than methods, so they are
            /// null until the caller assigns them.
            /// </summary>
            public Predicate<LocalStatusModel> _ErrorColumnFilter;
            public Predicate<LocalStatusModel> _ClearColumnFilter;
        }

        #endregion
    }
}
