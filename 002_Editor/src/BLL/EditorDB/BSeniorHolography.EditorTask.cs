/*
 * Runs the bulk "advanced edit" on senior holography records, either rewriting selected columns or
 * inserting edited copies, plus a variant that rebuilds each record's URL from a template.
 * EditorTask and EditorTaskURL count the matching rows, check the scheduling budget, and then hand
 * off to a row loop: SeniorHolographyUpdate, which narrows the columns and then calls
 * SeniorHolographyUpdateAll, or URLEdit. Each loop reads rows through one reader and re-validates
 * every row. It merges the per-column error list kept as JSON in LocalStatus, writes the row back
 * and reports progress through the shared TaskCommand. A TreeEditStatusFactory collects the group
 * UUIDs that were touched. An AdvEditResult counts successes, and TaskResult.Result tells the
 * entry point whether the loop threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using Prilarix.Common;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using System.Data;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHolography
    {
        /// <summary>
        /// 高级编辑-修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        public void EditorTask(DBKey aKey, Domain.Common.TaskCommand aComm, Domain.Common.WordCommonEditModel aData)
        {
            // TotalCount is stored on the command before anything else, because the budget check,
            // the LimitCount branch and every later ReportValue call read it. A count of zero or
            // an already cancelled command ends the task with NoData.
            aComm.TotalCount = GetDataCount(aKey, aComm, aData.Where);
            if (aComm.TotalCount == 0 || aComm.IsCancel)
            {
                aComm.Complate(null, null, MsgCode.NoData, 0);
                return;
            }

            // The rows must fit in what is left of the scheduling budget. For example, Value 900,
            // TotalCount 200 and Maximum 1000 give 1100 > 1000, so the task is refused. The ratio
            // of TotalCount to Maximum goes into the message.
            if (aComm.SchedulingValue.Value + aComm.TotalCount > aComm.SchedulingValue.Maximum)
            {
                aComm.Complate(false, null, "data limit must off the target data {0:0.}", aComm.TotalCount / aComm.SchedulingValue.Maximum);
                return;
            }

            // The helper's Conn is shared by every command built in the row loop, and the tree
            // status object gathers group UUIDs across the whole run.
            var _DBHelper = new Factory.DBHelper(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            // Only Advance mode also flags a task refresh in the tree status.
            if (aData.Mode == EEditorTaskMode.Advance)
            {
                _TreeStatus.Add(EDataType.RefresTask);
            }

            TaskResult _TaskResult = new TaskResult();
            Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult();
            // Below LimitCount the narrowed-column path is used. At or above it, every
            // JW_SeniorHolography column is written in one pass over the reader.
            if (aComm.TotalCount < LimitCount)
            {
                //不需要 线程并发
                _TaskResult = SeniorHolographyUpdate(aKey, aComm, aData, _DBHelper, _TreeStatus, _EditResult);
                // The result is reported when the run succeeded and was not cancelled. A failed
                // run reports an unknown error; a cancelled single-pass run reports nothing here.
                if ((bool)_TaskResult.Result)
                {
                    if (!aComm.IsCancel)
                    {
                        aComm.Complate(_TaskResult.Result, _TaskResult.Tag);
                    }
                }
                else
                {
                    // A false Result only comes from the catch in the row loop, so an exception is
                    // reported to the caller as UnknowEx.
                    aComm.Complate(false, null, MsgCode.UnknowEx, 0);
                }
            }
            else
            {
                int _Caculate = CaculateTaskCount(aComm.TotalCount);

                // The update time comes from the request rather than the clock, so every row in
                // the run gets the same LastUpdateTime.
                DateTime _UpdateTime = aData.LastUpdateTime;
                List<string> _UpdateColumns = new List<string>();
                //高级编辑所有列都要更新
                _UpdateColumns = JW_SeniorHolography.AllColumns.ToList();

                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aComm.TotalCount;

                //并行模式-分段
                _TaskResult = SeniorHolographyUpdateAll(aKey, aComm, aData, _DBHelper, _TreeStatus, _EditResult, _UpdateTime, _UpdateColumns, ref _TaskCurrentCount, _TaskTotalCount);
                // A cancelled run still returns Result true, so this branch calls Complate(true)
                // even after a cancel. Only an exception takes the UnknowEx path.
                if (!(bool)_TaskResult.Result)
                {
                    aComm.Complate(false, null, MsgCode.UnknowEx, 0);
                    return;
                }
                aComm.Complate(true);
            }
            // The tree status is disposed only once the run has finished, after all group UUIDs
            // have been added.
            _TreeStatus.Dispose();
        }

        /// <summary>
        /// 高级编辑 修改 线程
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <returns></returns>
        private TaskResult SeniorHolographyUpdate(DBKey aKey, TaskCommand aComm, Domain.Common.WordCommonEditModel aData, Factory.DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            // Result starts false and is replaced by the row loop's result below, so it stays
            // false only if that call is never reached.
            TaskResult _TaskResult = new TaskResult();
            _TaskResult.Result = false;

            DateTime _UpdateTime = aData.LastUpdateTime;
            List<string> _UpdateColumns = new List<string>();

            // An empty or missing column list means "all columns". This writes
            // MSeniorHolography.AllColumns back onto aData.EditColumns, which the caller can see
            // afterwards.
            if (aData.EditColumns == null || aData.EditColumns.Length == 0)
            {
                aData.EditColumns = MSeniorHolography.AllColumns;
            }
            // Of the requested columns, only the two rules columns are kept. For example,
            // EditColumns [Rules, Name] becomes [Rules], and Status and LastUpdateTime are then
            // appended.
            foreach (var item in aData.EditColumns)
            {
                if (item == JW_SeniorHolography.SeniorHolographyRulesColumnName || item == JW_SeniorHolography.SeniorHolographyRulesLevelColumnName)
                {
                    _UpdateColumns.Add(item);
                }
            }

            // Status and LastUpdateTime are always written, whichever columns were requested.
            _UpdateColumns.Add(JW_SeniorHolography.StatusColumnName);
            _UpdateColumns.Add(JW_SeniorHolography.LastUpdateTimeColumnName);

            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aComm.TotalCount;

            _TaskResult = SeniorHolographyUpdateAll(aKey, aComm, aData, _DBHelper, _TreeStatus, _EditResult, _UpdateTime, _UpdateColumns, ref _TaskCurrentCount, _TaskTotalCount);
            // After the loop, progress is reported as 0 of Common.StepLength with false, which
            // resets the command's progress for the next step.
            aComm.ReportValue(0, Common.StepLength, false);
            return _TaskResult;
        }

        /// <summary>
        /// 高级编辑 修改 主线程
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <param name="_UpdateTime"></param>
        /// <param name="_UpdateColumns"></param>
        /// <param name="_TaskCurrentCount"></param>
        /// <param name="_TaskTotalCount"></param>
        /// <param name="taskUuid"></param>
        private TaskResult SeniorHolographyUpdateAll(DBKey aKey, TaskCommand aComm, Domain.Common.WordCommonEditModel aData, Factory.DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus, Domain.Common.AdvEditResult _EditResult, DateTime _UpdateTime, List<string> _UpdateColumns, ref int _TaskCurrentCount, int _TaskTotalCount, List<long> taskUuid = null)
        {
            // Result starts true and is set to false only in the catch. Cancelling returns early
            // with Result still true, so callers must check IsCancel on their own.
            TaskResult _TaskResult = new TaskResult();
            _TaskResult.Result = true;

            try
            {
                if (!(bool)_TaskResult.Result) { return _TaskResult; }
                if (aComm.IsCancel) { return _TaskResult; }

                List<SqlWhere> _SqlWhereList = new List<SqlWhere>();

                //后台任务严格匹配  否则可能修改其他的数据
                var _Where1 = BSeniorHolographyDal.GetWhereContain(ESqlConnectionSign.And, MSeniorHolography.UUIDColumnName, taskUuid);
                _SqlWhereList.Add(_Where1);

                DbCommand _UpdateComm = null;
                // Backup mode builds an insert command, so each edited row becomes a new record.
                // Otherwise an update command covering only _UpdateColumns is prepared once and
                // reused for every row.
                if (aData.NeedBackup)
                {
                    _UpdateComm = BSeniorHolographyDal.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    _UpdateComm = BSeniorHolographyDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }

                // The select, default-tag and reader objects are in using blocks, so the early
                // returns inside the loop still dispose them.
                using (var _SelectComm = BSeniorHolographyDal.GetSelectCommand(_DBHelper.Conn, _SqlWhereList, null, null, null))
                {
                    using (var _DefaultComm = BSeniorHolographyDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (var _DataReader = BSeniorHolographyDal.ExecuteReader(_SelectComm))
                        {
                            if (_DataReader != null)
                            {
                                while (_DataReader.Read())
                                {
                                    // Both checks are repeated for every row, so a cancel stops
                                    // the loop at the next row. Rows already written stay written.
                                    if (!(bool)_TaskResult.Result) { return _TaskResult; }
                                    if (aComm.IsCancel) { return _TaskResult; }

                                    MSeniorHolography _ModelOf = new MSeniorHolography();
                                    ReaderToModel(_DataReader, _ModelOf, null);

                                    // A row that Agreement rejects is still counted toward
                                    // progress. This keeps _TaskCurrentCount able to reach
                                    // _TaskTotalCount even though the row is not written or
                                    // counted as a success.
                                    if (!Agreement(_ModelOf, aData))
                                    {
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }

                                    List<ValidResult> _ValidResult;
                                    List<LocalStatusModel> _NewStatus, _OldStatus;

                                    if (aData.NeedBackup)
                                    {
                                        //需求 单子备份 要给所有备注状态为空
                                        string _OldLocalStatus = _ModelOf.LocalStatus;
                                        SetAddDefault(aKey, _ModelOf);
                                        UpdateBak(_ModelOf);
                                        _ModelOf.LocalStatus = _OldLocalStatus;
                                    }
                                    else
                                    {
                                        // In update mode only the timestamp is changed here; in
                                        // backup mode the copy keeps whatever SetAddDefault and
                                        // UpdateBak set.
                                        _ModelOf.LastUpdateTime = _UpdateTime;
                                    }

                                    //数据脏判断
                                    _ValidResult = ToValid(aKey, _ModelOf, aData.Coloums, true);
                                    _NewStatus = null;
                                    if (_ValidResult != null && _ValidResult.Count > 0)
                                    {
                                        _NewStatus = new List<LocalStatusModel>();
                                        foreach (var item in _ValidResult)
                                        {
                                            LocalStatusModel _ErrorModel = new LocalStatusModel();
                                            _ErrorModel.ColumnName = item.ColumnName;
                                            _ErrorModel.ErrorCode = item.ErrorCode;
                                            _NewStatus.Add(_ErrorModel);
                                        }
                                    }

                                    // Merge rule: entries for the validated columns are always
                                    // replaced, and entries for other columns are kept. For
                                    // example, old [{A,e1},{B,e2}] with Coloums [A] and new
                                    // [{A,e3}] gives [{B,e2},{A,e3}]. If there are no new errors,
                                    // the result is [{B,e2}].
                                    _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_ModelOf.LocalStatus);

                                    if (_NewStatus != null && _NewStatus.Count > 0)
                                    {
                                        //脏添加
                                        if (_OldStatus == null)
                                        {
                                            _OldStatus = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                        _OldStatus.AddRange(_NewStatus);
                                    }
                                    else
                                    {
                                        //脏清空
                                        if (_OldStatus != null)
                                        {
                                            _OldStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }
                                    }

                                    // An empty or missing list is stored as an empty string rather
                                    // than "[]", so a clean row has an empty LocalStatus.
                                    if (_OldStatus == null || _OldStatus.Count == 0)
                                    {
                                        _ModelOf.LocalStatus = "";
                                    }
                                    else
                                    {
                                        _ModelOf.LocalStatus = JsonHelper.SerializeObject(_OldStatus);
                                    }

                                    // An unset Tag of 0 is marked Local before the write.
                                    if (_ModelOf.Tag == 0)
                                    {
                                        _ModelOf.Tag = ETagType.Local;
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        //生成新的
                                        BSeniorHolographyDal.SetParameter(_UpdateComm, _ModelOf);
                                        BSeniorHolographyDal.ExecuteNonQuery(_UpdateComm);
                                    }
                                    else
                                    {
                                        //修改原有
                                        BSeniorHolographyDal.SetParameter(_UpdateComm, MSeniorHolography.UUIDColumnName, _ModelOf.UUID);
                                        BSeniorHolographyDal.SetParameter(_UpdateComm, _ModelOf, _UpdateColumns.ToArray());
                                        BSeniorHolographyDal.ExecuteNonQuery(_UpdateComm);

                                        // When IgnoreTagCheck is 0, the default-tag command is run
                                        // for each updated UUID straight after the update. Backup
                                        // inserts skip it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            BSeniorHolographyDal.SetParameter(_DefaultComm, MSeniorHolography.UUIDColumnName, _ModelOf.UUID);
                                            BSeniorHolographyDal.ExecuteNonQuery(_DefaultComm);
                                        }
                                    }

                                    if (aData.NeedBackup)
                                    {
                                        // Only backup inserts are registered with the grid agent,
                                        // by group UUID and the row's UUID.
                                        _GridAgent.Add(Domain.CommEnum.EDataType.SeniorHolography, _ModelOf.GroupUUID, _ModelOf.UUID);
                                    }

                                    // Every written row marks its group in the tree status, then
                                    // advances progress and the shared success count by reference.
                                    _TreeStatus.Add(EDataType.SeniorHolography, _ModelOf.GroupUUID);
                                    Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole loop: it is logged, Result turns false, and rows
                // written before it are not undone.
                Localhost.ClientProgram.GetInstance().Print.Error(ex);
                _TaskResult.Result = false;
            }
            return _TaskResult;
        }

        /// <summary>
        /// 高级编辑URL修改
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        public void EditorTaskURL(DBKey aKey, TaskCommand aComm, WordCommonEditModel aData)
        {
            // Same preconditions as EditorTask: the count is stored first, an empty or cancelled
            // run ends with NoData, and the scheduling budget is checked.
            aComm.TotalCount = GetDataCount(aKey, aComm, aData.Where);
            if (aComm.TotalCount == 0 || aComm.IsCancel)
            {
                aComm.Complate(null, null, MsgCode.NoData, 0);
                return;
            }

            if (aComm.SchedulingValue.Value + aComm.TotalCount > aComm.SchedulingValue.Maximum)
            {
                aComm.Complate(false, null, "data limit must off the target data {0:0.}", aComm.TotalCount / aComm.SchedulingValue.Maximum);
                return;
            }

            var _DBHelper = new Factory.DBHelper(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult();
            TaskResult _TaskResult = new TaskResult();

            //无需开启线程 直接执行
            _TaskResult = URLEdit(aKey, aComm, aData, aData.URLModel, _DBHelper, _TreeStatus, _EditResult);
            // A successful, uncancelled run completes with a null result and the Tag. A false
            // Result reports nothing here, and a cancel has already been completed inside URLEdit.
            if ((bool)_TaskResult.Result)
            {
                if (!aComm.IsCancel)
                {
                    aComm.Complate(null, _TaskResult.Tag);
                }
            }
            _TreeStatus.Dispose();
        }

        /// <summary>
        /// 高级编辑URL修改 线程
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="aTemplate"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <param name="taskUuid"></param>
        /// <returns></returns>
        private TaskResult URLEdit(DBKey aKey, TaskCommand aComm, WordCommonEditModel aData, MConditionTemplate aTemplate, Factory.DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<long> taskUuid = null)
        {
            // Result starts true and turns false only in the catch. Unlike
            // SeniorHolographyUpdateAll, a cancel here calls Complate with NoData itself before
            // returning.
            TaskResult _TaskResult = new TaskResult();
            _TaskResult.Result = true;

            DateTime _UpdateTime = aData.LastUpdateTime;
            List<string> _UpdateColumns = new List<string>();

            // The update writes only the URL, Api, LocalStatus, Status and LastUpdateTime columns
            // named by JW_Omit.
            _UpdateColumns.Add(JW_Omit.URLColumnName);
            _UpdateColumns.Add(JW_Omit.ApiColumnName);
            _UpdateColumns.Add(JW_Omit.LocalStatusColumnName);
            _UpdateColumns.Add(JW_Omit.StatusColumnName);
            _UpdateColumns.Add(JW_Omit.LastUpdateTimeColumnName);

            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aComm.TotalCount;

            try
            {
                if (!(bool)_TaskResult.Result) { return _TaskResult; }
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, MsgCode.NoData, 0);
                    return _TaskResult;
                }

                // Rows are built from a working template filled by Copy from aTemplate. Each row's
                // URL is written into _NewTemplate.URLModel before URLEditFun reads it.
                var _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);

                List<SqlWhere> _SqlWhereList = new List<SqlWhere>();
                List<SqlColumn> _SelectColumnList = new List<SqlColumn>();

                _SqlWhereList.Add(BSeniorHolographyDal.GetWhereContain(ESqlConnectionSign.And, MSeniorHolography.UUIDColumnName, taskUuid));
                // Only these six columns are mapped into the model by ReaderToModel. PName and
                // GName are read from the union query below by name.
                _SelectColumnList.AddRange(
                    new SqlColumn[] { new SqlColumn { TableName = MSeniorHolography.TableName, ColumnName = MSeniorHolography.UUIDColumnName },
                    new SqlColumn { TableName = MSeniorHolography.TableName, ColumnName = MSeniorHolography.RuleColumnName },
                    new SqlColumn { TableName = MSeniorHolography.TableName, ColumnName = MSeniorHolography.TypeColumnName },
                    new SqlColumn { TableName = MSeniorHolography.TableName, ColumnName = MSeniorHolography.EvalTypeColumnName },
                    new SqlColumn { TableName = MSeniorHolography.TableName, ColumnName = MSeniorHolography.GroupIDColumnName },
                    new SqlColumn { TableName = MSeniorHolography.TableName, ColumnName = MSeniorHolography.PlnaIDColumnName }, });

                using (var _SelectComm = BSeniorHolographyDal.GetSelectUnionComm(_DBHelper.Conn, _SqlWhereList, null, null))
                {
                    using (var _UpdateComm = BSeniorHolographyDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    {
                        using (var _DefaultComm = BSeniorHolographyDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var _DataReader = BSeniorHolographyDal.ExecuteReader(_SelectComm))
                            {
                                if (_DataReader != null)
                                {
                                    while (_DataReader.Read())
                                    {
                                        if (!(bool)_TaskResult.Result) { return _TaskResult; }
                                        if (aComm.IsCancel)
                                        {
                                            aComm.Complate(null, null, MsgCode.NoData, 0);
                                            return _TaskResult;
                                        }

                                        MSeniorHolography _ModelOf = new MSeniorHolography();
                                        ReaderToModel(_DataReader, _ModelOf, _SelectColumnList.ToArray());

                                        object _rObj = new object();
                                        // The parameter-management name columns may be DBNull, and
                                        // then PName and GName keep their defaults.
                                        _rObj = _DataReader[JW_ParameterMgn.PNameColumnName];
                                        if (_rObj != DBNull.Value)
                                        {
                                            _ModelOf.PName = _rObj.ToString();
                                        }
                                        _rObj = _DataReader[JW_ParameterMgn.GNameColumnName];
                                        if (_rObj != DBNull.Value)
                                        {
                                            _ModelOf.GName = _rObj.ToString();
                                        }

                                        // Each row's URL starts again from TargetURL, so no
                                        // substitution carries over from one row to the next.
                                        StringBuilder _URL = new StringBuilder();
                                        _URL.Append(_NewTemplate.TargetURL.ToString());

                                        // The row's group name, plan name, aKey.Key, group ID and
                                        // plan ID feed the URL parameter processor, which fills in
                                        // the URL builder.
                                        ParameterValue _NewParame = new ParameterValue { GName = _ModelOf.GName, PName = _ModelOf.PName, AID = aKey.Key, GID = _ModelOf.GroupID.ToString(), PID = _ModelOf.PlanID.ToString() };
                                        ParameterMgnFactory.ParameterUrlDataProcessor(_NewTemplate, _NewParame, _URL);

                                        _NewTemplate.URLModel.URLString = _URL.ToString();

                                        // When URLEditFun returns false, progress is reported with
                                        // the current count, which is not incremented, and the row
                                        // is not written.
                                        if (!URLEditFun(_ModelOf, _NewTemplate))
                                        {
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                            continue;
                                        }

                                        //数据脏判断
                                        List<ValidResult> _ValidResult = ToValid(aKey, _ModelOf, _NewTemplate.URLModel.Coloums, true);
                                        List<LocalStatusModel> _NewStatus = null;
                                        if (_ValidResult != null && _ValidResult.Count > 0)
                                        {
                                            _NewStatus = new List<LocalStatusModel>();
                                            foreach (var item in _ValidResult)
                                            {
                                                LocalStatusModel _ErrorModel = new LocalStatusModel();
                                                _ErrorModel.ColumnName = item.ColumnName;
                                                _ErrorModel.ErrorCode = item.ErrorCode;
                                                _NewStatus.Add(_ErrorModel);
                                            }
                                        }


                                        List<LocalStatusModel> _OldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_ModelOf.LocalStatus);

                                        if (_NewStatus != null && _NewStatus.Count > 0)
                                        {
                                            //脏添加
                                            if (_OldStatus == null)
                                            {
                                                _OldStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                _OldStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                            _OldStatus.AddRange(_NewStatus);
                                        }
                                        else
                                        {
                                            //脏清空
                                            if (_OldStatus != null)
                                            {
                                                _OldStatus.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                            }
                                        }

                                        if (_OldStatus == null || _OldStatus.Count == 0)
                                        {
                                            _ModelOf.LocalStatus = "";
                                        }
                                        else
                                        {
                                            _ModelOf.LocalStatus = JsonHelper.SerializeObject(_OldStatus);
                                        }

                                        if (_ModelOf.Tag == 0)
                                        {
                                            _ModelOf.Tag = ETagType.Local;
                                        }

                                        // LastUpdateTime is set after validation and status
                                        // merging, so every written row carries the request's
                                        // time.
                                        _ModelOf.LastUpdateTime = _UpdateTime;

                                        //修改原有
                                        BSeniorHolographyDal.SetParameter(_UpdateComm, MSeniorHolography.UUIDColumnName, _ModelOf.UUID);
                                        BSeniorHolographyDal.SetParameter(_UpdateComm, _ModelOf, _UpdateColumns.ToArray());
                                        BSeniorHolographyDal.ExecuteNonQuery(_UpdateComm);

                                        // When IgnoreTagCheck is 0, the default-tag command runs
                                        // for each UUID after its URL update.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            BSeniorHolographyDal.SetParameter(_DefaultComm, MSeniorHolography.UUIDColumnName, _ModelOf.UUID);
                                            BSeniorHolographyDal.ExecuteNonQuery(_DefaultComm);
                                        }

                                        _TreeStatus.Add(EDataType.SeniorHolography, _ModelOf.GroupUUID);
                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        Pro.Common.MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and sets Result to false. EditorTaskURL then completes
                // nothing, and rows already updated remain.
                Localhost.ClientProgram.GetInstance().Print.Error(ex);
                _TaskResult.Result = false;
            }
            return _TaskResult;
        }

    }
}
