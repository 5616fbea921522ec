/*
 * Runs four batch edits over the records of the current search result in the editor database. Each
 * method counts the pending tasks with BCommand.GetEditTaskCount, returns if there are none, and
 * then lets BSeniorHunter.GetCheckDBProcessTrue (topCount 100) pass task UUIDs to a callback. The
 * callback loads the matching rows, updates their Tag, LocalStatus error list, LastUpdateTime and
 * optionally one edited field, or the group first word and counts in UpdateParent. It then writes
 * each row back through parameterized commands that are built once per callback, records the
 * touched group in a TreeEditStatusFactory and reports progress. Locals captured by the callback
 * carry the progress counter, one shared timestamp and a _TaskResult flag that stops all remaining
 * work after the first exception.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    //大搜索
    public partial class BSeniorHunter
    {
        #region 查询后修改
        /// <summary>
        /// 掉黑记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dictDB"></param>
        /// <param name="aComm"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        /// <param name="ValidColumn">规则里面的内容</param>
        /// <returns></returns>
        public void UpdateCheckColumn(DBKey key, Dictionary<DBKey, EditorGroup> dictDB,
           TaskCommand aComm, string aColumn, string aData, string ValidColumn)
        {
            // The try/finally pairs the start and end log entries, so the end entry is still
            // written on the early return when there are no tasks and when an exception escapes
            // from outside the callback.
            try
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodStart,
                    Fm.BeginFunction());

                // These three locals are captured by the callback lambda below, so their values
                // carry over from one callback invocation to the next rather than being reset per
                // batch.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // Cleared by the catch inside the callback; once it is false every later callback
                // call and every later row returns at once, so one failure ends the rest of the
                // run without rethrowing to the caller.
                bool _TaskResult = true;
                // Reports position 0 of 1 with an initializing message before the real total is
                // known; later reports switch to the counted total.
                aComm.ReportValue(0, 1, "正在初始化");

                // The total drives progress reporting only; dictDB[key] throws
                // KeyNotFoundException before any work starts if the key is absent.
                _TaskTotalCount = BCommand.GetEditTaskCount(key,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[key]);
                // With nothing to process the method returns before aComm.Start, so the command is
                // never started for an empty result.
                if (_TaskTotalCount == 0)
                    return;

                // These instances are created only to supply their column descriptors to the
                // select list below.
                Logo _Logo = new Logo();
                ShowLevels _ShowLevel = new ShowLevels();
                Map _Map = new Map();

                // Started only after a non-zero task count is known.
                aComm.Start();

                //掉黑已处理我的任务
                var _UpdateTime = DateTime.Now;//外部强制更新的时间，确认是唯一的

                //规则校验后的错误信息
                LocalStatusModel _ErrorModel = null;
                // A blank model that receives just the edited value, so validating it checks aData
                // alone and not the stored row contents.
                MSeniorHunter _CheckModel = new MSeniorHunter();
                if (aColumn != null)
                {
                    // This switch, the one that builds the update column list and the one that
                    // assigns aData to each read row must accept the same five constants. Example:
                    // if a case were added here and to the update list but not to the per-row
                    // switch, the stored value would be rewritten unchanged. Any other aColumn
                    // value leaves the model blank, adds no edited column and assigns nothing.
                    switch (aColumn)
                    {
                        case DBHunterConst.Title:
                            _CheckModel.Title = aData;
                            break;
                        case DBHunterConst.DescText:
                            _CheckModel.DescText = aData;
                            break;
                        case DBHunterConst.TargetUrl:
                            _CheckModel.TargetUrl = aData;
                            break;
                        case DBHunterConst.ShowUrl:
                            _CheckModel.ShowUrl = aData;
                            break;
                        case DBHunterConst.H11:
                            _CheckModel.H11 = aData;
                            break;
                        default:
                            break;
                    }
                }
                // Validation is limited to the single rule column ValidColumn, and
                // isFilterModelError is passed as true.
                var _CheckResults = BSeniorHunter.ToValid(key, _CheckModel, new List<string>() { ValidColumn }, isFilterModelError: true);
                // Only the first validation result is kept. The same error entry is then attached
                // to every row of the run because every row receives the same aData.
                if (_CheckResults != null && _CheckResults.Count > 0)
                {
                    // A null _ErrorModel after this block means the edited value passed the rule,
                    // and the per-row merge then only clears old entries for ValidColumn.
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = _CheckResults[0].ColumnName;
                    _ErrorModel.ErrorCode = _CheckResults[0].ErrorCode;
                }

                //读取数据
                var _SelectColumns = new[] { 
                    //主键
                    DBHunterConst.UUID_sqlColumn, 
                    DBHunterConst.FK_Parent_sqlColumn,
                    //确认的问题														  
                    DBHunterConst.LocalStatus_sqlColumn,
                    //信息字段的标识
                    DBHunterConst.H11_sqlColumn,
                    DBHunterConst.Title_sqlColumn, 
                    DBHunterConst.DescText_sqlColumn,
                    DBHunterConst.ShowUrl_sqlColumn,
                    DBHunterConst.QQ_sqlColumn, 
                    DBHunterConst.WecChat_sqlColumn,
                    DBHunterConst.Telphone_sqlColumn,
                    DBHunterConst.PublishDate_sqlColumn,   
                    //其他标签								  
                    DBHunterConst.Tag_sqlColumn,
                    DBHunterConst.Flag_sqlColumn,
                    //用来生成错误
                    DBHunterConst.TargetUrl_sqlColumn,
                    //位置	
                    _Logo.FK_Parent_sqlColumn, 
                    _Logo.FK_Procedure_sqlColumn,   					
                    //采集地图	
                    _Map.FK_Parent_sqlColumn,  
                    _Map.Procedure_sqlColumn, 						
                    //展现形式						
                    _ShowLevel.FK_Parent_sqlColumn,  
                    _ShowLevel.Wap_sqlColumn,   
                    _ShowLevel.Pad_sqlColumn,
                    _ShowLevel.Desktop_sqlColumn,  
                    //更新时间
                    -DBHunterConst.LastUpdateTime_sqlColumn
                };

                //更新内容
                var _UpdateColumns = new List<string>();
                // Tag, LocalStatus and LastUpdateTime are always written; the edited column is
                // appended only when aColumn matches one of the switch cases below.
                _UpdateColumns.Add(DBHunterConst.Tag);
                _UpdateColumns.Add(DBHunterConst.LocalStatus);
                _UpdateColumns.Add(DBHunterConst.LastUpdateTime);

                // Keeps the update column list in step with the field assigned from aData per row,
                // so the edited value is actually written back.
                if (aColumn != null)
                {
                    switch (aColumn)
                    {
                        case DBHunterConst.Title:
                            _UpdateColumns.Add(DBHunterConst.Title);
                            break;
                        case DBHunterConst.DescText:
                            _UpdateColumns.Add(DBHunterConst.DescText);
                            break;
                        case DBHunterConst.TargetUrl:
                            _UpdateColumns.Add(DBHunterConst.TargetUrl);
                            break;
                        case DBHunterConst.ShowUrl:
                            _UpdateColumns.Add(DBHunterConst.ShowUrl);
                            break;
                        case DBHunterConst.H11:
                            _UpdateColumns.Add(DBHunterConst.H11);
                            break;
                        default:
                            break;
                    }
                }

                // Collects the group UUID of each updated row under EDataType.HeadTag for the tree
                // edit status.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(key, dictDB[key].UUID, EditorSystemConfig.TreeEditStatusFactory);

                //读取数据
                BSeniorHunter.GetCheckDBProcessTrue(key,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[key],
                    topCount: 100,
                    callBack: taskUuid =>
                    {
                        // Exceptions from one callback call are logged and turned into _TaskResult
                        // = false here instead of leaving the callback.
                        try
                        {
                            // Stops quickly after an earlier batch failed.
                            if (_TaskResult == false)
                                return;

                            // Cancellation is checked before each batch and again before each row
                            // below, so a cancel takes effect mid-batch in this method.
                            if (aComm.IsCancel == true)
                                return;

                            //查询
                            List<SqlWhere> _Wheres = new List<SqlWhere>();

                            // Restricts the select to rows whose UUID matches the task UUID(s)
                            // handed to this callback call.
                            SqlWhere _Where = BSeniorHunter.IBJw_SeniorHunter.GetWhereContain(ESqlConnectionSign.And, 
                                DBHunterConst.UUID_LocalName, taskUuid);

                            _Wheres.Add(_Where);

                            // The select, update and tag commands are created once per callback
                            // call and reused for every row; each using disposes them when the
                            // batch ends or when a return leaves the loop early.
                            using (DbCommand _SelectCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetSelectCommand(_DBHelper.Conn,
                                _Wheres, null, null, _SelectColumns))
                            {
                                // The parameter list of this update command comes from
                                // _UpdateColumns, so it includes the edited column when one was
                                // chosen.
                                using (DbCommand _UpdateCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetUpdateCommand(_DBHelper.Conn,
                                        0,
                                        _UpdateColumns.ToArray()))
                                {
                                    // A second command, run per row only when
                                    // EditorConfig.IgnoreTagCheck is 0.
                                    using (DbCommand _TagCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        // The reader is disposed before the commands that enclose
                                        // it.
                                        using (var _ReaderBRoad = BSeniorHunter.IBJw_SeniorHunter.ExecuteReader(_SelectCommBRoad))
                                        {
                                            // A null reader skips the batch without error and
                                            // without advancing progress.
                                            if (_ReaderBRoad != null)
                                            {
                                                #region 将数据读取到实体类中
                                                // Rows are updated one at a time while the reader is
                                                // still open on the same _DBHelper.Conn.
                                                while (_ReaderBRoad.Read())
                                                {
                                                    // Same failure and cancel checks as at the start of
                                                    // the callback, repeated per row so that a long
                                                    // batch can be stopped between rows.
                                                    if (_TaskResult == false)
                                                        return;

                                                    if (aComm.IsCancel == true)
                                                        return;

                                                    MSeniorHunter _Model = new MSeniorHunter();
                                                    // The same column array that built the select is
                                                    // passed here to fill the model.
                                                    BSeniorHunter.ReaderToModel(_ReaderBRoad, _Model, _SelectColumns);

                                                    #region 单条实体类数据修改
                                                    //处理错误
                                                    var _ErrorInfo = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus); ;
                                                    // Merge rule: remove every stored entry for
                                                    // ValidColumn, then add the new error if there is
                                                    // one. Example: stored entries for Title and ShowUrl
                                                    // with ValidColumn Title and no new error leave only
                                                    // ShowUrl; with a new error the list becomes ShowUrl
                                                    // plus the new Title entry.
                                                    if (_ErrorModel != null)
                                                    {
                                                        // A row with no stored status gets a fresh list only
                                                        // when there is an error to add; otherwise
                                                        // _ErrorInfo stays null.
                                                        if (_ErrorInfo == null)
                                                            _ErrorInfo = new List<LocalStatusModel>();
                                                        else
                                                            _ErrorInfo.RemoveAll(e => e.ColumnName == ValidColumn);
                                                        // The same _ErrorModel instance is added to each
                                                        // row's list and serialized per row.
                                                        _ErrorInfo.Add(_ErrorModel);
                                                    }
                                                    else if (_ErrorInfo != null)
                                                    {
                                                        // With no new error, the stale entries for
                                                        // ValidColumn are removed and entries for other
                                                        // columns are kept.
                                                        _ErrorInfo.RemoveAll(e => e.ColumnName == ValidColumn);
                                                    }

                                                    // An emptied or absent list is stored as an empty
                                                    // string instead of an empty JSON array. A row that
                                                    // ends up with errors has its Tag raised from
                                                    // Default to HandCheck just below, while any other
                                                    // tag is left as it is.
                                                    if (_ErrorInfo == null || _ErrorInfo.Count == 0)
                                                        _Model.LocalStatus = "";
                                                    else
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorInfo);

                                                    //修改标记
                                                    if (_Model.Tag == ETagType.Default)
                                                        _Model.Tag = ETagType.HandCheck;
                                                    // Applies aData to the row so that the update writes
                                                    // the edited value; unmatched aColumn values change
                                                    // nothing.
                                                    if (aColumn != null)
                                                    {
                                                        switch (aColumn)
                                                        {
                                                            case DBHunterConst.Title:
                                                                _Model.Title = aData;
                                                                break;
                                                            case DBHunterConst.DescText:
                                                                _Model.DescText = aData;
                                                                break;
                                                            case DBHunterConst.TargetUrl:
                                                                _Model.TargetUrl = aData;
                                                                break;
                                                            case DBHunterConst.ShowUrl:
                                                                _Model.ShowUrl = aData;
                                                                break;
                                                            case DBHunterConst.H11:
                                                                _Model.H11 = aData;
                                                                break;
                                                            default:
                                                                break;
                                                        }
                                                    }
                                                    // Every row in the run gets the same _UpdateTime
                                                    // captured once before the callback started.
                                                    _Model.LastUpdateTime = _UpdateTime;
                                                    //更新数据
                                                    BSeniorHunter.IBJw_SeniorHunter.SetParameter(_UpdateCommBRoad, DBHunterConst.UUID_LocalName, _Model.UUID);
                                                    // The UUID parameter is set first to select the
                                                    // target row, then the model's values for the listed
                                                    // update columns.
                                                    BSeniorHunter.IBJw_SeniorHunter.SetParameter(_UpdateCommBRoad, _Model, _UpdateColumns.ToArray());
                                                    // Runs once per row; a failure here lands in the
                                                    // catch and stops the remaining rows and batches.
                                                    BSeniorHunter.IBJw_SeniorHunter.ExecuteNonQuery(_UpdateCommBRoad);
                                                    // With IgnoreTagCheck set to any value other than 0
                                                    // the tag command is skipped and only the update
                                                    // above runs.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        BSeniorHunter.IBJw_SeniorHunter.SetParameter(_TagCommBRoad, DBHunterConst.UUID_LocalName, _Model.UUID);
                                                        BSeniorHunter.IBJw_SeniorHunter.ExecuteNonQuery(_TagCommBRoad);
                                                    }
                                                    #endregion

                                                    // Called after both writes succeed for the row, so a
                                                    // row that threw is not recorded.
                                                    _TreeStatus.Add(EDataType.HeadTag, _Model.GroupUUID);

                                                    //返回进度
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    // Progress advances only for rows that were written
                                                    // in this method; rows are never skipped without a
                                                    // write.
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                                #endregion
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and swallowed; the caller sees a normal
                            // return and only _TaskResult records the failure.
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
            }
            finally
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodEnd, Fm.EndFunction());
            }
        }
        /// <summary>
        /// 查错后修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="dictDB"></param>
        /// <param name="aCommand"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        public void updateAfterCheckDB(DBKey aKey, Dictionary<DBKey, EditorGroup> dictDB, TaskCommand aCommand, string aColumn, string aData)//查错设置
        {
            // Same try/finally logging frame as UpdateCheckColumn: the end entry is written on
            // every exit path.
            try
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodStart,
                    Fm.BeginFunction());

                // Shared with the callback: progress count, task total and the failure flag that
                // ends further batches.
                var _TaskCurrentCount = 0;
                var _TaskTotalCount = 0;
                var _TaskResult = true;
                //获取当前的配置
                var _Para = "";//内容对应的字段值
                var _DefaultUrl = "";//默认当前的url
                List<string> _ValidColumns = new List<string>();

                // The rule columns for this key; every row is revalidated against all of them, and
                // the stored errors for these columns are replaced.
                _ValidColumns = ValidRuleAgent.Instance.GetValidColumn(
                    aKey: aKey, aVR: DBRuleFac<MSeniorHunter>.Instance.GetValidRule());

                // Returns early with no work when the count is 0, before the command is started.
                _TaskTotalCount = BCommand.GetEditTaskCount(aKey,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[aKey]);
                if (_TaskTotalCount == 0)
                    return;
                Logo _Logo = new Logo();
                ShowLevels _ShowLevel = new ShowLevels();
                Map _Map = new Map();

                aCommand.Start();

                //更新字段
                var _UpdateTime = DateTime.Now;//外部强制更新的时间，确认是唯一的

                //读取数据
                var _SelectColumn = new[] { 
                     //主键
                    DBHunterConst.UUID_sqlColumn, 
                    DBHunterConst.FK_Parent_sqlColumn,
                    //确认的问题															   
                    DBHunterConst.LocalStatus_sqlColumn,
                    //信息字段的标识																								
                    DBHunterConst.H11_sqlColumn,
                    DBHunterConst.Title_sqlColumn, 
                    DBHunterConst.DescText_sqlColumn,
                    DBHunterConst.ShowUrl_sqlColumn,
                    DBHunterConst.QQ_sqlColumn, 
                    DBHunterConst.WecChat_sqlColumn,
                    DBHunterConst.Telphone_sqlColumn,
                    DBHunterConst.PublishDate_sqlColumn,   
                    //其他标签														 
                    DBHunterConst.Tag_sqlColumn,
                    DBHunterConst.Flag_sqlColumn,
                    //用来生成错误											  
                    DBHunterConst.TargetUrl_sqlColumn,
                    //位置	
                    _Logo.FK_Parent_sqlColumn, 
                    _Logo.FK_Procedure_sqlColumn,   					
                    //采集地图	
                    _Map.FK_Parent_sqlColumn,  
                    _Map.Procedure_sqlColumn, 						
                    //展现形式						
                    _ShowLevel.FK_Parent_sqlColumn,  
                    _ShowLevel.Wap_sqlColumn,   
                    _ShowLevel.Pad_sqlColumn,
                    _ShowLevel.Desktop_sqlColumn, 
                    -DBHunterConst.LastUpdateTime_sqlColumn
                };
               
                //读取数据
                var _UpdateColumn = new[]{
                    DBHunterConst.Tag,
                    DBHunterConst.LocalStatus,
                    DBHunterConst.LastUpdateTime
                };
                // Records the group UUID of each rewritten row for the tree edit status.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey, dictDB[aKey].UUID,
                    EditorSystemConfig.TreeEditStatusFactory);

                //读取数据
                BSeniorHunter.GetCheckDBProcessTrue(aKey,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[aKey],
                    topCount: 100,
                    callBack: taskUuid =>
                    {
                        try
                        {
                            // Cancellation and earlier failure are checked only here, per callback
                            // call; a batch that has started runs through all its rows.
                            if (aCommand.IsCancel == true || _TaskResult == false)
                                return;
                            //查询
                            List<SqlWhere> _Wheres = new List<SqlWhere>();

                            // Filters by DataColumnName.UUID_LocalName, with the task UUID(s) as
                            // the match value.
                            SqlWhere _Where = BSeniorHunter.IBJw_SeniorHunter.GetWhereContain(ESqlConnectionSign.And, DataColumnName.UUID_LocalName, taskUuid);

                            _Wheres.Add(_Where);

                            // Command and reader lifetimes match UpdateCheckColumn: created per
                            // callback call, reused per row, disposed when the batch ends.
                            using (DbCommand _SelectCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetSelectCommand(_DBHelper.Conn,
                                _Wheres, null, null, _SelectColumn))
                            {
                                using (DbCommand _UpdateCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetUpdateCommand(_DBHelper.Conn,
                                        0,
                                        _UpdateColumn))
                                {
                                    using (DbCommand _TagCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        // A null reader leaves the batch without processing or
                                        // counting rows.
                                        using (var _ReaderBRoad = BSeniorHunter.IBJw_SeniorHunter.ExecuteReader(_SelectCommBRoad))
                                        {
                                            if (_ReaderBRoad != null)
                                            {
                                                #region 将数据读取到实体类中
                                                // Each row is read, possibly skipped, otherwise
                                                // revalidated and written back.
                                                while (_ReaderBRoad.Read())
                                                {
                                                    MSeniorHunter _Model = new MSeniorHunter();
                                                    BSeniorHunter.ReaderToModel(_ReaderBRoad, _Model, _SelectColumn);
                                                    // An empty TargetUrl is replaced with _DefaultUrl on
                                                    // the model before the update check and validation,
                                                    // so both see that value.
                                                    if (string.IsNullOrEmpty(_Model.TargetUrl))
                                                        _Model.TargetUrl = _DefaultUrl;//来源这里处理的 
                                                    #region 单条实体类数据修改
                                                    //判断是否能批量修改
                                                    if (BSeniorHunter.CanUpdateAfterCheck(_Model, _ValidColumns, _Para) == false)
                                                    {
                                                        // Rows refused by CanUpdateAfterCheck still advance
                                                        // progress so that the reported position can reach
                                                        // the total, but nothing is written and the tree
                                                        // status is not updated.
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    // Validates the row as read, with the TargetUrl
                                                    // substitution above, against every rule column;
                                                    // isFilterModelError is passed as true.
                                                    var _ValidResults = BSeniorHunter.ToValid(aKey, _Model, _ValidColumns, isFilterModelError: true);
                                                    List<LocalStatusModel> _NewStatus = null;
                                                    // Each validation result becomes one status entry
                                                    // carrying its column name and error code.
                                                    if (_ValidResults != null && _ValidResults.Count > 0)
                                                    {
                                                        _NewStatus = new List<LocalStatusModel>();
                                                        foreach (var _ValidResult in _ValidResults)
                                                        {
                                                            LocalStatusModel _NewError = new LocalStatusModel();
                                                            _NewError.ColumnName = _ValidResult.ColumnName;
                                                            _NewError.ErrorCode = _ValidResult.ErrorCode;
                                                            _NewStatus.Add(_NewError);
                                                        }
                                                    }
                                                    //处理错误
                                                    var _ErrorInfo = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus); ;
                                                    // Merge rule: drop all stored entries whose column
                                                    // is a rule column, then append the new ones.
                                                    // Example: rule columns Title and DescText, stored
                                                    // Title and H11, a new DescText error gives H11 then
                                                    // DescText; with no new errors the result is H11
                                                    // alone.
                                                    if (_NewStatus != null && _NewStatus.Count > 0)
                                                    {
                                                        if (_ErrorInfo == null)
                                                            _ErrorInfo = new List<LocalStatusModel>();
                                                        else
                                                            _ErrorInfo.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                                        _ErrorInfo.AddRange(_NewStatus);
                                                    }
                                                    else if (_ErrorInfo != null)
                                                    {
                                                        // Entries for columns outside _ValidColumns are kept
                                                        // untouched in both branches.
                                                        _ErrorInfo.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                                    }

                                                    // An empty or absent list is stored as an empty
                                                    // string. After this, a Tag of Default becomes
                                                    // HandCheck, and other tags are kept.
                                                    if (_ErrorInfo == null || _ErrorInfo.Count == 0)
                                                        _Model.LocalStatus = "";
                                                    else
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorInfo);

                                                    //修改标记
                                                    if (_Model.Tag == ETagType.Default)
                                                        _Model.Tag = ETagType.HandCheck;
                                                    // One timestamp is shared by all rows of the run.
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    //更新数据
                                                    BSeniorHunter.IBJw_SeniorHunter.SetParameter(_UpdateCommBRoad, DataColumnName.UUID_LocalName, _Model.UUID);
                                                    // Only Tag, LocalStatus and LastUpdateTime are
                                                    // written, so the TargetUrl substitution above is
                                                    // not stored.
                                                    BSeniorHunter.IBJw_SeniorHunter.SetParameter(_UpdateCommBRoad, _Model, _UpdateColumn.ToArray());
                                                    BSeniorHunter.IBJw_SeniorHunter.ExecuteNonQuery(_UpdateCommBRoad);
                                                    // The tag command runs only when
                                                    // EditorConfig.IgnoreTagCheck is 0.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        BSeniorHunter.IBJw_SeniorHunter.SetParameter(_TagCommBRoad, DataColumnName.UUID_LocalName, _Model.UUID);
                                                        BSeniorHunter.IBJw_SeniorHunter.ExecuteNonQuery(_TagCommBRoad);
                                                    }
                                                    #endregion

                                                    // Recorded only for rows that were written.
                                                    _TreeStatus.Add(EDataType.HeadTag, _Model.GroupUUID);

                                                    //返回进度
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                                #endregion
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged with the method name and swallowed; _TaskResult then ends the
                            // remaining callback calls.
                            LogContext.GetLogger().Print.Error(nameof(updateAfterCheckDB), ex);
                            _TaskResult = false;
                        }
                    });
            }
            finally
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodEnd, Fm.EndFunction());
            }
        }
        /// <summary>
        /// 不查错后修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="dictDB"></param>
        /// <param name="aCommand"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        public void updateAfterUnCheckDB(DBKey aKey, Dictionary<DBKey, EditorGroup> dictDB,
            TaskCommand aCommand, string aColumn, string aData)//查错后应该是反过来
        {
            // Same logging frame; the end entry is written on every exit path.
            try
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodStart,
                    Fm.BeginFunction());

                //获取当前的配置
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                // Captured by the callback; set to false on the first exception so that later
                // callback calls return.
                bool _TaskResult = true;

                //搜索条件筛选
                var _ValidColumns = new List<string>();

                // The rule columns for this key, used both by the eligibility check and for
                // revalidation.
                _ValidColumns = ValidRuleAgent.Instance.GetValidColumn(
                    aKey: aKey, aVR: DBRuleFac<MSeniorHunter>.Instance.GetValidRule());

                // With no tasks the method returns before starting aCommand.
                _TaskTotalCount = BCommand.GetEditTaskCount(aKey,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[aKey]);
                if (_TaskTotalCount == 0)
                    return;
                Logo _Logo = new Logo();
                ShowLevels _ShowLevel = new ShowLevels();
                Map _Map = new Map();

                // Started only after a non-zero total is known.
                aCommand.Start();

                //修改字段
                var _UpdateTime = DateTime.Now;//外部强制更新的时间，确认是唯一的
                //读取数据
                var _SelectColumn = new[] { 
                    //主键
                    DBHunterConst.UUID_sqlColumn,
                    DBHunterConst.FK_Parent_sqlColumn,
                    //确认的问题														  
                    DBHunterConst.LocalStatus_sqlColumn,
                    //信息字段的标识																								
                    DBHunterConst.H11_sqlColumn,
                    DBHunterConst.Title_sqlColumn, 
                    DBHunterConst.DescText_sqlColumn,
                    DBHunterConst.ShowUrl_sqlColumn,
                    DBHunterConst.QQ_sqlColumn, 
                    DBHunterConst.WecChat_sqlColumn,
                    DBHunterConst.Telphone_sqlColumn,
                    DBHunterConst.PublishDate_sqlColumn,   
                    //其他标签														 
                    DBHunterConst.Tag_sqlColumn,
                    DBHunterConst.Flag_sqlColumn,
                    //用来生成错误											  
                    DBHunterConst.TargetUrl_sqlColumn,
                    //位置														
                    _Logo.FK_Parent_sqlColumn,
                    _Logo.FK_Procedure_sqlColumn,																																						
                    //采集地图														 
                    _Map.FK_Parent_sqlColumn, 
                    _Map.Procedure_sqlColumn, 
                    //展现形式														
                    _ShowLevel.FK_Parent_sqlColumn, 
                    _ShowLevel.Wap_sqlColumn,  
                    _ShowLevel.Pad_sqlColumn,
                    _ShowLevel.Desktop_sqlColumn,  
                    //更新时间														
                    -DBHunterConst.LastUpdateTime_sqlColumn
                };
                //读取数据
                var _UpdateColumn = new[]{
                    DBHunterConst.Tag,
                    DBHunterConst.LocalStatus,
                    DBHunterConst.LastUpdateTime
                };
                // Records the group UUID of each rewritten row.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey, dictDB[aKey].UUID,
                    EditorSystemConfig.TreeEditStatusFactory);

                //读取数据
                BSeniorHunter.GetCheckDBProcessTrue(aKey,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[aKey],
                    topCount: 100,
                    callBack: taskUuid =>
                    {
                        try
                        {
                            // Checked per callback call only; rows in a batch that has started are
                            // all processed.
                            if (aCommand.IsCancel == true || _TaskResult == false)
                                return;

                            //查询
                            List<SqlWhere> _Wheres = new List<SqlWhere>();
                            // Selects the rows whose UUID matches the task UUID(s) of this call.
                            SqlWhere _Where = BSeniorHunter.IBJw_SeniorHunter.GetWhereContain(ESqlConnectionSign.And, DataColumnName.UUID_LocalName, taskUuid);
                            _Wheres.Add(_Where);
                            // The commands are built once per callback call and reused for each
                            // row.
                            using (DbCommand _SelectCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetSelectCommand(_DBHelper.Conn,
                                _Wheres, null, null, _SelectColumn))
                            {
                                using (DbCommand _UpdateCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetUpdateCommand(_DBHelper.Conn,
                                        0,
                                        _UpdateColumn))
                                {
                                    using (DbCommand _TagCommBRoad = BSeniorHunter.IBJw_SeniorHunter.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (var _ReaderBRoad = BSeniorHunter.IBJw_SeniorHunter.ExecuteReader(_SelectCommBRoad))
                                        {
                                            // A null reader ends the batch without counting any
                                            // rows.
                                            if (_ReaderBRoad != null)
                                            {
                                                // Unlike updateAfterCheckDB, there is no TargetUrl
                                                // substitution here, so rows are checked and
                                                // validated exactly as read.
                                                while (_ReaderBRoad.Read())
                                                {
                                                    MSeniorHunter _Model = new MSeniorHunter();
                                                    BSeniorHunter.ReaderToModel(_ReaderBRoad, _Model, _SelectColumn);

                                                    // The eligibility test is CanUpdateAfterUnCheck,
                                                    // which takes only the model and the rule columns.
                                                    // Refused rows advance progress but are not written
                                                    // or recorded.
                                                    if (BSeniorHunter.CanUpdateAfterUnCheck(_Model, _ValidColumns) == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    //单条实体类数据修改
                                                    var _ValidResults = BSeniorHunter.ToValid(aKey, _Model, _ValidColumns,isFilterModelError:true);
                                                    // Built only when validation returned results; null
                                                    // and empty both mean the row passed every rule
                                                    // column.
                                                    List<LocalStatusModel> _NewStatus = null;
                                                    if (_ValidResults != null && _ValidResults.Count > 0)
                                                    {
                                                        _NewStatus = new List<LocalStatusModel>();
                                                        foreach (var _ValidResult in _ValidResults)
                                                        {
                                                            LocalStatusModel _NewError = new LocalStatusModel();
                                                            _NewError.ColumnName = _ValidResult.ColumnName;
                                                            _NewError.ErrorCode = _ValidResult.ErrorCode;
                                                            _NewStatus.Add(_NewError);
                                                        }
                                                    }
                                                    //处理错误
                                                    var _ErrorInfo = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus); 
                                                    // Same replace-by-rule-column merge as
                                                    // updateAfterCheckDB: stored entries for the rule
                                                    // columns are dropped and the new ones appended;
                                                    // entries for other columns survive.
                                                    if (_NewStatus != null && _NewStatus.Count > 0)
                                                    {
                                                        if (_ErrorInfo == null)
                                                            _ErrorInfo = new List<LocalStatusModel>();
                                                        else
                                                            _ErrorInfo.RemoveAll(e => _ValidColumns.Contains(e.ColumnName) );
                                                        _ErrorInfo.AddRange(_NewStatus);
                                                    }
                                                    else if (_ErrorInfo != null)
                                                    {
                                                        _ErrorInfo.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                                    }

                                                    // Stored as an empty string when no entries remain.
                                                    // A Tag of Default is then raised to HandCheck.
                                                    if (_ErrorInfo == null || _ErrorInfo.Count == 0)
                                                        _Model.LocalStatus = "";
                                                    else
                                                        _Model.LocalStatus = JsonHelper.SerializeObject(_ErrorInfo);

                                                    //修改标记
                                                    if (_Model.Tag == ETagType.Default)
                                                        _Model.Tag = ETagType.HandCheck;

                                                    // Shared timestamp captured once for the whole run.
                                                    _Model.LastUpdateTime = _UpdateTime;

                                                    //更新数据
                                                    BSeniorHunter.IBJw_SeniorHunter.SetParameter(_UpdateCommBRoad, DataColumnName.UUID_LocalName, _Model.UUID);
                                                    // Only Tag, LocalStatus and LastUpdateTime are
                                                    // written back.
                                                    BSeniorHunter.IBJw_SeniorHunter.SetParameter(_UpdateCommBRoad, _Model, 
                                                        _UpdateColumn.ToArray());
                                                    BSeniorHunter.IBJw_SeniorHunter.ExecuteNonQuery(_UpdateCommBRoad);
                                                    // Skipped unless EditorConfig.IgnoreTagCheck is 0.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        BSeniorHunter.IBJw_SeniorHunter.SetParameter(_TagCommBRoad, DataColumnName.UUID_LocalName, _Model.UUID);
                                                        BSeniorHunter.IBJw_SeniorHunter.ExecuteNonQuery(_TagCommBRoad);
                                                    }

                                                    // Added only after the row's writes succeed.
                                                    _TreeStatus.Add(EDataType.HeadTag, _Model.GroupUUID);

                                                    //返回进度
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    // Counted for written rows here and for skipped rows
                                                    // above, so every row read advances progress once.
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
                            // Logged with the method name; the flag stops later batches while the
                            // method itself returns normally.
                            LogContext.GetLogger().Print.Error(nameof(updateAfterUnCheckDB), ex);
                            _TaskResult = false;
                        }
                    });

            }
            finally
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodEnd, Fm.EndFunction());
            }
        }
        /// <summary>
        /// 同步到父类 小
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="dictDB"></param>
        /// <param name="aComm"></param>
        public void UpdateParent(DBKey aKey, Dictionary<DBKey, EditorGroup> dictDB, TaskCommand aComm)
        {
            // Same logging frame as the other methods.
            try
            {
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodStart,
                    Fm.BeginFunction());

                var _TaskCurrentCount = 0;
                var _TaskTotalCount = 0;
                var _TaskResult = true;
                // The same task count as the other methods is used here as the progress total,
                // although this method reads group rows.
                _TaskTotalCount = BCommand.GetEditTaskCount(aKey,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[aKey]);
                // Returns before aComm.Start when there is nothing to process.
                if (_TaskTotalCount == 0)
                    return;

                // _FirstWord is used only to supply a column descriptor, and _BGrpup to bind the
                // insert parameters.
                FirstWord _FirstWord = new FirstWord();
                BGroup _BGrpup = new BGroup();

                aComm.Start();
          
                // Four group columns: UUID, ChildCount, FK_CP02_MB, and the FirstWord column
                // passed through ChangeColumn with DBGroupConst.FirstWord. The same array fills
                // the model and binds the insert parameters.
                var _ParentSelectColumns = new[]{
                     new SqlColumn(){TabelName=EditorTableEnum.Group.ToString(), ColumnName=DBCommonConst.UUID,Title=DBCommonConst.UUID},
                     new SqlColumn(){TabelName=EditorTableEnum.Group.ToString(), ColumnName=DBCommonConst.ChildCount,Title=DBCommonConst.ChildCount}, 
                     new SqlColumn(){TabelName=EditorTableEnum.Group.ToString(), ColumnName=DBGroupConst.FK_CP02_MB,Title=DBGroupConst.FK_CP02_MB},
                    _FirstWord.FirstWord_sqlColumn.ChangeColumn(DBGroupConst.FirstWord)
                  };
                // Receives the first word and ParentUUID of each processed group.
                var _GridAgent = new GridIndexFactory(aKey, dictDB[aKey], EditorSystemConfig.GridIndexFactory);
                // Records ParentUUID values, not row UUIDs, under EDataType.HeadTag.
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey, dictDB[aKey].UUID, EditorSystemConfig.TreeEditStatusFactory);

                //读取数据
                BSeniorHunter.GetCheckDBProcessTrue(aKey,
                    EditorSystemConfig.DBEditor,
                    EditorSystemConfig.TagEditor,
                    EditorSystemConfig.NullEditor,
                    aSearchHSFac: dictDB[aKey],
                    topCount: 100,
                    callBack: taskUuid =>
                    {
                        try
                        {
                            // Stops every later batch after a failure in an earlier one.
                            if (_TaskResult == false)
                                return;
                            // Cancellation is checked per callback call only; a batch that has
                            // started reads all its groups.
                            if (aComm.IsCancel == true)
                                return;

                            //查询
                            List<SqlWhere> _Wheres = new List<SqlWhere>();

                            // This filter is built on the group table through
                            // DalFactory.EditorDB.Group rather than on IBJw_SeniorHunter.
                            SqlWhere _Where = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And,
                                DBCommonConst.UUID_LocalName, taskUuid);

                            _Wheres.Add(_Where);

                            // One insert command is created per callback call and reused for each
                            // group row, with its parameters rebound before each run.
                            using (DbCommand _InsertComm = BSeniorHunter.IBJw_SeniorHunter.GetInsertCommand(_DBHelper.Conn))
                            {
                                // GetDataReader passes the reader to the lambda; the selected
                                // columns are given as the final argument.
                                BGroup.GetDataReader(_DBHelper.Conn,
                                    _Wheres, null, null, (_ReaderBRoad) =>
                                    {
                                        // A null reader processes nothing for this batch.
                                        if (_ReaderBRoad != null)
                                        {
                                            #region 将数据读取到实体类中
                                            while (_ReaderBRoad.Read())
                                            {
                                                MEditorGroup _Model = new MEditorGroup();
                                                // Fills the group model from the same four columns
                                                // that were selected.
                                                BGroup.ReaderToModel(_ReaderBRoad, _Model, _ParentSelectColumns);
                                                // A group without a stored first word has one
                                                // computed from its ParentUUID, which is then
                                                // written back before the count update.
                                                if (string.IsNullOrEmpty(_Model.FirstWord))
                                                {
                                                    string _FirstWordV = this.GetFirstWord(aKey, _Model.ParentUUID, true);
                                                    // If no first word can be computed, the group is
                                                    // inserted as it is and the loop moves on. In that
                                                    // case UpdateCountInfo, the grid index, the error
                                                    // area refresh, the tree status and the progress
                                                    // report are all skipped for this row.
                                                    if (string.IsNullOrEmpty(_FirstWordV))
                                                    {
                                                        _BGrpup.SetParameter(_InsertComm, _Model, _ParentSelectColumns);
                                                        this.ExecuteNonQuery(_InsertComm);
                                                        continue;//此种情况下不需要处理 因为算不出来
                                                    }
                                                    else
                                                        _Model.FirstWord = _FirstWordV;
                                                    // Stores the computed first word so later reads find
                                                    // it, before the counts are updated.
                                                    this.UpdateFirstWord(aKey, _DBHelper, _Model.UUID, _Model.FirstWord);
                                                }

                                                // Runs with a first word already present on the
                                                // model, whether it was stored or just computed.
                                                this.UpdateCountInfo(aKey, _DBHelper, _Model);
                                                // Indexes the group by its first word and
                                                // ParentUUID.
                                                _GridAgent.Add(_Model.FirstWord, _Model.ParentUUID);

                                                // Parameters are rebound from the model, including
                                                // the possibly new FirstWord, before each execution
                                                // of the reused command.
                                                _BGrpup.SetParameter(_InsertComm, _Model, _ParentSelectColumns);
                                                this.ExecuteNonQuery(_InsertComm);


                                                // 查找这个类型的集体错的
                                                TreeDBErrorFactory.Instance.UpdateErrorAreaByGroupUUID(aKey,
                                                    dictDB[aKey],
                                                    EditorSystemConfig.TreeDBErrorFactory,
                                                    _Model.ParentUUID);


                                                // Records the ParentUUID for the tree edit status
                                                // after all writes for this group.
                                                _TreeStatus.Add(EDataType.HeadTag, _Model.ParentUUID);

                                                //返回进度
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                // Advances only for groups that reached this point,
                                                // so rows skipped by the continue above never count
                                                // towards the total.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            }
                                            #endregion
                                        }
                                    }, _ParentSelectColumns.ToArray());
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged and swallowed; _TaskResult then stops any further batches.
                            LogContext.GetLogger().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
            }
             finally
            {
                // Writes the end entry on every exit path, including the early return.
                FileLogHelper.WriteVBALog(EditorVBALogType.MethodEnd, Fm.EndFunction());
            }
        }
        #endregion
    }
}
