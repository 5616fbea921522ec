/*
 * Applies batch edits to rows of the SeniorIosMulti table and writes each changed row back: regex
 * replacement, conversion through AsTypeFun, and deletion through DeleteFun. Every batch method
 * follows the same path. It checks its arguments, reports progress, counts the matching rows and
 * fetches their UUIDs. It then hands the UUIDs to ImitationFor.For with a batch size of 5000, and
 * each callback selects its rows and edits, validates, merges LocalStatus JSON, retags and writes
 * them one by one. The callbacks share _TaskResult, _TaskCurrentCount and the result's
 * SuccessCount with their method, so a cancellation, or a caught exception in the replace methods,
 * stops later groups and rows. With NeedBackup set, two overloads insert a new row instead of
 * updating in place.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Pro.Common;
using System.Text.RegularExpressions;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 和原有版本兼容
    /// </summary>
    public partial class BSeniorIosMulti
    {
        /// <summary>
        /// 批量替换
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库KEY</param>
        /// <param name="aData">数据</param>
        /// <returns>编辑结果</returns>
        public AdvEditResult BatchReplace(TaskCommand aComm, DBKey aKey, WordReplaceEditModel aData)
        {
            // The early exits below return this object untouched, so IsEditOk keeps whatever
            // default AdvEditResult gives it. Only the empty-selection case and the end of the
            // method set it.
            var _EditResult = new AdvEditResult();
            // Missing edit data or a missing key ends the call before any progress report or
            // database query.
            if (aData == null || aKey == null)
            {
                return _EditResult;
            }
            // A non-null but empty EditUuids list means nothing is selected, which counts as
            // success with zero edits. A null list is not caught here and goes on unchanged to
            // GetCount and GetUUIDAsync.
            if (aData.EditUuids != null && aData.EditUuids.Count == 0)
            {
                _EditResult.IsEditOk = true;
                return _EditResult;
            }
            // This report is sent before counting so the caller sees the counting phase.
            // Cancellation is polled right after it and again after the count, so a cancel raised
            // during either step ends the call without touching any row.
            aComm.ReportValue(0, -2, LanguageHelper.GetMsg(LangModule.Common, "Task0002"));//正在获取数据总量
            if (aComm.IsCancel) { return _EditResult; }

            string paramKeyword = aData.Keywords;
            string paramReplace = aData.ReplaceStr;
            // With plain-text search the keyword is escaped so regex metacharacters match
            // literally. For example, "a.b" becomes "a\.b" and no longer matches "axb".
            if (aData.KeywordUseReg == false)
            {
                paramKeyword = Regex.Escape(paramKeyword);
            }
            if (aData.ReplaceUseReg == false)
            {
                paramReplace = paramReplace.Replace("/", @"\/").Replace("$", @"$$");//替换为不变
            }
            paramReplace = Regex.Unescape(paramReplace);

            // Multiline lets ^ and $ match at each line break inside a field value, not only at
            // the ends of the whole string. The pattern is compiled once here and then passed to
            // ReplaceFun for every row of every group.
            Regex _Regex = new Regex(paramKeyword, RegexOptions.Multiline);
            EBoolean _CaseSensitive = aData.CaseSensitive ? EBoolean.True : EBoolean.False;

            // The count is taken synchronously first because it sets the progress total and
            // decides whether any work is done. The UUID query is started as a task right after it
            // and is only waited on when the count is positive, so with zero rows its result is
            // never read.
            int _TotalCount = ((BaseEditorDBHelper)_DBHelper).GetCount(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            Task<List<long>> uuidTask = ((BaseEditorDBHelper)_DBHelper).GetUUIDAsync(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            aComm.ReportValue(0, _TotalCount, LanguageHelper.GetMsg(LangModule.Common, "Task0003"));//执行操作
            if (aComm.IsCancel) { return _EditResult; }

            // _TaskCurrentCount counts every row visited, changed or not, and drives progress,
            // while SuccessCount on the result counts only rows actually written. _TaskResult is
            // the shared stop flag read at the start of every group and every row.
            int _TaskCurrentCount = 0, _TaskTotalCount = _TotalCount;
            bool _TaskResult = true;
            if (_TotalCount > 0)
            {
                // Result blocks this thread until the UUID query finishes. An exception from that
                // task surfaces here as an AggregateException, outside the try/catch inside the
                // batch callback.
                var uuids = uuidTask.Result;
                //列处理
                List<string> _UpdateColumns = new List<string>();
                // Explicitly chosen columns become the update list. When none are given,
                // aData.Coloums itself is overwritten with the table's editable field names, so
                // the validation and LocalStatus pruning below cover all editable fields. The
                // caller's model object is changed by this.
                if (aData.Coloums != null && aData.Coloums.Length > 0)
                {
                    _UpdateColumns.AddRange(aData.Coloums);
                }
                else
                {
                    aData.Coloums = BFactoryDynamicCol.GetEditableFieldNames(JW_SeniorIosMulti.TABLENAME).ToArray();
                }
                //修改日期
                DateTime _UpdateTime = DateTime.Now;
                // With EditUpdateTime at 1, the last-update column is appended so the update also
                // writes the timestamp. The Contains check avoids a duplicate when the caller
                // already listed it; for example, [Name] becomes [Name, last-update column].
                // _UpdateTime is read once above, so every row in the run gets the same value.
                if (EditorConfig.EditUpdateTime == 1 && _UpdateColumns.Contains(JW_SeniorIosMulti.UTF8C_LAST_UPDATE_TIME) == false)
                {
                    _UpdateColumns.Add(JW_SeniorIosMulti.UTF8C_LAST_UPDATE_TIME);
                }
                // ImitationFor.For gets the whole UUID list and this batch size. Each callback
                // receives a group of UUIDs, which becomes one contains-filter, one select and its
                // own set of commands.
                var batchSize = 5000;//每次批量处理的记录数
                ImitationFor.For(uuids, batchSize, (taskUuid) =>
                {
                    try
                    {
                        // This is checked first in each group so that once a group has failed, or
                        // the task was cancelled, the remaining groups return at once without
                        // opening a reader.
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        // The select is limited to this group's UUIDs through a contains condition
                        // on the UUID column, so each group reads only its own rows.
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMulti.UTF8C_UUID, taskUuid);
                        whereList.Add(whereUuid);
                        // The update and default-tag commands are built once per group and reused
                        // for each row by resetting their parameters. The using blocks dispose
                        // them and the reader when the group ends, including on an early return
                        // from inside the loop.
                        using (DbCommand selectCmd = _Dal.GetSelectCommand(_DBHelper.Conn, whereList))
                        using (DbCommand updateCmd = _Dal.GetUpdateCommand(
                            _DBHelper.Conn, ESqlModifySign.All, _UpdateColumns.ToArray()))
                        using (DbCommand defaultTagCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, ESqlModifySign.All))
                        using (DbDataReader dataReader = _Dal.ExecuteReader(selectCmd))
                        {
                            // A null reader is treated as an empty group: no row is visited and no
                            // progress is reported for it.
                            if (dataReader != null)
                            {
                                while (dataReader.Read())
                                {
                                    // The stop and cancel flags are checked again for every row,
                                    // so a long group can end partway. The return leaves only this
                                    // callback, and rows already written in the group stay
                                    // written.
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MSeniorIosMulti model = new MSeniorIosMulti();
                                    // Each row is loaded into a fresh model, so no field value
                                    // carries over from the previous row.
                                    ReaderToModel(dataReader, model);
                                    // A false result from ReplaceFun skips the row: it still
                                    // advances progress, but it is not validated or written and is
                                    // not counted as a success.
                                    if (ReplaceFun(model, _Regex, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }
                                    //验证
                                    List<ValidResult> validList = ToValid(aKey, model, aData.Coloums, true);
                                    // ToValid checks the row only against aData.Coloums. Each
                                    // failure is copied into a LocalStatusModel that keeps just
                                    // the column name and error code. validErrList stays null when
                                    // validation passes.
                                    List<LocalStatusModel> validErrList = null;
                                    if (validList != null && validList.Count > 0)
                                    {
                                        validErrList = new List<LocalStatusModel>();
                                        foreach (var item in validList)
                                        {
                                            var temp = new LocalStatusModel();
                                            temp.ColumnName = item.ColumnName;
                                            temp.ErrorCode = item.ErrorCode;
                                            validErrList.Add(temp);
                                        }
                                    }
                                    //这次没有的话，那么久删除
                                    var localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    // The row's stored LocalStatus JSON is merged with the new
                                    // results. Entries for columns outside aData.Coloums are kept,
                                    // and entries for edited columns are replaced by this run's
                                    // errors, or dropped when there are none. For example, stored
                                    // [{Name,E1},{Price,E2}] with Coloums [Name] and a new error
                                    // {Name,E3} gives [{Price,E2},{Name,E3}]; with no new error it
                                    // gives [{Price,E2}].
                                    if (validErrList != null && validErrList.Count > 0)
                                    {
                                        // When deserialization yields null, a new list is started
                                        // so the new errors can still be saved.
                                        if (localStatusList == null)
                                        {
                                            localStatusList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            // Contains on the string array compares column names
                                            // exactly, case included, so a stored entry spelled
                                            // differently from aData.Coloums is kept.
                                            localStatusList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        localStatusList.AddRange(validErrList);
                                    }
                                    else
                                    {
                                        // The null-conditional leaves a missing list as null, and
                                        // the next check turns null into an empty LocalStatus.
                                        localStatusList?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    // An empty or absent list is stored as an empty string rather
                                    // than serialized, so rows without errors carry no status
                                    // text.
                                    if (localStatusList == null || localStatusList.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                    }
                                    // Only records with tag ETagType.Default become ETagType.Update. Any
                                    // other tag is kept as it is.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    // The timestamp is set just before writing, so the model read
                                    // by SetParameter carries this run's shared time.
                                    model.LastUpdateTime = _UpdateTime;
                                    //执行更新
                                    _Dal.SetParameter(updateCmd, JW_SeniorIosMulti.UTF8C_UUID, model.UUID);
                                    // The UUID parameter set just above picks the row to update.
                                    // This call fills only the parameters named in _UpdateColumns
                                    // from the model.
                                    _Dal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                    // Each row is written with its own statement as soon as it is
                                    // edited. Nothing in this method groups the writes of a batch,
                                    // so an exception later in the group leaves the earlier rows
                                    // changed.
                                    _Dal.ExecuteNonQuery(updateCmd);
                                    // With IgnoreTagCheck at 0, a second statement keyed by the
                                    // same UUID runs through the default-tag command after the
                                    // update. Any other value skips it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        //设置默认状态
                                        _Dal.SetParameter(defaultTagCmd, JW_SeniorIosMulti.UTF8C_UUID, model.UUID);
                                        _Dal.ExecuteNonQuery(defaultTagCmd);
                                    }
                                    //树操作
                                    BFactoryTss.Add(EDataType.SeniorIosMulti, model.GroupUUID);
                                    // The row's group is passed to BFactoryTss once per written
                                    // row, so the same group can be added many times in one run.
                                    // CountIncrement takes both counters by reference because
                                    // every batch callback shares them.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception anywhere in a group is logged and clears the shared flag,
                        // so later groups and rows stop and the method reports IsEditOk as false.
                        // The exception is not rethrown.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                );
            }
            // IsEditOk reflects only whether a caught exception occurred. A cancellation after
            // counting still leaves it true, with SuccessCount showing how many rows were written.
            _EditResult.IsEditOk = _TaskResult;

            return _EditResult;
        }
        /// <summary>
        /// 批量替换
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库KEY</param>
        /// <param name="aData">数据</param>
        /// <returns>编辑结果</returns>
        public AdvEditResult BatchReplace(TaskCommand aComm, DBKey aKey, WordReplaceEditModel aData, ref string[] uuidColumn)
        {
            // Takes the same path as the overload above, with one difference. When
            // aData.NeedBackup is set, each edited row is written as a new row through an insert
            // command instead of updating the original row.
            var _EditResult = new AdvEditResult();
            if (aData == null || aKey == null)
            {
                return _EditResult;
            }
            if (aData.EditUuids != null && aData.EditUuids.Count == 0)
            {
                _EditResult.IsEditOk = true;
                return _EditResult;
            }
            aComm.ReportValue(0, -2, LanguageHelper.GetMsg(LangModule.Common, "Task0002"));//正在获取数据总量
            if (aComm.IsCancel) { return _EditResult; }

            string paramKeyword = aData.Keywords;
            string paramReplace = aData.ReplaceStr;
            if (aData.KeywordUseReg == false)
            {
                paramKeyword = Regex.Escape(paramKeyword);
            }
            if (aData.ReplaceUseReg == false)
            {
                paramReplace = paramReplace.Replace("/", @"\/").Replace("$", @"$$");//替换为不变
            }
            paramReplace = Regex.Unescape(paramReplace);

            Regex _Regex = new Regex(paramKeyword, RegexOptions.Multiline);
            EBoolean _CaseSensitive = aData.CaseSensitive ? EBoolean.True : EBoolean.False;

            // Counting and the UUID fetch use aData.TableName, the key's TYPE and the filter. The
            // per-row select and writes below go through _Dal with the SeniorIosMulti column
            // names.
            int _TotalCount = ((BaseEditorDBHelper)_DBHelper).GetCount(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            Task<List<long>> uuidTask = ((BaseEditorDBHelper)_DBHelper).GetUUIDAsync(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            aComm.ReportValue(0, _TotalCount, LanguageHelper.GetMsg(LangModule.Common, "Task0003"));//执行操作
            if (aComm.IsCancel) { return _EditResult; }

            int _TaskCurrentCount = 0, _TaskTotalCount = _TotalCount;
            bool _TaskResult = true;
            if (_TotalCount > 0)
            {
                var uuids = uuidTask.Result;
                //列处理
                List<string> _UpdateColumns = new List<string>();
                if (aData.Coloums != null && aData.Coloums.Length > 0)
                {
                    _UpdateColumns.AddRange(aData.Coloums);
                }
                else
                {
                    // As in the other overload, the fallback list overwrites aData.Coloums on the
                    // caller's object.
                    aData.Coloums = BFactoryDynamicCol.GetEditableFieldNames(JW_SeniorIosMulti.TABLENAME).ToArray();
                }
                //修改日期
                DateTime _UpdateTime = DateTime.Now;
                // The added timestamp column matters only to the update branch. The insert branch
                // calls SetParameter with the model alone, without _UpdateColumns.
                if (EditorConfig.EditUpdateTime == 1 && _UpdateColumns.Contains(JW_SeniorIosMulti.UTF8C_LAST_UPDATE_TIME) == false)
                {
                    _UpdateColumns.Add(JW_SeniorIosMulti.UTF8C_LAST_UPDATE_TIME);
                }
                var batchSize = 5000;//每次批量处理的记录数
                ImitationFor.For(uuids, batchSize, (taskUuid) =>
                {
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMulti.UTF8C_UUID, taskUuid);
                        whereList.Add(whereUuid);
                        DbCommand updateCmd;
                        // The write command is chosen once per group: an insert when NeedBackup is
                        // set, otherwise an update over _UpdateColumns. Every row of the group
                        // must then take the matching branch further down.
                        if (aData.NeedBackup)
                        {
                            updateCmd = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = _Dal.GetUpdateCommand(
                                _DBHelper.Conn, ESqlModifySign.All, _UpdateColumns.ToArray());
                        }
                        // defaultTagCmd is created for every group, but only the update branch
                        // runs it.
                        using (DbCommand selectCmd = _Dal.GetSelectCommand(_DBHelper.Conn, whereList))
                        using (DbCommand defaultTagCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, ESqlModifySign.All))
                        using (DbDataReader dataReader = _Dal.ExecuteReader(selectCmd))
                        {
                            if (dataReader != null)
                            {
                                while (dataReader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MSeniorIosMulti model = new MSeniorIosMulti();
                                    ReaderToModel(dataReader, model);
                                    // A row that ReplaceFun rejects counts toward progress only,
                                    // as in the other overload.
                                    if (ReplaceFun(model, _Regex, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }

                                    // In backup mode, SetAddDefault and UpdateBak act on the model
                                    // before validation, so ToValid and the LocalStatus merge see
                                    // the values that will be inserted. In update mode only the
                                    // shared timestamp is applied.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    //验证
                                    List<ValidResult> validList = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> validErrList = null;
                                    if (validList != null && validList.Count > 0)
                                    {
                                        validErrList = new List<LocalStatusModel>();
                                        foreach (var item in validList)
                                        {
                                            var temp = new LocalStatusModel();
                                            temp.ColumnName = item.ColumnName;
                                            temp.ErrorCode = item.ErrorCode;
                                            validErrList.Add(temp);
                                        }
                                    }
                                    //这次没有的话，那么久删除
                                    var localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    // Status entries for columns outside aData.Coloums survive.
                                    // Those for the edited columns are replaced by this run's
                                    // errors or removed.
                                    if (validErrList != null && validErrList.Count > 0)
                                    {
                                        if (localStatusList == null)
                                        {
                                            localStatusList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            localStatusList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        localStatusList.AddRange(validErrList);
                                    }
                                    else
                                    {
                                        localStatusList?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (localStatusList == null || localStatusList.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                    }
                                    // The tag is adjusted before the branch, so both the insert
                                    // and the update write it.
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    // The insert fills its parameters from the model alone, so the
                                    // new row takes the fields as edited here, including the
                                    // LocalStatus and Tag just set. The update branch works as in
                                    // the first overload, including the optional default-tag
                                    // statement.
                                    if (aData.NeedBackup)
                                    {
                                        //执行插入
                                        _Dal.SetParameter(updateCmd, model);
                                        _Dal.ExecuteNonQuery(updateCmd);
                                    }
                                    else
                                    {
                                        //执行更新
                                        _Dal.SetParameter(updateCmd, JW_SeniorIosMulti.UTF8C_UUID, model.UUID);
                                        _Dal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(updateCmd);
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            //设置默认状态
                                            _Dal.SetParameter(defaultTagCmd, JW_SeniorIosMulti.UTF8C_UUID, model.UUID);
                                            _Dal.ExecuteNonQuery(defaultTagCmd);
                                        }
                                    }
                                    // Only backup-mode rows are passed to BFactoryGridIndex, with
                                    // their group and UUID. Both modes pass the group to
                                    // BFactoryTss.
                                    if (aData.NeedBackup)
                                    {
                                        //工程视图
                                        BFactoryGridIndex.Add(EDataType.SeniorIosMulti, model.GroupUUID, model.UUID);
                                    }
                                    //树操作
                                    BFactoryTss.Add(EDataType.SeniorIosMulti, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // As above, a caught exception is logged and stops later groups and rows,
                        // and the method then reports IsEditOk as false.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                );
            }
            _EditResult.IsEditOk = _TaskResult;

            return _EditResult;
        }
        /// <summary>
        /// 批量替换
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库KEY</param>
        /// <param name="aData">数据</param>
        /// <returns>编辑结果</returns>
        public AdvEditResult BatchReplaceAsType(TaskCommand aComm, DBKey aKey, WordInsertEditModel aData, ref string[] uuidColumn)
        {
            // Follows the backup-aware BatchReplace step for step, but takes a WordInsertEditModel
            // and edits rows through AsTypeFun. No regex is built, so nothing is prepared from a
            // keyword or replacement before the count.
            var _EditResult = new AdvEditResult();
            if (aData == null || aKey == null)
            {
                return _EditResult;
            }
            if (aData.EditUuids != null && aData.EditUuids.Count == 0)
            {
                _EditResult.IsEditOk = true;
                return _EditResult;
            }
            aComm.ReportValue(0, -2, LanguageHelper.GetMsg(LangModule.Common, "Task0002"));//正在获取数据总量
            if (aComm.IsCancel) { return _EditResult; }

            int _TotalCount = ((BaseEditorDBHelper)_DBHelper).GetCount(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            Task<List<long>> uuidTask = ((BaseEditorDBHelper)_DBHelper).GetUUIDAsync(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            aComm.ReportValue(0, _TotalCount, LanguageHelper.GetMsg(LangModule.Common, "Task0003"));//执行操作
            if (aComm.IsCancel) { return _EditResult; }

            int _TaskCurrentCount = 0, _TaskTotalCount = _TotalCount;
            bool _TaskResult = true;
            if (_TotalCount > 0)
            {
                var uuids = uuidTask.Result;
                //列处理
                List<string> _UpdateColumns = new List<string>();
                // The column fallback and the timestamp column rule match the replace methods.
                // Here it is the WordInsertEditModel's Coloums that gets overwritten when empty.
                if (aData.Coloums != null && aData.Coloums.Length > 0)
                {
                    _UpdateColumns.AddRange(aData.Coloums);
                }
                else
                {
                    aData.Coloums = BFactoryDynamicCol.GetEditableFieldNames(JW_SeniorIosMulti.TABLENAME).ToArray();
                }
                //修改日期
                DateTime _UpdateTime = DateTime.Now;
                if (EditorConfig.EditUpdateTime == 1 && _UpdateColumns.Contains(JW_SeniorIosMulti.UTF8C_LAST_UPDATE_TIME) == false)
                {
                    _UpdateColumns.Add(JW_SeniorIosMulti.UTF8C_LAST_UPDATE_TIME);
                }
                var batchSize = 5000;//每次批量处理的记录数
                // Each group builds its own write command, choosing insert or update from
                // NeedBackup exactly as the backup-aware BatchReplace does.
                ImitationFor.For(uuids, batchSize, (taskUuid) =>
                {
                    try
                    {
                        if (_TaskResult == false)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMulti.UTF8C_UUID, taskUuid);
                        whereList.Add(whereUuid);
                        DbCommand updateCmd;
                        if (aData.NeedBackup)
                        {
                            updateCmd = _Dal.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updateCmd = _Dal.GetUpdateCommand(
                                    _DBHelper.Conn, ESqlModifySign.All, _UpdateColumns.ToArray());
                        }
                        using (DbCommand selectCmd = _Dal.GetSelectCommand(_DBHelper.Conn, whereList))
                        using (DbCommand defaultTagCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, ESqlModifySign.All))
                        using (DbDataReader dataReader = _Dal.ExecuteReader(selectCmd))
                        {
                            if (dataReader != null)
                            {
                                while (dataReader.Read())
                                {
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    MSeniorIosMulti model = new MSeniorIosMulti();
                                    ReaderToModel(dataReader, model);
                                    // AsTypeFun receives the model and aData. A false result
                                    // leaves the row unwritten and counts it only in progress.
                                    if (AsTypeFun(model, aData) == false)
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        continue;
                                    }

                                    // The backup preparation runs before ToValid here too, so
                                    // validation covers the values that will be inserted.
                                    if (aData.NeedBackup)
                                    {
                                        SetAddDefault(aKey, model);
                                        UpdateBak(model);
                                    }
                                    else
                                    {
                                        model.LastUpdateTime = _UpdateTime;
                                    }
                                    //验证
                                    List<ValidResult> validList = ToValid(aKey, model, aData.Coloums, true);
                                    List<LocalStatusModel> validErrList = null;
                                    if (validList != null && validList.Count > 0)
                                    {
                                        validErrList = new List<LocalStatusModel>();
                                        foreach (var item in validList)
                                        {
                                            var temp = new LocalStatusModel();
                                            temp.ColumnName = item.ColumnName;
                                            temp.ErrorCode = item.ErrorCode;
                                            validErrList.Add(temp);
                                        }
                                    }
                                    //这次没有的话，那么久删除
                                    var localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                    // Only status entries for aData.Coloums are replaced; entries
                                    // for other columns survive the conversion.
                                    if (validErrList != null && validErrList.Count > 0)
                                    {
                                        if (localStatusList == null)
                                        {
                                            localStatusList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            localStatusList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        localStatusList.AddRange(validErrList);
                                    }
                                    else
                                    {
                                        localStatusList?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    if (localStatusList == null || localStatusList.Count == 0)
                                    {
                                        model.LocalStatus = "";
                                    }
                                    else
                                    {
                                        model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                    }
                                    if (model.Tag == ETagType.Default)
                                    {
                                        model.Tag = ETagType.Update;
                                    }
                                    // This branch must match the command created for the group at
                                    // the top of the callback. The insert command gets the whole
                                    // model, and the update command gets the UUID plus
                                    // _UpdateColumns.
                                    if (aData.NeedBackup)
                                    {
                                        //执行插入
                                        _Dal.SetParameter(updateCmd, model);
                                        _Dal.ExecuteNonQuery(updateCmd);
                                    }
                                    else
                                    {
                                        //执行更新
                                        _Dal.SetParameter(updateCmd, JW_SeniorIosMulti.UTF8C_UUID, model.UUID);
                                        _Dal.SetParameter(updateCmd, model, _UpdateColumns.ToArray());
                                        _Dal.ExecuteNonQuery(updateCmd);
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            //设置默认状态
                                            _Dal.SetParameter(defaultTagCmd, JW_SeniorIosMulti.UTF8C_UUID, model.UUID);
                                            _Dal.ExecuteNonQuery(defaultTagCmd);
                                        }
                                    }
                                    if (aData.NeedBackup)
                                    {
                                        //工程视图
                                        BFactoryGridIndex.Add(EDataType.SeniorIosMulti, model.GroupUUID, model.UUID);
                                    }
                                    //树操作
                                    BFactoryTss.Add(EDataType.SeniorIosMulti, model.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in one group is logged and ends the remaining groups, and rows
                        // written so far stay in place.
                        LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                }
                );
            }
            _EditResult.IsEditOk = _TaskResult;

            return _EditResult;
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库KEY</param>
        /// <param name="aData">数据</param>
        /// <returns>编辑结果</returns>
        public AdvEditResult BatchDelete(TaskCommand aComm, DBKey aKey, WordDeleteEditModel aData)
        {
            // Uses the same counting and grouping as the replace methods, with DeleteFun deciding
            // for each row whether it is written. It differs in three ways: aData.Coloums is
            // required, no timestamp is assigned, and no try/catch surrounds a group.
            var _EditResult = new AdvEditResult();
            if (aData == null || aKey == null)
            {
                return _EditResult;
            }
            if (aData.EditUuids != null && aData.EditUuids.Count == 0)
            {
                _EditResult.IsEditOk = true;
                return _EditResult;
            }
            aComm.ReportValue(0, -2, LanguageHelper.GetMsg(LangModule.Common, "Task0002"));//正在获取数据总量
            if (aComm.IsCancel) { return _EditResult; }

            int _TotalCount = ((BaseEditorDBHelper)_DBHelper).GetCount(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            Task<List<long>> uuidTask = ((BaseEditorDBHelper)_DBHelper).GetUUIDAsync(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            aComm.ReportValue(0, _TotalCount, LanguageHelper.GetMsg(LangModule.Common, "Task0003"));//执行操作
            if (aComm.IsCancel) { return _EditResult; }

            int _TaskCurrentCount = 0, _TaskTotalCount = _TotalCount;
            bool _TaskResult = true;
            if (_TotalCount > 0)
            {
                // Result waits here for the UUID list. An exception from that query surfaces here
                // and is not caught in this method.
                var uuids = uuidTask.Result;
                //列处理
                List<string> _UpdateColumns = new List<string>();
                // AddRange throws ArgumentNullException when aData.Coloums is null, so this method
                // needs explicit columns. There is no fallback to the editable field list, and the
                // last-update column is never added, so EditUpdateTime has no effect here.
                _UpdateColumns.AddRange(aData.Coloums);
                var batchSize = 5000;//每次批量处理的记录数
                // No catch in this callback logs an exception or clears _TaskResult. An exception
                // from a query or a write propagates out of the callback instead.
                ImitationFor.For(uuids, batchSize, (taskUuid) =>
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere whereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMulti.UTF8C_UUID, taskUuid);
                    whereList.Add(whereUuid);
                    // All three commands and the reader are disposed when the group ends, as in
                    // the first BatchReplace.
                    using (DbCommand selectCmd = _Dal.GetSelectCommand(_DBHelper.Conn, whereList))
                    using (DbCommand updateCmd = _Dal.GetUpdateCommand(
                        _DBHelper.Conn, ESqlModifySign.All, _UpdateColumns.ToArray()))
                    using (DbCommand defaultTagCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, ESqlModifySign.All))
                    using (DbDataReader dataReader = _Dal.ExecuteReader(selectCmd))
                    {
                        if (dataReader != null)
                        {
                            while (dataReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorIosMulti model = new MSeniorIosMulti();
                                ReaderToModel(dataReader, model);
                                // A false result from DeleteFun skips the write and counts the row
                                // only in progress.
                                if (DeleteFun(model, aData) == false)
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }
                                //验证
                                List<ValidResult> validList = ToValid(aKey, model, aData.Coloums, true);
                                // Validation still runs after the delete edit, over the caller's
                                // columns, so clearing a field can add or clear errors for that
                                // column in LocalStatus.
                                List<LocalStatusModel> validErrList = null;
                                if (validList != null && validList.Count > 0)
                                {
                                    validErrList = new List<LocalStatusModel>();
                                    foreach (var item in validList)
                                    {
                                        var temp = new LocalStatusModel();
                                        temp.ColumnName = item.ColumnName;
                                        temp.ErrorCode = item.ErrorCode;
                                        validErrList.Add(temp);
                                    }
                                }
                                //这次没有的话，那么久删除
                                var localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (validErrList != null && validErrList.Count > 0)
                                {
                                    if (localStatusList == null)
                                    {
                                        localStatusList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        localStatusList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    localStatusList.AddRange(validErrList);
                                }
                                else
                                {
                                    localStatusList?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                                if (localStatusList == null || localStatusList.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                }
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                //执行更新
                                _Dal.SetParameter(updateCmd, model);
                                // Here the update takes its parameters from the model alone, with
                                // no separate UUID call and no column list, unlike the replace
                                // methods. The default-tag command below is filled the same way.
                                _Dal.ExecuteNonQuery(updateCmd);
                                // The default-tag statement still runs only while IgnoreTagCheck
                                // is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    //设置默认状态
                                    _Dal.SetParameter(defaultTagCmd, model);
                                    _Dal.ExecuteNonQuery(defaultTagCmd);
                                }
                                //树操作
                                BFactoryTss.Add(EDataType.SeniorIosMulti, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                );
            }
            // Nothing in this method clears _TaskResult, so a run that reaches this line, finished
            // or cancelled, reports IsEditOk as true.
            _EditResult.IsEditOk = _TaskResult;

            return _EditResult;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="aComm">命令</param>
        /// <param name="aKey">数据库KEY</param>
        /// <param name="aData">数据</param>
        /// <returns>编辑结果</returns>
        public AdvEditResult BatchDelete(TaskCommand aComm, DBKey aKey, WordDeleteEditModel aData, ref string[] uuidColumn)
        {
            // Matches the BatchDelete above. There is no NeedBackup branch, so rows are always
            // updated in place.
            var _EditResult = new AdvEditResult();
            if (aData == null || aKey == null)
            {
                return _EditResult;
            }
            if (aData.EditUuids != null && aData.EditUuids.Count == 0)
            {
                _EditResult.IsEditOk = true;
                return _EditResult;
            }
            aComm.ReportValue(0, -2, LanguageHelper.GetMsg(LangModule.Common, "Task0002"));//正在获取数据总量
            if (aComm.IsCancel) { return _EditResult; }

            int _TotalCount = ((BaseEditorDBHelper)_DBHelper).GetCount(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            Task<List<long>> uuidTask = ((BaseEditorDBHelper)_DBHelper).GetUUIDAsync(aData.TableName, aData.EditUuids, aKey.TYPE, aData.Filter);
            aComm.ReportValue(0, _TotalCount, LanguageHelper.GetMsg(LangModule.Common, "Task0003"));//执行操作
            if (aComm.IsCancel) { return _EditResult; }

            int _TaskCurrentCount = 0, _TaskTotalCount = _TotalCount;
            bool _TaskResult = true;
            if (_TotalCount > 0)
            {
                var uuids = uuidTask.Result;
                //列处理
                List<string> _UpdateColumns = new List<string>();
                // Columns are required here too, since AddRange rejects a null array.
                _UpdateColumns.AddRange(aData.Coloums);
                var batchSize = 5000;//每次批量处理的记录数
                ImitationFor.For(uuids, batchSize, (taskUuid) =>
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> whereList = new List<SqlWhere>();
                    SqlWhere whereUuid = _Dal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMulti.UTF8C_UUID, taskUuid);
                    whereList.Add(whereUuid);
                    DbCommand updateCmd;
                    // The update command is built once per group from _UpdateColumns and reused
                    // for each row of that group.
                    updateCmd = _Dal.GetUpdateCommand(
                        _DBHelper.Conn, ESqlModifySign.All, _UpdateColumns.ToArray());
                    using (DbCommand selectCmd = _Dal.GetSelectCommand(_DBHelper.Conn, whereList))
                    using (DbCommand defaultTagCmd = _Dal.GetDefaultTagCommand(_DBHelper.Conn, ESqlModifySign.All))
                    using (DbDataReader dataReader = _Dal.ExecuteReader(selectCmd))
                    {
                        if (dataReader != null)
                        {
                            while (dataReader.Read())
                            {
                                if (_TaskResult == false)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                MSeniorIosMulti model = new MSeniorIosMulti();
                                ReaderToModel(dataReader, model);
                                // Rows that DeleteFun rejects advance progress but are not
                                // validated, written or counted as a success.
                                if (DeleteFun(model, aData) == false)
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                //验证
                                List<ValidResult> validList = ToValid(aKey, model, aData.Coloums, true);
                                List<LocalStatusModel> validErrList = null;
                                if (validList != null && validList.Count > 0)
                                {
                                    validErrList = new List<LocalStatusModel>();
                                    foreach (var item in validList)
                                    {
                                        var temp = new LocalStatusModel();
                                        temp.ColumnName = item.ColumnName;
                                        temp.ErrorCode = item.ErrorCode;
                                        validErrList.Add(temp);
                                    }
                                }
                                //这次没有的话，那么久删除
                                var localStatusList = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (validErrList != null && validErrList.Count > 0)
                                {
                                    if (localStatusList == null)
                                    {
                                        localStatusList = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        localStatusList.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    localStatusList.AddRange(validErrList);
                                }
                                else
                                {
                                    localStatusList?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }
                                if (localStatusList == null || localStatusList.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(localStatusList);
                                }
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                //执行更新
                                _Dal.SetParameter(updateCmd, model);
                                // The whole model supplies the update's parameters, as in the
                                // other delete overload. This run assigns no new LastUpdateTime
                                // before the write.
                                _Dal.ExecuteNonQuery(updateCmd);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    //设置默认状态
                                    _Dal.SetParameter(defaultTagCmd, model);
                                    _Dal.ExecuteNonQuery(defaultTagCmd);
                                }
                                //树操作
                                BFactoryTss.Add(EDataType.SeniorIosMulti, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                );
            }
            // As in the other delete overload, nothing here clears _TaskResult, so IsEditOk is
            // true whenever this line is reached.
            _EditResult.IsEditOk = _TaskResult;

            return _EditResult;
        }
        /// <summary>
        /// 检测数据连接是否正常
        /// </summary>
        /// <param name="sSeniorIosMulti"></param>
        /// <returns></returns>
        public bool CheckDataConn(MSeniorIosMulti sSeniorIosMulti)
        {
            // Passes the model's UUID and MBASE.TABLENAME to GetCount and returns true when the
            // count is above zero. A null argument throws NullReferenceException on the UUID
            // access.
            return ((BaseEditorDBHelper)_DBHelper).GetCount(sSeniorIosMulti.UUID, MBASE.TABLENAME) > 0;
        }



    }
}
