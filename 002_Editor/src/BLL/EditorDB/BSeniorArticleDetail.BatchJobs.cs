/*
 * Runs the uniqueness check and the batch jobs for senior article detail rows. The jobs cover
 * batch update, check, plan update, copy and delete, and each is driven by a TaskCommand. The
 * update, check and delete jobs first call CheckTask and count the rows the where list selects.
 * They then stream those rows through a DbDataReader, rebuild each one as a MODEL with
 * ReaderToModel, change it and write it back through one update, delete or tag command that is
 * reused for every row. Validation failures are either handed to aCommand.SaveResult or stored as
 * JSON in the row's LocalStatus, where they replace earlier entries for the same columns. Progress
 * goes to aCommand.ReportValue, IsCancel is checked before each row, and the GroupUUID of each
 * touched row is passed to the shared TreeEditStatusFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Threading;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Pro.Common;
using System.Collections.Concurrent;
using MODEL = Editor.Domain.EditorDB.MSeniorArticleDetail;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        #region 校验



        /// <summary>
        /// 唯一性校验
        /// </summary>
        /// <param name="aValid"></param>
        /// <returns></returns>
        public static ValidResult UniqueValid(ValidModel aValid)
        {
            ValidResult aResult = null;
            // With no data there is nothing to check, so the method returns null, which callers
            // read as no error.
            if (aValid.Data == null)
            {
                return aResult;
            }

            // Forces the check onto QueryName. Any column name that does not contain
            // "QueryName(DataType=String)" is replaced by it, so "Title" becomes
            // "QueryName(DataType=String)". A name that already contains that text is passed on
            // unchanged.
            if (!aValid.ColumnName.Contains("QueryName(DataType=String)"))
            {
                aValid.ColumnName = "QueryName(DataType=String)";
            }

            // BaseUnique returns null when the row is unique or the check is skipped. Otherwise it
            // returns a ValidResult carrying the DataNotUnique code.
            aResult = BaseUnique(aValid);
            return aResult;
        }


        #endregion

        #region 校验器定义


        /// <summary>
        /// 地址路径是否存在
        /// </summary>
        /// <param name="aValid"></param>
        /// <returns></returns>
        public static ValidResult BaseReference(ValidModel aValid)
        {
            if (aValid.Data == null)
            {
                return null;
            }

            switch (aValid.ColumnName)
            {
                default:
                    return null;
            }
        }




        /// <summary>
        /// 唯一性校验
        /// </summary>
        /// <param name="aValid"></param>
        private static ValidResult BaseUnique(ValidModel aValid)
        {
            // Three guards return null before any database work: no data, EditorConfig.IsApply
            // set, or no context to supply the database path and the app used for localized
            // messages.
            if (aValid.Data == null)
            {
                return null;
            }
            if (Editor.Domain.Config.EditorConfig.IsApply)
            {
                return null;
            }

            if(aValid.Context == null)
            {
                return null;
            }

            ValidResult _Result = null;
            // _IsEnd is set at the end of the first pass, so CheckUnique is called once per call.
            bool _IsEnd = false;
            List<string> _UniqueColumns = null;
            long _ID = 0;
            while (!_IsEnd)
            {
                // CheckUnique searches the SeniorArticleDetail table at aValid.Context.DBPath for
                // the given column and fills _UniqueColumns. A result above 0 is treated as a
                // clash. The as-cast passes null when Data is not a JW_SeniorArticleDetail.
                _ID = EditorFactory.Instance.CheckUnique(aValid.Context.DBPath, EditorTable.SeniorArticleDetail, aValid.Data as JW_SeniorArticleDetail, aValid.ColumnName, out _UniqueColumns);
                if (_ID > 0)
                {
                    if (_Result == null)
                    {
                        _Result = new ValidResult();
                        // The message starts with the localized DataNotUnique text for the
                        // context's app, and the code and the checked column name are set
                        // alongside it.
                        _Result.ErrorMsg += EditorLanguage.GetValue(aValid.Context.App,EError.DataNotUnique);
                        _Result.ErrorCode = (int)EError.DataNotUnique;
                        _Result.ColumnName = aValid.ColumnName;
                        if (_UniqueColumns != null && _UniqueColumns.Count > 0)
                        {
                            // Appends the localized names of the reported columns in parentheses,
                            // joined by commas, with the trailing comma trimmed. If only QueryName
                            // is reported, the suffix is "(" plus its localized name plus ")".
                            string _Data = "(";
                            foreach (ESeniorArticleDetail e in EditorConvert.ToEnums<ESeniorArticleDetail>(_UniqueColumns))
                            {
                                _Data += EditorLanguage.GetValue(aValid.Context.App,e) + ",";
                            }
                            _Data = _Data.TrimEnd(',');
                            _Data += ")";
                            _Result.ErrorMsg += _Data;
                        }
                    }
                    else
                    {
                        _Result.ErrorMsg += " " + EditorLanguage.GetValue(aValid.Context.App,EError.DataNotUnique);
                        _Result.ErrorCode = (int)EError.DataNotUnique;
                        _Result.ColumnName = aValid.ColumnName;
                    }
                }

                _IsEnd = true;
            }

            return _Result;
        }



        #endregion

        #region 批任务

        /// <summary>
        /// 批量修改预检查
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static bool CheckTask(TaskCommand aCommand, DBHelper aDBHelper, List<SqlWhere> aWhere, List<string> aColumns)
        {
            // Counts the rows matched by aWhere, using the same select command builder that the
            // batch jobs later read from.
            using (DbCommand _SelectComm = GetSelectCommand(aDBHelper.Conn, aWhere))
            {
                long _Count = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).GetSQLCount(_SelectComm);

                // More than one matched row stops the job: the method records an error and returns
                // true, and each caller in this file then returns true without touching any row.
                // With zero or one row it returns false and the job proceeds.
                if (_Count > 1)
                {
                    // The error is keyed by UUID 0 with no ValidResult list, because it belongs to
                    // no single row.
                    KeyValuePair<long, List<ValidResult>> aValidError = new KeyValuePair<long, List<ValidResult>>(0, null);
                    List<string> _ErrorMsg = new List<string>();
                    // The message list holds "0" first, then the count minus one followed by the
                    // localized BatchTooManyError text. For 5 matched rows, the second entry
                    // starts with "4".
                    _ErrorMsg.Add(aValidError.Key + "");
                    _Count--;
                    _ErrorMsg.Add(_Count + DALLanguage.GetValue(aCommand.App, EError.BatchTooManyError) + "");
                    // The messages are logged as JSON and handed to the command, and IsError is
                    // set so the task counts as failed.
                    log.Warn(JsonHelper.SerializeObject(_ErrorMsg));
                    aCommand.SaveResult(_ErrorMsg, aValidError);
                    aCommand.IsError = true;

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aKeyValue">待修改键值对</param>
        /// <returns>执行结果</returns>
        public static bool BatchUpdate(DBHelper _DBHelper, TaskCommand aCommand, DBKey aKey, TreeEditStatusFactory _TreeStatus, List<SqlWhere> aWhere, Dictionary<ESeniorArticleDetail, string> aKeyValue)
        {
            // _TaskResult becomes false on a cancel or when any row throws. _UpdateTime is taken
            // once, so every row in this batch gets the same LastUpdateTime.
            bool _TaskResult = true;
            DateTime _UpdateTime = DateTime.Now;

            if (CheckTask(aCommand, _DBHelper, aWhere, null))
            {
                return true;
            }

            // The enum keys of aKeyValue become the column names the update command is built for.
            // The same names decide which LocalStatus entries get replaced.
            string[] _UpdateColumn = aKeyValue.Keys.Select(e => e.ToString()).ToArray();

            // Only QueryName is validated after the update, under the "QueryName(DataType=String)"
            // form that UniqueValid also looks for. Other updated columns add nothing to
            // _ValidColumns.
            List<string> _ValidColumns = new List<string>();
            foreach (string e in _UpdateColumn)
            {
                if (_ValidColumns.Contains(e))
                {
                    continue;
                }

                if (e == nameof(ESeniorArticleDetail.QueryName))
                {
                    _ValidColumns.Add(nameof(ESeniorArticleDetail.QueryName) + "(DataType=String)");
                    
                }
            }

            using (DbCommand _SelectComm = GetSelectCommand(_DBHelper.Conn, aWhere))
            {
                int _TaskCurrentCount = 0;
                // The row count is taken before reading starts and is the denominator for
                // ReportValue. A count of 0 ends the job successfully with no writes.
                int _TaskTotalCount = (int)((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).GetSQLCount(_SelectComm);

                if (_TaskTotalCount == 0)
                {
                    return _TaskResult;
                }

                // GetSelectColumnsMax gives the column set passed to ReaderToModel, so the model
                // carries the fields needed for the write and for validation.
                SqlColumn[] _SelectColumn = GetSelectColumnsMax().ToArray();
                

                // The update and tag commands are created once with UUID 0 and reused for every
                // row by resetting their parameters.
                using (DbCommand _UpdateComm = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                {
                    
                    using (DbCommand _TagComm = GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader _Reader = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteReader(_SelectComm))
                        {
                            // A null reader ends the job with _TaskResult still true.
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // Cancellation is checked before each row. Rows already
                                    // written stay written, and the method returns false.
                                    if (aCommand.IsCancel)
                                    {
                                        _TaskResult = false;
                                        break;
                                    }

                                    

                                    MODEL aData = new MODEL();
                                    ReaderToModel(_Reader, aData, _SelectColumn);

                                    

                                    try
                                    {
                                        // Applies each key-value pair to the model. QueryName
                                        // takes the new text directly, LocalStatus is merged as
                                        // below, and any other key leaves the model unchanged.
                                        foreach (KeyValuePair<ESeniorArticleDetail, string> e in aKeyValue)
                                        {
                                            switch (e.Key)
                                            {
                                                case ESeniorArticleDetail.QueryName:
                                                    aData.QueryName = e.Value;
                                                    break;
                                                case ESeniorArticleDetail.LocalStatus:
                                                    // From the incoming LocalStatus JSON, only entries
                                                    // for QueryName are kept. For example, incoming
                                                    // [{QueryName,9},{X,3}] keeps only {QueryName,9}. A
                                                    // null or empty incoming list keeps nothing.
                                                    List<LocalStatusModel> _CurrentList = new List<LocalStatusModel>();
                                                    List<LocalStatusModel> _AddList = JsonHelper.Deserialize<List<LocalStatusModel>>(e.Value);
                                                    if (_AddList != null && _AddList.Count > 0)
                                                    {
                                                        var aLimit = _AddList.Where(t => t.ColumnName == nameof(ESeniorArticleDetail.QueryName));
                                                        if (aLimit != null && aLimit.Count() > 0)
                                                        {
                                                            _CurrentList.AddRange(aLimit);
                                                        }
                                                    }

                                                    // Entries in the stored list whose ColumnName is one
                                                    // of the updated columns are removed, and the kept
                                                    // incoming entries are appended. With stored
                                                    // [{QueryName,5},{Other,7}], updated columns
                                                    // QueryName and LocalStatus, and kept {QueryName,9},
                                                    // the result is [{Other,7},{QueryName,9}]. With
                                                    // nothing kept, the stored QueryName entry is simply
                                                    // dropped.
                                                    List<LocalStatusModel> _FiledList = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);
                                                    if (_CurrentList != null && _CurrentList.Count > 0)
                                                    {
                                                        if (_FiledList == null)
                                                        {
                                                            _FiledList = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                                        }
                                                        _FiledList.AddRange(_CurrentList);
                                                    }
                                                    else
                                                    {
                                                        if (_FiledList != null)
                                                        {
                                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                                        }
                                                    }

                                                    // A missing or empty list is stored as an empty
                                                    // string rather than as serialized JSON.
                                                    if (_FiledList == null || _FiledList.Count == 0)
                                                    {
                                                        aData.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        aData.LocalStatus = JsonHelper.SerializeObject(_FiledList);
                                                    }
                                                    break;
                                            }
                                        }

                                        // Rows tagged Default become Update, and any other tag is
                                        // kept. BatchDelete reads this tag to decide between
                                        // deleting a row and sending it through the restore
                                        // command.
                                        if (aData.Tag == ETagType.Default)
                                        {
                                            aData.Tag = ETagType.Update;
                                        }

                                        // Stamps the batch time, the command's user and its
                                        // workgroups on the model before the update parameters are
                                        // filled.
                                        aData.LastUpdateTime = _UpdateTime;

                                        aData.UpdateUser = aCommand.LoginUser;

                                        aData.UpdateWorkgroups = aCommand.Workgroups;

                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_UpdateComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                        // The UUID parameter identifies the row. The remaining
                                        // parameters are filled from the model for the update
                                        // columns only.
                                        Factory.DalFactory.EditorDB.SeniorArticleDetail.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());

                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_UpdateComm);
                                        // The tag command runs after the update only when
                                        // EditorConfig.IgnoreTagCheck is 0.
                                        if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_TagComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                            ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_TagComm);
                                        }

                                        // Records the parent group so the shared tree status can
                                        // refresh it.
                                        _TreeStatus.Add(EDataType.SeniorArticleDetail, aData.GroupUUID);

                                        // Validation runs after the row is written, so a failure
                                        // is reported but neither stops nor undoes the update.
                                        // Each failing row is saved to the command, keyed by its
                                        // UUID, with messages built by ErrorConvert.
                                        List<ValidResult> _Error = ToValid(aKey, aData, _ValidColumns, true);
                                        if (_Error != null)
                                        {
                                            KeyValuePair<long, List<ValidResult>> aValidError = new KeyValuePair<long, List<ValidResult>>(aData.UUID, _Error);
                                            List<string> _ErrorMsg = new List<string>();
                                            _ErrorMsg = ErrorConvert.ToError(aKey.App,_Error);

                                            aCommand.SaveResult(_ErrorMsg, aValidError);
                                        }

                                        // Progress counts only rows whose try block completes. A
                                        // row that throws is logged, marks the command as errored
                                        // and makes the result false, but the loop still moves on
                                        // to the next row.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                    catch (Exception ex)
                                    {
                                        log.Error("修改失败:", ex);

                                        aCommand.IsError = true;
                                        _TaskResult = false;
                                    }

                                    
                                    
                                }
                            }
                        }
                    }
                }
            }
            // False after a cancel or after any row threw. Rows handled before that point are
            // already written.
            return _TaskResult;
        }

        /// <summary>
        /// 批量修改功能
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aColumns">待更新列</param>
        /// <returns>执行结果</returns>
        public static bool BatchCheck(DBHelper _DBHelper, TaskCommand aCommand, DBKey aKey, TreeEditStatusFactory _TreeStatus, List<SqlWhere> aWhere, List<string> aColumns)
        {
            // Waits 100 ms before any database work begins.
            Thread.Sleep(100);
            bool _TaskResult = true;
            DateTime _UpdateTime = DateTime.Now;

            // aColumns is both the list of columns to validate and the list the update command is
            // built for.
            if (CheckTask(aCommand, _DBHelper, aWhere, aColumns))
            {
                return true;
            }

            string[] _UpdateColumn = aColumns.ToArray();

            // Drops repeated names and keeps first-seen order, so [A,B,A] gives [A,B].
            List<string> _ValidColumns = new List<string>();
            foreach (string e in _UpdateColumn)
            {
                if (_ValidColumns.Contains(e))
                {
                    continue;
                }

                _ValidColumns.Add(e);
            }

            SqlColumn[] _SelectColumn = GetSelectColumnsMax().ToArray();
            
            using (DbCommand _SelectComm = GetSelectCommand(_DBHelper.Conn, aWhere))
            {
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = (int)((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).GetSQLCount(_SelectComm);

                // Unlike BatchUpdate, an empty selection still saves an empty result, keyed by
                // UUID 0 with no errors, before returning true.
                if (_TaskTotalCount == 0)
                {
                    aCommand.SaveResult(null, new KeyValuePair<long, List<ValidResult>>(0, null));
                    return _TaskResult;
                }

                using (DbCommand _UpdateComm = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                {
                    
                    using (DbCommand _TagComm = GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader _Reader = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (aCommand.IsCancel)
                                    {
                                        _TaskResult = false;
                                        break;
                                    }

                                    

                                    // There is no try block in this loop, so an exception from
                                    // validation, JSON handling or a command leaves the method.
                                    MODEL aData = new MODEL();
                                    ReaderToModel(_Reader, aData, _SelectColumn);
                                    

                                    // Each row is validated against the chosen columns, and each
                                    // failure becomes a LocalStatusModel holding the failing
                                    // column name and its error code.
                                    List<ValidResult> _Error = ToValid(aKey, aData, _ValidColumns, true);
                                    List<LocalStatusModel> _ErrorCodeList = null;
                                    if (_Error != null && _Error.Count > 0)
                                    {
                                        _ErrorCodeList = new List<LocalStatusModel>();
                                        foreach (ValidResult est in _Error)
                                        {
                                            LocalStatusModel _LocalStatus = new LocalStatusModel();
                                            _LocalStatus.ColumnName = est.ColumnName;
                                            _LocalStatus.ErrorCode = est.ErrorCode;
                                            _ErrorCodeList.Add(_LocalStatus);
                                        }
                                    }

                                    // The stored LocalStatus entries for the checked columns are
                                    // replaced by the new failures, or simply removed when the row
                                    // passes, so entries for other columns survive. With stored
                                    // [{A,1},{B,2}], checked [A] and new failure {A,4}, the result
                                    // is [{B,2},{A,4}]. With no failure it is [{B,2}].
                                    List<LocalStatusModel> _FiledList = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);

                                    if (_ErrorCodeList != null && _ErrorCodeList.Count > 0)
                                    {
                                        if (_FiledList == null)
                                        {
                                            _FiledList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                        }
                                        _FiledList.AddRange(_ErrorCodeList);
                                    }
                                    else
                                    {
                                        if (_FiledList != null)
                                        {
                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                        }
                                    }

                                    // A missing or empty list is stored as an empty string, which
                                    // the deserialize step meets again on the next run of this
                                    // job.
                                    if (_FiledList == null || _FiledList.Count == 0)
                                    {
                                        aData.LocalStatus = "";
                                    }
                                    else
                                    {
                                        aData.LocalStatus = JsonHelper.SerializeObject(_FiledList);
                                    }

                                    // Rows tagged Default become Update, and the batch time, user
                                    // and workgroups are stamped as in BatchUpdate.
                                    if (aData.Tag == ETagType.Default)
                                    {
                                        aData.Tag = ETagType.Update;
                                    }

                                    aData.LastUpdateTime = _UpdateTime;

                                    aData.UpdateUser = aCommand.LoginUser;

                                    aData.UpdateWorkgroups = aCommand.Workgroups;

                                    ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_UpdateComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                    // The row is written through the reused update command with
                                    // its UUID as key. The tag command follows only when
                                    // IgnoreTagCheck is 0.
                                    Factory.DalFactory.EditorDB.SeniorArticleDetail.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());

                                    ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_UpdateComm);
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_TagComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_TagComm);
                                    }

                                    // Marks the row's parent group in the shared tree status.
                                    _TreeStatus.Add(EDataType.SeniorArticleDetail, aData.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
            }
            // False only after a cancel. Otherwise true, including when the reader came back null.
            return _TaskResult;
        }

        /// <summary>
        /// 批量复制
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aKey"></param>
        /// <returns>执行结果</returns>
        public static bool BatchCopy(DBHelper _DBHelper, TaskCommand aCommand, DBHelper _TargetDBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MODEL aData)
        {
            
            bool _TaskResult = true;

            using (DbCommand _InsertComm = GetInsertCommand(_TargetDBHelper.Conn))
            {
                if (aCommand.IsCancel)
                {
                    _TaskResult = false;
                }



                if (_TaskResult == true)
                {
                    aCommand.SaveResult(null, new KeyValuePair<long, List<ValidResult>>(0, null));
                }
                else
                {
                    aCommand.IsError = true;
                }
            }

            return _TaskResult;
        }


        /// <summary>
        /// 洗数据方案工程批量复制
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aData">待复制数据</param>
        /// <param name="aParentSelectColumns">父级查询列合集</param>
        /// <returns>执行结果</returns>
        public static bool BatchCopyBlower(DBHelper _DBHelper, TaskCommand aCommand, DBHelper _TargetDBHelper, DBKey aKey, MODEL aData, List<SqlColumn> aParentSelectColumns, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            bool _TaskResult = true;
            // The total is fixed at 1, so progress is reported as n of 1 however many group rows
            // the reader returns.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 1;

            try
            {
                // A cancel before the work starts returns true with nothing copied.
                if (aCommand.IsCancel)
                {
                    return _TaskResult;
                }

                List<SqlWhere> _Where = new List<SqlWhere>();
                // Builds a contain condition on the UUID column over a one-item list holding
                // aData.GroupUUID, using the group DAL, to select the parent group row.
                SqlWhere _UUID = Factory.DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorArticleDetail.UUID), new List<long> { aData.GroupUUID });
                _Where.Add(_UUID);
                using (DbCommand _InsertComm = GetInsertCommand(_DBHelper.Conn))
                {
                    // BGroup.GetDataReader hands its reader to this callback and reads the columns
                    // in aParentSelectColumns. The callback reads ID, UUID, PlanID and PlanUUID
                    // from each row, so those columns must be among them.
                    BGroup.GetDataReader(_DBHelper.Conn, _Where, null, null, _Reader =>
                    {
                        if (_Reader == null)
                        {
                            return;
                        }

                        while (_Reader.Read())
                        {
                            // Stops reading once the result has turned false or the command is
                            // cancelled.
                            if (_TaskResult == false)
                            {
                                break;
                            }

                            if (aCommand.IsCancel)
                            {
                                _TaskResult = false;
                                break;
                            }

                            MODEL _CopyArticleDetail = new MODEL();
                            // BaseCopy takes aData's fields, and then the group and plan keys are
                            // overwritten with the values from the group row.
                            _CopyArticleDetail.BaseCopy(aData);

                            _CopyArticleDetail.GroupID = MyConvert.ToLong(_Reader[nameof(JW_SeniorArticleDetail.ID)]);
                            _CopyArticleDetail.GroupUUID = MyConvert.ToLong(_Reader[nameof(JW_SeniorArticleDetail.UUID)]);
                            _CopyArticleDetail.PlanID = MyConvert.ToLong(_Reader[nameof(JW_Process.PlanID)]);
                            _CopyArticleDetail.PlanUUID = MyConvert.ToLong(_Reader[nameof(JW_Process.PlanUUID)]);

                            // ID is reset to 0 and a fresh UUID is drawn from GuidFactory for
                            // aKey, so the insert creates a new row instead of repeating the
                            // source identity.
                            _CopyArticleDetail.ID = 0;
                            _CopyArticleDetail.UUID = GuidFactory.GetGuid(aKey);

                            // The insert command is built once, and its parameters are refilled
                            // from each copy before it is executed.
                            Factory.DalFactory.EditorDB.SeniorArticleDetail.SetParameter(_InsertComm, _CopyArticleDetail);
                            ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_InsertComm);

                            // The new row is added to the grid index under its group, and the
                            // group is marked in the tree status.
                            _GridAgent.Add(EDataType.SeniorArticleDetail, _CopyArticleDetail.GroupUUID, _CopyArticleDetail.UUID);
                            _TreeStatus.Add(EDataType.SeniorArticleDetail, _CopyArticleDetail.GroupUUID);

                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }, aParentSelectColumns.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Any exception that reaches this catch is logged and turns the result false.
                log.Error(ex);
                _TaskResult = false;
            }
            return _TaskResult;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aWhere">where条件</param>
        /// <returns>执行结果</returns>
        public static bool BatchDelete(DBHelper _DBHelper, TaskCommand aCommand, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, Editor.Domain.Tree.BTreeSource _ParentTreeNode, List<SqlWhere> aWhere)
        {
            bool _TaskResult = true;

            // Same guard as the other jobs: more than one matched row records an error and returns
            // true before anything is deleted.
            if (CheckTask(aCommand, _DBHelper, aWhere, null))
            {
                return true;
            }

            SqlColumn[] _SelectColumns = GetSelectColumnsMax().ToArray();

            // Keyed by GroupUUID so each parent is held once. After the loop only its count is
            // used, to decide whether the tree refresh runs.
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

            using (DbCommand _SelectComm = GetSelectCommand(_DBHelper.Conn, aWhere))
            {
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = (int)((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).GetSQLCount(_SelectComm);

                if (_TaskTotalCount == 0)
                {
                    return _TaskResult;
                }

                // The restore, delete and reader objects are opened together and released when the
                // loop ends.
                using (DbCommand _RestoreCommand = GetRestoreCommand(_DBHelper.Conn))
                using (DbCommand _DeleteComm = GetDeleteCommand(_DBHelper.Conn))
                using (DbDataReader _Reader = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteReader(_SelectComm))
                {
                    if (_Reader != null)
                    {
                        while (_Reader.Read())
                        {
                            if (aCommand.IsCancel)
                            {
                                _TaskResult = false;
                                break;
                            }

                            MODEL aData = new MODEL();
                            ReaderToModel(_Reader, aData, _SelectColumns);
                            // Rows tagged Add are removed from the grid index and deleted
                            // outright. Every other row goes through the command from
                            // GetRestoreCommand instead.
                            if (aData.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorArticleDetail, aData.UUID);

                                ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_DeleteComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);
                                ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_DeleteComm);
                            }
                            else
                            {
                                ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_RestoreCommand, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);
                                ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_RestoreCommand);
                            }
                            // Whichever branch the row took, its parent group is remembered and
                            // marked in the tree status.
                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorArticleDetail, aData.GroupUUID);

                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
            }

            // Exceptions raised in this refresh phase are caught here and do not change the
            // returned result.
            try
            {
                // The refresh runs only when the loop finished without a cancel, with a true
                // result and at least one parent recorded. It first advances AddIndex and records
                // the current ticks.
                if (!aCommand.IsCancel && _TaskResult && _ParentDic.Count > 0)
                {
                    MyTools.CountIncrement(ref _TreeStatus.AddIndex);
                    _TreeStatus.AddTime(DateTime.Now.Ticks);
                    // The select uses the literal condition "UUID !=@UUID" with the parameter set
                    // to 0, so it reads all rows with a non-zero UUID, not just the ones just
                    // handled.
                    using (DbCommand _SelectComm = Editor.BLL.EditorDB.BSeniorArticleDetail.GetSelectCommand(_DBHelper.Conn, nameof(JW_SeniorArticleDetail.UUID) + " !=@" + nameof(JW_SeniorArticleDetail.UUID)))
                    {
                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_SelectComm, nameof(JW_SeniorArticleDetail.UUID), (long)0);

                        using (DbDataReader _Reader = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    // For each row read, AddIndex and the recorded time advance
                                    // before that row's GroupUUID is added to the tree status.
                                    MyTools.CountIncrement(ref _TreeStatus.AddIndex);
                                    _TreeStatus.AddTime(DateTime.Now.Ticks);
                                    _TreeStatus.Add(EDataType.SeniorArticleDetail, MyConvert.ToLong(_Reader[nameof(JW_SeniorArticleDetail.GroupUUID)]));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return _TaskResult;
        }



        /// <summary>
        /// 批量修改模板
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aKeyValue">待修改键值对</param>
        /// <returns>执行结果</returns>
        public static bool BatchUpdatePlanArticle(DBHelper _DBHelper, TaskCommand aCommand, DBKey aKey, TreeEditStatusFactory _TreeStatus, List<SqlWhere> aWhere, Dictionary<ESeniorArticleDetail, string> aKeyValue)
        {
            bool _TaskResult = true;
            DateTime _UpdateTime = DateTime.Now;

            // Same guard as the other jobs: more than one matched row records an error and returns
            // true.
            if (CheckTask(aCommand, _DBHelper, aWhere, null))
            {
                return true;
            }

            string[] _UpdateColumn = aKeyValue.Keys.Select(e => e.ToString()).ToArray();

            List<string> _ValidColumns = new List<string>();
            foreach (string e in _UpdateColumn)
            {
                if (_ValidColumns.Contains(e))
                {
                    continue;
                }

                // As in BatchUpdate, only QueryName feeds _ValidColumns, in its
                // "(DataType=String)" form.
                if (e == nameof(ESeniorArticleDetail.QueryName))
                {
                    _ValidColumns.Add(nameof(ESeniorArticleDetail.QueryName) + "(DataType=String)");
                    
                }
            }

            string _DefaultUrl = "";
            // The default URL is fetched once for the whole batch and used to fill empty URL
            // fields on each row.
            _DefaultUrl = TopQuery.GetDefaultHttp();

            // _Para is derived once from the validated columns by GetEditPara and passed to
            // CheckPlan for every row.
            string _Para = Editor.BLL.EditorDB.BSeniorArticleDetail.GetEditPara(_ValidColumns);

            using (DbCommand _SelectComm = GetSelectCommand(_DBHelper.Conn, aWhere))
            {
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = (int)((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).GetSQLCount(_SelectComm);

                // A zero count ends the job as a success with nothing saved to the command.
                if (_TaskTotalCount == 0)
                {
                    return _TaskResult;
                }
                            
                SqlColumn[] _SelectColumn = Editor.BLL.EditorDB.BSeniorArticleDetail.GetSelectColumnsMax().ToArray();

                using (DbCommand _UpdateComm = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                {
                                        
                    using (DbCommand _TagComm = GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader _Reader = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (aCommand.IsCancel)
                                    {
                                        _TaskResult = false;
                                        break;
                                    }
                                                                        

                                    MODEL aData = new MODEL();
                                    ReaderToModel(_Reader, aData, _SelectColumn);

                                    // TargetUrl, Article1Url and Article2Url are each filled with
                                    // the default URL when null or empty, before CheckPlan sees
                                    // the row.
                                    if (string.IsNullOrEmpty(aData.TargetUrl))
                                    {
                                        aData.TargetUrl = _DefaultUrl;
                                    }

                                    if (string.IsNullOrEmpty(aData.Article1Url))
                                    {
                                        aData.Article1Url = _DefaultUrl;
                                    }

                                    if (string.IsNullOrEmpty(aData.Article2Url))
                                    {
                                        aData.Article2Url = _DefaultUrl;
                                    }

                                    // A row that CheckPlan rejects still advances the progress
                                    // count but is neither validated nor written.
                                    if (!CheckPlan(aData, _ValidColumns, _Para))
                                    {
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        continue;
                                    }


                                    // Rows that pass go through the same validate, LocalStatus
                                    // merge and write steps as BatchCheck, with _ValidColumns
                                    // holding at most the QueryName entry.
                                    List<ValidResult> _Error = ToValid(aKey, aData, _ValidColumns, true); 
                                    List<LocalStatusModel> _ErrorCodeList = null;
                                    if (_Error != null && _Error.Count > 0)
                                    {
                                        _ErrorCodeList = new List<LocalStatusModel>();
                                        foreach (ValidResult est in _Error)
                                        {
                                            LocalStatusModel _LocalStatus = new LocalStatusModel();
                                            _LocalStatus.ColumnName = est.ColumnName;
                                            _LocalStatus.ErrorCode = est.ErrorCode;
                                            _ErrorCodeList.Add(_LocalStatus);
                                        }
                                    }
                                    List<LocalStatusModel> _FiledList = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);

                                    // Failures replace the stored LocalStatus entries for the
                                    // update columns, and a row that passes has those entries
                                    // removed, so entries for other columns are kept.
                                    if (_ErrorCodeList != null && _ErrorCodeList.Count > 0)
                                    {
                                        if (_FiledList == null)
                                        {
                                            _FiledList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                        }
                                        _FiledList.AddRange(_ErrorCodeList);
                                    }
                                    else
                                    {
                                        if (_FiledList != null)
                                        {
                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                        }
                                    }

                                    if (_FiledList == null || _FiledList.Count == 0)
                                    {
                                        aData.LocalStatus = "";
                                    }
                                    else
                                    {
                                        aData.LocalStatus = JsonHelper.SerializeObject(_FiledList);
                                    }

                                    // Rows tagged Default become Update before the batch time,
                                    // user and workgroups are stamped.
                                    if (aData.Tag == ETagType.Default)
                                    {
                                        aData.Tag = ETagType.Update;
                                    }

                                    aData.LastUpdateTime = _UpdateTime;

                                    aData.UpdateUser = aCommand.LoginUser;

                                    aData.UpdateWorkgroups = aCommand.Workgroups;

                                    ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_UpdateComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                    Factory.DalFactory.EditorDB.SeniorArticleDetail.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());

                                    ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_UpdateComm);
                                    // The tag command runs after the update only when
                                    // IgnoreTagCheck is 0.
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_TagComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_TagComm);
                                    }

                                    _TreeStatus.Add(EDataType.SeniorArticleDetail, aData.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
            }
            // False only after a cancel. Rows rejected by CheckPlan do not affect the result.
            return _TaskResult;
        }


        /// <summary>
        /// 批量校验指定列
        /// </summary>
        /// <param name="aCommand">任务命令</param>
        /// <param name="aWhere">where条件</param>
        /// <param name="aColumns">待更新列</param>
        /// <returns>执行结果</returns>
        public static bool BatchCheckPlan(DBHelper _DBHelper, TaskCommand aCommand, DBKey aKey, TreeEditStatusFactory _TreeStatus, List<SqlWhere> aWhere, List<string> aColumns)
        {
            // Waits 100 ms before any database work begins.
            Thread.Sleep(100);

            bool _TaskResult = true;
            DateTime _UpdateTime = DateTime.Now;

            // Same guard as the other jobs: more than one matched row records an error and returns
            // true.
            if (CheckTask(aCommand, _DBHelper, aWhere, aColumns))
            {
                return true;
            }


            string[] _UpdateColumn = aColumns.ToArray();

            // Drops repeated column names and keeps first-seen order.
            List<string> _ValidColumns = new List<string>();
            foreach (string e in _UpdateColumn)
            {
                if (_ValidColumns.Contains(e))
                {
                    continue;
                }

                _ValidColumns.Add(e);
            }

            SqlColumn[] _SelectColumn = Editor.BLL.EditorDB.BSeniorArticleDetail.GetSelectColumnsMax().ToArray();
            
            using (DbCommand _SelectComm = GetSelectCommand(_DBHelper.Conn, aWhere))
            {
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = (int)((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).GetSQLCount(_SelectComm);

                // An empty selection saves an empty result keyed by UUID 0 before returning true.
                if (_TaskTotalCount == 0)
                {
                    aCommand.SaveResult(null, new KeyValuePair<long, List<ValidResult>>(0, null));
                    return _TaskResult;
                }

                using (DbCommand _UpdateComm = GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                {
                                    
                    using (DbCommand _TagComm = GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        using (DbDataReader _Reader = ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteReader(_SelectComm))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {
                                    if (aCommand.IsCancel)
                                    {
                                        _TaskResult = false;
                                        break;
                                    }

                                    MODEL aData = new MODEL();
                                    ReaderToModel(_Reader, aData, _SelectColumn);

                                    // Follows the same per-row steps as BatchCheck: validate the
                                    // listed columns, then turn each failure into a
                                    // LocalStatusModel with its column name and error code.
                                    List<ValidResult> _Error = ToValid(aKey, aData, _ValidColumns, true);

                                    List<LocalStatusModel> _ErrorCodeList = null;
                                    if (_Error != null && _Error.Count > 0)
                                    {
                                        _ErrorCodeList = new List<LocalStatusModel>();
                                        foreach (ValidResult est in _Error)
                                        {
                                            LocalStatusModel _LocalStatus = new LocalStatusModel();
                                            _LocalStatus.ColumnName = est.ColumnName;
                                            _LocalStatus.ErrorCode = est.ErrorCode;
                                            _ErrorCodeList.Add(_LocalStatus);
                                        }
                                    }

                                    // The stored entries for the checked columns are replaced by
                                    // the new failures, or removed when the row passes, and
                                    // entries for other columns are kept.
                                    List<LocalStatusModel> _FiledList = JsonHelper.Deserialize<List<LocalStatusModel>>(aData.LocalStatus);

                                    if (_ErrorCodeList != null && _ErrorCodeList.Count > 0)
                                    {
                                        if (_FiledList == null)
                                        {
                                            _FiledList = new List<LocalStatusModel>();
                                        }
                                        else
                                        {
                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                        }
                                        _FiledList.AddRange(_ErrorCodeList);
                                    }
                                    else
                                    {
                                        if (_FiledList != null)
                                        {
                                            _FiledList.RemoveAll(t => _UpdateColumn.Contains(t.ColumnName));
                                        }
                                    }

                                    // A missing or empty list is stored as an empty string.
                                    if (_FiledList == null || _FiledList.Count == 0)
                                    {
                                        aData.LocalStatus = "";
                                    }
                                    else
                                    {
                                        aData.LocalStatus = JsonHelper.SerializeObject(_FiledList);
                                    }

                                    // Rows tagged Default become Update, and the batch time, user
                                    // and workgroups are stamped before the write.
                                    if (aData.Tag == ETagType.Default)
                                    {
                                        aData.Tag = ETagType.Update;
                                    }

                                    aData.LastUpdateTime = _UpdateTime;

                                    aData.UpdateUser = aCommand.LoginUser;

                                    aData.UpdateWorkgroups = aCommand.Workgroups;

                                    ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_UpdateComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                    Factory.DalFactory.EditorDB.SeniorArticleDetail.SetParameter(_UpdateComm, aData, _UpdateColumn.ToArray());

                                    ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_UpdateComm);
                                    // The tag command runs after the update only when
                                    // IgnoreTagCheck is 0.
                                    if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).SetParameter(_TagComm, nameof(JW_SeniorArticleDetail.UUID), aData.UUID);

                                        ((IBasic)Factory.DalFactory.EditorDB.SeniorArticleDetail).ExecuteNonQuery(_TagComm);
                                    }

                                    // Marks the row's parent group in the shared tree status.
                                    _TreeStatus.Add(EDataType.SeniorArticleDetail, aData.GroupUUID);

                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                }
                            }
                        }
                    }
                }
            }
            // False only after a cancel. Otherwise true, including when the reader came back null.
            return _TaskResult;
        }


        #endregion
    }
}
