/*
 * Applies one batch edit, described by an ImageEditModel, to every SeniorIosMultiSupremacy row
 * whose UUID the caller listed. For each row, EditResult reads it through the DAL select command
 * and lets ImageEditFun change the model. It then re-validates the edited columns with ToValid,
 * merges the errors into the JSON LocalStatus, writes the row back, and may reset its tag with a
 * second command. Rows are handed to EditorMultiTask.RunByData, so the counters and the failure
 * flag are shared by every callback. Progress goes to the TaskCommand row by row, and the returned
 * result carries the total and success counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.EditorDB;
using Editor.BLL.Factory;
using Jw.Common;
using Pro.Common;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {   
        #region 批量修改
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="aComm">命名</param>
        /// <param name="aData">数据</param>
        /// <param name="aKey">Key</param>
        /// <returns></returns>
        public static AdvEditResult EditResult(TaskCommand aComm, ImageEditModel aData, DBKey aKey = null)
        {
            // The result starts at zero counts and is returned as is by the early exits, so a null
            // UUID list or a command cancelled before the start gives Total 0.
            AdvEditResult _EditResult = new AdvEditResult();
            // Collects the GroupUUID of each row that was actually edited, keyed by data type.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();
            // Set to false when any callback throws; later callbacks and the read loop test it and
            // return at once, so the rows left are skipped while the counts reached so far are
            // still returned.
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            try
            {
                List<long> _TaskOldUuid = aData.TaskUuid;
                if (_TaskOldUuid == null) return _EditResult;
                _TaskTotalCount = _TaskOldUuid.Count;
                // Cancellation is checked before Total is set, so a cancelled batch reports Total
                // 0 rather than the list size.
                if (aComm.IsCancel) return _EditResult;
                _EditResult.Total = _TaskTotalCount;
                if (_TaskTotalCount == 0) return _EditResult; //无数据
                // Server time is read once, so every row in this batch gets the same
                // LastUpdateTime.
                DateTime _UpdateTime = PubGet.GetServerTime();
                // One connection serves the whole batch: it is passed to RunByData and used to
                // build every command, and it is disposed only after all callbacks have returned.
                using (DBHelper _DBHelper = BLLFty.CreateDBHelper(aKey))
                {
                    // Bookkeeping columns that are always written back, whether or not the caller
                    // edited them.
                    Dictionary<string, DbType> _Columns = new Dictionary<string, DbType>
                    {
                           {JW_SeniorIosMultiSupremacy._BakTime,DbType.DateTime},
                           {JW_SeniorIosMultiSupremacy._LocalStatus,DbType.String},
                           {JW_SeniorIosMultiSupremacy._Tag,DbType.Int16},
                           {JW_SeniorIosMultiSupremacy._LastOperator,DbType.String},
                           {JW_SeniorIosMultiSupremacy._LastUpdateTime,DbType.DateTime}
                    };
                    // The update writes the columns the caller listed in aData.Coloums plus every
                    // bookkeeping column, each column once.
                    List<string> _UpdateColumns = new List<string>();
                    // For example, with Coloums [A, Tag], _UpdateColumns becomes [A, Tag, BakTime,
                    // LocalStatus, LastOperator, LastUpdateTime]; Tag is not added twice.
                    _UpdateColumns.AddRange(aData.Coloums);
                    foreach (var item in _Columns)
                    {
                        if (!aData.Coloums.Contains(item.Key)) _UpdateColumns.Add(item.Key);
                    }

                    // The callback runs once per UUID with the command's cancellation token, and
                    // each call builds and disposes its own select, update and tag commands.
                    EditorMultiTask.Instance.RunByData(aComm.CancellationToken, _TaskOldUuid, (taskUuid) =>
                    {
                        try
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;
                            List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                            // Filters the select to rows whose UUID equals the one this callback
                            // was given.
                            SqlWhere _Where = SeniorIosMultiSupremacyDAL.Instance.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMultiSupremacy._UUID, taskUuid);
                            _SqlWheres.Add(_Where);

                            using (DbCommand _SelecCommand = SeniorIosMultiSupremacyDAL.Instance.GetSelectCommand(_DbConnection: _DBHelper.Conn, _SqlWheres))
                            {
                                using (DbCommand _UpdateCommand = SeniorIosMultiSupremacyDAL.Instance.GetUpdateCommand(_DbConnection: _DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (DbCommand _UpdateTag = SeniorIosMultiSupremacyDAL.Instance.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        // A null reader is skipped silently, so that UUID adds
                                        // nothing to progress or success.
                                        using (DbDataReader _DataReader = SeniorIosMultiSupremacyDAL.Instance.ExecuteReader(_SelecCommand))
                                        {
                                            if (_DataReader != null)
                                            {
                                                while (_DataReader.Read())
                                                {
                                                    // Rechecked per row, so a failure in another
                                                    // callback or a cancel stops work in the middle of a
                                                    // reader.
                                                    if (!_TaskResult) return;
                                                    if (aComm.IsCancel) return;
                                                    MSeniorIosMultiSupremacy aItem = new MSeniorIosMultiSupremacy();
                                                    ReaderToModel(_DataReader, aItem);
                                                    // When ImageEditFun reports no change, the row is
                                                    // not validated or written and only counts toward
                                                    // progress, not success.
                                                    if (ImageEditFun(aItem, aData))
                                                    {
                                                        // *********开始数据验证 功能模块自定义**************
                                                        List<ValidResult> _ValidResults = ToValid(aKey, aItem, aData.Coloums, true);
                                                        // Stays null when validation finds no errors.
                                                        List<LocalStatusModel> _PropertyChange = null;
                                                        if (_ValidResults != null && _ValidResults.Count > 0)
                                                        {
                                                            // Each validation error becomes a status entry
                                                            // holding just its column name and error code.
                                                            _PropertyChange = new List<LocalStatusModel>();
                                                            foreach (var e in _ValidResults)
                                                            {
                                                                LocalStatusModel aError = new LocalStatusModel();
                                                                aError.ColumnName = e.ColumnName;
                                                                aError.ErrorCode = e.ErrorCode;
                                                                _PropertyChange.Add(aError);
                                                            }
                                                        }
                                                        // LocalStatus holds the row's per-column errors as
                                                        // JSON; a null result is handled below as "no stored
                                                        // errors".
                                                        List<LocalStatusModel> _LocalStatusModes = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorIosMultiSupremacy)aItem).LocalStatus);
                                                            //除去已经校验好的字段
                                                            if (_PropertyChange != null && _PropertyChange.Count > 0)
                                                            {
                                                                // Errors for the edited columns are replaced and
                                                                // others kept; e.g. stored [A:e1, B:e2], edited [A],
                                                                // new error A:e3 gives [B:e2, A:e3].
                                                                if (_LocalStatusModes == null)
                                                                {
                                                                    _LocalStatusModes = new List<LocalStatusModel>();
                                                                }
                                                                else
                                                                {
                                                                    _LocalStatusModes.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                                }
                                                                _LocalStatusModes.AddRange(_PropertyChange);
                                                            }
                                                            else
                                                            {
                                                                // With no new errors, old entries for the edited
                                                                // columns are just dropped, so [A:e1, B:e2] with A
                                                                // edited becomes [B:e2].
                                                                if (_LocalStatusModes != null)
                                                                {
                                                                    _LocalStatusModes.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                                }
                                                            }

                                                            // An empty status list is stored as an empty string
                                                            // rather than as an empty JSON array.
                                                            if (_LocalStatusModes == null || _LocalStatusModes.Count == 0)
                                                            {
                                                                ((JW_SeniorIosMultiSupremacy)aItem).LocalStatus = "";
                                                            }
                                                            else
                                                            {
                                                                ((JW_SeniorIosMultiSupremacy)aItem).LocalStatus = JsonHelper.SerializeObject(_LocalStatusModes);
                                                            }

                                                            // Only a Default tag is promoted to Update; any
                                                            // other tag is left as it is.
                                                            if (((JW_SeniorIosMultiSupremacy)aItem).Tag == ETagType.Default) ((JW_SeniorIosMultiSupremacy)aItem).Tag = ETagType.Update;
                                                            ((JW_SeniorIosMultiSupremacy)aItem).LastUpdateTime = _UpdateTime;
                                                            // The UUID parameter picks the row. The next call
                                                            // fills every column in _UpdateColumns from the
                                                            // model, so BakTime and LastOperator are written
                                                            // with whatever the model holds after ImageEditFun.
                                                            SeniorIosMultiSupremacyDAL.Instance.SetParameter(_UpdateCommand, JW_SeniorIosMultiSupremacy._UUID, ((JW_SeniorIosMultiSupremacy)aItem).UUID);
                                                            SeniorIosMultiSupremacyDAL.Instance.SetParameter(_UpdateCommand, ((JW_SeniorIosMultiSupremacy)aItem), _UpdateColumns.ToArray());
                                                            SeniorIosMultiSupremacyDAL.Instance.ExecuteNonQuery(_UpdateCommand);
                                                            // The tag command runs after the update, on the same
                                                            // UUID, only while IgnoreTagCheck is 0.
                                                            if (EditorConfig.IgnoreTagCheck == 0)
                                                            {
                                                                SeniorIosMultiSupremacyDAL.Instance.SetParameter(_UpdateTag, JW_SeniorIosMultiSupremacy._UUID, ((JW_SeniorIosMultiSupremacy)aItem).UUID);
                                                                SeniorIosMultiSupremacyDAL.Instance.ExecuteNonQuery(_UpdateTag);
                                                            }
                                                        // Recorded only for written rows, after the update
                                                        // has run.
                                                        _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, ((JW_SeniorIosMultiSupremacy)aItem).GroupUUID);
                                                        // Progress and success are counted per row read,
                                                        // through ref increments on the counters shared by
                                                        // all callbacks.
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                        // *********结束数据验证   功能模块自定义**************
                                                    }
                                                    else
                                                    {
                                                        // Unchanged rows still advance progress, so the
                                                        // reported value reaches the total even when nothing
                                                        // is edited.
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged and not rethrown; clearing _TaskResult makes the
                            // remaining callbacks and rows do nothing.
                            FGlobal.Loger.Error(ex);
                            _TaskResult = false;
                        }
                    }, _DBHelper.Conn);
                    
                }

            }
            catch (Exception ex)
            {
                // Errors outside the callbacks are logged, and the partial result is still
                // returned to the caller.
                FGlobal.Loger.Error(ex);
            }

            // SuccessCount holds only written rows, and Total is the number of UUIDs requested.
            return _EditResult;
        }
        #endregion
    }
}
