/*
 * Runs four batch jobs over SeniorTagAbstract rows that belong to one parent group. DataVerify
 * re-validates each row and writes it back through an insert command. The three AdvEdit overloads
 * change rows by field edit, regex replace or insert, then write them back. Each job asks
 * GridIndexFactory.GetDataUuids for the row UUIDs and hands them to _DBHelper.BatchProcess, which
 * calls a delegate with lists of UUIDs. The delegate selects those rows, turns each into a model,
 * applies the change and runs ToValid, merges the results into the LocalStatus JSON and executes
 * the write. A captured _TaskResult flag and aComm.IsCancel stop the work, progress goes to
 * aComm.ReportValue, and the DBHelper connections are freed in finally.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        #region 数据检测
        /// <summary>
        /// 数据检测
        /// </summary>
        /// <param name="aKey">数据库关键字</param>
        /// <param name="_ParentGroup">父组</param>
        /// <param name="aComm">任务命令类</param>
        /// <returns></returns>
        public bool DataVerify(DBKey aKey, MGroup _ParentGroup, TaskCommand aComm)
        {
            // Starts false so that an early return or an exception before the batch runs yields
            // false. The delegate below captures this same local and uses it as a shared failure
            // flag across all UUID lists.
            bool _TaskResult = false;
            // Three helpers are built on the same key. In this method the reader runs on
            // _SourceDBHelper's connection and the insert on _TargetDBHelper's, so the open reader
            // and the write use different connections.
            DBHelper _DBHelper = null;
            DBHelper _SourceDBHelper = null;
            DBHelper _TargetDBHelper = null;
            try
            {
                // Sets the task's step text before any connection is opened, so the caller sees
                // which phase it is in if opening fails.
                MyTools.Step(aComm, "数据校验预处理");

                // _DBHelper drives BatchProcess and is the connection handed to the factories
                // created below.
                _DBHelper = new DBHelper(aKey);
                _DBHelper.OpenConn();
                _DBHelper.ParentTaskInfo = aComm;
                _SourceDBHelper = new DBHelper(aKey);
                _SourceDBHelper.OpenConn();
                _SourceDBHelper.ParentTaskInfo = aComm;
                _TargetDBHelper = new DBHelper(aKey);
                _TargetDBHelper.OpenConn();
                _TargetDBHelper.ParentTaskInfo = aComm;
                // Starts from the column names that SqlColumnHelper gives for the table. The loop
                // below then appends each column of the table's column map that is not in exCols.
                // The list goes to UpdateTrackPara together with _Para.
                List<string> _ValidColumns = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                // Column map of _Table, indexed by the table's own name; each key is a column
                // name.
                Dictionary<string, ColumnInfo> cols = _Table.GetColumnInfoList()[_Table.TableName];
                // Identity, group, plan, keyword, source, audit and verify columns are held out of
                // the appended names, so they are never added to _ValidColumns by the loop.
                List<string> exCols = new List<string>()
                {
                    _Table.ID,
                    _Table.GroupID,
                    _Table.GroupUUID,
                    _Table.PlanID,
                    _Table.PlanUUID,
                    _Table.KeyWordID,
                    _Table.AbstractID,
                    _Table.Source_Type,
                    _Table.SourceID,
                    _Table.FirstAddTime,
                    _Table.FirstAddUser,
                    _Table.LastSave,
                    _Table.LastSaveTime,
                    _Table.LastSaveUser,
                    _Table.IsVerify,
                    _Table.Operator,
                    _Table.VerifiTime,
                };
                // Every key not in exCols is appended. A key already present from GetColumnNames
                // stays in the list and is added a second time.
                foreach (KeyValuePair<string, ColumnInfo> kv in cols)
                {
                    if (exCols.Contains(kv.Key))
                    {
                        continue;
                    }
                    _ValidColumns.Add(kv.Key);
                }
                // A separate list of the same column names, passed as the second list to
                // UpdateTrackPara for each row.
                List<string> _Para = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                // These factories share _DBHelper. _GridAgent both lists the UUIDs here and
                // records each written row later in the delegate.
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper);
                MTDQAbstractFactory _TopicDataAgent = new MTDQAbstractFactory(_DBHelper);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper);
                CAssessModelFactory _AssessAgent = new CAssessModelFactory(_DBHelper);

                MyTools.Step(aComm, "数据校验预查询");
                List<long> taskUuids = new List<long>();
                // Fills taskUuids with the UUIDs of SeniorTagAbstract data under _ParentGroup. On
                // false the method returns false and finally still frees all three connections.
                if (!_GridAgent.GetDataUuids(_DBHelper.Conn, _ParentGroup, _TopicDataAgent, _TreeStatus, EDataType.SeniorTagAbstract, taskUuids))
                {
                    return false;
                }
                // The current count is advanced by reference inside the delegate; the total is
                // fixed at the number of UUIDs found.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuids.Count;

                // Switches the step into counted progress with the total, so later ReportValue
                // calls can show a fraction such as 0 of 250.
                MyTools.Step(aComm, "数据校验正在处理", true, true, _TaskTotalCount);

                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                // Must be true before BatchProcess starts, or the delegate's first check would
                // return at once for every UUID list.
                _TaskResult = true;
                // The && reads _TaskResult only after BatchProcess returns, so a failure the
                // delegate caught and flagged still makes the result false. For example,
                // BatchProcess returns true but one list threw, so the result is true && false,
                // which is false.
                _TaskResult = _DBHelper.BatchProcess(taskUuids, new DBHelper.AddItemAction(delegate (List<long> taskUuid)
                {
                    try
                    {
                        // After any list fails, each later call returns without reading rows.
                        // BatchProcess itself is not told to stop.
                        if (!_TaskResult)
                        {//当前任务出错时,停止后续任务
                            return;
                        }
                        // A cancel returns without clearing _TaskResult. A cancelled run can
                        // therefore still end with true if nothing failed.
                        if (aComm.IsCancel)
                        {//当前任务已取消
                            return;
                        }
                        List<SqlWhere> where = new List<SqlWhere>();
                        // Builds a single condition that matches rows whose UUID is in this call's
                        // list, so one select fetches the whole list.
                        SqlWhere s1 = _Table.GetWhereContain(ESqlConnectionSign.And, MSeniorTagAbstract._Table.UUID, taskUuid);
                        where.Add(s1);
                        // The select runs on the source connection and the write command is built
                        // on the target connection. Both commands are created once per UUID list.
                        using (DbCommand selComm = _Table.GetSelectCommand(_SourceDBHelper.Conn, where))
                        {
                            // The verify pass writes through an insert command, not an update. The
                            // command is built once and its parameters are rebound for each row.
                            using (DbCommand updComm = _Table.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                using (DbDataReader reader = ((IBasic)_Table).ExecuteReader(selComm))
                                {
                                    // A null reader skips the list silently: no rows are counted
                                    // and no progress is reported for it.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Checked again per row so that a failure or cancel
                                            // stops in the middle of a list, not only between
                                            // lists.
                                            if (!_TaskResult)
                                            {//当前任务出错时,停止后续任务
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {//当前任务已取消
                                                return;
                                            }
                                            // A new model for each row, filled from the reader's
                                            // current record.
                                            MSeniorTagAbstract sattErr = new MSeniorTagAbstract();
                                            ReaderToModel(reader, sattErr);
                                            // Group and plan fields are overwritten from
                                            // _ParentGroup, so the inserted row carries this
                                            // group's IDs and UUIDs whatever the stored row held.
                                            sattErr.GroupID = _ParentGroup.ID;
                                            sattErr.GroupUUID = _ParentGroup.UUID;
                                            sattErr.PlanID = _ParentGroup.PlanID;
                                            sattErr.PlanUUID = _ParentGroup.PlanUUID;
                                            string LocalStatus = sattErr.LocalStatus;
                                            // Applies add-time defaults for this key before
                                            // validation, so ToValid and the LocalStatus merge
                                            // below see the defaulted model.
                                            SetAddDefault(aKey, sattErr);

                                            // Only these four columns are validated here. Their
                                            // old LocalStatus entries are replaced, and entries
                                            // for every other column are kept.
                                            List<string> _Cols = new List<string>() { _Table.LastSave, _Table.LastSaveTime, _Table.LastSaveUser, _Table.LocalStatus };
                                            // Each ValidResult found becomes one LocalStatusModel
                                            // carrying the column name and error code. A null or
                                            // empty result leaves validsModels empty.
                                            List<ValidResult> valids = ToValid(aKey, sattErr, _Cols, true);
                                            List<LocalStatusModel> validsModels = new List<LocalStatusModel>();
                                            if (valids != null && valids.Count > 0)
                                            {
                                                foreach (ValidResult vr in valids)
                                                {
                                                    LocalStatusModel model = new LocalStatusModel();
                                                    model.ColumnName = vr.ColumnName;
                                                    model.ErrorCode = vr.ErrorCode;
                                                    validsModels.Add(model);
                                                }
                                            }
                                            // LocalStatus holds a JSON array of LocalStatusModel,
                                            // read as it stands after SetAddDefault. The null
                                            // checks below handle a null result.
                                            List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(sattErr.LocalStatus);
                                            // Merge rule: drop old entries for the checked
                                            // columns, then add the new errors. For example,
                                            // stored [A, LastSave] with a new LastSave error gives
                                            // [A, LastSave(new)]; with no errors it gives [A].
                                            if (validsModels != null && validsModels.Count > 0)
                                            {
                                                if (localStatusModels == null)
                                                {
                                                    localStatusModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatusModels.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                                localStatusModels.AddRange(validsModels);
                                            }
                                            else
                                            {
                                                if (localStatusModels != null)
                                                {
                                                    localStatusModels.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty or null list is written as an empty string
                                            // rather than as a JSON empty array.
                                            if (localStatusModels == null || localStatusModels.Count == 0)
                                            {
                                                LocalStatus = "";
                                            }
                                            else
                                            {
                                                LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                                            }
                                            sattErr.LocalStatus = LocalStatus;
                                            // Runs on the final model, after LocalStatus is set
                                            // and before the parameters are bound, using both
                                            // column lists built above.
                                            UpdateTrackPara(aKey, sattErr, _ValidColumns, _Para);

                                            // Binds every field of the model to the insert
                                            // command; executing it writes one row per record
                                            // read.
                                            _Table.SetParameter(updComm, sattErr);
                                            ((IBasic)_Table).ExecuteNonQuery(updComm);
                                            // Records the group UUID and row UUID of the written
                                            // row in the grid index for this data type.
                                            _GridAgent.Add(EDataType.SeniorTagAbstract, sattErr.GroupUUID, sattErr.UUID);
                                            // The counter is passed by reference because it is a
                                            // captured local that belongs to the enclosing method.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and swallowed. Setting the flag false makes
                        // every later call return early, and it makes the method's final && yield
                        // false.
                        Init.Default.Print.Error(ex);
                        _TaskResult = false;
                    }
                })) && _TaskResult;
            }
            catch (Exception ex)
            {
                // Catches failures outside the delegate, such as opening connections, building the
                // column lists, GetDataUuids or BatchProcess itself.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            finally
            {
                // Each helper is freed only if it was created. A failure part way through opening
                // leaves the later helpers null, and they are skipped.
                if (_DBHelper != null)
                {
                    _DBHelper.FreeConn();
                }
                if (_SourceDBHelper != null)
                {
                    _SourceDBHelper.FreeConn();
                }
                if (_TargetDBHelper != null)
                {
                    _TargetDBHelper.FreeConn();
                }
            }
            // True only if the UUIDs were found, BatchProcess returned true and no list threw.
            return _TaskResult;
        }
        #endregion
        #region 批量编辑
        /// <summary>
        /// 批量编辑
        /// </summary>
        /// <param name="aKey">数据库关键字</param>
        /// <param name="aData">批量编辑基础数数据模型</param>
        /// <param name="aComm">任务命令类</param>
        /// <param name="_EditResult">批量编辑结果</param>
        /// <param name="_UpdateColumns">更新列</param>
        /// <returns></returns>
        private bool AdvEdit(DBKey aKey, URLEditModel aData, TaskCommand aComm, AdvEditResult _EditResult, List<string> _UpdateColumns)
        {
            // Same result convention as DataVerify: false until the batch runs, and cleared by any
            // caught exception.
            bool _TaskResult = false;
            DBHelper _DBHelper = null;
            DBHelper _SourceDBHelper = null;
            DBHelper _TargetDBHelper = null;
            try
            {
                MyTools.Step(aComm, "批量编辑预处理");

                // Logs and returns false before any connection is opened when no columns are
                // chosen. finally still runs but finds every helper null.
                if (_UpdateColumns == null || _UpdateColumns.Count == 0)
                {
                    App.Logging.LogContext.GetLogger().Print.Log("批量修改没有选中任何修改列，this._UpdateColumns == null || this._UpdateColumns.Count == 0");
                    return false;
                }
                // The helpers are set up in the same order as in DataVerify. The commands in this
                // method are built on _DBHelper.Conn.
                _DBHelper = new DBHelper(aKey);
                _DBHelper.OpenConn();
                _DBHelper.ParentTaskInfo = aComm;
                _SourceDBHelper = new DBHelper(aKey);
                _SourceDBHelper.OpenConn();
                _SourceDBHelper.ParentTaskInfo = aComm;
                _TargetDBHelper = new DBHelper(aKey);
                _TargetDBHelper.OpenConn();
                _TargetDBHelper.ParentTaskInfo = aComm;
                List<string> _ValidColumns = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                // Column map taken from MSeniorTagAbstract._TableInfo, indexed by that object's
                // table name.
                Dictionary<string, ColumnInfo> cols = MSeniorTagAbstract._TableInfo.GetColumnInfoList()[MSeniorTagAbstract._TableInfo.TableName];
                List<string> exCols = new List<string>()
                {
                    _Table.ID,
                    _Table.GroupID,
                    _Table.GroupUUID,
                    _Table.PlanID,
                    _Table.PlanUUID,
                    _Table.KeyWordID,
                    _Table.AbstractID,
                    _Table.Source_Type,
                    _Table.SourceID,
                    _Table.FirstAddTime,
                    _Table.FirstAddUser,
                    _Table.LastSave,
                    _Table.LastSaveTime,
                    _Table.LastSaveUser,
                    _Table.IsVerify,
                    _Table.Operator,
                    _Table.VerifiTime,
                };
                foreach (KeyValuePair<string, ColumnInfo> kv in cols)
                {
                    if (exCols.Contains(kv.Key))
                    {
                        continue;
                    }
                    _ValidColumns.Add(kv.Key);
                }
                List<string> _Para = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper);
                MTDQAbstractFactory _TopicDataAgent = new MTDQAbstractFactory(_DBHelper);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper);
                CAssessModelFactory _AssessAgent = new CAssessModelFactory(_DBHelper);

                MyTools.Step(aComm, "批量编辑预查询");
                List<long> taskUuids = new List<long>();
                // Logs the empty-group message and returns false when no UUIDs could be gathered
                // for aData.Parent.
                if (!_GridAgent.GetDataUuids(_DBHelper.Conn, aData.Parent, _TopicDataAgent, _TreeStatus, EDataType.SeniorTagAbstract, taskUuids))
                {
                    App.Logging.LogContext.GetLogger().Print.Log("当前分组为空, aUIModel.Data.Parent.Leve != 0");
                    return false;
                }
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuids.Count;

                // Counted progress over the number of UUIDs, the same as in the verify pass.
                MyTools.Step(aComm, "批量编辑正在处理", true, true, _TaskTotalCount);

                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                // Read once, so every row edited in this run gets the same LastUpdateTime, the
                // moment the batch started.
                DateTime _UpdateTime = DateTime.Now;
                // Set true so the delegate's first guard lets work begin.
                _TaskResult = true;
                // The result combines BatchProcess's return with the flag as it stands after the
                // batch, so any caught failure yields false.
                _TaskResult = _DBHelper.BatchProcess(taskUuids, new DBHelper.AddItemAction(delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult)
                        {//当前任务出错时,停止后续任务
                            return;
                        }
                        if (aComm.IsCancel)
                        {//当前任务已取消
                            return;
                        }
                        List<SqlWhere> where = new List<SqlWhere>();
                        // One IN-style condition over this call's UUID list.
                        SqlWhere s1 = _Table.GetWhereContain(ESqlConnectionSign.And, MSeniorTagAbstract._Table.UUID, taskUuid);
                        where.Add(s1);
                        using (DbCommand selComm = _Table.GetSelectCommand(_DBHelper.Conn, where))
                        {
                            // The update writes only _UpdateColumns. It is built once per list and
                            // rebound for each row, which keeps the written column set the same
                            // for every row.
                            using (DbCommand updComm = _Table.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                // Runs after each update only when EditorConfig.IgnoreTagCheck is
                                // 0.
                                using (DbCommand defComm = _Table.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader reader = ((IBasic)_Table).ExecuteReader(selComm))
                                    {
                                        // A null reader ends the list with nothing counted.
                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                // Per-row guards stop the loop part way through on
                                                // failure or cancel.
                                                if (!_TaskResult)
                                                {//当前任务出错时,停止后续任务
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {//当前任务已取消
                                                    return;
                                                }
                                                MSeniorTagAbstract sattErr = new MSeniorTagAbstract();
                                                ReaderToModel(reader, sattErr);
                                                // URLEditFun applies aData to the model. When it
                                                // returns false the row counts toward progress but
                                                // is neither written nor added to SuccessCount.
                                                if (!URLEditFun(sattErr, aData))
                                                {//更新当前数据失败则跳转到下一条数据继续更新数据
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }
                                                // Validates the columns listed in aData.Coloums,
                                                // which is not necessarily the same list as
                                                // _UpdateColumns.
                                                List<ValidResult> valids = ToValid(aKey, sattErr, aData.Coloums, true); //小类别检测
                                                // Stays null when ToValid finds nothing, and the
                                                // branch at the merge then only removes the stale
                                                // entries.
                                                List<LocalStatusModel> validsModels = null;
                                                if (valids != null && valids.Count > 0)
                                                {
                                                    validsModels = new List<LocalStatusModel>();
                                                    foreach (ValidResult vr in valids)
                                                    {
                                                        LocalStatusModel model = new LocalStatusModel();
                                                        model.ColumnName = vr.ColumnName;
                                                        model.ErrorCode = vr.ErrorCode;
                                                        validsModels.Add(model);
                                                    }
                                                }
                                                // Parses the row's stored status as it came from the
                                                // reader, after URLEditFun has run.
                                                List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(sattErr.LocalStatus);
                                                // Old entries for aData.Coloums are replaced by the
                                                // new errors, or just removed when there are none.
                                                // Entries for other columns are kept.
                                                if (validsModels != null && validsModels.Count > 0)
                                                {
                                                    if (localStatusModels == null)
                                                    {
                                                        localStatusModels = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    localStatusModels.AddRange(validsModels);
                                                }
                                                else
                                                {
                                                    if (localStatusModels != null)
                                                    {
                                                        localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                // An empty list is stored as an empty string.
                                                if (localStatusModels == null || localStatusModels.Count == 0)
                                                {
                                                    sattErr.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    sattErr.LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                                                }
                                                // Only AutoCheckPass is changed. Rows with any other
                                                // tag keep it.
                                                if (sattErr.Tag == ETagType.AutoCheckPass)
                                                {//改变自动检查通过状态
                                                    sattErr.Tag = ETagType.NeedCheck;  // 改变为需检查状态
                                                }
                                                sattErr.LastUpdateTime = _UpdateTime; //修改本次批量修改数据的同一时间为进入批量修改的时间

                                                ((IBasic)_Table).SetParameter(updComm, MSeniorTagAbstract._Table.UUID, sattErr.UUID);
                                                // Binds only the values of the columns in
                                                // _UpdateColumns.
                                                _Table.SetParameter(updComm, sattErr, _UpdateColumns.ToArray());
                                                ((IBasic)_Table).ExecuteNonQuery(updComm);
                                                // When IgnoreTagCheck is 0, the default-tag command
                                                // runs for the same UUID right after the update. Any
                                                // other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    ((IBasic)_Table).SetParameter(defComm, MSeniorTagAbstract._Table.UUID, sattErr.UUID);
                                                    ((IBasic)_Table).ExecuteNonQuery(defComm);
                                                }
                                                // Records the group UUID in the tree edit status for
                                                // this data type. Unlike DataVerify, this method
                                                // does not add the row to the grid index.
                                                _TreeStatus.Add(EDataType.SeniorTagAbstract, sattErr.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                // SuccessCount counts only written rows. For
                                                // example, a list of 10 where URLEditFun fails 3
                                                // times adds 10 to progress and 7 to SuccessCount.
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and flags failure, so every remaining list is skipped.
                        Init.Default.Print.Error(ex);
                        _TaskResult = false;
                    }
                })) && _TaskResult;
            }
            catch (Exception ex)
            {
                // Catches setup and batch-level failures outside the delegate.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            finally
            {
                // Frees whichever of the three helpers were created, including when the method
                // returned early.
                if (_DBHelper != null)
                {
                    _DBHelper.FreeConn();
                }
                if (_SourceDBHelper != null)
                {
                    _SourceDBHelper.FreeConn();
                }
                if (_TargetDBHelper != null)
                {
                    _TargetDBHelper.FreeConn();
                }
            }
            // False if no columns were chosen, no UUIDs were found, BatchProcess returned false or
            // any list threw.
            return _TaskResult;
        }
        #endregion
        #region 正则替换
        /// <summary>
        /// 正则替换
        /// </summary>
        /// <param name="aKey">数据库关键字</param>
        /// <param name="aData">批量正则替换数据模型</param>
        /// <param name="aComm">任务命令类</param>
        /// <param name="_EditResult">批量正则替换结果</param>
        /// <returns></returns>
        private bool AdvEdit(DBKey aKey, WordReplaceEditModel aData, TaskCommand aComm, AdvEditResult _EditResult)
        {
            // Same false-until-batch convention as the other jobs.
            bool _TaskResult = false;
            DBHelper _DBHelper = null;
            DBHelper _SourceDBHelper = null;
            DBHelper _TargetDBHelper = null;
            try
            {
                MyTools.Step(aComm, "正则替换预处理");

                // Singleline lets '.' match newlines, so a pattern can span line breaks in a
                // field. IgnoreCase is added when the request asks for it.
                RegexOptions pSingleLine = RegexOptions.Singleline;
                if (aData.IgnoreCase)
                {
                    pSingleLine |= RegexOptions.IgnoreCase;
                }
                // Compiled once and reused for every row. An invalid pattern throws here, is
                // caught by the outer handler and returns false before any connection is opened.
                var _Regex = new Regex(aData.OldWord, pSingleLine);
                // Removes duplicates from aData.Coloums but keeps the first-seen order, so [Title,
                // Body, Title] becomes [Title, Body] and no column is set twice in the update.
                List<string> _UpdateColumns = new List<string>();
                foreach (string col in aData.Coloums)
                {
                    if (!_UpdateColumns.Contains(col))
                    {
                        _UpdateColumns.Add(col);
                    }
                }
                // The helpers are set up in the same order as the other jobs. The commands below
                // run on _DBHelper.Conn.
                _DBHelper = new DBHelper(aKey);
                _DBHelper.OpenConn();
                _DBHelper.ParentTaskInfo = aComm;
                _SourceDBHelper = new DBHelper(aKey);
                _SourceDBHelper.OpenConn();
                _SourceDBHelper.ParentTaskInfo = aComm;
                _TargetDBHelper = new DBHelper(aKey);
                _TargetDBHelper.OpenConn();
                _TargetDBHelper.ParentTaskInfo = aComm;
                List<string> _ValidColumns = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                Dictionary<string, ColumnInfo> cols = MSeniorTagAbstract._TableInfo.GetColumnInfoList()[MSeniorTagAbstract._TableInfo.TableName];
                List<string> exCols = new List<string>()
                {
                    _Table.ID,
                    _Table.GroupID,
                    _Table.GroupUUID,
                    _Table.PlanID,
                    _Table.PlanUUID,
                    _Table.KeyWordID,
                    _Table.AbstractID,
                    _Table.Source_Type,
                    _Table.SourceID,
                    _Table.FirstAddTime,
                    _Table.FirstAddUser,
                    _Table.LastSave,
                    _Table.LastSaveTime,
                    _Table.LastSaveUser,
                    _Table.IsVerify,
                    _Table.Operator,
                    _Table.VerifiTime,
                };
                foreach (KeyValuePair<string, ColumnInfo> kv in cols)
                {
                    if (exCols.Contains(kv.Key))
                    {
                        continue;
                    }
                    _ValidColumns.Add(kv.Key);
                }
                List<string> _Para = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper);
                MTDQAbstractFactory _TopicDataAgent = new MTDQAbstractFactory(_DBHelper);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper);
                CAssessModelFactory _AssessAgent = new CAssessModelFactory(_DBHelper);

                MyTools.Step(aComm, "正则替换预查询");
                List<long> taskUuids = new List<long>();
                // Returns false without logging when no UUIDs can be gathered for aData.Parent.
                if (!_GridAgent.GetDataUuids(_DBHelper.Conn, aData.Parent, _TopicDataAgent, _TreeStatus, EDataType.SeniorTagAbstract, taskUuids))
                {
                    return false;
                }
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuids.Count;

                MyTools.Step(aComm, "正则替换正在处理", true, true, _TaskTotalCount);

                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                // One timestamp for all rows updated in place during this run.
                DateTime _UpdateTime = DateTime.Now;
                // Set true so the delegate starts working.
                _TaskResult = true;
                // The combined result is false if BatchProcess fails or any list set the flag
                // false.
                _TaskResult = _DBHelper.BatchProcess(taskUuids, new DBHelper.AddItemAction(delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult)
                        {//当前任务出错时,停止后续任务
                            return;
                        }
                        if (aComm.IsCancel)
                        {//当前任务已取消
                            return;
                        }
                        List<SqlWhere> where = new List<SqlWhere>();
                        // Selects every row of this call's UUID list at once.
                        SqlWhere s1 = _Table.GetWhereContain(ESqlConnectionSign.And, MSeniorTagAbstract._Table.UUID, taskUuid);
                        where.Add(s1);
                        // With NeedBackup set, each changed row is written in full through an
                        // insert. Otherwise only _UpdateColumns are updated on the existing row.
                        DbCommand updComm;
                        if (aData.NeedBackup)
                        {
                            updComm = _Table.GetInsertCommand(_DBHelper.Conn);
                        }
                        else
                        {
                            updComm = _Table.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                        }
                        using (DbCommand selComm = _Table.GetSelectCommand(_DBHelper.Conn, where))
                        {
                            // Used only on the in-place update path, and only when IgnoreTagCheck
                            // is 0.
                            using (DbCommand defComm = _Table.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = ((IBasic)_Table).ExecuteReader(selComm))
                                {
                                    // A null reader skips the list without counting.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // Per-row guards let a failure or cancel stop the loop
                                            // part way through.
                                            if (!_TaskResult)
                                            {//当前任务出错时,停止后续任务
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {//当前任务已取消
                                                return;
                                            }
                                            MSeniorTagAbstract sattErr = new MSeniorTagAbstract();
                                            ReaderToModel(reader, sattErr);

                                            // RegexReplaceFun applies _Regex to the model using
                                            // aData. On false the row is counted in progress only
                                            // and is not written.
                                            if (!RegexReplaceFun(sattErr, _Regex, aData))
                                            {//更新当前数据失败则跳转到下一条数据继续更新数据
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // The backup path prepares the model for the insert
                                            // with add defaults and UpdateBak, and it leaves
                                            // LastUpdateTime to those calls instead of
                                            // _UpdateTime.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, sattErr);
                                                UpdateBak(sattErr);
                                            }
                                            else
                                            {
                                                sattErr.LastUpdateTime = _UpdateTime; //修改本次批量修改数据的同一时间为进入批量修改的时间
                                            }
                                            // Validation runs after the path-specific changes, so
                                            // it sees the defaults or the new timestamp.
                                            List<ValidResult> valids = ToValid(aKey, sattErr, aData.Coloums, true);//小类别检测
                                            List<LocalStatusModel> validsModels = null;
                                            if (valids != null && valids.Count > 0)
                                            {
                                                validsModels = new List<LocalStatusModel>();
                                                foreach (ValidResult vr in valids)
                                                {
                                                    LocalStatusModel model = new LocalStatusModel();
                                                    model.ColumnName = vr.ColumnName;
                                                    model.ErrorCode = vr.ErrorCode;
                                                    validsModels.Add(model);
                                                }
                                            }
                                            // Merges the new errors into the stored status:
                                            // entries for aData.Coloums are replaced or removed,
                                            // and entries for other columns are kept.
                                            List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(sattErr.LocalStatus);
                                            if (validsModels != null && validsModels.Count > 0)
                                            {
                                                if (localStatusModels == null)
                                                {
                                                    localStatusModels = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }

                                                localStatusModels.AddRange(validsModels);
                                            }
                                            else
                                            {
                                                if (localStatusModels != null)
                                                {
                                                    localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            // An empty list is stored as an empty string.
                                            if (localStatusModels == null || localStatusModels.Count == 0)
                                            {
                                                sattErr.LocalStatus = "";
                                            }
                                            else
                                            {
                                                sattErr.LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                                            }

                                            // Only an AutoCheckPass tag is changed.
                                            if (sattErr.Tag == ETagType.AutoCheckPass)
                                            {//改变自动检查通过状态
                                                sattErr.Tag = ETagType.NeedCheck;  // 改变为需检查状态
                                            }

                                            // The insert binds the whole model and skips the
                                            // default-tag command. The update binds the UUID plus
                                            // _UpdateColumns and may then run the default-tag
                                            // command.
                                            if (aData.NeedBackup)
                                            {
                                                _Table.SetParameter(updComm, sattErr);
                                                ((IBasic)_Table).ExecuteNonQuery(updComm);
                                            }
                                            else
                                            {
                                                ((IBasic)_Table).SetParameter(updComm, MSeniorTagAbstract._Table.UUID, sattErr.UUID);
                                                // Binds only the deduplicated columns, the same set
                                                // the update command was built with.
                                                _Table.SetParameter(updComm, sattErr, _UpdateColumns.ToArray());
                                                ((IBasic)_Table).ExecuteNonQuery(updComm);
                                                // The default-tag command runs for this UUID only
                                                // when IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    ((IBasic)_Table).SetParameter(defComm, MSeniorTagAbstract._Table.UUID, sattErr.UUID);
                                                    ((IBasic)_Table).ExecuteNonQuery(defComm);
                                                }
                                            }

                                            // Only inserted rows go into the grid index. Both
                                            // paths mark the group in the tree edit status.
                                            if (aData.NeedBackup)
                                            {//前置数据不用管
                                                _GridAgent.Add(EDataType.SeniorTagAbstract, sattErr.GroupUUID, sattErr.UUID);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorTagAbstract, sattErr.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            // Counts rows that were written. Rows the replace
                                            // skipped are counted only in progress.
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and flags failure so that later lists return early.
                        Init.Default.Print.Error(ex);
                        _TaskResult = false;
                    }
                })) && _TaskResult;
            }
            catch (Exception ex)
            {
                // Handles failures outside the delegate, including a bad regex pattern or a null
                // column list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            finally
            {
                // Frees whichever helpers were created.
                if (_DBHelper != null)
                {
                    _DBHelper.FreeConn();
                }
                if (_SourceDBHelper != null)
                {
                    _SourceDBHelper.FreeConn();
                }
                if (_TargetDBHelper != null)
                {
                    _TargetDBHelper.FreeConn();
                }
            }
            // True only when every list ran without an exception and BatchProcess returned true.
            return _TaskResult;
        }

        /// <summary>
        /// 插入替换
        /// </summary>
        /// <param name="aKey">数据库关键字</param>
        /// <param name="aData">批量正则替换数据模型</param>
        /// <param name="aComm">任务命令类</param>
        /// <param name="_EditResult">批量正则替换结果</param>
        /// <returns></returns>
        private bool AdvEdit(DBKey aKey, WordInsertEditModel aData, TaskCommand aComm, AdvEditResult _EditResult)
        {
            // Same result convention as the other jobs.
            bool _TaskResult = false;
            DBHelper _DBHelper = null;
            DBHelper _SourceDBHelper = null;
            DBHelper _TargetDBHelper = null;
            try
            {
                // Reuses the regex-replace step labels for this insert job.
                MyTools.Step(aComm, "正则替换预处理");

                // Removes duplicates from aData.Coloums in first-seen order so the update command
                // names each column once.
                List<string> _UpdateColumns = new List<string>();
                foreach (string col in aData.Coloums)
                {
                    if (!_UpdateColumns.Contains(col))
                    {
                        _UpdateColumns.Add(col);
                    }
                }

                // The helpers are set up as in the other jobs. The select, update and default-tag
                // commands below run on _DBHelper.Conn.
                _DBHelper = new DBHelper(aKey);
                _DBHelper.OpenConn();
                _DBHelper.ParentTaskInfo = aComm;
                _SourceDBHelper = new DBHelper(aKey);
                _SourceDBHelper.OpenConn();
                _SourceDBHelper.ParentTaskInfo = aComm;
                _TargetDBHelper = new DBHelper(aKey);
                _TargetDBHelper.OpenConn();
                _TargetDBHelper.ParentTaskInfo = aComm;
                List<string> _ValidColumns = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                // Column map of _Table, indexed by its table name, as in DataVerify.
                Dictionary<string, ColumnInfo> cols = _Table.GetColumnInfoList()[_Table.TableName];
                List<string> exCols = new List<string>()
                {
                    _Table.ID,
                    _Table.GroupID,
                    _Table.GroupUUID,
                    _Table.PlanID,
                    _Table.PlanUUID,
                    _Table.KeyWordID,
                    _Table.AbstractID,
                    _Table.Source_Type,
                    _Table.SourceID,
                    _Table.FirstAddTime,
                    _Table.FirstAddUser,
                    _Table.LastSave,
                    _Table.LastSaveTime,
                    _Table.LastSaveUser,
                    _Table.IsVerify,
                    _Table.Operator,
                    _Table.VerifiTime,
                };
                foreach (KeyValuePair<string, ColumnInfo> kv in cols)
                {
                    if (exCols.Contains(kv.Key))
                    {
                        continue;
                    }
                    _ValidColumns.Add(kv.Key);
                }
                List<string> _Para = SqlColumnHelper.GetColumnNames(MSeniorTagAbstract._TableInfo, false);
                GridIndexFactory _GridAgent = new GridIndexFactory(_DBHelper);
                MTDQAbstractFactory _TopicDataAgent = new MTDQAbstractFactory(_DBHelper);
                TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_DBHelper);
                CAssessModelFactory _AssessAgent = new CAssessModelFactory(_DBHelper);

                MyTools.Step(aComm, "正则替换预查询");
                List<long> taskUuids = new List<long>();
                // Returns false without logging when aData.Parent yields no UUIDs.
                if (!_GridAgent.GetDataUuids(_DBHelper.Conn, aData.Parent, _TopicDataAgent, _TreeStatus, EDataType.SeniorTagAbstract, taskUuids))
                {
                    return false;
                }
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = taskUuids.Count;

                // Counted progress over the number of UUIDs found.
                MyTools.Step(aComm, "正则替换正在处理", true, true, _TaskTotalCount);

                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                // Set true so the delegate's first guard passes.
                _TaskResult = true;
                // The final value is false if BatchProcess fails or any list threw.
                _TaskResult = _DBHelper.BatchProcess(taskUuids, new DBHelper.AddItemAction(delegate (List<long> taskUuid)
                {
                    try
                    {
                        if (!_TaskResult)
                        {//当前任务出错时,停止后续任务
                            return;
                        }
                        if (aComm.IsCancel)
                        {//当前任务已取消
                            return;
                        }
                        List<SqlWhere> where = new List<SqlWhere>();
                        // One condition selects every row in this call's UUID list.
                        SqlWhere s1 = _Table.GetWhereContain(ESqlConnectionSign.And, MSeniorTagAbstract._Table.UUID, taskUuid);
                        where.Add(s1);
                        // Called on each list, so the step text moves between these two labels for
                        // every list during the run.
                        MyTools.Step(aComm, "正则替换抽取数据");
                        using (DbCommand selComm = _Table.GetSelectCommand(_DBHelper.Conn, where))
                        {
                            MyTools.Step(aComm, "正则替换写数据");
                            // The update writes only the deduplicated columns, built once per list
                            // and rebound for each row.
                            using (DbCommand updComm = _Table.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                // Runs after each update only when IgnoreTagCheck is 0.
                                using (DbCommand defComm = _Table.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader reader = ((IBasic)_Table).ExecuteReader(selComm))
                                    {
                                        // A null reader skips the list with nothing counted.
                                        if (reader != null)
                                        {
                                            while (reader.Read())
                                            {
                                                // Per-row guards stop the loop on failure or cancel.
                                                if (!_TaskResult)
                                                {//当前任务出错时,停止后续任务
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {//当前任务已取消
                                                    return;
                                                }
                                                MSeniorTagAbstract sattErr = new MSeniorTagAbstract();
                                                ReaderToModel(reader, sattErr);

                                                // URLInsertFun applies aData to the model. On false
                                                // the row is counted in progress only and is neither
                                                // written nor added to SuccessCount.
                                                if (!URLInsertFun(sattErr, aData))
                                                {//更新当前数据失败则跳转到下一条数据继续更新数据
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                    continue;
                                                }

                                                // Validates the requested columns after the insert
                                                // edit has been applied.
                                                List<ValidResult> valids = ToValid(aKey, sattErr, aData.Coloums, true);//小类别检测
                                                List<LocalStatusModel> validsModels = null;
                                                if (valids != null && valids.Count > 0)
                                                {
                                                    validsModels = new List<LocalStatusModel>();
                                                    foreach (ValidResult vr in valids)
                                                    {
                                                        LocalStatusModel model = new LocalStatusModel();
                                                        model.ColumnName = vr.ColumnName;
                                                        model.ErrorCode = vr.ErrorCode;
                                                        validsModels.Add(model);
                                                    }
                                                }
                                                // The stored status entries for aData.Coloums are
                                                // replaced by the new errors, or removed when there
                                                // are none. Entries for other columns are kept.
                                                List<LocalStatusModel> localStatusModels = JsonHelper.Deserialize<List<LocalStatusModel>>(sattErr.LocalStatus);
                                                if (validsModels != null && validsModels.Count > 0)
                                                {
                                                    if (localStatusModels == null)
                                                    {
                                                        localStatusModels = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }

                                                    localStatusModels.AddRange(validsModels);
                                                }
                                                else
                                                {
                                                    if (localStatusModels != null)
                                                    {
                                                        localStatusModels.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                }
                                                // An empty list is stored as an empty string.
                                                if (localStatusModels == null || localStatusModels.Count == 0)
                                                {
                                                    sattErr.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    sattErr.LocalStatus = JsonHelper.SerializeObject(localStatusModels);
                                                }

                                                // Only AutoCheckPass is changed. Unlike the other
                                                // two edits, this path does not set LastUpdateTime.
                                                if (sattErr.Tag == ETagType.AutoCheckPass)
                                                {//改变自动检查通过状态
                                                    sattErr.Tag = ETagType.NeedCheck;  // 改变为需检查状态
                                                }

                                                ((IBasic)_Table).SetParameter(updComm, MSeniorTagAbstract._Table.UUID, sattErr.UUID);
                                                // Binds the UUID that selects the row and the values
                                                // of the chosen columns only.
                                                _Table.SetParameter(updComm, sattErr, _UpdateColumns.ToArray());
                                                ((IBasic)_Table).ExecuteNonQuery(updComm);
                                                // The default-tag command runs for the same UUID
                                                // only when IgnoreTagCheck is 0.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    ((IBasic)_Table).SetParameter(defComm, MSeniorTagAbstract._Table.UUID, sattErr.UUID);
                                                    ((IBasic)_Table).ExecuteNonQuery(defComm);
                                                }

                                                // This job records each written row in both the grid
                                                // index and the tree edit status.
                                                _GridAgent.Add(EDataType.SeniorTagAbstract, sattErr.GroupUUID, sattErr.UUID);
                                                _TreeStatus.Add(EDataType.SeniorTagAbstract, sattErr.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                // SuccessCount counts written rows only, so progress
                                                // can exceed it when URLInsertFun skips rows.
                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and flags failure, so every later list returns at once.
                        Init.Default.Print.Error(ex);
                        _TaskResult = false;
                    }
                })) && _TaskResult;
            }
            catch (Exception ex)
            {
                // Catches failures outside the delegate, such as a null column list or an error in
                // opening a connection.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            finally
            {
                // Frees each helper that was created.
                if (_DBHelper != null)
                {
                    _DBHelper.FreeConn();
                }
                if (_SourceDBHelper != null)
                {
                    _SourceDBHelper.FreeConn();
                }
                if (_TargetDBHelper != null)
                {
                    _TargetDBHelper.FreeConn();
                }
            }
            // True only when UUIDs were found, BatchProcess succeeded and no list threw.
            return _TaskResult;
        }

        #endregion
    }
}
