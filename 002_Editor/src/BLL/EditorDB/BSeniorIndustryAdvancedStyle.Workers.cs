/*
 * Applies batched edits and validations to rows of the advanced industry style table, each batch
 * given as a list of UUIDs. Every worker's Run follows the same path: select the batch's rows,
 * turn each into a model, change fields and the JSON LocalStatus list, then write the row back
 * through one reused update command and, unless tag checks are off, a tag command. Each written
 * row's group is recorded in the tree status, and progress is reported as a current/total count.
 * The fields must be set before Run is called, and they keep their values across calls on the same
 * instance. Once _TaskResult becomes false, every later Run returns at once.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary> 数据商品高级行业风格库 </summary>
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary> 批量修改单列数据 </summary>
        private sealed partial class UpdateColumnWorker
        {
            /// <summary>
            /// Handles one batch. Rows are read with a data reader and written back while the
            /// reader is still open on the same connection. The counter and _TaskResult carry over
            /// between batches.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // A batch that failed earlier sets _TaskResult to false, so every later batch
                    // stops here without touching the database.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    // The filter is built from taskUuid, so only this batch's rows are selected.
                    SqlWhere where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectCmd = iBaseXDao.GetSelectCommand(_DBHelper.Conn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, _SelectColumns))
                    {
                        // The update command is built once with 0 as a placeholder key. Each row
                        // then rebinds its UUID and column values before it runs, so one command
                        // serves the whole batch.
                        using (DbCommand updateCmd = iBaseXDao.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()))
                        {
                            // The tag command is built once with the same 0 placeholder. Its UUID
                            // parameter is rebound for each row below.
                            using (DbCommand tagCmd = iBaseXDao.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader reader = iBaseXDao.ExecuteReader(selectCmd))
                                {
                                    // A null reader ends the batch quietly. _TaskResult stays true
                                    // and no progress is reported.
                                    if (reader == null)
                                    {
                                        return;
                                    }
                                    while (reader.Read())
                                    {
                                        // Both checks are repeated for each row, so a cancel or a
                                        // failure stops the loop between rows. Rows already
                                        // written keep their changes, because no transaction is
                                        // opened here.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                                        ReaderToModel(reader, model, _SelectColumns);
                                        JW_SeniorIndustryAdvancedStyle row = model;
                                        // LocalStatus holds a JSON list of per-column status
                                        // entries. A null result is handled below as having no
                                        // entries.
                                        List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(row.LocalStatus);
                                        // With an error model, every entry for ValidColumn is
                                        // dropped and the single _ErrorModel is appended. For
                                        // example, [{Title,E1},{Desc,E2}] with ValidColumn Title
                                        // becomes [{Desc,E2}, _ErrorModel].
                                        if (_ErrorModel != null)
                                        {
                                            if (statusList == null)
                                            {
                                                statusList = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                statusList.RemoveAll(IsReplacedStatus);
                                            }
                                            statusList.Add(_ErrorModel);
                                        }
                                        else if (statusList != null)
                                        {
                                            // Without an error model, only the entries for
                                            // ValidColumn are cleared. Entries for other columns
                                            // stay as they were.
                                            statusList.RemoveAll(IsClearedStatus);
                                        }
                                        // An empty or missing list is stored as an empty string,
                                        // not as a serialized empty array.
                                        if (statusList == null || statusList.Count == 0)
                                        {
                                            row.LocalStatus = "";
                                        }
                                        else
                                        {
                                            row.LocalStatus = JsonHelper.SerializeObject(statusList);
                                        }
                                        // Only rows tagged Default are promoted to Update. Any
                                        // other tag is kept as it is.
                                        if (row.Tag == ETagType.Default)
                                        {
                                            row.Tag = ETagType.Update;
                                        }
                                        // aColumn picks which field gets aData. For a name outside
                                        // these five cases, no field changes, but the row is still
                                        // written with its new status, tag and update time.
                                        switch (aColumn)
                                        {
                                            case nameof(JW_SeniorIndustryAdvancedStyle.Title):
                                                row.Title = aData;
                                                break;
                                            case nameof(JW_SeniorIndustryAdvancedStyle.Desc):
                                                row.Desc = aData;
                                                break;
                                            case nameof(JW_SeniorIndustryAdvancedStyle.VisitUrl):
                                                row.VisitUrl = aData;
                                                break;
                                            case nameof(JW_SeniorIndustryAdvancedStyle.ShowUrl):
                                                row.ShowUrl = aData;
                                                break;
                                            case nameof(JW_SeniorIndustryAdvancedStyle.PicImg):
                                                row.PicImg = aData;
                                                break;
                                        }
                                        row.LastUpdateTime = _UpdateTime;
                                        // The key parameter is bound first, then the values of
                                        // _UpdateColumns are read from the row.
                                        iBaseXDao.SetParameter(updateCmd, nameof(JW_SeniorIndustryAdvancedStyle.UUID), row.UUID);
                                        iBaseXDao.SetParameter(updateCmd, row, _UpdateColumns.ToArray());
                                        iBaseXDao.ExecuteNonQuery(updateCmd);
                                        // Tag rows are written only when IgnoreTagCheck is 0. Any
                                        // other value skips the second statement.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            iBaseXDao.SetParameter(tagCmd, nameof(JW_SeniorIndustryAdvancedStyle.UUID), row.UUID);
                                            iBaseXDao.ExecuteNonQuery(tagCmd);
                                        }
                                        // The row's GroupUUID is recorded so the tree can mark
                                        // that group as edited.
                                        _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, row.GroupUUID);
                                        // The count goes up once for each row written. A cancel or
                                        // early return therefore leaves it below _TaskTotalCount.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and clears _TaskResult. That stops this batch and
                    // makes every later Run return at its first check.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            /// <summary>
            /// Passed to RemoveAll when a new error replaces the old ones. It matches the entries
            /// whose column is ValidColumn.
            /// </summary>
            internal bool IsReplacedStatus(LocalStatusModel status)
            {
                return status.ColumnName == ValidColumn;
            }

            /// <summary>
            /// Passed to RemoveAll when there is no error. It matches the same ValidColumn entries
            /// as IsReplacedStatus.
            /// </summary>
            internal bool IsClearedStatus(LocalStatusModel status)
            {
                return status.ColumnName == ValidColumn;
            }
        }

        /// <summary> 校验数据(空访问网址使用默认网址) </summary>
        private sealed class ValidUrlWorker
        {
            /// <summary>
            /// Supplies the cancel flag checked at the start of Run and receives the progress
            /// reports.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            /// <summary>
            /// Key passed through to ToValid for each row.
            /// </summary>
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Starts true. Run sets it to false on an exception, and later calls then skip their
            /// work.
            /// </summary>
            public bool _TaskResult;
            /// <summary>
            /// Columns read into the model. They must cover the fields that validation and the
            /// update read.
            /// </summary>
            public SqlColumn[] _SelectColumn;
            /// <summary>
            /// Columns written back. The same names also decide which LocalStatus entries are
            /// replaced or cleared.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Value put into VisitUrl when a row has none.
            /// </summary>
            public string _DefaultUrl;
            /// <summary>
            /// Columns handed to CheckNeedValidUrl and ToValid.
            /// </summary>
            public List<string> _ValidColumns;
            /// <summary>
            /// Extra argument passed through to CheckNeedValidUrl.
            /// </summary>
            public string _Para;
            /// <summary>
            /// Running count of rows handled across batches, paired with _TaskTotalCount for
            /// progress.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Cancel and failure are checked only once, before the batch. Unlike
            /// UpdateColumnWorker, a started batch runs to its end.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectCmd = iBaseXDao.GetSelectCommand(_DBHelper.Conn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, _SelectColumn))
                    {
                        using (DbCommand updateCmd = iBaseXDao.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                        {
                            using (DbCommand tagCmd = iBaseXDao.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader reader = iBaseXDao.ExecuteReader(selectCmd))
                                {
                                    if (reader == null)
                                    {
                                        return;
                                    }
                                    while (reader.Read())
                                    {
                                        MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                                        ReaderToModel(reader, model, _SelectColumn);
                                        JW_SeniorIndustryAdvancedStyle row = model;
                                        // The default URL is filled in before the check. It is
                                        // saved only if the row passes CheckNeedValidUrl, because
                                        // skipped rows never reach the update.
                                        if (string.IsNullOrEmpty(row.VisitUrl))
                                        {
                                            row.VisitUrl = _DefaultUrl;
                                        }
                                        // Skipped rows still count toward progress, so the current
                                        // count can reach the total even when nothing is written.
                                        if (!CheckNeedValidUrl(model, _ValidColumns, _Para))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // Each validation result becomes a status entry that keeps
                                        // only the column name and the error code.
                                        List<ValidResult> results = ToValid(aKey, model, _ValidColumns, true);
                                        List<LocalStatusModel> errors = null;
                                        if (results != null && results.Count > 0)
                                        {
                                            errors = new List<LocalStatusModel>();
                                            foreach (ValidResult result in results)
                                            {
                                                LocalStatusModel status = new LocalStatusModel();
                                                status.ColumnName = result.ColumnName;
                                                status.ErrorCode = result.ErrorCode;
                                                errors.Add(status);
                                            }
                                        }
                                        List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(row.LocalStatus);
                                        // On errors, every existing entry whose column is in
                                        // _UpdateColumn is removed before the new ones are added.
                                        // For example, with _UpdateColumn [VisitUrl, LocalStatus],
                                        // an old {VisitUrl,E1} is dropped and new errors are
                                        // appended after any remaining entries.
                                        if (errors != null && errors.Count > 0)
                                        {
                                            if (statusList == null)
                                            {
                                                statusList = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                statusList.RemoveAll(IsReplacedStatus);
                                            }
                                            statusList.AddRange(errors);
                                        }
                                        else if (statusList != null)
                                        {
                                            // With no errors, the entries for _UpdateColumn
                                            // columns are cleared. Entries for other columns are
                                            // kept.
                                            statusList.RemoveAll(IsClearedStatus);
                                        }
                                        // An empty list is stored as an empty string, as in the
                                        // other workers.
                                        if (statusList == null || statusList.Count == 0)
                                        {
                                            row.LocalStatus = "";
                                        }
                                        else
                                        {
                                            row.LocalStatus = JsonHelper.SerializeObject(statusList);
                                        }
                                        // Only Default rows are promoted to Update.
                                        if (row.Tag == ETagType.Default)
                                        {
                                            row.Tag = ETagType.Update;
                                        }
                                        row.LastUpdateTime = _UpdateTime;
                                        iBaseXDao.SetParameter(updateCmd, nameof(JW_SeniorIndustryAdvancedStyle.UUID), row.UUID);
                                        // The values written come from row, so the filled-in
                                        // VisitUrl and the new LocalStatus are saved only if
                                        // _UpdateColumn names them.
                                        iBaseXDao.SetParameter(updateCmd, row, _UpdateColumn.ToArray());
                                        iBaseXDao.ExecuteNonQuery(updateCmd);
                                        // The tag statement is skipped when IgnoreTagCheck is not
                                        // 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            iBaseXDao.SetParameter(tagCmd, nameof(JW_SeniorIndustryAdvancedStyle.UUID), row.UUID);
                                            iBaseXDao.ExecuteNonQuery(tagCmd);
                                        }
                                        // Records the group of each validated row for the tree
                                        // refresh.
                                        _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, row.GroupUUID);
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult so later batches stop at once.
                    LogContext.GetLogger().Print.Error("校验高级行业风格(默认网址)失败", ex);
                    _TaskResult = false;
                }
            }

            /// <summary>
            /// Used by RemoveAll before new errors are appended. It matches any entry whose column
            /// is listed in _UpdateColumn.
            /// </summary>
            internal bool IsReplacedStatus(LocalStatusModel status)
            {
                return _UpdateColumn.Contains(status.ColumnName);
            }

            /// <summary>
            /// Used by RemoveAll when validation returns no errors. It matches the same entries as
            /// IsReplacedStatus.
            /// </summary>
            internal bool IsClearedStatus(LocalStatusModel status)
            {
                return _UpdateColumn.Contains(status.ColumnName);
            }
        }

        /// <summary> 校验数据 </summary>
        private sealed class ValidWorker
        {
            /// <summary>
            /// Supplies the cancel flag checked at the start of Run and receives the progress
            /// reports.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Starts true. Run sets it to false on an exception, and later calls then skip their
            /// work.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            /// <summary>
            /// Columns written back. The same names also decide which status entries are replaced
            /// or cleared.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Columns handed to CheckNeedValid and ToValid.
            /// </summary>
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Same flow as ValidUrlWorker, but with no default URL and no extra argument to the
            /// need check.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // Checked only once, before the batch. A batch that has started runs to its
                    // end.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere where = iBaseXDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIndustryAdvancedStyle.UUID), taskUuid);
                    wheres.Add(where);
                    using (DbCommand selectCmd = iBaseXDao.GetSelectCommand(_DBHelper.Conn, wheres, (List<SqlSort>)null, (List<SqlGroup>)null, _SelectColumn))
                    {
                        using (DbCommand updateCmd = iBaseXDao.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumn))
                        {
                            using (DbCommand tagCmd = iBaseXDao.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader reader = iBaseXDao.ExecuteReader(selectCmd))
                                {
                                    if (reader == null)
                                    {
                                        return;
                                    }
                                    while (reader.Read())
                                    {
                                        MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                                        ReaderToModel(reader, model, _SelectColumn);
                                        JW_SeniorIndustryAdvancedStyle row = model;
                                        // Rows that need no validation are counted but not
                                        // written, so their LocalStatus and tag stay unchanged.
                                        if (!CheckNeedValid(model, _ValidColumns))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }
                                        // Validation results are mapped to status entries that
                                        // keep only the column name and the error code.
                                        List<ValidResult> results = ToValid(aKey, model, _ValidColumns, true);
                                        List<LocalStatusModel> errors = null;
                                        if (results != null && results.Count > 0)
                                        {
                                            errors = new List<LocalStatusModel>();
                                            foreach (ValidResult result in results)
                                            {
                                                LocalStatusModel status = new LocalStatusModel();
                                                status.ColumnName = result.ColumnName;
                                                status.ErrorCode = result.ErrorCode;
                                                errors.Add(status);
                                            }
                                        }
                                        List<LocalStatusModel> statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(row.LocalStatus);
                                        // On errors, the entries for _UpdateColumn columns are
                                        // replaced by the new errors. With no errors, those
                                        // entries are cleared.
                                        if (errors != null && errors.Count > 0)
                                        {
                                            if (statusList == null)
                                            {
                                                statusList = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                statusList.RemoveAll(IsReplacedStatus);
                                            }
                                            statusList.AddRange(errors);
                                        }
                                        else if (statusList != null)
                                        {
                                            statusList.RemoveAll(IsClearedStatus);
                                        }
                                        // An empty list is stored as an empty string, not as a
                                        // serialized empty array.
                                        if (statusList == null || statusList.Count == 0)
                                        {
                                            row.LocalStatus = "";
                                        }
                                        else
                                        {
                                            row.LocalStatus = JsonHelper.SerializeObject(statusList);
                                        }
                                        // Only rows tagged Default are promoted to Update.
                                        if (row.Tag == ETagType.Default)
                                        {
                                            row.Tag = ETagType.Update;
                                        }
                                        row.LastUpdateTime = _UpdateTime;
                                        iBaseXDao.SetParameter(updateCmd, nameof(JW_SeniorIndustryAdvancedStyle.UUID), row.UUID);
                                        iBaseXDao.SetParameter(updateCmd, row, _UpdateColumn.ToArray());
                                        iBaseXDao.ExecuteNonQuery(updateCmd);
                                        // The tag statement runs only when IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            iBaseXDao.SetParameter(tagCmd, nameof(JW_SeniorIndustryAdvancedStyle.UUID), row.UUID);
                                            iBaseXDao.ExecuteNonQuery(tagCmd);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorIndustryAdvancedStyle, row.GroupUUID);
                                        // The count goes up once for each written row, as it does
                                        // for skipped rows above.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and clears _TaskResult so later batches stop at once.
                    LogContext.GetLogger().Print.Error("校验高级行业风格失败", ex);
                    _TaskResult = false;
                }
            }

            /// <summary>
            /// Used by RemoveAll before new errors are appended. It matches entries whose column is
            /// in _UpdateColumn.
            /// </summary>
            internal bool IsReplacedStatus(LocalStatusModel status)
            {
                return _UpdateColumn.Contains(status.ColumnName);
            }

            /// <summary>
            /// Used by RemoveAll when there are no errors. It matches the same entries as
            /// IsReplacedStatus.
            /// </summary>
            internal bool IsClearedStatus(LocalStatusModel status)
            {
                return _UpdateColumn.Contains(status.ColumnName);
            }
        }

        /// <summary> 保存数据 </summary>
        private sealed partial class SaveWorker
        {
            /// <summary>
            /// Like the other workers, this one holds a command, a database helper, a key, the tree
            /// status, a result flag and a current/total counter pair.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// The model that this worker writes.
            /// </summary>
            public MSeniorIndustryAdvancedStyle aData;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            /// <summary>
            /// The column list used when selecting parent rows.
            /// </summary>
            public SqlColumn[] _ParentSelectColumns;
        }
    }
}
