/*
 * Re-runs validation on each mobile short sublink selected by the task split and stores the result
 * in the row's LocalStatus JSON. ValidAll and CalibrationAll share one flow.
 * BFrom.BMobileShortSublinks.DataToTask hands UUID keys to a callback, which reads the matching
 * rows, asks a gate method whether each row needs work, calls ToValid, merges the errors into
 * LocalStatus and writes the row back through the update command. The two methods differ only in
 * the gate, which is ValidReady for ValidAll and ClearUrls for CalibrationAll. The shared
 * _TaskResult flag halts work after the first exception and is returned, while cancelling stops
 * the work but leaves it true.
 */
using App.Logging;
using Editor.BLL;
using Editor.BLL.EditorDB;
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

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        /// <summary>
        /// 校验全部
        /// </summary>
        public override bool ValidAll(TaskCommand aCommand, DBKey aKey, string[] aColumn)
        {
            var _HelperCreator = DBHelperProvider.Instance.GetCreator(aKey);
            if (!_HelperCreator.IsOK)
            {
                return false;
            }
            using (DBHelper _DBHelper = _HelperCreator.Create(DBPathTools.GetPath(aKey)))
            {
                if (!_DBHelper.IsOK)
                {
                    return true;
                }
                var _TreeStatus = DalFactory.EditorDB.CreateTreeEditStatus(_DBHelper.Conn);
                if (!_TreeStatus.IsOK)
                {
                    return false;
                }
                bool _TaskResult = true;
                // The valid columns plus LocalStatus. This list sets which columns the update
                // writes and also which stored LocalStatus entries are dropped before the new
                // errors are added, so every column named here has its old error cleared on each
                // pass.
                string[] _UpdateColumn = ColumnTools.Merge(BMobileShortSublinks.mobileShortSublinksDal.ValidColumns, "LocalStatus");
                List<string> _ValidColumns = BMobileShortSublinks.mobileShortSublinksDal.ValidColumns;
                string _PCPara = "";
                string _MPara = "";
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // Taken once before any row is read, so every row written in this run gets the
                // same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                BFrom.BMobileShortSublinks.DataToTask(_DBHelper, aKey, (int)EDataType.MobileShortSublinks, (taskUuid) =>
                {
                    try
                    {
                        // Cancel and earlier failure are checked only once per task key; the row
                        // loop below does not check them, so a key that has started is read to its
                        // end.
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _UuidWhere = BMobileShortSublinks.mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.LeftAndRight, StringTable.StringTable.GetString(27442), taskUuid);
                        _Where.Add(_UuidWhere);
                        DbCommand _SelectComm = BMobileShortSublinks.mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null);
                        // The update and default-tag commands are built once per key and reused
                        // for each row by resetting their parameters.
                        DbCommand _UpdateComm = BMobileShortSublinks.mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);
                        DbCommand _ClearTagComm = BMobileShortSublinks.mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                        using (DbDataReader _Reader = BMobileShortSublinks.mobileShortSublinksDal.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    MMobileShortSublinks _Data = new MMobileShortSublinks();
                                    BMobileShortSublinks.ReaderToModel(_Reader, _Data);
                                    // Rows that ValidReady rejects still count toward progress but
                                    // are neither validated nor written, and their group is not
                                    // recorded.
                                    if ((ValidReady(_Data, _ValidColumns, _PCPara, _MPara)) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    List<ValidResult> errorItems = ToValid(aKey, _Data);
                                    List<LocalStatusModel> tErrList = null;
                                    if (errorItems != null && errorItems.Count > 0)
                                    {
                                        // Each ValidResult is reduced to its column name and error
                                        // code, the shape stored in LocalStatus.
                                        tErrList = new List<LocalStatusModel>();
                                        foreach (ValidResult tErr in errorItems)
                                        {
                                            LocalStatusModel tInsertItem = new LocalStatusModel();
                                            tInsertItem.ColumnName = tErr.ColumnName;
                                            tInsertItem.ErrorCode = tErr.ErrorCode;
                                            tErrList.Add(tInsertItem);
                                        }
                                    }
                                    // LocalStatus holds a JSON list of column and error pairs.
                                    // Entries for columns outside _UpdateColumn are kept, and
                                    // those inside it are replaced by this pass's errors. For
                                    // example, if the stored list is [A, X], where A is a valid
                                    // column and X is not, and ToValid reports B, the result is
                                    // [X, B]. With no errors the result is [X], and a stored [A]
                                    // with no errors becomes empty.
                                    var tJsonList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
                                    if (tErrList != null && tErrList.Count > 0)
                                    {
                                        if (tJsonList == null)
                                        {
                                            tJsonList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            // Entries for the columns this pass checks are removed
                                            // before the new ones are added, so a re-checked
                                            // column does not keep its old error beside the new
                                            // one.
                                            tJsonList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }
                                        tJsonList.AddRange(tErrList);
                                    }
                                    else
                                    {
                                        // With no new errors, only the old entries for the
                                        // re-checked columns are dropped, and a null list stays
                                        // null.
                                        if (tJsonList != null)
                                        {
                                            tJsonList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }
                                    }
                                    // An empty or absent list is stored as an empty string rather
                                    // than as serialized JSON.
                                    if (tJsonList == null || tJsonList.Count == 0)
                                    {
                                        _Data.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Data.LocalStatus = JsonHelper.SerializeObject(tJsonList);
                                    }
                                    // A Default tag is moved to Logic, and other tags are left as
                                    // they were.
                                    if (_Data.Tag == ETagType.Default)
                                    {
                                        _Data.Tag = ETagType.Logic;
                                    }
                                    _Data.LastUpdateTime = _UpdateTime;
                                    // The UUID parameter picks the row, and the second call fills
                                    // in the values of the _UpdateColumn columns from _Data.
                                    BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_UpdateComm, StringTable.StringTable.GetString(27442), _Data.UUID);
                                    BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_UpdateComm, _Data, _UpdateColumn.ToArray());
                                    BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_UpdateComm);
                                    // Only when IgnoreTagCheck is 0 does the default-tag command
                                    // run for the same UUID, and it always runs after the update.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_ClearTagComm, StringTable.StringTable.GetString(27442), _Data.UUID);
                                        BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_ClearTagComm);
                                    }
                                    // The parent group is recorded in the tree edit status for
                                    // each row written.
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, _Data.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    catch (Exception Err)
                    {
                        // The exception is logged with a message from the string table and clears
                        // _TaskResult, which stops later callbacks and is returned.
                        LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(164232), Err);
                        _TaskResult = false;
                    }
                }
                );
                return _TaskResult;
            }
        }
        /// <summary>
        /// 校准全部
        /// </summary>
        public override bool CalibrationAll(TaskCommand aCommand, DBKey aKey, string[] aColumn)
        {
            var _HelperCreator = DBHelperProvider.Instance.GetCreator(aKey);
            if (!_HelperCreator.IsOK)
            {
                return false;
            }
            using (DBHelper _DBHelper = _HelperCreator.Create(DBPathTools.GetPath(aKey)))
            {
                if (!_DBHelper.IsOK)
                {
                    return true;
                }
                var _TreeStatus = DalFactory.EditorDB.CreateTreeEditStatus(_DBHelper.Conn);
                if (!_TreeStatus.IsOK)
                {
                    return false;
                }
                // Same setup as ValidAll, except that no parameters are prepared for a ValidReady
                // call.
                bool _TaskResult = true;
                string[] _UpdateColumn = ColumnTools.Merge(BMobileShortSublinks.mobileShortSublinksDal.ValidColumns, "LocalStatus");
                List<string> _ValidColumns = BMobileShortSublinks.mobileShortSublinksDal.ValidColumns;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                DateTime _UpdateTime = DateTime.Now;
                BFrom.BMobileShortSublinks.DataToTask(_DBHelper, aKey, (int)EDataType.MobileShortSublinks, (taskUuid) =>
                {
                    try
                    {
                        // As in ValidAll, cancel and earlier failure are checked once per task
                        // key, not per row.
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<SqlWhere> _Where = new List<SqlWhere>();
                        SqlWhere _UuidWhere = BMobileShortSublinks.mobileShortSublinksDal.GetWhereContain(ESqlConnectionSign.LeftAndRight, StringTable.StringTable.GetString(27442), taskUuid);
                        _Where.Add(_UuidWhere);
                        DbCommand _SelectComm = BMobileShortSublinks.mobileShortSublinksDal.GetSelectCommand(_DBHelper.Conn, _Where, null, null);
                        DbCommand _UpdateComm = BMobileShortSublinks.mobileShortSublinksDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);
                        DbCommand _ClearTagComm = BMobileShortSublinks.mobileShortSublinksDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                        using (DbDataReader _Reader = BMobileShortSublinks.mobileShortSublinksDal.ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    MMobileShortSublinks _Data = new MMobileShortSublinks();
                                    BMobileShortSublinks.ReaderToModel(_Reader, _Data);
                                    // ClearUrls is the gate here, and rows for which it returns
                                    // false are counted and skipped. For the other rows, whatever
                                    // ClearUrls changed on _Data in the _UpdateColumn columns is
                                    // written by the update below, together with the new
                                    // LocalStatus.
                                    if ((BMobileShortSublinks.ClearUrls(_Data, _ValidColumns)) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    // Validation runs on the row after ClearUrls, so the stored
                                    // errors describe the calibrated values.
                                    List<ValidResult> errorItems = ToValid(aKey, _Data);
                                    List<LocalStatusModel> tErrList = null;
                                    if (errorItems != null && errorItems.Count > 0)
                                    {
                                        tErrList = new List<LocalStatusModel>();
                                        foreach (ValidResult tErr in errorItems)
                                        {
                                            LocalStatusModel tInsertItem = new LocalStatusModel();
                                            tInsertItem.ColumnName = tErr.ColumnName;
                                            tInsertItem.ErrorCode = tErr.ErrorCode;
                                            tErrList.Add(tInsertItem);
                                        }
                                    }
                                    // Same merge as ValidAll: entries for _UpdateColumn columns
                                    // are replaced by this pass's errors, other entries are kept,
                                    // and an empty result becomes an empty string.
                                    var tJsonList = JsonHelper.Deserialize<List<LocalStatusModel>>(_Data.LocalStatus);
                                    if (tErrList != null && tErrList.Count > 0)
                                    {
                                        if (tJsonList == null)
                                        {
                                            tJsonList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            tJsonList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }
                                        tJsonList.AddRange(tErrList);
                                    }
                                    else
                                    {
                                        if (tJsonList != null)
                                        {
                                            tJsonList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                        }
                                    }
                                    if (tJsonList == null || tJsonList.Count == 0)
                                    {
                                        _Data.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _Data.LocalStatus = JsonHelper.SerializeObject(tJsonList);
                                    }
                                    // A Default tag is moved to Logic before the write, as in
                                    // ValidAll.
                                    if (_Data.Tag == ETagType.Default)
                                    {
                                        _Data.Tag = ETagType.Logic;
                                    }
                                    _Data.LastUpdateTime = _UpdateTime;
                                    BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_UpdateComm, StringTable.StringTable.GetString(27442), _Data.UUID);
                                    BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_UpdateComm, _Data, _UpdateColumn.ToArray());
                                    BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_UpdateComm);
                                    // The default-tag command runs after the update, and only when
                                    // IgnoreTagCheck is 0.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        BMobileShortSublinks.mobileShortSublinksDal.SetParameter(_ClearTagComm, StringTable.StringTable.GetString(27442), _Data.UUID);
                                        BMobileShortSublinks.mobileShortSublinksDal.ExecuteNonQuery(_ClearTagComm);
                                    }
                                    _TreeStatus.Add(EDataType.MobileShortSublinks, _Data.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                    catch (Exception Err)
                    {
                        // The exception is logged with its own string-table message and clears
                        // _TaskResult, which is the value returned.
                        LogContext.GetLogger().Print.Error(StringTable.StringTable.GetString(164298), Err);
                        _TaskResult = false;
                    }
                }
                );
                return _TaskResult;
            }
        }
    }
}
