using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroid
    {
        private static Pro.Common.Log.LogPrint _logger => App.Logging.LogContext.GetLogger().Print;

#if BSENIORANDROID_TASKMODE_EDIT
        // Valid and EditData (the task-mode edit) stay out of the build: they need
        // WordCommonEditModel.TaskType/TaskUuid/Template/TaskCount with the EDeviceInfoTaskMode
        // (IDList/Template) enum, DalFactory.DbHelper.GetSQLite, ISeniorAndroid.DBMode/DBMode,
        // GridIndexFactory/TreeEditStatusFactory.EndTask, B_SeniorAndroid.ModelValid and
        // OnlineConfig.App.Android, which no part holds under any name.

        /// <summary>
        /// Validates against the Android online config, so the rules follow whatever
        /// OnlineConfig.App.Android holds when the call is made.
        /// </summary>
        private static List<ValidResult> Valid(DBKey aKey, MSeniorAndroid aModel)
        {
            return B_SeniorAndroid.ModelValid(aKey, aModel, OnlineConfig.App.Android);
        }





        /// <summary>
        /// 编辑任务的方法
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <param name="aGridEdit"></param>
        /// <param name="aTreeEdit"></param>
        /// <param name="aCalendarEdit"></param>
        /// <returns></returns>
        public static AdvEditResult EditData(TaskCommand aComm, DBKey aKey, 
            WordCommonEditModel aData,
            List<LocalStatusModel> aGridEdit,
            List<LocalStatusModel> aTreeEdit,
            List<LocalStatusModel> aCalendarEdit)
        {
            //用于统计数据
            var _EditResult = new AdvEditResult();
            
            //聚合数据
            var _GridAgent = new GridIndexFactory(aKey);
            //树形及日历状态记录
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            // This shared failure text is used both when a per-UUID step fails and when the whole
            // method throws.
            string error = "编辑任务异常结束";
            
            try
            {

                //获取数据库连接对象Helper
                DBHelper _DBHelper = DalFactory.DbHelper.GetSQLite();

                // The connection is opened once here and shared by every command built below,
                // including those made inside the per-UUID loops.
                _DBHelper.Conn.Open();

                // Taken once, so every record edited in this run gets the same LastUpdateTime.
                var _UpdateTime = DateTime.Now;

                // Stop early only when both counts are zero. If either count is set, the run goes
                // ahead, and TaskCount takes priority as the progress total.
                if (aData.TaskCount == 0 && aComm.TotalCount == 0)
                {
                    aComm.Complate(true, null, "编辑任务取消，没有加载到有效数据", 1000);
                    return _EditResult;
                }

                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;

                if(aData.TaskCount != 0)
                {
                    _TaskTotalCount = aData.TaskCount;
                }
                else
                {
                    _TaskTotalCount = aComm.TotalCount;
                }

                var _UpdateCoumns = aData.Coloums;

                _EditResult.TotalCount = _TaskTotalCount;

                // Set to false by the first exception in any UUID batch. Every later batch and row
                // then returns at once, so one failure aborts the rest of the run.
                bool _TaskResult = true;

                //写入sqlite
                if (aData.TaskType == EDeviceInfoTaskMode.IDList)
                {
                    // The return statements in this lambda only skip the current UUID batch. They
                    // do not leave EditData, so the cancel and failure checks after the loops
                    // decide the final outcome.
                    aData.TaskUuid.ForEach(taskUuid =>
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

                            List<SqlWhere> _where = new List<SqlWhere>();

                            var _sql_where = DalFactory.EditorDB.SeniorAndroid.GetWhereContain(ESqlConnectionSign.And,
                                MJW_SeniorAndroid.UUID, taskUuid);
                            _where.Add(_sql_where);

                            DbCommand _cmd_update;

                            // With backup on, the command is an insert that writes the whole
                            // model. Otherwise it is an update that only touches the edited
                            // columns, with row 0 taken from GetUpdateCommand's signature.
                            if (aData.NeedBackup)
                            {
                                _cmd_update =
                                    DalFactory.EditorDB.SeniorAndroid.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                _cmd_update =
                                    DalFactory.EditorDB.SeniorAndroid.GetUpdateCommand(_DBHelper.Conn, 0,
                                        _UpdateCoumns.ToArray());
                            }

                            using (var _cmd_select = DalFactory.EditorDB.SeniorAndroid.GetSelectCommand(_DBHelper.Conn,
                                       _where))
                            {
                                using (var _cmd_tag =
                                       DalFactory.EditorDB.SeniorAndroid.GetDefaultTagCommand(_DBHelper.Conn))
                                {
                                    using (var _reader = DalFactory.EditorDB.SeniorAndroid
                                               .ExecuteReader(_cmd_select))
                                    {
                                        if (_reader != null)
                                        {
                                            while (_reader.Read())
                                            {
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                
                                                var _model = new MSeniorAndroid();
                                                ReaderToModel(_reader, _model);

                                                // A record the edit leaves unchanged still moves
                                                // progress forward, but it is not saved, validated
                                                // or counted as a success.
                                                if (!EditData(_model, aData))
                                                {
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount,
                                                        _TaskTotalCount);
                                                    continue;
                                                }

                                                if (aData.NeedBackup)
                                                {
                                                    // SetAddDefault and UpdateBak may change
                                                    // LocalStatus. It is saved first and put back after,
                                                    // so the status merge below starts from the record's
                                                    // own value.
                                                    var _LocalStatus = _model.LocalStatus;
                                                    SetAddDefault(aKey, _model);
                                                    UpdateBak(_model);
                                                    _model.LocalStatus = _LocalStatus;
                                                }
                                                else
                                                {
                                                    // LastUpdateTime is only set on the update path. On
                                                    // the backup path the full-model insert keeps
                                                    // whatever time the row already had.
                                                    _model.LastUpdateTime = _UpdateTime;
                                                }

                                                //检查有没有过编辑完成的数据没有

                                                var _ValidResult = ToValid(aKey, _model, aData.Coloums, true);

                                                List<LocalStatusModel> validResults = null;

                                                if (_ValidResult != null && _ValidResult.Count > 0)
                                                {
                                                    validResults = new List<LocalStatusModel>();

                                                    foreach (var _item in _ValidResult)
                                                    {
                                                        var _validResult = new LocalStatusModel();
                                                        _validResult.ColumnName = _item.ColumnName;
                                                        _validResult.ErrorCode = _item.ErrorCode;
                                                        validResults.Add(_validResult);
                                                    }
                                                }

                                                // The stored status is JSON. An empty string or a
                                                // failed parse is treated as null, meaning no
                                                // previous errors.
                                                var _OldLocalStatus =
                                                    JsonHelper.Deserialize<List<LocalStatusModel>>(
                                                        _model.LocalStatus);

                                                if (validResults != null && validResults.Count > 0)
                                                {
                                                    //删除原有状态，用最新的状态代替
                                                    if (_OldLocalStatus == null)
                                                    {
                                                        _OldLocalStatus = new List<LocalStatusModel>();
                                                    }
                                                    else
                                                    {
                                                        // Old entries for the edited columns are removed
                                                        // before the new errors are added. This keeps one
                                                        // entry per column, e.g. old [Name:5, Url:3] after
                                                        // editing Url with a new error 7 becomes [Name:5,
                                                        // Url:7].
                                                        _OldLocalStatus.RemoveAll(e =>
                                                            aData.Coloums.Contains(e.ColumnName));
                                                    }

                                                    _OldLocalStatus.AddRange(validResults);
                                                }
                                                else
                                                {
                                                    // No new errors: the edited columns are cleared of
                                                    // old errors, and errors on the other columns stay
                                                    // as they were.
                                                    if (_OldLocalStatus != null)
                                                    {
                                                        _OldLocalStatus.RemoveAll(e =>
                                                            aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                }

                                                if (_OldLocalStatus == null ||
                                                    _OldLocalStatus.Count == 0)
                                                {
                                                    // An empty list is stored as an empty string, not
                                                    // "[]", so later reads see "no status".
                                                    _model.LocalStatus = "";
                                                }
                                                else
                                                {
                                                    _model.LocalStatus =
                                                        JsonHelper.SerializeObject(_OldLocalStatus);
                                                }


                                                // Once a record is edited it counts as needing
                                                // upload. Any other tag, such as one already
                                                // uploaded or pending, is left alone.
                                                if (_model.Tag == ETagType.UnEdite)
                                                {
                                                    _model.Tag = ETagType.NoUpload;
                                                }

                                                if (aData.NeedBackup)
                                                {
                                                    DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_update,
                                                        _model);
                                                    DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(_cmd_update);
                                                }
                                                else
                                                {
                                                    // The UUID parameter is set first to identify the
                                                    // row. Then the changed column values are bound.
                                                    DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_update,
                                                        MJW_SeniorAndroid.UUID, _model.UUID);
                                                    DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_update,
                                                        _model, _UpdateCoumns.ToArray());
                                                    DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(_cmd_update);

                                                    // The default-tag command runs after the update, and
                                                    // only when tag checking is on. It is skipped on the
                                                    // backup path.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_tag,
                                                        MJW_SeniorAndroid.UUID, _model.UUID);
                                                        DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(_cmd_tag);
                                                    }
                                                }


                                                if (aData.NeedBackup)
                                                {
                                                    // Grid index entries are added only on the backup
                                                    // path, where a new row was inserted.
                                                    _GridAgent.Add(EDataType.SeniorAndroid, _model.GroupUUID,
                                                        _model.UUID);
                                                }

                                                _TreeStatus.Add(EDataType.SeniorAndroid, _model.GroupUUID);


                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                            _TaskResult = false;
                        }
                    });
                }
                else if (aData.TaskType == EDeviceInfoTaskMode.Template)
                {
                    //URL编辑模板
                    var _Template = aData.Template;

                    // Template mode always updates in place. It has no backup branch and never
                    // inserts a row.
                    aData.TaskUuid.ForEach(taskUuid =>
                    {
                        try
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }

                            if (aComm.IsCancel)
                            {
                                // Here cancelling also ends the command with no result. The IDList
                                // branch only returns, and the final cancel check handles it.
                                aComm.Complate(null, null, "编辑任务取消", 0);
                                return;
                            }

                            // Each UUID batch works on its own copy of the template, because
                            // ToStringAPI and URLString change it for every record.
                            var _NewTemplate = new MConditionTemplate();
                            _NewTemplate.Copy(_Template);

                            List<SqlWhere> _where = new List<SqlWhere>();

                            var _sql_where = DalFactory.EditorDB.SeniorAndroid.GetWhereContain(ESqlConnectionSign.And,
                                MJW_SeniorAndroid.UUID, taskUuid);
                            _where.Add(_sql_where);
                            //联合查询其它表

                            var _sql_cols = new List<SqlColumn>()
                            {
                                new SqlColumn()
                                    { TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.UUID },
                                new SqlColumn()
                                    { TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.PlanID },
                                new SqlColumn()
                                    { TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.PlanUUID },
                                new SqlColumn()
                                    { TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.GroupID },
                                new SqlColumn()
                                    { TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.GroupUUID },
                                new SqlColumn()
                                    { TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.LocalStatus },
                                new SqlColumn()
                                {
                                    TableName = JW_SeniorAndroid.TableName, ColumnName = MJW_SeniorAndroid.AppLibRelations
                                }
                            };

                            // The union query joins the plan and group tables. This is why the
                            // PName and GName columns can be read from the reader below.
                            using (var _cmd_select = DalFactory.EditorDB.SeniorAndroid.GetSelectUnionCommand(_DBHelper.Conn,
                                       _where,
                                       null, null))
                            {
                                using (var _cmd_update =
                                       DalFactory.EditorDB.SeniorAndroid.GetUpdateCommand(_DBHelper.Conn, 0,
                                           _UpdateCoumns.ToArray()))
                                {
                                    using (var _cmd_tag =
                                           DalFactory.EditorDB.SeniorAndroid.GetDefaultTagCommand(_DBHelper.Conn))
                                    {
                                        using (var _reader = DalFactory.EditorDB.SeniorAndroid
                                                   .ExecuteReader(_cmd_select))
                                        {
                                            if (_reader != null)
                                            {
                                                while (_reader.Read())
                                                {
                                                    if (!_TaskResult)
                                                    {
                                                        return;
                                                    }
                                                    
                                                    if (aComm.IsCancel)
                                                    {
                                                        aComm.Complate(null, null, "编辑任务取消", 0);

                                                        return;
                                                    }

                                                    var _model = new MSeniorAndroid();

                                                    //只读取共有的列
                                                    ReaderToModel(_reader, _model, _sql_cols.ToArray());

                                                    // Plan and group names are set only when they are
                                                    // not DBNull, so a missing join leaves the model's
                                                    // own default.
                                                    object _value = new object();

                                                    _value = _reader[MJoin_PlanAndGroup.PName];
                                                    if (_value != DBNull.Value)
                                                    {
                                                        _model.PName = _value.ToString();
                                                    }

                                                    _value = _reader[MJoin_PlanAndGroup.GName];
                                                    if (_value != DBNull.Value)
                                                    {
                                                        _model.GName = _value.ToString();
                                                    }

                                                    // The URL starts from the template's target URL.
                                                    // ToStringAPI then appends the filled-in parameters
                                                    // for this record, using the account key and the
                                                    // plan and group IDs and names.
                                                    var _url = new StringBuilder();
                                                    _url.Append(_NewTemplate.TargetURL.ToString());
                                                    var _parameterValue = new ParameterValue()
                                                    {
                                                        GName = _model.GName,
                                                        PName = _model.PName,
                                                        AID = aKey.Key,
                                                        GID = _model.GroupID.ToString(),
                                                        PID = _model.PlanID.ToString()
                                                    };
                                                    _NewTemplate.ToStringAPI(_parameterValue, _url);
                                                    _NewTemplate.URLModel.URLString = _url.ToString();

                                                    // A record that is not changed is skipped without
                                                    // saving, and unlike the IDList branch the progress
                                                    // counter does not go up here.
                                                    if (!URLEditFun(_model, _NewTemplate))
                                                    {
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                        continue;
                                                    }

                                                    //检查有没有过编辑完成的数据没有

                                                    var _ValidResult = ToValid(aKey, _model,
                                                        _NewTemplate.URLModel.Coloums, true);

                                                    List<LocalStatusModel> validResults = null;

                                                    if (_ValidResult != null && _ValidResult.Count > 0)
                                                    {
                                                        validResults = new List<LocalStatusModel>();

                                                        foreach (var _item in _ValidResult)
                                                        {
                                                            var _validResult = new LocalStatusModel();
                                                            _validResult.ColumnName = _item.ColumnName;
                                                            _validResult.ErrorCode = _item.ErrorCode;
                                                            validResults.Add(_validResult);
                                                        }
                                                    }

                                                    var _OldLocalStatus =
                                                        JsonHelper.Deserialize<List<LocalStatusModel>>(
                                                            _model.LocalStatus);

                                                    if (validResults != null && validResults.Count > 0)
                                                    {
                                                        //删除原有状态，用最新的状态代替
                                                        if (_OldLocalStatus == null)
                                                        {
                                                            _OldLocalStatus =
                                                                new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            _OldLocalStatus.RemoveAll(e =>
                                                                _NewTemplate
                                                                    .URLModel.Coloums
                                                                    .Contains(e.ColumnName));
                                                        }

                                                        _OldLocalStatus.AddRange(validResults);
                                                    }
                                                    else
                                                    {
                                                        if (_OldLocalStatus != null)
                                                        {
                                                            _OldLocalStatus.RemoveAll(e =>
                                                                _NewTemplate.URLModel.Coloums
                                                                    .Contains(e
                                                                        .ColumnName));
                                                        }
                                                    }

                                                    if (_OldLocalStatus == null ||
                                                        _OldLocalStatus.Count == 0)
                                                    {
                                                        _model.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        _model.LocalStatus =
                                                            JsonHelper.SerializeObject(_OldLocalStatus);
                                                    }

                                                    if (_model.Tag == ETagType.UnEdite)
                                                    {
                                                        _model.Tag = ETagType.NoUpload;
                                                    }

                                                    _model.LastUpdateTime = _UpdateTime;

                                                    DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_update,
                                                        MJW_SeniorAndroid.UUID, _model.UUID);
                                                    DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_update,
                                                        _model, _UpdateCoumns.ToArray());
                                                    DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(_cmd_update);

                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        DalFactory.EditorDB.SeniorAndroid.SetParameter(_cmd_tag,
                                                        MJW_SeniorAndroid.UUID, _model.UUID);
                                                        DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(_cmd_tag);
                                                    }

                                                    _TreeStatus.Add(EDataType.SeniorAndroid, _model.GroupUUID);


                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e);
                            _TaskResult = false;
                        }
                    });
                }

                // A failure takes priority over a cancel. In both cases EndTask is not called and
                // DBMode is not reset, so grid and tree changes made so far are not finalised.
                if (!_TaskResult)
                {
                    aComm.Complate(false, null, error, 2000);
                    return _EditResult;
                }

                if (aComm.IsCancel)
                {
                    return _EditResult;
                }

                aComm.Complate(true, null, "编辑成功", 1000);

                // These only run after a successful, uncancelled run, once completion has been
                // reported.
                _GridAgent.EndTask();
                _TreeStatus.EndTask();
                DalFactory.EditorDB.SeniorAndroid.DBMode = DBMode.Normal;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                aComm.Complate(false, null, error, 2000);
            }

            return _EditResult;
        }

#endif

        /// <summary>
        /// 批量添加Senior 广告代码
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aGroupIDList"></param>
        /// <param name="mResult"></param>
        public static void UploadAddSeniors(TaskCommand aComm, DBKey aKey, List<long> aGroupIDList,
            EditAppModel mResult)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return;
                }

                // The upload runs in the background and this method returns at once. The
                // continuation only reports a failure when the task faults and nothing else has
                // completed the command.
                Task _Task = Task.Factory.StartNew(
                    () => { ThreadUploadAddSeniors(aComm, aKey, aGroupIDList, mResult); });
                if (aComm.IsComplate == false)
                {
                    _Task.ContinueWith((_Parent) =>
                    {
                        if (aComm.IsComplate == false)
                        {
                            aComm.Complate(false, null, "上传广告代码过程中出现异常");
                        }
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }
            }
            catch (Exception e)
            {
                // If the command has already completed, that result is kept and the exception is
                // not logged.
                if (aComm.IsComplate) return;
                _logger.Error(e);
                aComm.Complate(false, null, "执行任务时发生问题异常");
            }
        }

        /// <summary>
        /// 用于开启任务的线程
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aGroupIDList"></param>
        /// <param name="mResult"></param>
        private static void ThreadUploadAddSeniors(TaskCommand aComm, DBKey aKey,
            List<long> aGroupIDList, EditAppModel mResult)
        {
            int _CurrentCount = 0;
            // Taken before the list is used up below. The inner per-row progress counts records
            // against this group count, so it can go past 100%.
            int _MaxCount = aGroupIDList == null ? 0 : aGroupIDList.Count;

            //通过ID上传更新广告代码
            Action<List<long>> _UploadByGroupId = taskUuid =>
            {
                try
                {
                    // A cancelled or already completed command skips this batch. The outer loop
                    // still goes on removing IDs and reporting.
                    if (aComm.IsCancel || aComm.IsComplate)
                    {
                        return;
                    }

                    List<SqlWhere> SQLWhereList = new List<SqlWhere>();

                    //顺序不能变，因为数据库查出来的数据获取是从索引0开始取的
                    SqlWhere where_Group = DalFactory.EditorDB.SeniorAndroid.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(JW_SeniorAndroid.UUID), taskUuid);
                    SQLWhereList.Add(where_Group);

                    var _DataList = new List<MSeniorAndroid>();

                    GetDataReaderUnion(aComm.Key, SQLWhereList, null, null,
                        delegate(DbDataReader _Reader)
                        {
                            while (_Reader.Read())
                            {
                                if (aComm.IsCancel || aComm.IsComplate)
                                {
                                    return;
                                }
                                MSeniorAndroid _model = new MSeniorAndroid();
                                ReaderToModel(_Reader, _model);
                                
                                // Interlocked is used because this counter is shared with the
                                // background task and with upload callbacks that may run at the
                                // same time.
                                System.Threading.Interlocked.Increment(ref _CurrentCount);
                                aComm.ReportValue(_CurrentCount, _MaxCount);

                                //============如果不是已经存在的就将其添加到投放列表中===============
                                if (_model.Tag != ETagType.Add)
                                {
                                    if (string.IsNullOrEmpty(_model.AppLibRelations) ||
                                        _model.AppLibRelations.Equals("[]"))
                                    {
                                        _DataList.Add(_model);

                                        // Full batches are sent as soon as they reach
                                        // TemplateAddCount. A copy is passed and a new list is
                                        // started, so the upload never sees later rows being
                                        // added.
                                        if (_DataList.Count == OnlineConfig.Upload.TemplateAddCount)
                                        {
                                            var _NowtaskUuid = new List<MSeniorAndroid>();
                                            _NowtaskUuid.AddRange(_DataList);
                                            
                                            //调用上传函数
                                            var _BAppUpload = new BAndroidAppUpload();
                                            _BAppUpload.Upload_SeniorAndroid_AddFun(aComm, _NowtaskUuid, mResult);
        
                                            _DataList = new List<MSeniorAndroid>();
                                        }
                                    }
                                }
                            }
                        }
                    );
                    // Whatever is left after the reader ends, fewer than TemplateAddCount records,
                    // is sent as a final smaller batch.
                    if (_DataList != null && _DataList.Count > 0)
                    {
                        var _BAppUpload = new BAndroidAppUpload();
                        //调用上传函数
                        _BAppUpload.Upload_SeniorAndroid_AddFun(aComm,
                            _DataList, mResult);
                    }
                }
                catch (Exception e)
                {
                    // Errors are only logged here, so one failed batch does not stop the other
                    // groups from uploading.
                    _logger.Error(e);
                }
            };

            try
            {
                if (aGroupIDList == null || aGroupIDList.Count == 0)
                {
                    return;
                }

                int total = aGroupIDList.Count;
                int CurrentCount = 0;

                int _taskIndex = 0;

                // aGroupIDList is used up in place: the caller's list is empty once this finishes,
                // or partly used if it is cancelled.
                while (aGroupIDList.Count > 0)
                {
                    _taskIndex++;
                    List<long> _UploadTaskID = new List<long>();

                    // Takes up to 10 IDs from the front of the list for each batch. The Count ==
                    // 10 check inside never fires, because the loop stops at 10 anyway.
                    for (int i = 0; i < 10; i++)
                    {
                        if (aGroupIDList.Count == 0)
                        {
                            break;
                        }

                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        //如果已经是十个就退出
                        if (_UploadTaskID.Count == 10)
                        {
                            break;
                        }

                        //取出并删除
                        var _GroupID = aGroupIDList[0];
                        aGroupIDList.RemoveAt(0);
                        _UploadTaskID.Add(_GroupID);
                    }

                    _UploadByGroupId(_UploadTaskID);
                    // This always adds 10, so the last partial batch overshoots. For example, 23
                    // IDs report 10, 20 and 30 out of 23.
                    CurrentCount = CurrentCount + 10;
                    aComm.ReportValue(CurrentCount, total);

                    // After every TemplateAddCount batches the thread yields its time slice. This
                    // is a short pause, not a delay.
                    if (_taskIndex == Editor.Domain.Config.OnlineConfig.Upload.TemplateAddCount)
                    {
                        System.Threading.Thread.Sleep(0);
                        _taskIndex = 0;
                    }
                }

                // Reports success even when single batches failed, because those errors were only
                // logged. A cancel returns early and never gets here.
                aComm.Complate(true); //任务成功完成
            }
            catch (Exception e)
            {
                _logger.Error(e);
                aComm.Complate(false, null, "Android广告代码投放失败");
            }
        }
    }
}
