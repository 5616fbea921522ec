/*
 * Batch workers for senior banner rows. Each UpdateTask or ValidTask call receives one list of
 * UUIDs, selects those rows, edits each row in memory and writes it back through an update command
 * built once per call and given new parameter values for each row. ColumnUpdateWorker sets one
 * chosen column to a single value. FillDefaultUrlTask puts a default URL into empty link columns
 * and then applies _FixedPara, and DelTrackParaTask applies RemoveTrackParaFromColumns; these two
 * then re-validate the row and rebuild its error list. Every written row also gets its LocalStatus
 * JSON error list merged, a Default tag switched to Update, LastUpdateTime stamped, an optional
 * default-tag command run, its group added to the tree status and the progress counter advanced.
 * _TaskResult acts as the failure flag: an exception is logged and sets it false, and later calls
 * then return at their first check.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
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
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows;
using System.Windows.Interop;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Banner
    /// </summary>
    public partial class BSeniorBanner
    {
        #region 修改.
        private sealed partial class ColumnUpdateWorker
        {
            /// <summary>
            /// Writes aData into the column named by aColumn on every row whose UUID is in
            /// taskUuid, and uses _ErrorModel as that column's validation result for all of them.
            /// Neither value changes inside the loop, so each row in the batch gets the same value
            /// and the same status. The method returns without work when _TaskResult is already
            /// false or aComm reports cancellation, so a failure recorded earlier stops every batch
            /// that follows.
            /// </summary>
            internal void UpdateTask(List<long> taskUuid)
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

                    // The WHERE clause limits the select to the UUIDs of this batch, so each call
                    // only reads and rewrites its own rows.
                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    SqlWhere intoWhere = ddataaccess.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBanner.UUID), taskUuid);
                    aWhere.Add(intoWhere);
                    // The select, update and default-tag commands are created once per batch and
                    // disposed together by the nested using blocks, also on the early returns
                    // inside the loop. The update and tag commands only get new parameter values
                    // for each row.
                    using (DbCommand aSelect = ddataaccess.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumns))
                    {
                        using (DbCommand aUpdate = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand aDefaultTag = ddataaccess.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // A null reader means no row is touched and no progress is
                                // reported for this batch.
                                using (DbDataReader dr = ddataaccess.ExecuteReader(aSelect))
                                {
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            // These checks run again for every row, so a
                                            // cancellation or a failure recorded in _TaskResult
                                            // stops the loop mid-batch. Rows already written stay
                                            // written, and the remaining ones are neither updated
                                            // nor counted.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            MSeniorBanner MBanner = new MSeniorBanner();
                                            // Only the columns in _SelectColumns are loaded into a
                                            // new model, so any property not filled here still
                                            // holds its initial value when _UpdateColumns is
                                            // written below.
                                            ReaderToModel(dr, MBanner, _SelectColumns);

                                            // A null result from Deserialize is treated as a row
                                            // with no status entries.
                                            List<LocalStatusModel> LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(MBanner.LocalStatus);
                                            // With an error model, any older entry for ValidColumn
                                            // is replaced by it; without one, the entries for
                                            // ValidColumn are removed. For example, entries
                                            // [Title, ShowUrl] with ValidColumn Title and no error
                                            // leave [ShowUrl]; with an error they become [ShowUrl,
                                            // the new Title entry].
                                            if (_ErrorModel != null)
                                            {
                                                if (LocalStatus == null)
                                                {
                                                    LocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    LocalStatus.RemoveAll(e => e.ColumnName == ValidColumn);
                                                }
                                                LocalStatus.Add(_ErrorModel);
                                            }
                                            else if (LocalStatus != null)
                                            {
                                                LocalStatus.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }
                                            // An empty list is stored as an empty string rather
                                            // than as an empty JSON array, the same as in the
                                            // other two workers.
                                            if (LocalStatus == null || LocalStatus.Count == 0)
                                            {
                                                MBanner.LocalStatus = "";
                                            }
                                            else
                                            {
                                                MBanner.LocalStatus = JsonHelper.SerializeObject(LocalStatus);
                                            }
                                            // Only a Default tag is moved to Update; any other tag
                                            // is kept as it is.
                                            if (MBanner.Tag == ETagType.Default)
                                            {
                                                MBanner.Tag = ETagType.Update;
                                            }

                                            // aColumn selects which property receives aData. A
                                            // name not listed here leaves every data column
                                            // unchanged, yet the row is still stamped, re-tagged
                                            // and written below.
                                            switch (aColumn)
                                            {
                                                case nameof(JW_SeniorBanner.Title):
                                                    MBanner.Title = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.DescText):
                                                    MBanner.DescText = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.TargetUrl):
                                                    MBanner.TargetUrl = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.ShowUrl):
                                                    MBanner.ShowUrl = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.PicImg):
                                                    MBanner.PicImg = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.SubpathH11):
                                                    MBanner.SubpathH11 = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.SubpathUrl1):
                                                    MBanner.SubpathUrl1 = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.SubpathH12):
                                                    MBanner.SubpathH12 = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.SubpathUrl2):
                                                    MBanner.SubpathUrl2 = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.SubpathH13):
                                                    MBanner.SubpathH13 = aData;
                                                    break;
                                                case nameof(JW_SeniorBanner.SubpathUrl3):
                                                    MBanner.SubpathUrl3 = aData;
                                                    break;
                                            }
                                            // _UpdateTime does not change during the loop, so
                                            // every row edited in this call gets the same
                                            // LastUpdateTime.
                                            MBanner.LastUpdateTime = _UpdateTime;
                                            // The UUID parameter keys the UPDATE to this row, and
                                            // the second call fills the value of every column in
                                            // _UpdateColumns from the edited model.
                                            ddataaccess.SetParameter(aUpdate, nameof(JW_SeniorBanner.UUID), MBanner.UUID);
                                            ddataaccess.SetParameter(aUpdate, MBanner, _UpdateColumns.ToArray());
                                            ddataaccess.ExecuteNonQuery(aUpdate);
                                            // When IgnoreTagCheck is 0, the default-tag command
                                            // also runs for this UUID after the update; any other
                                            // value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ddataaccess.SetParameter(aDefaultTag, nameof(JW_SeniorBanner.UUID), MBanner.UUID);
                                                ddataaccess.ExecuteNonQuery(aDefaultTag);
                                            }
                                            // The group is added once for each written row, so a
                                            // group with several edited rows is passed to
                                            // _TreeStatus several times.
                                            _TreeStatus.Add(EDataType.SeniorBanner, MBanner.GroupUUID);
                                            // Progress counts rows, not batches. CountIncrement
                                            // takes the counter by ref, so the field itself is
                                            // advanced before it is reported against
                                            // _TaskTotalCount.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends this batch, is logged, and clears _TaskResult so that
                    // later batches return at their first check. This method does not undo rows it
                    // already wrote.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Holds the settings and running state for one default-URL pass. The caller fills the
        /// public fields, then calls UpdateTask once per UUID batch. _TaskResult has to start as
        /// true, or UpdateTask returns at once.
        /// </summary>
        private sealed class FillDefaultUrlTask
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// Columns read into the model for each row. They must cover the URL columns, the
            /// status and tag fields and everything in _UpdateColumn, or unread values are written
            /// back as initial values.
            /// </summary>
            public SqlColumn[] _SelectColumn;
            /// <summary>
            /// Columns written back for each row. These names also decide which existing
            /// LocalStatus entries are dropped before the new validation errors are added.
            /// </summary>
            public string[] _UpdateColumn;
            /// <summary>
            /// Value written into TargetUrl and SubpathUrl1 to SubpathUrl3 when they are null or
            /// empty.
            /// </summary>
            public string _DefaultUrl;
            /// <summary>
            /// Columns passed both to _FixedPara and to ToValid for each row.
            /// </summary>
            public List<string> _ValidColumns;
            /// <summary>
            /// Passed unchanged to _FixedPara for every row.
            /// </summary>
            public string _Para;
            /// <summary>
            /// _TaskCurrentCount and _TaskTotalCount form the progress pair reported to aCommand
            /// after each row, whether that row was written or skipped.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Unlike ColumnUpdateWorker, cancellation and _TaskResult are checked only before the
            /// query, so a batch that has started runs through all of its rows.
            /// </summary>
            internal void UpdateTask(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    SqlWhere intoWhere = ddataaccess.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBanner.UUID), taskUuid);
                    aWhere.Add(intoWhere);
                    using (DbCommand aSelect = ddataaccess.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumn))
                    {
                        using (DbCommand aUpdate = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand aDefaultTag = ddataaccess.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader dr = ddataaccess.ExecuteReader(aSelect))
                                {
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            MSeniorBanner MBanner = new MSeniorBanner();
                                            ReaderToModel(dr, MBanner, _SelectColumn);
                                            // Each of the four link columns is filled on its own:
                                            // a row with TargetUrl set and SubpathUrl2 empty only
                                            // gets SubpathUrl2 changed.
                                            if (string.IsNullOrEmpty(MBanner.TargetUrl))
                                            {
                                                MBanner.TargetUrl = _DefaultUrl;
                                            }
                                            if (string.IsNullOrEmpty(MBanner.SubpathUrl1))
                                            {
                                                MBanner.SubpathUrl1 = _DefaultUrl;
                                            }
                                            if (string.IsNullOrEmpty(MBanner.SubpathUrl2))
                                            {
                                                MBanner.SubpathUrl2 = _DefaultUrl;
                                            }
                                            if (string.IsNullOrEmpty(MBanner.SubpathUrl3))
                                            {
                                                MBanner.SubpathUrl3 = _DefaultUrl;
                                            }
                                            // When _FixedPara returns false, the row counts as
                                            // done for progress but is neither validated nor
                                            // written, so the URLs filled in above are not saved
                                            // for it.
                                            if (!_FixedPara(MBanner, _Para, _ValidColumns))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            #region 验证.
                                            // Validation runs again on the _ValidColumns of the
                                            // edited model, and each failure becomes a LocalStatus
                                            // entry holding its column name and error code.
                                            List<ValidResult> aValid = ToValid(aKey, MBanner, _ValidColumns, true);
                                            List<LocalStatusModel> aErrorStatus = null;
                                            if (aValid != null && aValid.Count > 0)
                                            {
                                                aErrorStatus = new List<LocalStatusModel>();
                                                foreach (var key in aValid)
                                                {
                                                    LocalStatusModel itemStatus = new LocalStatusModel();
                                                    itemStatus.ColumnName = key.ColumnName;
                                                    itemStatus.ErrorCode = key.ErrorCode;
                                                    aErrorStatus.Add(itemStatus);
                                                }
                                            }
                                            // Existing entries for any column in _UpdateColumn are
                                            // replaced by the new errors, and entries for other
                                            // columns are kept; with no new errors, those entries
                                            // are just dropped. For example, old [TargetUrl,
                                            // Title], with only TargetUrl in _UpdateColumn and a
                                            // new TargetUrl error, becomes [Title, new TargetUrl].
                                            List<LocalStatusModel> LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(MBanner.LocalStatus);
                                            if (aErrorStatus != null && aErrorStatus.Count > 0)
                                            {
                                                if (LocalStatus == null)
                                                {
                                                    LocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                LocalStatus.AddRange(aErrorStatus);
                                            }
                                            else if (LocalStatus != null)
                                            {
                                                LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                            }
                                            if (LocalStatus == null || LocalStatus.Count == 0)
                                            {
                                                MBanner.LocalStatus = "";
                                            }
                                            else
                                            {
                                                MBanner.LocalStatus = JsonHelper.SerializeObject(LocalStatus);
                                            }
                                            #endregion

                                            // The tag change, timestamp, update, optional
                                            // default-tag command, tree status entry and progress
                                            // step follow the same order as in ColumnUpdateWorker.
                                            if (MBanner.Tag == ETagType.Default)
                                            {
                                                MBanner.Tag = ETagType.Update;
                                            }
                                            MBanner.LastUpdateTime = _UpdateTime;
                                            ddataaccess.SetParameter(aUpdate, nameof(JW_SeniorBanner.UUID), MBanner.UUID);
                                            ddataaccess.SetParameter(aUpdate, MBanner, _UpdateColumn.ToArray());
                                            ddataaccess.ExecuteNonQuery(aUpdate);
                                            // The default-tag command runs only after this row's
                                            // update, and only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ddataaccess.SetParameter(aDefaultTag, nameof(JW_SeniorBanner.UUID), MBanner.UUID);
                                                ddataaccess.ExecuteNonQuery(aDefaultTag);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorBanner, MBanner.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same failure handling as the other workers: the error is logged, _TaskResult
                    // is cleared and rows already written are left as they are.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class DelTrackParaTask
        {
            /// <summary>
            /// Same shared state as FillDefaultUrlTask but without a default URL or _Para. The
            /// caller sets it and calls ValidTask once per UUID batch, with _TaskResult first set
            /// to true.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            /// <summary>
            /// As in FillDefaultUrlTask, the selected columns must include everything in
            /// _UpdateColumn, because each row is written back from a freshly loaded model.
            /// </summary>
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;

            /// <summary>
            /// Reads each row of the batch, runs RemoveTrackParaFromColumns over _ValidColumns, and
            /// writes the row only when that call returns true. Like FillDefaultUrlTask, it checks
            /// cancellation and _TaskResult only once, before the query.
            /// </summary>
            internal void ValidTask(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    List<SqlWhere> aWhere = new List<SqlWhere>();
                    SqlWhere intoWhere = ddataaccess.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorBanner.UUID), taskUuid);
                    aWhere.Add(intoWhere);
                    using (DbCommand aSelect = ddataaccess.GetSelectCommand(_DBHelper.Conn, aWhere, null, null, _SelectColumn))
                    {
                        using (DbCommand aUpdate = ddataaccess.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand aDefaultTag = ddataaccess.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader dr = ddataaccess.ExecuteReader(aSelect))
                                {
                                    if (dr != null)
                                    {
                                        while (dr.Read())
                                        {
                                            MSeniorBanner MBanner = new MSeniorBanner();
                                            ReaderToModel(dr, MBanner, _SelectColumn);
                                            // A false result marks the row as done for progress
                                            // without validating or writing it.
                                            if (!RemoveTrackParaFromColumns(MBanner, _ValidColumns))
                                            {
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }

                                            #region 验证.
                                            // Validation covers the same _ValidColumns that
                                            // RemoveTrackParaFromColumns was given.
                                            List<ValidResult> aValid = ToValid(aKey, MBanner, _ValidColumns, true);
                                            List<LocalStatusModel> aErrorStatus = null;
                                            if (aValid != null && aValid.Count > 0)
                                            {
                                                aErrorStatus = new List<LocalStatusModel>();
                                                foreach (var key in aValid)
                                                {
                                                    LocalStatusModel itemStatus = new LocalStatusModel();
                                                    itemStatus.ColumnName = key.ColumnName;
                                                    itemStatus.ErrorCode = key.ErrorCode;
                                                    aErrorStatus.Add(itemStatus);
                                                }
                                            }
                                            List<LocalStatusModel> LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(MBanner.LocalStatus);
                                            // With new errors, the entries for _UpdateColumn
                                            // columns are replaced just as in FillDefaultUrlTask.
                                            // Without errors, the removal uses IsClearedColumn
                                            // instead of _UpdateColumn, so the two branches can
                                            // drop different sets of entries.
                                            if (aErrorStatus != null && aErrorStatus.Count > 0)
                                            {
                                                if (LocalStatus == null)
                                                {
                                                    LocalStatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    LocalStatus.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                }
                                                LocalStatus.AddRange(aErrorStatus);
                                            }
                                            else if (LocalStatus != null)
                                            {
                                                LocalStatus.RemoveAll(IsClearedColumn);
                                            }
                                            if (LocalStatus == null || LocalStatus.Count == 0)
                                            {
                                                MBanner.LocalStatus = "";
                                            }
                                            else
                                            {
                                                MBanner.LocalStatus = JsonHelper.SerializeObject(LocalStatus);
                                            }
                                            #endregion

                                            // Only a Default tag becomes Update. The row is then
                                            // stamped with the shared _UpdateTime and written
                                            // through the update command built once for this
                                            // batch.
                                            if (MBanner.Tag == ETagType.Default)
                                            {
                                                MBanner.Tag = ETagType.Update;
                                            }
                                            MBanner.LastUpdateTime = _UpdateTime;
                                            ddataaccess.SetParameter(aUpdate, nameof(JW_SeniorBanner.UUID), MBanner.UUID);
                                            ddataaccess.SetParameter(aUpdate, MBanner, _UpdateColumn.ToArray());
                                            ddataaccess.ExecuteNonQuery(aUpdate);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ddataaccess.SetParameter(aDefaultTag, nameof(JW_SeniorBanner.UUID), MBanner.UUID);
                                                ddataaccess.ExecuteNonQuery(aDefaultTag);
                                            }
                                            // The group is added for each written row, and
                                            // progress advances by one row either way.
                                            _TreeStatus.Add(EDataType.SeniorBanner, MBanner.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends this batch and clears _TaskResult, so every later
                    // ValidTask call returns at its first check.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion
    }
}
