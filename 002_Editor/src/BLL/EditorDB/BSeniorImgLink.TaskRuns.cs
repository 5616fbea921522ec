/*
 * Runs batched work for advanced image-link rows, with one task class each for URL validation,
 * validation, copying into groups, deletion and updating. Each batch method gets a list of UUIDs,
 * opens a reader on the matching rows, works through them one at a time, and reports progress
 * after every row through the command's ReportValue using the shared current and total counters.
 * Each instance carries its state in fields that the caller must set first; _TaskResult has to
 * start true or every batch returns at once. A failed batch logs the exception and sets
 * _TaskResult false, so later batches on the same instance skip their work. Every changed group
 * UUID is recorded in _TreeStatus.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>高级组图</summary>
    public partial class BSeniorImgLink
    {
        /// <summary>链接验证任务</summary>
        private sealed partial class UrlValidTask
        {
            /// <summary>补全默认链接并验证一组数据
            /// <param name="taskUuid">UUID集合</param>
            /// </summary>
            internal void Valid(List<long> taskUuid)
            {
                // Any exception in this batch is caught below. It is logged and clears
                // _TaskResult, which makes the early return on the next line skip every later
                // batch given to this instance.
                try
                {
                    // A cancelled command or an earlier failed batch ends this batch before any
                    // query runs, so the progress counter does not advance for these UUIDs.
                    if (aCommand.IsCancel || !_TaskResult) { return; }

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    // This is a single UUID condition built from the whole taskUuid list and
                    // joined with And, so one select covers the batch.
                    SqlWhere _SqlWhere = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), taskUuid);
                    _Where.Add(_SqlWhere);

                    // The select, update and default-tag commands are built once per batch and
                    // reused for every row. Before each execution, the row's UUID and values are
                    // set on them through SetParameter.
                    using (DbCommand _Comm = _dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                    {
                        using (DbCommand _UpdateComm = _dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand _TagComm = _dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = _dal.ExecuteReader(_Comm))
                                {
                                    // When the reader is null, nothing in the batch is processed
                                    // and the progress counter does not move.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            MSeniorImgLink aItemData = new MSeniorImgLink();
                                            ReaderToModel(_Reader, aItemData, _SelectColumn);

                                            // Empty URLs are replaced with _DefaultUrl before the
                                            // need check and validation run, so both see the
                                            // default. The value is written back only if its
                                            // column is among _UpdateColumn.
                                            if (string.IsNullOrEmpty(aItemData.TargetUrl)) { aItemData.TargetUrl = _DefaultUrl; }
                                            if (string.IsNullOrEmpty(aItemData.SubpathUrl1)) { aItemData.SubpathUrl1 = _DefaultUrl; }
                                            if (string.IsNullOrEmpty(aItemData.SubpathUrl2)) { aItemData.SubpathUrl2 = _DefaultUrl; }

                                            // A skipped row still increments the counter and
                                            // reports progress, so the counter can reach
                                            // _TaskTotalCount even when no row is validated.
                                            if (!NeedValidUrl(aItemData, _ValidColumns, _Para))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            // Each ValidResult becomes one LocalStatusModel with
                                            // its column name and error code. An empty or null
                                            // result leaves _LocalStatus null.
                                            List<ValidResult> _Result = ToValid(aKey, aItemData, _ValidColumns, true);
                                            List<LocalStatusModel> _LocalStatus = null;

                                            if (_Result != null && _Result.Count > 0)
                                            {
                                                _LocalStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult aResult in _Result)
                                                {
                                                    LocalStatusModel _tmpLocal = new LocalStatusModel();
                                                    _tmpLocal.ColumnName = aResult.ColumnName;
                                                    _tmpLocal.ErrorCode = aResult.ErrorCode;
                                                    _LocalStatus.Add(_tmpLocal);
                                                }
                                            }

                                            // Merging keeps stored status entries for columns
                                            // outside _UpdateColumn and replaces those inside it
                                            // with the fresh errors. Example: stored
                                            // [{Title,E2},{TargetUrl,E1}], TargetUrl in
                                            // _UpdateColumn, new errors [{SubpathUrl1,E3}] gives
                                            // [{Title,E2},{SubpathUrl1,E3}]. With no new errors,
                                            // the matching entries are only removed.
                                            List<LocalStatusModel> aData_LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aItemData.LocalStatus);
                                            if (_LocalStatus != null &&
                                                _LocalStatus.Count > 0)
                                            {
                                                if (aData_LocalStatus == null) { aData_LocalStatus = new List<LocalStatusModel>(); }
                                                else { aData_LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }
                                                aData_LocalStatus.AddRange(_LocalStatus);
                                            }
                                            else if (aData_LocalStatus != null) { aData_LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }

                                            // When no status entries remain, the column is saved
                                            // as an empty string rather than as an empty JSON
                                            // list.
                                            if (aData_LocalStatus == null || aData_LocalStatus.Count == 0) { aItemData.LocalStatus = ""; }
                                            else { aItemData.LocalStatus = JsonHelper.SerializeObject(aData_LocalStatus); }

                                            // Only the Default tag is moved to Update. Rows
                                            // already tagged Add or anything else keep their tag.
                                            if (aItemData.Tag == ETagType.Default) { aItemData.Tag = ETagType.Update; }
                                            aItemData.LastUpdateTime = _UpdateTime;

                                            // The UUID parameter selects the row, and the second
                                            // call fills every column named in _UpdateColumn from
                                            // the modified model.
                                            _dal.SetParameter(_UpdateComm, nameof(JW_SeniorImgLink.UUID), aItemData.UUID);
                                            _dal.SetParameter(_UpdateComm, aItemData, _UpdateColumn.ToArray());
                                            _dal.ExecuteNonQuery(_UpdateComm);

                                            // The default-tag command runs for the row only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _dal.SetParameter(_TagComm, nameof(JW_SeniorImgLink.UUID), aItemData.UUID);
                                                _dal.ExecuteNonQuery(_TagComm);
                                            }
                                            // The group is recorded after every validated row, so
                                            // one group may be added many times in a batch.
                                            _TreeStatus.Add(EDataType.SeniorImgLink, aItemData.GroupUUID);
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
                    LogContext.GetLogger().Print.Error("BSeniorImgLink url valid error", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>验证任务</summary>
        private sealed class ValidTask
        {
            /// <summary>
            /// The command that supplies the cancel flag and receives progress reports.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// This must be true before the first batch. A failure in any batch sets it false, and
            /// all later batches then return early.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            /// <summary>
            /// These columns are written by the update command and also decide which stored
            /// LocalStatus entries are replaced.
            /// </summary>
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            /// <summary>
            /// This counter is passed by ref to MyTools.CountIncrement after each row, whether the
            /// row was validated or skipped.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// Every row saved by this task gets this same LastUpdateTime.
            /// </summary>
            public DateTime _UpdateTime;

            /// <summary>验证一组数据
            /// <param name="taskUuid">UUID集合</param>
            /// </summary>
            internal void Valid(List<long> taskUuid)
            {
                try
                {
                    // The same cancel and failure gate as URL validation applies. It is checked
                    // once per batch, not per row.
                    if (aCommand.IsCancel || !_TaskResult) { return; }

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), taskUuid);
                    _Where.Add(_SqlWhere);

                    using (DbCommand _Comm = _dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumn))
                    {
                        using (DbCommand _UpdateComm = _dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand _TagComm = _dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = _dal.ExecuteReader(_Comm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            MSeniorImgLink aItemData = new MSeniorImgLink();
                                            ReaderToModel(_Reader, aItemData, _SelectColumn);

                                            // Unlike URL validation, empty URLs are not filled
                                            // with a default here, and NeedValid decides whether
                                            // the row is checked at all.
                                            if (!NeedValid(aItemData, _ValidColumns))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                continue;
                                            }

                                            // Errors are turned into per-column LocalStatusModel
                                            // entries, as in URL validation.
                                            List<ValidResult> _Result = ToValid(aKey, aItemData, _ValidColumns, true);
                                            List<LocalStatusModel> _LocalStatus = null;

                                            if (_Result != null && _Result.Count > 0)
                                            {
                                                _LocalStatus = new List<LocalStatusModel>();
                                                foreach (ValidResult aResult in _Result)
                                                {
                                                    LocalStatusModel _tmpLocal = new LocalStatusModel();
                                                    _tmpLocal.ColumnName = aResult.ColumnName;
                                                    _tmpLocal.ErrorCode = aResult.ErrorCode;
                                                    _LocalStatus.Add(_tmpLocal);
                                                }
                                            }

                                            // Stored entries for columns in _UpdateColumn are
                                            // dropped and any new errors appended. Entries for
                                            // other columns are kept.
                                            List<LocalStatusModel> aData_LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aItemData.LocalStatus);
                                            if (_LocalStatus != null &&
                                                _LocalStatus.Count > 0)
                                            {
                                                if (aData_LocalStatus == null) { aData_LocalStatus = new List<LocalStatusModel>(); }
                                                else { aData_LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }
                                                aData_LocalStatus.AddRange(_LocalStatus);
                                            }
                                            else if (aData_LocalStatus != null) { aData_LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName)); }

                                            // An empty merged list is stored as an empty string.
                                            if (aData_LocalStatus == null || aData_LocalStatus.Count == 0) { aItemData.LocalStatus = ""; }
                                            else { aItemData.LocalStatus = JsonHelper.SerializeObject(aData_LocalStatus); }

                                            // A Default tag becomes Update. An Add tag stays Add.
                                            if (aItemData.Tag == ETagType.Default) { aItemData.Tag = ETagType.Update; }
                                            aItemData.LastUpdateTime = _UpdateTime;

                                            // Only the columns in _UpdateColumn are written for
                                            // this UUID.
                                            _dal.SetParameter(_UpdateComm, nameof(JW_SeniorImgLink.UUID), aItemData.UUID);
                                            _dal.SetParameter(_UpdateComm, aItemData, _UpdateColumn.ToArray());
                                            _dal.ExecuteNonQuery(_UpdateComm);

                                            // When IgnoreTagCheck is not 0, the tag command is
                                            // skipped for every row.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _dal.SetParameter(_TagComm, nameof(JW_SeniorImgLink.UUID), aItemData.UUID);
                                                _dal.ExecuteNonQuery(_TagComm);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorImgLink, aItemData.GroupUUID);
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
                    // The failure is logged and _TaskResult cleared, which stops later batches.
                    LogContext.GetLogger().Print.Error("BSeniorImgLink valid error", ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>复制任务</summary>
        private sealed class CopyTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// This row is the template for every copy. Its fields are copied by BaseCopy before
            /// the group, plan, ID and UUID fields are overwritten.
            /// </summary>
            public MSeniorImgLink aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// The reader below reads ID, UUID, PlanID and PlanUUID of the group by name, so these
            /// columns must be selected.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;

            /// <summary>复制到一组父级组
            /// <param name="taskUuid">组UUID集合</param>
            /// </summary>
            internal void Copy(List<long> taskUuid)
            {
                try
                {
                    // A failed earlier batch or a cancelled command skips the whole batch before
                    // any group is read.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    // The condition is built on the group table's UUID column, so taskUuid holds
                    // target group UUIDs, not link UUIDs.
                    SqlWhere _SqlWhere = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Group.UUID), taskUuid);
                    _Where.Add(_SqlWhere);

                    // One insert command is reused for every copy and disposed after the group
                    // reader callback returns.
                    using (DbCommand _InsertComm = _dal.GetInsertCommand(_DBHelper.Conn))
                    {
                        // The lambda is the reader callback. A return inside it ends only the
                        // callback, and the using block still disposes the insert command.
                        BGroup.GetDataReader(_DBHelper.Conn, _Where, null, null, new IDbDataReaderCallBack(_Reader =>
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // These checks run per row, so a cancel or failure stops
                                    // mid-batch. Rows already inserted stay in the table.
                                    if (!_TaskResult) { return; }
                                    if (aComm.IsCancel) { return; }

                                    MSeniorImgLink aItemData = new MSeniorImgLink();
                                    aItemData.BaseCopy(aData);

                                    // Each copy is attached to the group and plan read from the
                                    // current group row. Example: groups U1 and U2 give two
                                    // copies, one under each group.
                                    aItemData.GroupID = MyConvert.ToLong(_Reader[nameof(JW_Group.ID)]);
                                    aItemData.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.UUID)]);

                                    aItemData.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanID)]);
                                    aItemData.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Group.PlanUUID)]);

                                    // ID is reset to 0 and a fresh UUID is drawn from GuidFactory
                                    // with aKey, so each copy is a separate row.
                                    aItemData.ID = 0;
                                    aItemData.UUID = GuidFactory.GetGuid(aKey);

                                    _dal.SetParameter(_InsertComm, aItemData);
                                    _dal.ExecuteNonQuery(_InsertComm);

                                    // Every new UUID is registered in the grid index under its
                                    // group before the group is marked in the tree status.
                                    _GridAgent.Add(EDataType.SeniorImgLink, aItemData.GroupUUID, aItemData.UUID);
                                    _TreeStatus.Add(EDataType.SeniorImgLink, aItemData.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }), _ParentSelectColumns.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged without a message and clear _TaskResult, so later copy
                    // batches do nothing.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>删除任务</summary>
        private sealed class DeleteTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// This dictionary is used as a set of group UUIDs touched by deletion. Each key maps
            /// to itself, so repeat writes are harmless.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>删除一组数据
            /// <param name="taskUuid">UUID集合</param>
            /// </summary>
            internal void Delete(List<long> taskUuid)
            {
                try
                {
                    // Batch-level gate; the same checks repeat inside the row loop below.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }

                    List<SqlWhere> _Where = new List<SqlWhere>();
                    SqlWhere _SqlWhere = _dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorImgLink.UUID), taskUuid);
                    _Where.Add(_SqlWhere);

                    // The select, restore and delete commands are built once per batch and reused
                    // per row with that row's UUID.
                    using (DbCommand _Comm = _dal.GetSelectCommand(_DBHelper.Conn, _Where, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateComm = _dal.GetRestoreCommand(_DBHelper.Conn, 0))
                        {
                            using (DbCommand _DeleteComm = _dal.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = _dal.ExecuteReader(_Comm))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Checked per row, so rows handled before a cancel
                                            // keep their changes.
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }

                                            MSeniorImgLink aItemData = new MSeniorImgLink();
                                            ReaderToModel(_Reader, aItemData, _SelectColumns);

                                            // Rows tagged Add lose their grid index entry and are
                                            // deleted from the table. Every other tag runs the
                                            // command from GetRestoreCommand on that UUID instead.
                                            if (aItemData.Tag == ETagType.Add)
                                            {
                                                _GridAgent.Delete(EDataType.SeniorImgLink, aItemData.UUID);

                                                _dal.SetParameter(_DeleteComm, nameof(JW_SeniorImgLink.UUID), aItemData.UUID);
                                                _dal.ExecuteNonQuery(_DeleteComm);
                                            }
                                            else
                                            {
                                                _dal.SetParameter(_UpdateComm, nameof(JW_SeniorImgLink.UUID), aItemData.UUID);
                                                _dal.ExecuteNonQuery(_UpdateComm);
                                            }

                                            // Each processed row, whichever branch it took,
                                            // records its group in _ParentDic and in the tree
                                            // status.
                                            _ParentDic[aItemData.GroupUUID] = aItemData.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorImgLink, aItemData.GroupUUID);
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
                    // Logs the exception and sets _TaskResult false, so later delete batches
                    // return early.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>更新任务</summary>
        private sealed partial class UpdateTask
        {
            /// <summary>
            /// These are the same shared fields as DeleteTask, plus _UpdateColumns. They must be
            /// set before any batch method is used.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            /// <summary>
            /// The names of the columns that this task's updates write.
            /// </summary>
            public string[] _UpdateColumns;
            /// <summary>
            /// A ConcurrentDictionary, so several batches can write group UUIDs into it at the same
            /// time.
            /// </summary>
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskCurrentCount;
            /// <summary>
            /// The total against which _TaskCurrentCount is reported in each progress call.
            /// </summary>
            public int _TaskTotalCount;
        }
    }
}
