/*
 * Runs three batch text edits (replace, insert and delete) over the SeniorPanorama rows whose
 * UUIDs are currently checked, each inside one open connection and one transaction. Each public
 * TaskEdit_ method reads its settings from aComm.StartArgs and selects the rows with a UUID IN
 * condition. It then streams them through a worker task that applies a static per-column edit
 * function, revalidates the edited columns, merges the results into the row's LocalStatus JSON and
 * writes the row back. With NeedBackup the row goes out through the insert command after backup
 * defaults are set; otherwise the update command writes the chosen save columns and may run the
 * default tag command. The calling thread blocks on the worker, reports failure through aComm,
 * commits in a finally block and ends with TaskFinish in an outer finally.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        #region 批量编辑

        #region 编辑-替换

        /// <summary>
        /// 批量编辑-替换
        /// </summary>
        /// 1,如果需要备份执行备份
        /// 2,如果不需要备份执行修改
        public void TaskEdit_Replace()
        {
            // Runs before the try, so an exception thrown here skips TaskFinish, because the outer
            // finally has not been entered yet.
            this.InitEditResult();

            try
            {
                // The cast requires the caller to have started this task with a
                // WordReplaceEditModel; any other StartArgs type throws InvalidCastException,
                // which leaves through the outer finally and still calls TaskFinish.
                WordReplaceEditModel aData = (WordReplaceEditModel)this.aComm.StartArgs;
                // Holds the column names that the non-backup update writes; the same list later
                // drives both the command text and the parameter values, so the two stay aligned.
                List<string> _UpdateColumns;

                #region 初始化日志等数据
                // New tree and grid trackers are created for each run, so the entries the worker
                // adds belong to this edit only.
                this._TreeStatus = new TreeEditStatusFactory(true);
                this._GridAgent = new GridIndexFactory(true);

                // ClearLog chooses the update column set: the NoClear list as it stands, or a new
                // list built from the SeniorPanorama save columns with ToList.
                if (aData.ClearLog)
                {
                    _UpdateColumns = Editor.Domain.Config.EditorConfig.SaveColumns.NoClear;
                }
                else
                {
                    _UpdateColumns = Editor.Domain.Config.EditorConfig.SaveColumns.SeniorPanorama.ToList();
                }
                #endregion

                // The connection and transaction are opened on this thread. The worker task below
                // reuses _DBHelper.Conn, and this thread waits on the worker, so the two never use
                // the connection at the same time.
                using (this._DBHelper.GetOpenConnection())
                {
                    using (this._DBHelper.BeginTransaction())
                    {
                        // Runs once, inside the transaction and before any row is read.
                        this.UpdateSaveBak();

                        // Builds a single condition of the form UUID IN (values) joined with And;
                        // it is added to _Wheres only when checked items exist.
                        List<SqlWhere> _Wheres = new List<SqlWhere>();

                        SqlWhere _Where = new SqlWhere();
                        _Where.SqlConnectionSign = ESqlConnectionSign.And;
                        _Where.ColumnName = MSeniorPanorama._UUID;
                        _Where.Compare = ESqlCompare.CompareIn;

                        // InitChecked reports whether any rows are checked and returns their
                        // UUIDs; GetValueParams turns them into the parameter values of the IN
                        // list.
                        if (Editor.Domain.Common.EditorChecked.InitChecked(out List<long> taskUuid))
                        {
                            _Wheres.Add(_Where);

                            _Where.Values.AddRange(this._DBHelper.DBModel.GetValueParams(taskUuid));
                        }

                        // No values means nothing to edit. This return comes before the try whose
                        // finally commits, so no commit is issued on this path, but the outer
                        // finally still calls TaskFinish.
                        if (_Where.Values.Count == 0)
                        {
                            return;
                        }

                        int _TaskCurrentCount = 0;
                        // Progress counts one unit per IN value. Example: three checked UUIDs give
                        // a total of 3 and reports of 1/3, 2/3 and 3/3. A UUID that matches no row
                        // is never read, so in that case the last report stays below the total.
                        int _TaskTotalCount = _Where.Values.Count;

                        // Taken once, so every row written without backup in this run gets the
                        // same LastUpdateTime.
                        DateTime _UpdateTime = DateTime.Now;

                        // Shared by the worker lambda and this thread: only the worker's catch
                        // block sets it to false, and after Wait this thread reads it to choose
                        // between the success path and the error report.
                        bool _TaskResult = true;

                        // The row loop runs as a separate task, but this thread waits for it at
                        // once, so the method stays synchronous for its caller. All commands and
                        // the reader are created and disposed inside the worker.
                        Task _Task = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                // The select is built from the IN condition above. The write
                                // commands below are prepared once and reused for every row by
                                // rebinding their parameters.
                                using (DbCommand _SelectCommand = this.GetSelectCommand(this._DBHelper.Conn, _Wheres))
                                {
                                    DbCommand _InsertCommand;
                                    // NeedBackup switches the write. The insert command receives
                                    // the whole model, while the update command covers only
                                    // _UpdateColumns. The variable holds whichever command was
                                    // chosen, whatever its name suggests.
                                    if (aData.NeedBackup)
                                    {
                                        _InsertCommand = this.GetInsertCommand(this._DBHelper.Conn);
                                    }
                                    else
                                    {
                                        _InsertCommand = this.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                                    }

                                    // Disposing through this using covers both choices, because
                                    // only one command object is ever created.
                                    using (_InsertCommand)
                                    {
                                        // Prepared on every run but executed only on the
                                        // non-backup path, and only when IgnoreTagCheck is 0.
                                        using (DbCommand _DefaultTagCommand = this.GetDefaultTagCommand(this._DBHelper.Conn))
                                        {
                                            using (DbDataReader _SqlReader = this.ExecuteReader(_SelectCommand))
                                            {
                                                // When the reader wrapper returns null the loop is
                                                // skipped: no rows are edited, and the run still
                                                // ends on the success path.
                                                if (_SqlReader != null)
                                                {
                                                    while (_SqlReader.Read())
                                                    {
                                                        // Checked before each row. After a cancel the lambda
                                                        // returns normally, so _TaskResult stays true, no
                                                        // error is reported, and the rows already written
                                                        // are committed by the finally below.
                                                        if (_TaskResult == false)
                                                        {
                                                            return;
                                                        }
                                                        if (this.aComm.IsCancel)
                                                        {
                                                            return;
                                                        }

                                                        // A new model is created for each row and filled
                                                        // from the current reader position by ReaderToModel.
                                                        MSeniorPanorama _SeniorPanorama = new MSeniorPanorama();
                                                        ReaderToModel(_SqlReader, _SeniorPanorama);

                                                        // ReplaceFun returns false only when no target
                                                        // columns were given. Such a row still advances
                                                        // progress but is neither written nor counted in
                                                        // SuccessCount. A true result does not mean any text
                                                        // changed: with columns present, every row is
                                                        // written.
                                                        if (ReplaceFun(_SeniorPanorama, aData) == false)
                                                        {
                                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, (object)null);
                                                            continue;
                                                        }

                                                        // With backup, SetAddDefault and UpdateBak prepare
                                                        // the model for the insert; without it, only the
                                                        // timestamp is changed before the update.
                                                        if (aData.NeedBackup)
                                                        {
                                                            SetAddDefault(this.aKey, _SeniorPanorama);
                                                            UpdateBak(_SeniorPanorama);
                                                        }
                                                        else
                                                        {
                                                            //表记录必须修改时间
                                                            _SeniorPanorama.LastUpdateTime = _UpdateTime;
                                                        }

                                                        //验证
                                                        List<ValidResult> _validRes = ToValid(this.aKey, _SeniorPanorama, aData.Coloums, true);
                                                        // Each ValidResult from the validation of the edited
                                                        // columns becomes a LocalStatusModel carrying only
                                                        // ColumnName and ErrorCode; the list stays null when
                                                        // validation reports nothing.
                                                        List<LocalStatusModel> _localStatus = null;
                                                        if (_validRes != null && _validRes.Count > 0)
                                                        {
                                                            _localStatus = new List<LocalStatusModel>();
                                                            foreach (ValidResult valid in _validRes)
                                                            {
                                                                LocalStatusModel _tmpLocalStatus = new LocalStatusModel();
                                                                _tmpLocalStatus.ColumnName = valid.ColumnName;
                                                                _tmpLocalStatus.ErrorCode = valid.ErrorCode;
                                                                _localStatus.Add(_tmpLocalStatus);
                                                            }
                                                        }
                                                        // The stored status is parsed from the row's JSON,
                                                        // and the merge replaces the entries for the edited
                                                        // columns while keeping the others. Example: stored
                                                        // [{PreviewPage,E1},{X,E2}], edited [PreviewPage],
                                                        // new [{PreviewPage,E3}] gives
                                                        // [{X,E2},{PreviewPage,E3}]; with no new errors it
                                                        // gives [{X,E2}].
                                                        List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorPanorama.LocalStatus);

                                                        if (_localStatus != null && _localStatus.Count > 0)
                                                        {
                                                            // If nothing was stored or parsed, the new errors
                                                            // become the whole list.
                                                            if (_LocalStatus == null)
                                                            {
                                                                _LocalStatus = new List<LocalStatusModel>();
                                                            }
                                                            else
                                                            {
                                                                // Stale entries for the edited columns are removed
                                                                // first, so a column never keeps both an old and a
                                                                // new error.
                                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                            }
                                                            _LocalStatus.AddRange(_localStatus);
                                                        }
                                                        else
                                                        {
                                                            // No new errors: only the stored entries for the
                                                            // edited columns are dropped, which clears earlier
                                                            // errors once a column passes validation.
                                                            if (_LocalStatus != null)
                                                            {
                                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                            }
                                                        }

                                                        // An empty or absent result is stored as an empty
                                                        // string rather than the JSON of an empty list.
                                                        if (_LocalStatus == null || _LocalStatus.Count == 0)
                                                        {
                                                            _SeniorPanorama.LocalStatus = "";
                                                        }
                                                        else
                                                        {
                                                            _SeniorPanorama.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                                        }

                                                        // Rows still tagged Default are marked Update; any
                                                        // other tag is kept as read.
                                                        if (_SeniorPanorama.Tag == ETagType.Default)
                                                        {
                                                            _SeniorPanorama.Tag = ETagType.Update;
                                                        }

                                                        if (aData.NeedBackup)
                                                        {
                                                            // Backup path: all of the model's values are bound
                                                            // to the insert command and executed once per row.
                                                            SetParameter(_InsertCommand, _SeniorPanorama);
                                                            this.ExecuteNonQuery(_InsertCommand);
                                                        }
                                                        else
                                                        {
                                                            // Non-backup path: the UUID is bound first, then the
                                                            // values of the save columns from the same array
                                                            // used to build the command.
                                                            this.SetParameter(_InsertCommand, MSeniorPanorama._UUID, _SeniorPanorama.UUID);

                                                            SetParameter(_InsertCommand, _SeniorPanorama, _UpdateColumns.ToArray());
                                                            this.ExecuteNonQuery(_InsertCommand);

                                                            // When IgnoreTagCheck is 0, the default tag command
                                                            // runs for the same UUID right after the update; any
                                                            // other value skips it.
                                                            if (EditorConfig.IgnoreTagCheck == 0)
                                                            {
                                                                this.SetParameter(_DefaultTagCommand, MSeniorPanorama._UUID, _SeniorPanorama.UUID);
                                                                this.ExecuteNonQuery(_DefaultTagCommand);
                                                            }
                                                        }

                                                        if (aData.NeedBackup)
                                                        {
                                                            // The grid index is updated only for rows written
                                                            // through the backup insert.
                                                            this._GridAgent.Add(EDataType.SeniorPanorama, _SeniorPanorama.GroupUUID, _SeniorPanorama.UUID);
                                                        }
                                                        // The group of every written row goes to the tree
                                                        // status, whichever write path was used.
                                                        this._TreeStatus.Add(EDataType.SeniorPanorama, _SeniorPanorama.GroupUUID);

                                                        // Progress and SuccessCount move only after the
                                                        // write has executed; both counters are passed by
                                                        // ref to CountIncrement.
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, (object)null);

                                                        MyTools.CountIncrement(ref this._EditResult.SuccessCount);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception anywhere in the worker, including a failed write,
                                // ends the loop; it is logged and recorded as false. Because the
                                // lambda catches it, Wait below does not rethrow it.
                                LogContext.GetLogger().Print.Error(ex);
                                _TaskResult = false;
                            }
                        });
                        // Wait blocks until the worker ends. A false result is reported to aComm
                        // as an Exception with progress 0.0 and the method returns; a task that is
                        // not completed is reported in the same way.
                        try
                        {
                            //调用阻断
                            _Task.Wait();
                            if (_TaskResult)
                            {
                                if (_Task.IsCompleted)
                                {
                                    // On success the finished task is disposed and control falls
                                    // through to the commit.
                                    _Task.Dispose();
                                }
                                else
                                {
                                    aComm.ReportValue(0.0d, null, new Exception("Task is not completed"));
                                    return;
                                }
                            }
                            else
                            {
                                if (_Task.IsCompleted)
                                {
                                    _Task.Dispose();
                                    aComm.ReportValue(0.0d, null, new Exception("Task process error."));
                                    return;
                                }
                                else
                                {
                                    aComm.ReportValue(0.0d, null, new Exception("Task is not completed"));
                                    return;
                                }
                            }
                        }
                        finally
                        {
                            // This finally runs on every path past the empty-selection check. Rows
                            // written before a worker error, a cancellation or a not-completed
                            // report are therefore committed.
                            this._DBHelper.CommitTransaction();
                        }
                    }
                }
            }
            finally
            {
                // Runs after the using blocks have closed the transaction and connection,
                // including after the early return for an empty selection.
                this.TaskFinish();
            }
        }

        /// <summary>
        /// Passes ReplaceFunColumn's result straight through to the row loop.
        /// </summary>
        private static bool ReplaceFun(MSeniorPanorama aDataRow, WordReplaceEditModel aEditDO)
        {
            if (ReplaceFunColumn(aDataRow, aEditDO) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 替换-单字段
        /// </summary>
        /// <param name="aDataRow"></param>
        /// <param name="aEditDO"></param>
        /// <returns></returns>
        private static bool ReplaceFunColumn(MSeniorPanorama aDataRow, WordReplaceEditModel aEditDO)
        {
            // A missing or empty column list is the only case that returns false, which tells the
            // row loop to skip the row.
            if (aEditDO.Coloums == null || aEditDO.Coloums.Length == 0)
            {
                return false;
            }

            // Each listed name that matches one of the four preview text fields is passed to
            // BStringTools.Replace with OldString, NewString and the case flag. Other names are
            // ignored, and a name listed twice is replaced twice.
            for (int i = 0; i < aEditDO.Coloums.Length; i++)
            {
                switch (aEditDO.Coloums[i])
                {
                    case MSeniorPanorama._PreviewPage:
                        aDataRow.PreviewPage = BStringTools.Replace(aDataRow.PreviewPage, aEditDO.OldString, aEditDO.NewString, aEditDO.IsSensitiveCase);
                        break;
                    case MSeniorPanorama._PreviewPage_OCR:
                        aDataRow.PreviewPage_OCR = BStringTools.Replace(aDataRow.PreviewPage_OCR, aEditDO.OldString, aEditDO.NewString, aEditDO.IsSensitiveCase);
                        break;
                    case MSeniorPanorama._PreviewPage_HOCR:
                        aDataRow.PreviewPage_HOCR = BStringTools.Replace(aDataRow.PreviewPage_HOCR, aEditDO.OldString, aEditDO.NewString, aEditDO.IsSensitiveCase);
                        break;
                    case MSeniorPanorama._PreviewPage_OtherOCR:
                        aDataRow.PreviewPage_OtherOCR = BStringTools.Replace(aDataRow.PreviewPage_OtherOCR, aEditDO.OldString, aEditDO.NewString, aEditDO.IsSensitiveCase);
                        break;
                }
            }

            // True whenever columns were given, even if none matched or no text changed.
            return true;
        }

        #endregion

        #region 编辑-插入
        /// <summary>
        /// 插入-任务编辑
        /// </summary>
        public void TaskEdit_Insert()
        {
            // Same flow as TaskEdit_Replace, driven by a WordInsertEditModel; only the per-row
            // edit step differs. Like there, it runs before the try, so a failure here skips
            // TaskFinish.
            this.InitEditResult();

            try
            {
                // StartArgs must hold a WordInsertEditModel; a different type fails the cast
                // before any connection is opened.
                WordInsertEditModel aData = (WordInsertEditModel)this.aComm.StartArgs;
                List<string> _UpdateColumns;

                #region 初始化日志等数据
                // Trackers are replaced per run, and the worker below fills them.
                this._TreeStatus = new TreeEditStatusFactory(true);
                this._GridAgent = new GridIndexFactory(true);

                // As in the replace edit, ClearLog chooses which save columns the non-backup
                // update covers.
                if (aData.ClearLog)
                {
                    _UpdateColumns = Editor.Domain.Config.EditorConfig.SaveColumns.NoClear;
                }
                else
                {
                    _UpdateColumns = Editor.Domain.Config.EditorConfig.SaveColumns.SeniorPanorama.ToList();
                }
                #endregion

                // The worker reuses this connection while this thread waits on it, so the
                // connection is never used from two threads at once.
                using (this._DBHelper.GetOpenConnection())
                {
                    using (this._DBHelper.BeginTransaction())
                    {
                        // Called once inside the transaction, before the select.
                        this.UpdateSaveBak();

                        List<SqlWhere> _Wheres = new List<SqlWhere>();

                        SqlWhere _Where = new SqlWhere();
                        _Where.SqlConnectionSign = ESqlConnectionSign.And;
                        _Where.ColumnName = MSeniorPanorama._UUID;
                        _Where.Compare = ESqlCompare.CompareIn;

                        // Without checked rows the IN condition is never added and the method
                        // returns before the worker starts.
                        if (Editor.Domain.Common.EditorChecked.InitChecked(out List<long> taskUuid))
                        {
                            _Wheres.Add(_Where);

                            _Where.Values.AddRange(this._DBHelper.DBModel.GetValueParams(taskUuid));
                        }

                        if (_Where.Values.Count == 0)
                        {
                            // Leaves before the committing try, so only TaskFinish runs afterward.
                            return;
                        }

                        int _TaskCurrentCount = 0;
                        // The total equals the number of UUID parameters; five checked rows give
                        // reports up to 5/5.
                        int _TaskTotalCount = _Where.Values.Count;

                        // One timestamp is shared by all rows updated without backup.
                        DateTime _UpdateTime = DateTime.Now;

                        // Set to false only in the worker's catch; read again after Wait.
                        bool _TaskResult = true;

                        Task _Task = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                using (DbCommand _SelectCommand = this.GetSelectCommand(this._DBHelper.Conn, _Wheres))
                                {
                                    DbCommand _InsertCommand;
                                    // NeedBackup chooses between the insert command and the update
                                    // limited to _UpdateColumns; the variable holds either one.
                                    if (aData.NeedBackup)
                                    {
                                        _InsertCommand = this.GetInsertCommand(this._DBHelper.Conn);
                                    }
                                    else
                                    {
                                        _InsertCommand = this.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                                    }

                                    using (_InsertCommand)
                                    {
                                        // The tag command is prepared here even though only the
                                        // non-backup path with IgnoreTagCheck 0 executes it.
                                        using (DbCommand _DefaultTagCommand = this.GetDefaultTagCommand(this._DBHelper.Conn))
                                        {
                                            using (DbDataReader _SqlReader = this.ExecuteReader(_SelectCommand))
                                            {
                                                // A null reader means no rows are processed and the
                                                // run ends as a success.
                                                if (_SqlReader != null)
                                                {
                                                    while (_SqlReader.Read())
                                                    {
                                                        // Checked before each row; a cancel returns without
                                                        // marking failure, so the work done so far is
                                                        // committed.
                                                        if (_TaskResult == false)
                                                        {
                                                            return;
                                                        }
                                                        if (this.aComm.IsCancel)
                                                        {
                                                            return;
                                                        }

                                                        MSeniorPanorama _SeniorPanorama = new MSeniorPanorama();
                                                        ReaderToModel(_SqlReader, _SeniorPanorama);

                                                        // InsertFun returns false only for an empty column
                                                        // list. For a position matched by neither switch it
                                                        // returns true without touching any column, so the
                                                        // row is still written with a new status, tag and
                                                        // timestamp.
                                                        if (InsertFun(_SeniorPanorama, aData) == false)
                                                        {
                                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, (object)null);
                                                            continue;
                                                        }

                                                        // Backup rows get their defaults and backup
                                                        // preparation; other rows only get the run
                                                        // timestamp.
                                                        if (aData.NeedBackup)
                                                        {
                                                            SetAddDefault(this.aKey, _SeniorPanorama);
                                                            UpdateBak(_SeniorPanorama);
                                                        }
                                                        else
                                                        {
                                                            _SeniorPanorama.LastUpdateTime = _UpdateTime;
                                                        }

                                                        //验证
                                                        List<ValidResult> _validRes = ToValid(this.aKey, _SeniorPanorama, aData.Coloums, true);
                                                        // Validation results for the edited columns are
                                                        // reduced to ColumnName and ErrorCode pairs; the
                                                        // list stays null when there are none.
                                                        List<LocalStatusModel> _localStatus = null;
                                                        if (_validRes != null && _validRes.Count > 0)
                                                        {
                                                            _localStatus = new List<LocalStatusModel>();
                                                            foreach (ValidResult valid in _validRes)
                                                            {
                                                                LocalStatusModel _tmpLocalStatus = new LocalStatusModel();
                                                                _tmpLocalStatus.ColumnName = valid.ColumnName;
                                                                _tmpLocalStatus.ErrorCode = valid.ErrorCode;
                                                                _localStatus.Add(_tmpLocalStatus);
                                                            }
                                                        }
                                                        // Merges into the stored JSON status the same way as
                                                        // in the replace edit: entries for the edited
                                                        // columns are replaced, others are kept.
                                                        List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorPanorama.LocalStatus);

                                                        if (_localStatus != null && _localStatus.Count > 0)
                                                        {
                                                            if (_LocalStatus == null)
                                                            {
                                                                _LocalStatus = new List<LocalStatusModel>();
                                                            }
                                                            else
                                                            {
                                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                            }
                                                            _LocalStatus.AddRange(_localStatus);
                                                        }
                                                        else
                                                        {
                                                            if (_LocalStatus != null)
                                                            {
                                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                            }
                                                        }

                                                        // An empty merge result is stored as an empty
                                                        // string, not as JSON.
                                                        if (_LocalStatus == null || _LocalStatus.Count == 0)
                                                        {
                                                            _SeniorPanorama.LocalStatus = "";
                                                        }
                                                        else
                                                        {
                                                            _SeniorPanorama.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                                        }

                                                        // Only the Default tag is promoted to Update.
                                                        if (_SeniorPanorama.Tag == ETagType.Default)
                                                        {
                                                            _SeniorPanorama.Tag = ETagType.Update;
                                                        }

                                                        // The insert command takes the whole model; the
                                                        // update command takes the UUID plus the save
                                                        // columns, in that order.
                                                        if (aData.NeedBackup)
                                                        {
                                                            SetParameter(_InsertCommand, _SeniorPanorama);
                                                            this.ExecuteNonQuery(_InsertCommand);
                                                        }
                                                        else
                                                        {
                                                            SetParameter(_InsertCommand, MSeniorPanorama._UUID, _SeniorPanorama.UUID);

                                                            SetParameter(_InsertCommand, _SeniorPanorama, _UpdateColumns.ToArray());
                                                            this.ExecuteNonQuery(_InsertCommand);

                                                            // The default tag command runs only when
                                                            // IgnoreTagCheck is 0.
                                                            if (EditorConfig.IgnoreTagCheck == 0)
                                                            {
                                                                this.SetParameter(_DefaultTagCommand, MSeniorPanorama._UUID, _SeniorPanorama.UUID);
                                                                this.ExecuteNonQuery(_DefaultTagCommand);
                                                            }
                                                        }

                                                        // Grid entries are added only for backup inserts;
                                                        // tree status is added for every written row.
                                                        if (aData.NeedBackup)
                                                        {
                                                            this._GridAgent.Add(EDataType.SeniorPanorama, _SeniorPanorama.GroupUUID, _SeniorPanorama.UUID);
                                                        }
                                                        this._TreeStatus.Add(EDataType.SeniorPanorama, _SeniorPanorama.GroupUUID);

                                                        // Counters advance after the write, so a row whose
                                                        // write throws is counted neither in progress nor in
                                                        // SuccessCount.
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, (object)null);
                                                        MyTools.CountIncrement(ref this._EditResult.SuccessCount);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logged and recorded here instead of propagating, so Wait returns
                                // normally.
                                LogContext.GetLogger().Print.Error(ex);
                                _TaskResult = false;
                            }
                        });
                        try
                        {
                            //调用阻断
                            _Task.Wait();
                            // The flag set by the worker decides between disposing the task and
                            // reporting "Task process error." with progress 0.0.
                            if (_TaskResult)
                            {
                                if (_Task.IsCompleted)
                                {
                                    _Task.Dispose();
                                }
                                else
                                {
                                    aComm.ReportValue(0.0d, null, new Exception("Task is not completed"));
                                    return;
                                }
                            }
                            else
                            {
                                if (_Task.IsCompleted)
                                {
                                    _Task.Dispose();
                                    aComm.ReportValue(0.0d, null, new Exception("Task process error."));
                                    return;
                                }
                                else
                                {
                                    aComm.ReportValue(0.0d, null, new Exception("Task is not completed"));
                                    return;
                                }
                            }
                        }
                        finally
                        {
                            // Commits whatever the worker wrote, on both the success and the error
                            // paths.
                            this._DBHelper.CommitTransaction();
                        }
                    }
                }
            }
            finally
            {
                // Final step on every path inside the outer try.
                this.TaskFinish();
            }
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="aDataRow"></param>
        /// <param name="aEditDO"></param>
        /// <returns></returns>
        private static bool InsertFun(MSeniorPanorama aDataRow, WordInsertEditModel aEditDO)
        {
            // Passes InsertFunColumn's result through unchanged.
            if (InsertFunColumn(aDataRow, aEditDO) == false)
            {
                return false;
            }

            return true;
        }

        private static bool InsertFunColumn(MSeniorPanorama aDataRow, WordInsertEditModel aEditDO)
        {
            // InsertNr 0 selects the plain helpers; any other value selects the counted ones, and
            // Head then uses InsertAll. Each branch passes a lambda to InsertFunColumnString,
            // which applies it to every listed column.
            if (aEditDO.InsertNr == 0)
            {
                switch (aEditDO.InsertPosition)
                {
                    case EInsertPosition.Head:
                        // Convert.ToString turns a null column value into an empty string before
                        // the helper receives it.
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.Insert(Convert.ToString(e), aEditDO.InsertString, isSensitiveCase: aEditDO.IsSensitiveCase));
                    case EInsertPosition.Tail:
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.InsertLast(Convert.ToString(e), aEditDO.InsertString, isSensitiveCase: aEditDO.IsSensitiveCase));
                    case EInsertPosition.InsertBefore:
                        // The Before and After positions also pass TargetString to their helpers.
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.InsertBefore(Convert.ToString(e), aEditDO.InsertString, aEditDO.TargetString, isSensitiveCase: aEditDO.IsSensitiveCase));
                    case EInsertPosition.InsertAfter:
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.InsertAfter(Convert.ToString(e), aEditDO.InsertString, aEditDO.TargetString, isSensitiveCase: aEditDO.IsSensitiveCase));
                }
            }
            else
            {
                switch (aEditDO.InsertPosition)
                {
                    case EInsertPosition.Head:
                        // With a nonzero InsertNr, Head calls InsertAll, which does not receive
                        // InsertNr.
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.InsertAll(Convert.ToString(e), aEditDO.InsertString, aEditDO.IsSensitiveCase));
                    case EInsertPosition.Tail:
                        // No function is passed here, so InsertFunColumnString appends
                        // InsertString directly to each listed column.
                        return InsertFunColumnString(aDataRow, aEditDO, null);
                    case EInsertPosition.InsertBefore:
                        // The counted helpers receive InsertNr along with InsertString and
                        // TargetString.
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.InsertCountBefore(Convert.ToString(e), aEditDO.InsertString, aEditDO.TargetString, aEditDO.InsertNr, aEditDO.IsSensitiveCase));
                    case EInsertPosition.InsertAfter:
                        return InsertFunColumnString(aDataRow, aEditDO, (e) => BStringTools.InsertCountAfter(Convert.ToString(e), aEditDO.InsertString, aEditDO.TargetString, aEditDO.InsertNr, aEditDO.IsSensitiveCase));
                }
            }

            // Reached only when neither switch matches the position; the row is left unchanged and
            // the column check is skipped.
            return true;
        }

        /// <summary>
        /// 插入-单字段
        /// 无位置插入,BString.InsertAll
        /// 尾部插入,BString.InsertAll
        /// 有位置插入,BString.InserCountBefore
        /// 有位置插入,BString.InserCountAfter
        /// </summary>
        /// <param name="aDataRow"></param>
        /// <param name="aEditDO"></param>
        /// <param name="aEditFun"></param>
        /// <returns></returns>
        private static bool InsertFunColumnString(MSeniorPanorama aDataRow, WordInsertEditModel aEditDO, Func<object, String> aEditFun)
        {
            // A missing or empty column list returns false so the row loop skips the row.
            if (aEditDO.Coloums == null || aEditDO.Coloums.Length == 0)
            {
                return false;
            }

            for (int i = 0; i < aEditDO.Coloums.Length; i++)
            {
                switch (aEditDO.Coloums[i])
                {
                    case MSeniorPanorama._PreviewPage:
                        // Without a function, C# string concatenation treats a null column as
                        // empty: a PreviewPage of "abc" with InsertString "X" becomes "abcX", and
                        // a null one becomes "X".
                        if (aEditFun != null)
                        {
                            aDataRow.PreviewPage = aEditFun(aDataRow.PreviewPage);
                        }
                        else
                        {
                            aDataRow.PreviewPage += aEditDO.InsertString;
                        }
                        break;
                    // The same choice is made for each of the other three preview fields; names
                    // outside these four are ignored, and a repeated name is edited again.
                    case MSeniorPanorama._PreviewPage_OCR:
                        if (aEditFun != null)
                        {
                            aDataRow.PreviewPage_OCR = aEditFun(aDataRow.PreviewPage_OCR);
                        }
                        else
                        {
                            aDataRow.PreviewPage_OCR += aEditDO.InsertString;
                        }
                        break;
                    case MSeniorPanorama._PreviewPage_HOCR:
                        if (aEditFun != null)
                        {
                            aDataRow.PreviewPage_HOCR = aEditFun(aDataRow.PreviewPage_HOCR);
                        }
                        else
                        {
                            aDataRow.PreviewPage_HOCR += aEditDO.InsertString;
                        }
                        break;
                    case MSeniorPanorama._PreviewPage_OtherOCR:
                        if (aEditFun != null)
                        {
                            aDataRow.PreviewPage_OtherOCR = aEditFun(aDataRow.PreviewPage_OtherOCR);
                        }
                        else
                        {
                            aDataRow.PreviewPage_OtherOCR += aEditDO.InsertString;
                        }
                        break;
                }
            }

            // True once columns were given, whether or not any text changed.
            return true;
        }
        #endregion

        #region 编辑-删除
        /// <summary>
        /// 删除-任务编辑
        /// </summary>
        public void TaskEdit_Delete()
        {
            // Same flow as the other two edits with a WordDeleteEditModel; a failure before the
            // try skips TaskFinish here as well.
            this.InitEditResult();

            try
            {
                // StartArgs must hold a WordDeleteEditModel for this cast to succeed.
                WordDeleteEditModel aData = (WordDeleteEditModel)this.aComm.StartArgs;
                List<string> _UpdateColumns;

                #region 初始化日志等数据
                // Fresh trackers for this run, filled by the worker as rows are written.
                this._TreeStatus = new TreeEditStatusFactory(true);
                this._GridAgent = new GridIndexFactory(true);

                // ClearLog decides which save columns the non-backup update writes.
                if (aData.ClearLog)
                {
                    _UpdateColumns = Editor.Domain.Config.EditorConfig.SaveColumns.NoClear;
                }
                else
                {
                    _UpdateColumns = Editor.Domain.Config.EditorConfig.SaveColumns.SeniorPanorama.ToList();
                }
                #endregion

                // The connection is shared with the worker task, which runs only while this thread
                // waits.
                using (this._DBHelper.GetOpenConnection())
                {
                    using (this._DBHelper.BeginTransaction())
                    {
                        // Runs once inside the transaction, before the rows are selected.
                        this.UpdateSaveBak();

                        List<SqlWhere> _Wheres = new List<SqlWhere>();

                        SqlWhere _Where = new SqlWhere();
                        _Where.SqlConnectionSign = ESqlConnectionSign.And;
                        _Where.ColumnName = MSeniorPanorama._UUID;
                        _Where.Compare = ESqlCompare.CompareIn;

                        // The IN condition is added only when checked rows exist.
                        if (Editor.Domain.Common.EditorChecked.InitChecked(out List<long> taskUuid))
                        {
                            _Wheres.Add(_Where);

                            _Where.Values.AddRange(this._DBHelper.DBModel.GetValueParams(taskUuid));
                        }

                        if (_Where.Values.Count == 0)
                        {
                            // An empty selection returns before the committing try; TaskFinish
                            // still runs.
                            return;
                        }

                        int _TaskCurrentCount = 0;
                        // Progress is measured against the number of UUID values, not against rows
                        // actually read.
                        int _TaskTotalCount = _Where.Values.Count;

                        // All non-backup rows in this run share this timestamp.
                        DateTime _UpdateTime = DateTime.Now;

                        // Becomes false only through the worker's catch block.
                        bool _TaskResult = true;

                        Task _Task = Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                using (DbCommand _SelectCommand = this.GetSelectCommand(this._DBHelper.Conn, _Wheres))
                                {
                                    DbCommand _UpdateCommand;
                                    // Despite its name, _UpdateCommand holds the insert command
                                    // when NeedBackup is set and the column-limited update
                                    // otherwise.
                                    if (aData.NeedBackup)
                                    {
                                        _UpdateCommand = this.GetInsertCommand(this._DBHelper.Conn);
                                    }
                                    else
                                    {
                                        _UpdateCommand = this.GetUpdateCommand(this._DBHelper.Conn, 0, _UpdateColumns.ToArray());
                                    }

                                    using (_UpdateCommand)
                                    {
                                        // Executed only on the non-backup path when IgnoreTagCheck
                                        // is 0.
                                        using (DbCommand _DefaultTagCommand = this.GetDefaultTagCommand(this._DBHelper.Conn))
                                        {
                                            using (DbDataReader _SqlReader = this.ExecuteReader(_SelectCommand))
                                            {
                                                // A null reader skips the loop, leaving SuccessCount
                                                // unchanged.
                                                if (_SqlReader != null)
                                                {
                                                    while (_SqlReader.Read())
                                                    {
                                                        if (_TaskResult == false)
                                                        {
                                                            return;
                                                        }
                                                        // A cancel ends the loop without an error report, so
                                                        // the rows already written are committed.
                                                        if (this.aComm.IsCancel)
                                                        {
                                                            return;
                                                        }

                                                        MSeniorPanorama _SeniorPanorama = new MSeniorPanorama();
                                                        ReaderToModel(_SqlReader, _SeniorPanorama);

                                                        // DeleteFun returns false only for an empty column
                                                        // list; such rows advance progress but are not
                                                        // written.
                                                        if (DeleteFun(_SeniorPanorama, aData) == false)
                                                        {
                                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, (object)null);
                                                            continue;
                                                        }

                                                        // Backup rows get their defaults and backup
                                                        // preparation; other rows get only the shared
                                                        // timestamp.
                                                        if (aData.NeedBackup)
                                                        {
                                                            SetAddDefault(this.aKey, _SeniorPanorama);
                                                            UpdateBak(_SeniorPanorama);
                                                        }
                                                        else
                                                        {
                                                            _SeniorPanorama.LastUpdateTime = _UpdateTime;
                                                        }

                                                        //验证
                                                        List<ValidResult> _validRes = ToValid(this.aKey, _SeniorPanorama, aData.Coloums, true);
                                                        // Validation errors for the edited columns are
                                                        // collected as ColumnName and ErrorCode pairs.
                                                        List<LocalStatusModel> _localStatus = null;
                                                        if (_validRes != null && _validRes.Count > 0)
                                                        {
                                                            _localStatus = new List<LocalStatusModel>();
                                                            foreach (ValidResult valid in _validRes)
                                                            {
                                                                LocalStatusModel _tmpLocalStatus = new LocalStatusModel();
                                                                _tmpLocalStatus.ColumnName = valid.ColumnName;
                                                                _tmpLocalStatus.ErrorCode = valid.ErrorCode;
                                                                _localStatus.Add(_tmpLocalStatus);
                                                            }
                                                        }
                                                        // Stored status entries for the edited columns are
                                                        // replaced by the new ones; entries for other
                                                        // columns survive the merge.
                                                        List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_SeniorPanorama.LocalStatus);

                                                        if (_localStatus != null && _localStatus.Count > 0)
                                                        {
                                                            if (_LocalStatus == null)
                                                            {
                                                                _LocalStatus = new List<LocalStatusModel>();
                                                            }
                                                            else
                                                            {
                                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                            }
                                                            _LocalStatus.AddRange(_localStatus);
                                                        }
                                                        else
                                                        {
                                                            if (_LocalStatus != null)
                                                            {
                                                                _LocalStatus.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                            }
                                                        }

                                                        // A merge that ends empty is stored as an empty
                                                        // string.
                                                        if (_LocalStatus == null || _LocalStatus.Count == 0)
                                                        {
                                                            _SeniorPanorama.LocalStatus = "";
                                                        }
                                                        else
                                                        {
                                                            _SeniorPanorama.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                                        }

                                                        // A Default tag becomes Update; other tags are left
                                                        // alone.
                                                        if (_SeniorPanorama.Tag == ETagType.Default)
                                                        {
                                                            _SeniorPanorama.Tag = ETagType.Update;
                                                        }

                                                        // With backup the whole model is inserted; without
                                                        // it the UUID and save columns are bound to the
                                                        // update.
                                                        if (aData.NeedBackup)
                                                        {
                                                            SetParameter(_UpdateCommand, _SeniorPanorama);
                                                            this.ExecuteNonQuery(_UpdateCommand);
                                                        }
                                                        else
                                                        {
                                                            this.SetParameter(_UpdateCommand, MSeniorPanorama._UUID, _SeniorPanorama.UUID);

                                                            SetParameter(_UpdateCommand, _SeniorPanorama, _UpdateColumns.ToArray());
                                                            this.ExecuteNonQuery(_UpdateCommand);

                                                            // After the update, the tag command runs for the
                                                            // same UUID only when IgnoreTagCheck is 0.
                                                            if (EditorConfig.IgnoreTagCheck == 0)
                                                            {
                                                                this.SetParameter(_DefaultTagCommand, MSeniorPanorama._UUID, _SeniorPanorama.UUID);
                                                                this.ExecuteNonQuery(_DefaultTagCommand);
                                                            }
                                                        }

                                                        // Only backup inserts reach the grid index; every
                                                        // written row's group reaches the tree status.
                                                        if (aData.NeedBackup)
                                                        {
                                                            this._GridAgent.Add(EDataType.SeniorPanorama, _SeniorPanorama.GroupUUID, _SeniorPanorama.UUID);
                                                        }
                                                        this._TreeStatus.Add(EDataType.SeniorPanorama, _SeniorPanorama.GroupUUID);

                                                        // Progress and SuccessCount advance only after a
                                                        // successful write.
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, (object)null);

                                                        MyTools.CountIncrement(ref this._EditResult.SuccessCount);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The error is logged and turned into a false flag, which ends the
                                // loop and leads to the error report after Wait.
                                LogContext.GetLogger().Print.Error(ex);
                                _TaskResult = false;
                            }
                        });
                        try
                        {
                            //调用阻断
                            _Task.Wait();
                            // On success the completed task is disposed; otherwise an error is
                            // reported to aComm with progress 0.0.
                            if (_TaskResult)
                            {
                                if (_Task.IsCompleted)
                                {
                                    _Task.Dispose();
                                }
                                else
                                {
                                    aComm.ReportValue(0.0d, null, new Exception("Task is not completed"));
                                    return;
                                }
                            }
                            else
                            {
                                if (_Task.IsCompleted)
                                {
                                    _Task.Dispose();
                                    aComm.ReportValue(0.0d, null, new Exception("Task process error."));
                                    return;
                                }
                                else
                                {
                                    aComm.ReportValue(0.0d, null, new Exception("Task is not completed"));
                                    return;
                                }
                            }
                        }
                        finally
                        {
                            // Commits on every path past the empty-selection return, including
                            // after a worker failure.
                            this._DBHelper.CommitTransaction();
                        }
                    }
                }
            }
            finally
            {
                // Runs after the connection has been closed by the using blocks.
                this.TaskFinish();
            }
        }

        /// <summary>
        /// Passes DeleteFunColulmn's result through to the row loop.
        /// </summary>
        private static bool DeleteFun(MSeniorPanorama aDataRow, WordDeleteEditModel aEditDO)
        {
            if (DeleteFunColulmn(aDataRow, aEditDO) == false)
            {
                return false;
            }

            return true;
        }

        private static bool DeleteFunColulmn(MSeniorPanorama aDataRow, WordDeleteEditModel aEditDO)
        {
            // A missing or empty column list returns false so the row is skipped.
            if (aEditDO.Coloums == null || aEditDO.Coloums.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < aEditDO.Coloums.Length; i++)
            {
                // UseRegExp selects DeleteRegExp, which receives TargetString and the case flag;
                // otherwise DeleteCount also receives ReplaceIndex and TargetInCount. The mode is
                // the same for every listed column.
                switch (aEditDO.Coloums[i])
                {
                    case MSeniorPanorama._PreviewPage:
                        aDataRow.PreviewPage = aEditDO.UseRegExp ? BStringTools.DeleteRegExp(aDataRow.PreviewPage, aEditDO.TargetString, aEditDO.IsSensitiveCase) : BStringTools.DeleteCount(aDataRow.PreviewPage, aEditDO.TargetString, aEditDO.ReplaceIndex, aEditDO.TargetInCount, aEditDO.IsSensitiveCase);
                        break;
                    case MSeniorPanorama._PreviewPage_OCR:
                        aDataRow.PreviewPage_OCR = aEditDO.UseRegExp ? BStringTools.DeleteRegExp(aDataRow.PreviewPage_OCR, aEditDO.TargetString, aEditDO.IsSensitiveCase) : BStringTools.DeleteCount(aDataRow.PreviewPage_OCR, aEditDO.TargetString, aEditDO.ReplaceIndex, aEditDO.TargetInCount, aEditDO.IsSensitiveCase);
                        break;
                    case MSeniorPanorama._PreviewPage_HOCR:
                        aDataRow.PreviewPage_HOCR = aEditDO.UseRegExp ? BStringTools.DeleteRegExp(aDataRow.PreviewPage_HOCR, aEditDO.TargetString, aEditDO.IsSensitiveCase) : BStringTools.DeleteCount(aDataRow.PreviewPage_HOCR, aEditDO.TargetString, aEditDO.ReplaceIndex, aEditDO.TargetInCount, aEditDO.IsSensitiveCase);
                        break;
                    // Names other than the four preview fields are ignored, and a repeated name
                    // deletes again from the already edited text.
                    case MSeniorPanorama._PreviewPage_OtherOCR:
                        aDataRow.PreviewPage_OtherOCR = aEditDO.UseRegExp ? BStringTools.DeleteRegExp(aDataRow.PreviewPage_OtherOCR, aEditDO.TargetString, aEditDO.IsSensitiveCase) : BStringTools.DeleteCount(aDataRow.PreviewPage_OtherOCR, aEditDO.TargetString, aEditDO.ReplaceIndex, aEditDO.TargetInCount, aEditDO.IsSensitiveCase);
                        break;
                }
            }

            // True whenever columns were given, even if nothing was deleted.
            return true;
        }

        #endregion
        #endregion
    }
}
