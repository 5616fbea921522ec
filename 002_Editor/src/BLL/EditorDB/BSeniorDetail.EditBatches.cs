/*
 * Applies a bulk cell edit to senior detail rows, one batch of row UUIDs at a time. Each Run call
 * reads the batch's rows and skips those whose cell content does not match the edit request. For
 * each remaining row it either saves a backup copy through an insert command or updates the edited
 * columns in place. It then re-validates the edited columns, merges the results into the row's
 * LocalStatus JSON, and marks the row's tag. Batch objects share an owner state object that holds
 * the task command, edit request, connection, key, grid and tree trackers, and result totals; the
 * batch's own fields hold the failure flag, progress counters and update timestamp.
 */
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
using System.Collections.Generic;
using System.Data.Common;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        private sealed partial class EditBatch
        {
            /// <summary>
            /// Processes the rows whose UUIDs are in taskUuid. Any exception is caught and logged,
            /// then clears _TaskResult, so later Run calls on the same object stop at the first
            /// check. Rows already saved before the failure or a cancel are not undone here.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // A batch that has already failed, or a task cancelled by the user, does no
                    // work and writes nothing.
                    if (!_TaskResult) return;
                    if (Owner.aComm.IsCancel) return;
                    List<SqlWhere> _WhereParams = new List<SqlWhere>();
                    // Builds a single UUID-contains condition joined with And, so the select reads
                    // only this batch's rows.
                    SqlWhere _AppWhere = iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorDetail.UUID), taskUuid);
                    _WhereParams.Add(_AppWhere);
                    DbCommand _cmdSave;
                    // The save command is built once per batch and reused for every row. In backup
                    // mode each row is inserted; otherwise only the columns in _UpdateColumns are
                    // updated.
                    if (Owner.aData.NeedBackup)
                    {
                        _cmdSave = iSeniorDetail.GetInsertCommand(Owner._DBHelper.Conn);
                    }
                    else
                    {
                        _cmdSave = iSeniorDetail.GetUpdateCommand(Owner._DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    using (DbCommand _DbCommand = iSeniorDetail.GetSelectCommand(Owner._DBHelper.Conn, _WhereParams, null, null, null))
                    {
                        // The tag command is created for every batch but is only executed in the
                        // in-place update branch, and only when tag checking is enabled.
                        using (DbCommand _cmdTAG = iSeniorDetail.GetDefaultTagCommand(Owner._DBHelper.Conn, 0L))
                        {
                            using (DbDataReader _DataReader = iSeniorDetail.ExecuteReader(_DbCommand))
                            {
                                // A null reader means the select produced nothing to read, and the
                                // batch ends without writing.
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        // These checks are repeated per row so that a cancel, or a
                                        // failure elsewhere on the same flag, stops the loop
                                        // partway through the batch.
                                        if (!_TaskResult) return;
                                        if (Owner.aComm.IsCancel) return;
                                        MSeniorDetail _Model = new MSeniorDetail();
                                        ReaderToModel(_DataReader, _Model, null);

                                        #region 单元格内容是否匹配
                                        // A row that does not match the requested cell content is
                                        // skipped. It still advances the progress counter, so the
                                        // reported progress can reach _TaskTotalCount even when
                                        // some rows are skipped.
                                        if (!CellContentMatch(_Model, Owner.aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Owner.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        #endregion

                                        // In backup mode the model is reset through SetAddDefault
                                        // and UpdateBak before being inserted. Whatever
                                        // LocalStatus those calls leave is what the merge below
                                        // starts from.
                                        if (Owner.aData.NeedBackup)
                                        {
                                            SetAddDefault(Owner.aKey, _Model);
                                            UpdateBak(_Model);
                                        }
                                        else
                                        {
                                            // In-place updates stamp every row in the run with the
                                            // same _UpdateTime.
                                            _Model.LastUpdateTime = _UpdateTime;
                                        }

                                        #region 验证器
                                        // Validates only the columns named in the edit request.
                                        // Each failure becomes a LocalStatusModel carrying its
                                        // column name and error code.
                                        List<ValidResult> _ValidResults = ToValid(Owner.aKey, _Model, Owner.aData.Coloums, true);
                                        List<LocalStatusModel> _ValidModels = null;
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            _ValidModels = new List<LocalStatusModel>();
                                            foreach (ValidResult _val in _ValidResults)
                                            {
                                                LocalStatusModel _ValidModel = new LocalStatusModel();
                                                _ValidModel.ColumnName = _val.ColumnName;
                                                _ValidModel.ErrorCode = _val.ErrorCode;
                                                _ValidModels.Add(_ValidModel);
                                            }
                                        }
                                        // Merges validation results into the stored status list.
                                        // Entries for the edited columns are always dropped, and
                                        // the new failures are appended. For example, stored [A,
                                        // B] with edited column B gives [A, B'] when B fails
                                        // validation, and [A] when it passes.
                                        List<LocalStatusModel> LocalList = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        #region 刷新
                                        if (_ValidModels != null && _ValidModels.Count > 0)
                                        {
                                            // When there are new failures but no stored list, the
                                            // list starts empty so the failures become its only
                                            // entries.
                                            if (LocalList == null) LocalList = new List<LocalStatusModel>();
                                            else
                                            {
                                                LocalList.RemoveAll(e => Owner.aData.Coloums.Contains(e.ColumnName));
                                            }

                                            LocalList.AddRange(_ValidModels);
                                        }
                                        else
                                        {
                                            if (LocalList != null)
                                            {
                                                LocalList.RemoveAll(e => Owner.aData.Coloums.Contains(e.ColumnName));
                                            }
                                        }
                                        // An empty or absent list is stored as an empty string
                                        // rather than as serialized "[]".
                                        if (LocalList == null || LocalList.Count == 0)
                                        {
                                            _Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(LocalList);
                                        }
                                        #endregion
                                        #endregion

                                        #region 记业务级
                                        // Only rows still at the Default tag are moved to Update.
                                        // Rows that already carry another tag keep it.
                                        if (_Model.Tag == ETagType.Default)
                                        {
                                            _Model.Tag = ETagType.Update;
                                        }
                                        #endregion

                                        #region 更新
                                        if (Owner.aData.NeedBackup)
                                        {
                                            // The insert binds every property of the model. The
                                            // update below binds the UUID key first and then only
                                            // the edited columns, matching the column list the
                                            // command was built with.
                                            iSeniorDetail.SetParameter(_cmdSave, _Model);
                                            iSeniorDetail.ExecuteNonQuery(_cmdSave);
                                        }
                                        else
                                        {
                                            iSeniorDetail.SetParameter(_cmdSave, nameof(JW_SeniorDetail.UUID), _Model.UUID);
                                            iSeniorDetail.SetParameter(_cmdSave, _Model, _UpdateColumns.ToArray());
                                            iSeniorDetail.ExecuteNonQuery(_cmdSave);
                                            #region 记TAG位
                                            // The default-tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0. It is keyed by the
                                            // same UUID as the row just updated.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iSeniorDetail.SetParameter(_cmdTAG, nameof(JW_SeniorDetail.UUID), _Model.UUID);
                                                iSeniorDetail.ExecuteNonQuery(_cmdTAG);
                                            }
                                            #endregion
                                        }
                                        #endregion

                                        // Only backup inserts are registered with the grid agent,
                                        // by group and row UUID. In-place updates are not
                                        // registered there.
                                        if (Owner.aData.NeedBackup)
                                        {
                                            Owner._GridAgent.Add(EDataType.SeniorDetail, _Model.GroupUUID, _Model.UUID);
                                        }
                                        // Every saved row records its group in the tree status
                                        // tracker, whichever save mode was used.
                                        Owner._TreeStatus.Add(EDataType.SeniorDetail, _Model.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Owner.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        // SuccessCount lives on the owner's shared result object,
                                        // so it totals saved rows across all batches that use this
                                        // owner. Skipped rows are not counted.
                                        MyTools.CountIncrement(ref Owner._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so callers learn of the failure
                    // only through _TaskResult.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Shared context for EditKeepStatusBatch objects. It holds the task command used for
        /// cancel and progress, the edit request, the open connection, the key, the grid and tree
        /// trackers, and the result totals.
        /// </summary>
        private sealed class EditKeepStatusState
        {
            public TaskCommand aComm;
            public WordCommonEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }

        /// <summary>
        /// A variant of EditBatch whose backup path keeps the row's existing LocalStatus instead of
        /// taking the one left by SetAddDefault and UpdateBak.
        /// </summary>
        private sealed class EditKeepStatusBatch
        {
            /// <summary>
            /// Starts true for work to proceed. A caught exception sets it to false, and every
            /// later check on this object then returns.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// The columns written by the in-place update. It must match the columns bound per row,
            /// because the command is built from this list.
            /// </summary>
            public List<string> _UpdateColumns;
            /// <summary>
            /// Rows handled so far, matched or skipped. It is passed by ref to the increment helper
            /// and reported against _TaskTotalCount.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// The single timestamp written to LastUpdateTime for every row updated in place.
            /// </summary>
            public DateTime _UpdateTime;
            public EditKeepStatusState Owner;

            /// <summary>
            /// Follows the same read, match, validate, merge and save steps as EditBatch.Run. The
            /// only difference is the backup branch, which restores LocalStatus. Exceptions are
            /// logged and clear _TaskResult.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult) return;
                    if (Owner.aComm.IsCancel) return;
                    List<SqlWhere> _WhereParams = new List<SqlWhere>();
                    // Restricts the select to the UUIDs of this batch.
                    SqlWhere _AppWhere = iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorDetail.UUID), taskUuid);
                    _WhereParams.Add(_AppWhere);
                    DbCommand _cmdSave;
                    if (Owner.aData.NeedBackup)
                    {
                        _cmdSave = iSeniorDetail.GetInsertCommand(Owner._DBHelper.Conn);
                    }
                    else
                    {
                        _cmdSave = iSeniorDetail.GetUpdateCommand(Owner._DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                    }
                    // The select, tag command and reader are disposed when the batch ends,
                    // including on an early return inside the loop.
                    using (DbCommand _DbCommand = iSeniorDetail.GetSelectCommand(Owner._DBHelper.Conn, _WhereParams, null, null, null))
                    {
                        using (DbCommand _cmdTAG = iSeniorDetail.GetDefaultTagCommand(Owner._DBHelper.Conn, 0L))
                        {
                            using (DbDataReader _DataReader = iSeniorDetail.ExecuteReader(_DbCommand))
                            {
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        if (!_TaskResult) return;
                                        if (Owner.aComm.IsCancel) return;
                                        MSeniorDetail _Model = new MSeniorDetail();
                                        ReaderToModel(_DataReader, _Model, null);

                                        #region 单元格内容是否匹配
                                        // Non-matching rows are skipped but still counted toward
                                        // progress.
                                        if (!CellContentMatch(_Model, Owner.aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            Owner.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        #endregion

                                        if (Owner.aData.NeedBackup)
                                        {
                                            // LocalStatus is saved before the reset and restored
                                            // after it. This way, status entries for columns
                                            // outside the edit survive into the inserted backup
                                            // row, and the merge below starts from the original
                                            // list.
                                            string _LocalStatus = _Model.LocalStatus;
                                            SetAddDefault(Owner.aKey, _Model);
                                            UpdateBak(_Model);
                                            _Model.LocalStatus = _LocalStatus;
                                        }
                                        else
                                        {
                                            _Model.LastUpdateTime = _UpdateTime;
                                        }

                                        #region 验证器
                                        // Validation covers only the edited columns, with the same
                                        // conversion to LocalStatusModel as in EditBatch.
                                        List<ValidResult> _ValidResults = ToValid(Owner.aKey, _Model, Owner.aData.Coloums, true);
                                        List<LocalStatusModel> _ValidModels = null;
                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            _ValidModels = new List<LocalStatusModel>();
                                            foreach (ValidResult _val in _ValidResults)
                                            {
                                                LocalStatusModel _ValidModel = new LocalStatusModel();
                                                _ValidModel.ColumnName = _val.ColumnName;
                                                _ValidModel.ErrorCode = _val.ErrorCode;
                                                _ValidModels.Add(_ValidModel);
                                            }
                                        }
                                        // Stored entries for the edited columns are always
                                        // replaced by this run's failures. An empty result is
                                        // saved as an empty string.
                                        List<LocalStatusModel> LocalList = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                        #region 刷新
                                        if (_ValidModels != null && _ValidModels.Count > 0)
                                        {
                                            if (LocalList == null) LocalList = new List<LocalStatusModel>();
                                            else
                                            {
                                                LocalList.RemoveAll(e => Owner.aData.Coloums.Contains(e.ColumnName));
                                            }

                                            LocalList.AddRange(_ValidModels);
                                        }
                                        else
                                        {
                                            if (LocalList != null)
                                            {
                                                LocalList.RemoveAll(e => Owner.aData.Coloums.Contains(e.ColumnName));
                                            }
                                        }
                                        if (LocalList == null || LocalList.Count == 0)
                                        {
                                            _Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(LocalList);
                                        }
                                        #endregion
                                        #endregion

                                        #region 记业务级
                                        // Tags other than Default are left as they are.
                                        if (_Model.Tag == ETagType.Default)
                                        {
                                            _Model.Tag = ETagType.Update;
                                        }
                                        #endregion

                                        #region 更新
                                        if (Owner.aData.NeedBackup)
                                        {
                                            iSeniorDetail.SetParameter(_cmdSave, _Model);
                                            iSeniorDetail.ExecuteNonQuery(_cmdSave);
                                        }
                                        else
                                        {
                                            // The UUID is bound as the key, then the edited
                                            // columns, before execution.
                                            iSeniorDetail.SetParameter(_cmdSave, nameof(JW_SeniorDetail.UUID), _Model.UUID);
                                            iSeniorDetail.SetParameter(_cmdSave, _Model, _UpdateColumns.ToArray());
                                            iSeniorDetail.ExecuteNonQuery(_cmdSave);
                                            #region 记TAG位
                                            // The tag write is skipped when
                                            // EditorConfig.IgnoreTagCheck is anything other than
                                            // 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iSeniorDetail.SetParameter(_cmdTAG, nameof(JW_SeniorDetail.UUID), _Model.UUID);
                                                iSeniorDetail.ExecuteNonQuery(_cmdTAG);
                                            }
                                            #endregion
                                        }
                                        #endregion

                                        if (Owner.aData.NeedBackup)
                                        {
                                            // Only inserted backup rows are added to the grid
                                            // agent. Tree status is recorded for every saved row.
                                            Owner._GridAgent.Add(EDataType.SeniorDetail, _Model.GroupUUID, _Model.UUID);
                                        }
                                        Owner._TreeStatus.Add(EDataType.SeniorDetail, _Model.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        Owner.aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        // Only saved rows add to the shared SuccessCount.
                                        MyTools.CountIncrement(ref Owner._EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and swallows the exception, and marks this batch object as failed.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class TemplateEditState
        {
            /// <summary>
            /// Holds, in one object, both the shared context used by template edits (command,
            /// template, connection, key, tree tracker, result) and the per-run state that the
            /// batch classes keep separately (failure flag, update columns, progress counters,
            /// timestamp).
            /// </summary>
            public TaskCommand aComm;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
    }
}
