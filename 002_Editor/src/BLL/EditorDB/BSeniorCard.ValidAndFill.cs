/*
 * Two routines in the partial BSeniorCard class rewrite a batch of senior-card rows picked by a
 * list of ids. ValidInternal fills empty URLs with a default, re-runs field validation and
 * rewrites the row's stored error list; FroceFillInternal writes one given value into one named
 * field and sets or clears the error entry for one column. Both build an id filter, prepare a
 * select, an update and a tag command on the caller's connection, then stream rows through
 * ReaderToModel, merge the JSON LocalStatus list, promote a Default tag to Update, stamp
 * LastUpdateTime and run the update. They share caller-owned state by ref: _TaskResult, set false
 * on an exception and checked on entry, and _TaskCurrentCount, advanced per processed row and
 * reported through the task command.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System.Collections.Concurrent;
using System.Linq;
using Editor.Domain.CommEnum;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        /// <summary>
        /// 檢查
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aGuids"></param>
        /// <param name="aKey"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_TaskResult"></param>
        /// <param name="_SelectColumn"></param>
        /// <param name="_UpdateColumn"></param>
        /// <param name="_ValidColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        /// <param name="_UpdateTime"></param>
        internal void ValidInternal(TaskCommand aCommand, List<long> aGuids, DBKey aKey, DBHelper _DBHelper,
            TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumn, string[] _UpdateColumn, List<string> _ValidColumns,
            ref int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime, string _DefaultUrl, string _Para)
        {
            // Any exception while reading, validating or writing is caught below and turns
            // _TaskResult false; rows already updated before the failure are not undone by this
            // method.
            try
            {
                // Returns at once when the task is cancelled or an earlier call sharing the same
                // _TaskResult has failed, so a chain of batch calls stops after the first failure;
                // no progress is counted for the skipped ids.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    return;
                }

                List<SqlWhere> _FieldWheres = new List<SqlWhere>();

                // The select is limited to rows whose column, named by the oqqFtsfPOW0(42344)
                // lookup, holds one of aGuids; the same lookup later names the parameter that
                // carries each row's UUID in the update and tag commands.
                SqlWhere _GuidWhere = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aGuids);
                _FieldWheres.Add(_GuidWhere);

                // Only the columns in _SelectColumn are read, so ReaderToModel fills just those
                // properties and the rest of each model keeps its defaults.
                using (DbCommand selectComm = _SeniorCard.GetSelectCommand(_DBHelper.Conn
                                                                                    , _FieldWheres
                                                                                    , null
                                                                                    , null
                                                                                    , _SelectColumn))
                {
                    // The update command is built once and reused for every row; its parameters
                    // are overwritten before each execution.
                    using (DbCommand updateComm = _SeniorCard.GetUpdateCommand(_DBHelper.Conn
                                                                          , 0
                                                                          , _UpdateColumn))
                    {
                        // The tag command is likewise prepared once and re-run per row with a new
                        // UUID parameter.
                        using (DbCommand commTag = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader read = _SeniorCard.ExecuteReader(selectComm))
                            {
                                // A null reader means nothing is processed and the progress count
                                // is left unchanged.
                                if (read != null)
                                {
                                    while (read.Read())
                                    {
                                        // A fresh model per row keeps values of the previous row
                                        // from carrying over into properties not in _SelectColumn.
                                        MSeniorCard iCard = new MSeniorCard();
                                        ReaderToModel(read, iCard, _SelectColumn);

                                        // Empty or null URLs are replaced by _DefaultUrl before
                                        // validation, so validation judges the default; if a URL
                                        // column is in _UpdateColumn the default is also written
                                        // back, e.g. ProUrl2 null with _DefaultUrl "d" is stored
                                        // as "d".
                                        if (string.IsNullOrEmpty(iCard.TargetUrl))
                                        {
                                            iCard.TargetUrl = _DefaultUrl;
                                        }
                                        if (string.IsNullOrEmpty(iCard.ProUrl1))
                                        {
                                            iCard.ProUrl1 = _DefaultUrl;
                                        }
                                        if (string.IsNullOrEmpty(iCard.ProUrl2))
                                        {
                                            iCard.ProUrl2 = _DefaultUrl;
                                        }

                                        //在範圍內
                                        bool bInRange = IsInRange(iCard, _ValidColumns, _Para);
                                        // Rows outside the range still count as processed so
                                        // progress can reach _TaskTotalCount, but they are not
                                        // updated, tagged or added to the tree status.
                                        if (!bInRange)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // Each failure returned by ToValid is reduced to a
                                        // LocalStatusModel holding only its column name and error
                                        // code.
                                        List<ValidResult> _ValidResults = ToValid(aKey, iCard, _ValidColumns, true);

                                        List<LocalStatusModel> _CurLocals = null;
                                        List<LocalStatusModel> _CardLocals = null;

                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                        {
                                            _CurLocals = new List<LocalStatusModel>();

                                            foreach (var item in _ValidResults)
                                            {
                                                var _NewModel = new LocalStatusModel();
                                                _NewModel.ColumnName = item.ColumnName;
                                                _NewModel.ErrorCode = item.ErrorCode;

                                                _CurLocals.Add(_NewModel);
                                            }
                                        }
                                        // The row's stored LocalStatus JSON is parsed; the code
                                        // below handles a null result by starting a new list when
                                        // there are errors to add.
                                        _CardLocals = JsonHelper.Deserialize<List<LocalStatusModel>>(iCard.LocalStatus);
                                        // Entries for columns in _UpdateColumn are replaced by the
                                        // new results while entries for other columns are kept,
                                        // e.g. stored [Title:E1, ShowUrl:E2], _UpdateColumn
                                        // holding Title and ProUrl1, new [ProUrl1:E3] gives
                                        // [ShowUrl:E2, ProUrl1:E3]; removal is keyed on
                                        // _UpdateColumn, not on _ValidColumns.
                                        if (_CurLocals != null && _CurLocals.Count > 0)
                                        {
                                            if (_CardLocals == null)
                                            {
                                                _CardLocals = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _CardLocals.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                            }
                                            _CardLocals.AddRange(_CurLocals);
                                        }
                                        else if (_CardLocals != null)
                                        {
                                            // With no new failures, old entries for the updated
                                            // columns are simply dropped, so a row that now passes
                                            // loses its earlier errors for those columns.
                                            _CardLocals.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }

                                        // An empty list is stored as an empty string rather than
                                        // as a serialized empty array.
                                        if (_CardLocals == null || _CardLocals.Count == 0)
                                        {
                                            iCard.LocalStatus = "";
                                        }
                                        else
                                        {
                                            iCard.LocalStatus = JsonHelper.SerializeObject(_CardLocals);
                                        }

                                        // Only a Default tag is moved to Update; any other tag is
                                        // kept as it is.
                                        if (iCard.Tag == ETagType.Default)
                                        {
                                            iCard.Tag = ETagType.Update;
                                        }

                                        // Every row written by this call gets the same
                                        // caller-supplied timestamp.
                                        iCard.LastUpdateTime = _UpdateTime;

                                        // The key parameter gets the row's UUID, then values for
                                        // the _UpdateColumn names are copied from the model;
                                        // LocalStatus, Tag and LastUpdateTime changes made above
                                        // reach the database only if those names are in
                                        // _UpdateColumn.
                                        _SeniorCard.SetParameter(updateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), iCard.UUID);
                                        _SeniorCard.SetParameter(updateComm, iCard, _UpdateColumn.ToArray());
                                        _SeniorCard.ExecuteNonQuery(updateComm);

                                        // The tag command runs for the same UUID only when
                                        // EditorConfig.IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SeniorCard.SetParameter(commTag, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), iCard.UUID);
                                            _SeniorCard.ExecuteNonQuery(commTag);
                                        }

                                        // The row's GroupUUID is recorded under the SeniorCard
                                        // data type in the shared tree status.
                                        _TreeStatus.Add(EDataType.SeniorCard, iCard.GroupUUID);

                                        // A processed row advances the shared counter and reports
                                        // the new value against the total.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception wc)
            {
                // Logs the exception under a message from the oqqFtsfPOW0(194682) lookup, then
                // sets _TaskResult false so the caller and later calls in the chain see the
                // failure.
                App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(194682), wc);
                _TaskResult = false;
            }
        }

        /// <summary>
        /// 填充
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aGuids"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_TaskResult"></param>
        /// <param name="_SelectColumns"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_ErrorModel"></param>
        /// <param name="ValidColumn"></param>
        /// <param name="_UpdateTime"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        internal void FroceFillInternal(TaskCommand aComm, List<long> aGuids, string aColumn, string aData, DBHelper _DBHelper,
            TreeEditStatusFactory _TreeStatus, ref bool _TaskResult, SqlColumn[] _SelectColumns, List<string> _UpdateColumns,
            LocalStatusModel _ErrorModel, string ValidColumn, DateTime _UpdateTime, ref int _TaskCurrentCount, int _TaskTotalCount)
        {
            // Any exception is caught below, logged and turns _TaskResult false; rows written
            // before it stay written.
            try
            {
                // Returns at once if an earlier call sharing _TaskResult has failed or the task is
                // cancelled.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    return;
                }

                List<SqlWhere> _FieldWheres = new List<SqlWhere>();

                // Rows are selected by the same id-column lookup used for the UUID parameter of
                // the update and tag commands.
                SqlWhere _GuidWhere = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aGuids);
                _FieldWheres.Add(_GuidWhere);

                using (DbCommand selectComm = _SeniorCard.GetSelectCommand(_DBHelper.Conn
                                                                               , _FieldWheres
                                                                               , null
                                                                               , null
                                                                               , _SelectColumns))
                {
                    // Both commands are prepared once and reused for every row; the update covers
                    // exactly the _UpdateColumns names.
                    using (DbCommand updateComm = _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (DbCommand commTag = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader read = _SeniorCard.ExecuteReader(selectComm))
                            {
                                if (read != null)
                                {
                                    while (read.Read())
                                    {
                                        // Both flags are re-checked before each row, so a cancel
                                        // stops the batch mid-stream; rows already written stay
                                        // written and the remaining rows are not counted.
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        // A fresh model per row keeps values from the previous row
                                        // out of unread properties.
                                        MSeniorCard iCard = new MSeniorCard();
                                        ReaderToModel(read, iCard, _SelectColumns);

                                        // The merge is keyed on the single ValidColumn: a non-null
                                        // _ErrorModel replaces that column's entry, a null one
                                        // removes it, e.g. stored [Title:E1, DescText:E2] with
                                        // ValidColumn "Title" and no _ErrorModel gives
                                        // [DescText:E2]; the same _ErrorModel instance is added to
                                        // every row.
                                        List<LocalStatusModel> _CardLocals = JsonHelper.Deserialize<List<LocalStatusModel>>(iCard.LocalStatus);
                                        if (_ErrorModel != null)
                                        {
                                            if (_CardLocals == null)
                                            {
                                                _CardLocals = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _CardLocals.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }
                                            _CardLocals.Add(_ErrorModel);
                                        }
                                        else if (_CardLocals != null)
                                        {
                                            _CardLocals.RemoveAll(e => e.ColumnName == ValidColumn);
                                        }

                                        // An empty list is stored as an empty string rather than
                                        // as a serialized empty array.
                                        if (_CardLocals == null || _CardLocals.Count == 0)
                                        {
                                            iCard.LocalStatus = "";
                                        }
                                        else
                                        {
                                            iCard.LocalStatus = JsonHelper.SerializeObject(_CardLocals);
                                        }

                                        // Only a Default tag is moved to Update; any other tag is
                                        // kept.
                                        if (iCard.Tag == ETagType.Default)
                                        {
                                            iCard.Tag = ETagType.Update;
                                        }

                                        // A null aColumn skips the value write; the switch matches
                                        // the exact, case-sensitive names below, and any other
                                        // name changes no field while the row is still rewritten
                                        // with its new status, tag and time.
                                        if (aColumn != null)
                                        {
                                            switch (aColumn)
                                            {
                                                case "Title":
                                                    iCard.Title = aData;
                                                    break;
                                                case "DescText":
                                                    iCard.DescText = aData;
                                                    break;
                                                case "TargetUrl":
                                                    iCard.TargetUrl = aData;
                                                    break;
                                                case "ShowUrl":
                                                    iCard.ShowUrl = aData;
                                                    break;
                                                case "ProTitle1":
                                                    iCard.ProTitle1 = aData;
                                                    break;
                                                case "ProDesc1":
                                                    iCard.ProDesc1 = aData;
                                                    break;
                                                case "ProPrice1":
                                                    iCard.ProPrice1 = aData;
                                                    break;
                                                case "ProUrl1":
                                                    iCard.ProUrl1 = aData;
                                                    break;
                                                case "ProPicImg1":
                                                    iCard.ProPicImg1 = aData;
                                                    break;
                                                case "ProTitle2":
                                                    iCard.ProTitle2 = aData;
                                                    break;
                                                case "ProDesc2":
                                                    iCard.ProDesc2 = aData;
                                                    break;
                                                case "ProPrice2":
                                                    iCard.ProPrice2 = aData;
                                                    break;
                                                case "ProUrl2":
                                                    iCard.ProUrl2 = aData;
                                                    break;
                                                case "ProPicImg2":
                                                    iCard.ProPicImg2 = aData;
                                                    break;
                                            }
                                        }

                                        // Every row written by this call gets the same
                                        // caller-supplied timestamp.
                                        iCard.LastUpdateTime = _UpdateTime;

                                        // The key parameter gets the row's UUID, then the model's
                                        // values for _UpdateColumns are bound; the filled field is
                                        // saved only if its name is in _UpdateColumns.
                                        _SeniorCard.SetParameter(updateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), iCard.UUID);
                                        _SeniorCard.SetParameter(updateComm, iCard, _UpdateColumns.ToArray());
                                        _SeniorCard.ExecuteNonQuery(updateComm);

                                        // The tag command runs for the same UUID only when
                                        // EditorConfig.IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _SeniorCard.SetParameter(commTag, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), iCard.UUID);
                                            _SeniorCard.ExecuteNonQuery(commTag);
                                        }

                                        // The row's GroupUUID is recorded under the SeniorCard
                                        // data type in the shared tree status.
                                        _TreeStatus.Add(EDataType.SeniorCard, iCard.GroupUUID);

                                        // A processed row advances the shared counter and reports
                                        // the new value against the total.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception wc)
            {
                // Logs only the exception, with no message text, and sets _TaskResult false so
                // later calls return at once.
                App.Logging.LogContext.GetLogger().Print.Error(wc);
                _TaskResult = false;
            }
        }
    }
}
