using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Prilarix.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalSQLite.EditorDB;
using System.Diagnostics;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using SQLModel = Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{

    public partial class BSeniorTagAbstract
    {
#if TAGABSTRACT_DBKEY_KEYS // ValidateData: reads its columns from DBKey.Keys, which the account key holds in no part (018 DBKey: Key/DBType/Tag/IsAgent/AgentType); nothing calls it
        /// <summary>
        /// 数据有效性判断
        /// </summary>
        /// <param name="aKey">要校验的数据集合，key一般是插入的时候的行数</param>
        /// <param name="aItem">要校验的数据</param>
        /// <param name="ValidationResultList">验证完需要返回的列表</param>
        /// <param name="aValidAll">是否验证完整个model（即哪怕model中发现前一个字段不通过但是后面还是接着检查其他的字段）</param>
        public static void ValidateData(DBKey aKey, MSeniorTagAbstract aItem, List<ValidResult> ValidationResultList, bool aValidAll)
        {
            // aItem must not be null because its fields are read for each column. A null aKey is
            // handled below by adding nothing.
            Debug.Assert(aItem != null);
            // With no key there is nothing to check, so the list stays unchanged.
            if (aKey == null)
            {
                return;
            }
            Debug.Assert(aKey.Keys != null);
            var needBreak = false;
            // The return inside this lambda only ends the current column, so needBreak makes every
            // later column return at once. It is set only when aValidAll is false, so in that mode
            // at most one error is added for the item and the remaining columns are not checked.
            aKey.Keys.ForEach(column =>
            {
                try
                {
                    if (needBreak)
                    {
                        return;
                    }
                    ValidResult result = null;
                    //检查单个字段的正确性
                    switch (column)
                {
                        case nameof(JW_SeniorTagAbstract.Title):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.Title, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.DescText):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.DescText, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.ShowUrl):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.ShowUrl, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.TargetUrl, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag1H1):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.Tag1H1, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.Text1):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.Text1, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl1):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.TargetUrl1, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.Tag2H1):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.Tag2H1, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.Text2):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.Text2, column);
                            break;
                        case nameof(JW_SeniorTagAbstract.TargetUrl2):
                            result = SeniorTagAbstractValidate.Validate(aKey, aItem.TargetUrl2, column);
                            break;
                    }
                    if (needBreak)
                    {
                        return;
                    }
                    // Only results flagged as errors are kept. Each one is stamped with the item's
                    // UUID and its column so it can be found again in the list.
                    if (result != null && result.IsError)
                    {
                        result.UUID = aItem.UUID;
                        result.ColumnName = column.ToString();
                        // The list may be shared by several validations, so each add is made under
                        // a lock on the list itself.
                        lock (ValidationResultList)
                        {
                            //集合增加错误
                            ValidationResultList.Add(result);
                        }
                        // Without aValidAll, the first failing column ends the check for this
                        // item.
                        if (!aValidAll) needBreak = true;
                    }
                }
                catch (Exception ex)
                {
                    BOperateLog.GetFactory().Print.Error(ex);
                }
            });
        }

#endif

            /// <summary>
            /// This overload runs the conflict-check command once for every row under ParentUuid.
            /// Errors are logged and not rethrown, so the caller cannot tell whether it ran.
            /// </summary>
            public static void UpdateDefaultTag(DbConnection aConn, long ParentUuid)
            {
            try
            {
                using (var aComm = _access.GetConflictValidCommand(aConn, 0))
                {
                    _access.SetParameter(aComm, nameof(JW_SeniorTagAbstract.GroupUUID), ParentUuid);
                    _access.ExecuteNonQuery(aComm);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// This sets Pause to aData on every selected row and stamps all of them with the same
        /// _UpdateTime. The return value is the running task result: false means this batch or an
        /// earlier one failed.
        /// </summary>
        public static bool Pause(TaskCommand aComm, DBHelper _DBHelper, List<long> taskUuid, Domain.CommEnum.EPause aData, TreeEditStatusFactory _TreeStatus, bool _TaskResult, SqlColumn[] _SelectColumns, string[] _UpdateColumns, DateTime _UpdateTime, int _TaskCurrentCount, int _TaskTotalCount)
        {
            try
            {
                // If an earlier batch has already failed or the task was cancelled, the incoming
                // result is returned unchanged, so a caller can run several batches in a row with
                // the same flag.
                if (!_TaskResult)
                {
                    return _TaskResult;
                }
                if (aComm.IsCancel)
                {
                    return _TaskResult;
                }
                var conditions = new List<SqlWhere>();
                // Only rows whose UUID is in taskUuid are selected, and each of those rows is
                // updated once.
                var sqlWhere = _access.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), taskUuid);
                conditions.Add(sqlWhere);
                using (var cmd = _access.GetSelectCommand(_DBHelper.Conn, conditions, null, null, _SelectColumns))
                {
                    // The update and default-tag commands are prepared once and only their
                    // parameters change for each row while the reader stays open on the same
                    // connection.
                    using (var upcmd = _access.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    {
                        using (var defaultCmd = _access.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var objReader = _access.ExecuteReader(cmd))
                            {
                                // A null reader is treated as no rows, so the result passes
                                // through unchanged.
                                if (objReader != null)
                                {
                                    while (objReader.Read())
                                    {
                                        // _TaskResult and cancellation are checked again for every
                                        // row, so a cancel stops between rows. Rows already
                                        // written stay updated and the method returns the current
                                        // result.
                                        if (!_TaskResult)
                                        {
                                            return _TaskResult;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return _TaskResult;
                                        }
                                        var md = new MSeniorTagAbstract();
                                        // ReaderToModel fills only the _SelectColumns fields, and
                                        // other fields keep their defaults. Every name in
                                        // _UpdateColumns must also be selected, or the update
                                        // below writes those defaults back over the stored values.
                                        ReaderToModel(objReader, md, _SelectColumns);
                                        // Any row this method touches has its Tag changed from
                                        // Default to Update. Update and RemoveJunk apply the same
                                        // rule, so the tag ends the same whichever bulk action
                                        // wrote the row.
                                        if (md.Tag == ETagType.Default)
                                        {
                                            md.Tag = ETagType.Update;
                                        }
                                        md.Pause = aData;
                                        md.LastUpdateTime = _UpdateTime;
                                        _access.SetParameter(upcmd, nameof(JW_SeniorTagAbstract.UUID), md.UUID);
                                        // Only the _UpdateColumns fields of md are bound to the
                                        // update. A change to md outside that set is not saved.
                                        _access.SetParameter(upcmd, md, _UpdateColumns);
                                        _access.ExecuteNonQuery(upcmd);
                                        // The default-tag command runs only when IgnoreTagCheck is
                                        // FALSE. It runs after the row update, so it works on the
                                        // values just written for the same UUID.
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _access.SetParameter(defaultCmd, nameof(JW_SeniorTagAbstract.UUID), md.UUID);
                                            _access.ExecuteNonQuery(defaultCmd);
                                        }
                                        // The group of each changed row is marked so the tree view
                                        // can refresh it, and the same group may be added many
                                        // times.
                                        _TreeStatus.Add(EDataType.SeniorTagAbstract, md.GroupUUID);
                                        // _TaskCurrentCount is an int passed by value, so this
                                        // increment changes only the local copy. Progress starts
                                        // from the value the caller passed in and the caller's own
                                        // counter does not move.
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
                // If any step throws, rows written before the failure keep their changes, the
                // error is logged and false is returned instead of the exception being thrown.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            return _TaskResult;
        }
            /// <summary>
            /// This sets one column, aColumn, to aData on every selected row and records the new
            /// validation state of ValidColumn in LocalStatus. The rules for the return value,
            /// cancellation and errors are the same as in Pause.
            /// </summary>
            public static bool Update(
                    TaskCommand aComm, DBHelper _DBHelper, List<long> taskUuid, string aColumn, string aData, TreeEditStatusFactory _TreeStatus,
                    bool _TaskResult, SqlColumn[] _SelectColumns, List<string> _UpdateColumns, LocalStatusModel _ErrorModel, string ValidColumn, DateTime _UpdateTime, int _TaskCurrentCount, int _TaskTotalCount)
        {
            try
            {
                if (!_TaskResult)
                {
                    return _TaskResult;
                }
                if (aComm.IsCancel)
                {
                    return _TaskResult;
                }
                var conditions = new List<SqlWhere>();
                var sqlWhere = _access.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), taskUuid);
                conditions.Add(sqlWhere);
                using (var cmd = _access.GetSelectCommand(_DBHelper.Conn, conditions, null, null, _SelectColumns))
                {
                    using (var upcmd = _access.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (var defaultCmd = _access.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var objReader = _access.ExecuteReader(cmd))
                            {
                                if (objReader != null)
                                {
                                    while (objReader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return _TaskResult;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return _TaskResult;
                                        }
                                        var md = new MSeniorTagAbstract();
                                        // LocalStatus holds a JSON list of status entries, each
                                        // keyed by column name.
                                        ReaderToModel(objReader, md, _SelectColumns);
                                        //修正验证结果
                                        var LocalStatusModel = JsonHelper
                                            .Deserialize<List<LocalStatusModel>>(md.LocalStatus);
                                        // The LocalStatus merge keeps at most one entry for
                                        // ValidColumn. A non-null _ErrorModel replaces any old
                                        // entry for that column, and a null one just removes it.
                                        // For example, entries for [Title, Text1] with ValidColumn
                                        // Title and no error leave only [Text1].
                                        if (_ErrorModel != null)
                                        {
                                            if (LocalStatusModel == null)
                                            {
                                                LocalStatusModel = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old entries for this column are removed before the
                                                // new one is added, so repeated edits do not stack
                                                // entries for the same column.
                                                LocalStatusModel.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }
                                            LocalStatusModel.Add(_ErrorModel);
                                        }
                                        //清除该字段验证标记
                                        else if (LocalStatusModel != null)
                                        {
                                            LocalStatusModel.RemoveAll(e => e.ColumnName == ValidColumn);
                                        }
                                        // An empty or missing list is stored as an empty string,
                                        // not as an empty JSON array, so a row with no remaining
                                        // marks reads back as null on the next pass.
                                        if (LocalStatusModel == null || LocalStatusModel.Count == 0)
                                        {
                                            md.LocalStatus = string.Empty;
                                        }
                                        else
                                        {
                                            md.LocalStatus = JsonHelper.SerializeObject(LocalStatusModel);
                                        }
                                        if (md.Tag == ETagType.Default)
                                        {
                                            md.Tag = ETagType.Update;
                                        }
                                        // If aColumn matches none of these names, no field
                                        // changes, but the status, the tag and LastUpdateTime are
                                        // still written.
                                        switch (aColumn)
                                        {
                                            case nameof(JW_SeniorTagAbstract.Title):
                                                md.Title = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.DescText):
                                                md.DescText = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.TargetUrl):
                                                md.TargetUrl = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.ShowUrl):
                                                md.ShowUrl = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.Tag1H1):
                                                md.Tag1H1 = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.Text1):
                                                md.Text1 = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.TargetUrl1):
                                                md.TargetUrl1 = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.Tag2H1):
                                                md.Tag2H1 = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.Text2):
                                                md.Text2 = aData;
                                                break;
                                            case nameof(JW_SeniorTagAbstract.TargetUrl2):
                                                md.TargetUrl2 = aData;
                                                break;
                                        }
                                        md.LastUpdateTime = _UpdateTime;
                                        _access.SetParameter(upcmd, nameof(JW_SeniorTagAbstract.UUID), md.UUID);
                                        _access.SetParameter(upcmd, md, _UpdateColumns.ToArray());
                                        _access.ExecuteNonQuery(upcmd);
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _access.SetParameter(defaultCmd, nameof(JW_SeniorTagAbstract.UUID), md.UUID);
                                            _access.ExecuteNonQuery(defaultCmd);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorTagAbstract, md.GroupUUID);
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            return _TaskResult;
        }
        /// <summary>
        /// There is no try/catch here, so an exception from the database or the regex reaches the
        /// caller, unlike Pause and Update, which log it and return false.
        /// </summary>
#if TAGABSTRACT_DBKEY_KEYS // RemoveJunk: selects its rows by DBKey.Keys (no part holds it) and cleans HTML links by Regexs.HTML_WITH_URL, a pattern no part holds; nothing calls it
        public static bool RemoveJunk(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, bool _TaskResult, SqlColumn[] _SelectColumn, string[] _UpdateColumn,string _DefaultUrl, List<string> _ValidColumns,string _Para, int _TaskCurrentCount, int _TaskTotalCount, DateTime _UpdateTime)
        {
            if (!_TaskResult)
            {
                return _TaskResult;
            }
            if (aCommand.IsCancel)
            {
                return _TaskResult;
            }
            var conditions = new List<SqlWhere>();
            // The rows are chosen by the UUIDs held in aKey.Keys.
            var sqlWhere = _access.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorTagAbstract.UUID), aKey.Keys);
            conditions.Add(sqlWhere);
            using (var cmd = _access.GetSelectCommand(_DBHelper.Conn, conditions, null, null, _SelectColumn))
            {
                using (var upcmd = _access.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                {
                    using (var defaultCmd = _access.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (var objReader = _access.ExecuteReader(cmd))
                        {
                            if (objReader != null)
                            {
                                while (objReader.Read())
                                {
                                    if (!_TaskResult)
                                    {
                                        return _TaskResult;
                                    }
                                    if (aCommand.IsCancel)
                                    {
                                        return _TaskResult;
                                    }
                                    var md = new MSeniorTagAbstract();
                                    ReaderToModel(objReader, md, _SelectColumn);
                                    //修正验证结果
                                    var LocalStatusModel = JsonHelper
                                        .Deserialize<List<LocalStatusModel>>(md.LocalStatus);
                                    //清除该字段验证标记

                                    if (LocalStatusModel != null)
                                    {
                                        // Status marks are cleared for every column in
                                        // _ValidColumns, not only for the column named by _Para.
                                        LocalStatusModel.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                    }

                                    //修正验证结果
                                    if (LocalStatusModel == null || LocalStatusModel.Count == 0)
                                    {
                                        md.LocalStatus = string.Empty;
                                    }
                                    else
                                    {

                                        md.LocalStatus = JsonHelper.SerializeObject(LocalStatusModel);
                                    }

                                    if (md.Tag == ETagType.Default)
                                    {
                                        md.Tag = ETagType.Update;
                                    }
                                    // Only the field named by _Para is rewritten. Each match of
                                    // HTML_WITH_URL is replaced by _DefaultUrl, and null,
                                    // whitespace-only or non-matching values are left as they are.
                                    switch (_Para)
                                    {
                                        case nameof(JW_SeniorTagAbstract.Title):
                                            if (!string.IsNullOrWhiteSpace(md.Title) && Regexs.HTML_WITH_URL.IsMatch(md.Title))
                                                md.Title = Regexs.HTML_WITH_URL.Replace(md.Title, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.DescText):
                                            if (!string.IsNullOrWhiteSpace(md.DescText) && Regexs.HTML_WITH_URL.IsMatch(md.DescText))
                                                md.DescText = Regexs.HTML_WITH_URL.Replace(md.DescText, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.TargetUrl):
                                            if (!string.IsNullOrWhiteSpace(md.TargetUrl) && Regexs.HTML_WITH_URL.IsMatch(md.TargetUrl))
                                                md.TargetUrl = Regexs.HTML_WITH_URL.Replace(md.TargetUrl, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.ShowUrl):
                                            if (!string.IsNullOrWhiteSpace(md.ShowUrl) && Regexs.HTML_WITH_URL.IsMatch(md.ShowUrl))
                                                md.ShowUrl = Regexs.HTML_WITH_URL.Replace(md.ShowUrl, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.Tag1H1):
                                            if (!string.IsNullOrWhiteSpace(md.Tag1H1) && Regexs.HTML_WITH_URL.IsMatch(md.Tag1H1))
                                                md.Tag1H1 = Regexs.HTML_WITH_URL.Replace(md.Tag1H1, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.Text1):
                                            if (!string.IsNullOrWhiteSpace(md.Text1) && Regexs.HTML_WITH_URL.IsMatch(md.Text1))
                                                md.Text1 = Regexs.HTML_WITH_URL.Replace(md.Text1, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.TargetUrl1):
                                            if (!string.IsNullOrWhiteSpace(md.TargetUrl1) && Regexs.HTML_WITH_URL.IsMatch(md.TargetUrl1))
                                                md.TargetUrl1 = Regexs.HTML_WITH_URL.Replace(md.TargetUrl1, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.Tag2H1):
                                            if (!string.IsNullOrWhiteSpace(md.Tag2H1) && Regexs.HTML_WITH_URL.IsMatch(md.Tag2H1))
                                                md.Tag2H1 = Regexs.HTML_WITH_URL.Replace(md.Tag2H1, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.Text2):
                                            if (!string.IsNullOrWhiteSpace(md.Text2) && Regexs.HTML_WITH_URL.IsMatch(md.Text2))
                                                md.Text2 = Regexs.HTML_WITH_URL.Replace(md.Text2, _DefaultUrl);
                                            break;
                                        case nameof(JW_SeniorTagAbstract.TargetUrl2):
                                            if (!string.IsNullOrWhiteSpace(md.TargetUrl2) && Regexs.HTML_WITH_URL.IsMatch(md.TargetUrl2))
                                                md.TargetUrl2 = Regexs.HTML_WITH_URL.Replace(md.TargetUrl2, _DefaultUrl);
                                            break;
                                    }
                                    // LastUpdateTime and the status are written even when nothing
                                    // in the field matched.
                                    md.LastUpdateTime = _UpdateTime;
                                    _access.SetParameter(upcmd, nameof(JW_SeniorTagAbstract.UUID), md.UUID);
                                    _access.SetParameter(upcmd, md, _UpdateColumn);
                                    _access.ExecuteNonQuery(upcmd);
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _access.SetParameter(defaultCmd, nameof(JW_SeniorTagAbstract.UUID), md.UUID);
                                        _access.ExecuteNonQuery(defaultCmd);
                                    }
                                    _TreeStatus.Add(EDataType.SeniorTagAbstract, md.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
            }
            return _TaskResult;
        }
#endif
    }
}
