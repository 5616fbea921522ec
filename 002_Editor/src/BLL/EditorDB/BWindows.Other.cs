/*
 * Runs three batch edit tasks over window rows in a database. The first writes one given value
 * into a chosen text column, the second blanks the fourth title, description, image and URL
 * columns, and the third fills empty URL columns with defaults and then passes the row to
 * ReplaceUrlsInColumns. Each task walks aTaskUuids one batch at a time, selects the rows whose
 * UUID is in the batch and loads each row into a new MWindows through ReaderToModel. It then
 * changes the row, revalidates it with ToValid and merges the errors into the JSON list kept in
 * LocalStatus. Each row is written through a per-batch update command, optionally followed by the
 * tag command, and progress is reported to the TaskCommand after each row; an exception inside a
 * batch is logged rather than thrown and stops the remaining batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

using Pro.Common;
using Prilarix.Common;
using Editor.Domain;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Error;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;
using App.Logging;
using CommEnum = Editor.Domain.CommEnum;
using CWindows = Editor.Domain.EditorDB.TableColumn.CWindows;
namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        #region 编辑状态
        /// <summary>
        /// 编辑填充
        /// </summary>
        public void TaskExecute1(TaskCommand aComm, CommEnum.EDataType aDataType, DBKey aKey, TaskSign aTaskSign, List<List<long>> aTaskUuids, string aColumn, string aData, string aOldData)
        {
            // One helper serves the whole call, and its connection is shared by the select, update
            // and tag commands of every batch.
            DBHelper _DBHelper = new(aKey);
            // Collects the group UUID of each row after that row has been written.
            TreeEditStatusFactory _TreeStatus = new();

            // Only the catch block sets this to false. The next batch then returns at its first
            // check, so one failing batch stops all the batches after it.
            bool _TaskResult = true;

            // The update writes the timestamp and the edited column, and status entries under
            // these two names are the ones replaced for each row. If aColumn matches none of the
            // switch cases, the model keeps the value read from the row for that column.
            List<string> _UpdateColumns = new() { CWindows.LastUpdateTime, aColumn };

            // Taken once, so every row updated by this call gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            // The progress total is the sum of all batch sizes, counted before any work starts;
            // batches [3, 2] give a total of 5. If some UUIDs match no row, the final reported
            // count stays below the total.
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            foreach (var taskUuid in aTaskUuids)
            {
                _TaskTotalCount += taskUuid.Count;
            }
            // Each inner list is one batch and is fetched with a single query.
            foreach (var taskUuid in aTaskUuids)
            {
                try
                {
                    // Checked before each batch, so a failure in an earlier batch or a cancel
                    // request ends the whole task here.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // Cancellation is also checked again for each row below, so a cancel can take
                    // effect between rows and not only between batches.
                    if (aComm.IsCancel)
                    {
                        return ;
                    }
                    // Selects the rows whose UUID is any value in the current batch; the batch
                    // [10, 11] selects the rows with UUID 10 or 11.
                    List<SqlWhere> _TaskWhere = new();
                    SqlWhere _TaskTemp = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _TaskWhere.Add(_TaskTemp);
                    // The select, update and tag commands are built once per batch and reused for
                    // every row. The using blocks dispose all three commands and the reader, also
                    // when a return leaves the loop early.
                    using (DbCommand dr = windowsDal.GetSelectCommand(_DBHelper.Conn, _TaskWhere, null, null, null))
                    {
                        // The UUID parameter and the column values of this command are bound again
                        // for each row before it runs.
                        using (DbCommand drEdit = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand tagEdit = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader reader = windowsDal.ExecuteReader(dr))
                                {
                                    // A null reader is handled like an empty batch: no row is
                                    // changed and progress does not advance.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return ;
                                            }
                                            // A fresh model is used for each row, so no values
                                            // carry over from the previous row.
                                            MWindows model = new MWindows();
                                            ReaderToModel(reader, model, null);

                                            // Only these sixteen column names set a value. aData
                                            // is assigned as given, including an empty or null
                                            // value.
                                            switch (aColumn)
                                            {
                                                case CWindows.Title1:
                                                    model.Title1 = aData; break;
                                                case CWindows.Title2:
                                                    model.Title2 = aData; break;
                                                case CWindows.Title3:
                                                    model.Title3 = aData; break;
                                                case CWindows.Title4:
                                                    model.Title4 = aData; break;
                                                case CWindows.Description1:
                                                    model.Description1 = aData; break;
                                                case CWindows.Description2:
                                                    model.Description2 = aData; break;
                                                case CWindows.Description3:
                                                    model.Description3 = aData; break;
                                                case CWindows.Description4:
                                                    model.Description4 = aData; break;
                                                case CWindows.Url1:
                                                    model.Url1 = aData; break;
                                                case CWindows.Url2:
                                                    model.Url2 = aData; break;
                                                case CWindows.Url3:
                                                    model.Url3 = aData; break;
                                                case CWindows.Url4:
                                                    model.Url4 = aData; break;
                                                case CWindows.Image1:
                                                    model.Image1 = aData; break;
                                                case CWindows.Image2:
                                                    model.Image2 = aData; break;
                                                case CWindows.Image3:
                                                    model.Image3 = aData; break;
                                                case CWindows.Image4:
                                                    model.Image4 = aData; break;
                                            }
                                            // Validation runs on the edited model, so its result
                                            // reflects the new value. Each error is copied into a
                                            // status entry that holds only the column name and the
                                            // error code.
                                            List<ValidResult> errorList = ToValid(aKey, model);

                                            List<LocalStatusModel> _ValidResult = null;
                                            if (errorList != null && errorList.Count > 0)
                                            {
                                                _ValidResult = new();
                                                foreach (var item in errorList)
                                                {
                                                    LocalStatusModel sm = new();
                                                    sm.ColumnName = item.ColumnName;
                                                    sm.ErrorCode = item.ErrorCode;
                                                    _ValidResult.Add(sm);
                                                }
                                            }

                                            // The stored status is a JSON list of column errors.
                                            // The merge below treats a null result as a row with
                                            // no earlier entries.
                                            var _CurrentResult = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            // Entries for the updated column names are dropped,
                                            // all new errors are appended and entries for other
                                            // columns are kept. Example: stored [Url1: e1, Title1:
                                            // e2], an edit of Title1 and new errors [Title1: e3]
                                            // give [Url1: e1, Title1: e3].
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                if (_CurrentResult == null)
                                                {
                                                    _CurrentResult = new();
                                                }
                                                else
                                                {
                                                    _CurrentResult.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                                }
                                                _CurrentResult.AddRange(_ValidResult);
                                            }
                                            else
                                            {
                                                // With no new errors, the old entries for the
                                                // updated columns are simply dropped, so an error
                                                // that the edit fixed disappears from the status.
                                                if (_CurrentResult != null)
                                                {
                                                    _CurrentResult.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                                }
                                            }
                                            // An emptied list is stored as an empty string instead
                                            // of an empty JSON array.
                                            if (_CurrentResult == null || _CurrentResult.Count == 0)
                                            {

                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(_CurrentResult);
                                            }
                                            // Only a Default tag is moved to Update; any other tag
                                            // is kept as it is.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            model.LastUpdateTime = _UpdateTime;
                                            // The row key is bound first and then the values of
                                            // the listed columns, and the row is written with its
                                            // own execution of the command.
                                            windowsDal.SetParameter(drEdit, CWindows.UUID, model.UUID);
                                            windowsDal.SetParameter(drEdit, model, _UpdateColumns.ToArray());
                                            windowsDal.ExecuteNonQuery(drEdit);
                                            // The tag command runs for a written row only when
                                            // IgnoreTagCheck is 0. Any other value skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(tagEdit, CWindows.UUID, model.UUID);
                                                windowsDal.ExecuteNonQuery(tagEdit);
                                            }

                                            _TreeStatus.Add(CommEnum.EDataType.Windows, model.GroupUUID);
                                            // Counted and reported after each written row; the
                                            // third row of a five-row task reports 3 of 5.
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
                    // The error is logged, the rest of this batch is abandoned and the flag ends
                    // the task at the next batch check. Rows written before the failure are not
                    // undone by this method.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 编辑清空
        /// </summary>
        public void TaskExecute2(TaskCommand aComm, CommEnum.EDataType aDataType, DBKey aKey, TaskSign aTaskSign, List<List<long>> aTaskUuids)
        {
            // The flow is the same as in the fill task, but every selected row gets the same fixed
            // change instead of a value given by the caller.
            DBHelper _DBHelper = new(aKey);
            TreeEditStatusFactory _TreeStatus = new();

            bool _TaskResult = true;

            // The four columns of the fourth set and the timestamp are written, and status entries
            // for exactly these five names are replaced.
            List<string> _UpdateColumns = new() { CWindows.LastUpdateTime, CWindows.Title4, CWindows.Description4, CWindows.Image4, CWindows.Url4 };

            DateTime _UpdateTime = DateTime.Now;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            foreach (var taskUuid in aTaskUuids)
            {
                _TaskTotalCount += taskUuid.Count;
            }
            foreach (var taskUuid in aTaskUuids)
            {
                try
                {
                    // As above, a failed batch or a cancel request ends the task before the next
                    // batch.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return ;
                    }
                    List<SqlWhere> _TaskWhere = new();
                    SqlWhere _TaskTemp = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _TaskWhere.Add(_TaskTemp);
                    using (DbCommand dr = windowsDal.GetSelectCommand(_DBHelper.Conn, _TaskWhere, null, null, null))
                    {
                        using (DbCommand drEdit = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand tagEdit = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // The reader and the three commands are disposed by these using
                                // blocks when the batch ends or a return leaves it.
                                using (DbDataReader reader = windowsDal.ExecuteReader(dr))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return ;
                                            }
                                            MWindows model = new MWindows();
                                            ReaderToModel(reader, model, null);

                                            // The four fields are set to an empty string, not
                                            // null, whatever they held before.
                                            model.Description4 = string.Empty;
                                            model.Image4 = string.Empty;
                                            model.Title4 = string.Empty;
                                            model.Url4 = string.Empty;

                                            // Revalidated after clearing, so a rule that rejects
                                            // an empty value in these fields shows up as an error
                                            // in the row's status.
                                            List<ValidResult> errorList = ToValid(aKey, model);

                                            List<LocalStatusModel> _ValidResult = null;
                                            if (errorList != null && errorList.Count > 0)
                                            {
                                                _ValidResult = new();
                                                foreach (var item in errorList)
                                                {
                                                    LocalStatusModel sm = new();
                                                    sm.ColumnName = item.ColumnName;
                                                    sm.ErrorCode = item.ErrorCode;
                                                    _ValidResult.Add(sm);
                                                }
                                            }

                                            // This is the same merge as in the fill task, keyed on
                                            // the five names listed in _UpdateColumns.
                                            var _CurrentResult = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                            if (_ValidResult != null && _ValidResult.Count > 0)
                                            {
                                                if (_CurrentResult == null)
                                                {
                                                    _CurrentResult = new();
                                                }
                                                else
                                                {
                                                    _CurrentResult.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                                }
                                                _CurrentResult.AddRange(_ValidResult);
                                            }
                                            else
                                            {
                                                if (_CurrentResult != null)
                                                {
                                                    _CurrentResult.RemoveAll(e => _UpdateColumns.Contains(e.ColumnName));
                                                }
                                            }
                                            if (_CurrentResult == null || _CurrentResult.Count == 0)
                                            {

                                                model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                model.LocalStatus = JsonHelper.SerializeObject(_CurrentResult);
                                            }
                                            // A Default tag becomes Update, and any other tag
                                            // stays unchanged.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            model.LastUpdateTime = _UpdateTime;
                                            windowsDal.SetParameter(drEdit, CWindows.UUID, model.UUID);
                                            windowsDal.SetParameter(drEdit, model, _UpdateColumns.ToArray());
                                            windowsDal.ExecuteNonQuery(drEdit);
                                            // The tag command runs only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                windowsDal.SetParameter(tagEdit, CWindows.UUID, model.UUID);
                                                windowsDal.ExecuteNonQuery(tagEdit);
                                            }

                                            _TreeStatus.Add(CommEnum.EDataType.Windows, model.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);

                                            // Progress counts only rows that reached the write, so
                                            // rows that were never found leave the total
                                            // unreached.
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
                    // The error is logged and the flag stops the remaining batches.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 编辑其它
        /// </summary>
        public void TaskExecute3(TaskCommand aCommand, CommEnum.EDataType aDataType, DBKey aKey, TaskSign aTaskSign, List<List<long>> aTaskUuids, string aDefaultUrl, string aMobileDefaultUrl, List<string> aValidColumns, string aPCPara, string aMPara)
        {
            // The URL defaults, column list and parameters are copied into locals, and the same
            // values are used for every row.
            DBHelper _DBHelper = new(aKey);
            TreeEditStatusFactory _TreeStatus = new();

            bool _TaskResult = true;

            // The four URL columns, the timestamp and the tag and status set below are written. Status
            // entries for these columns are replaced, and entries for other columns are kept.
            string[] _UpdateColumn = { CWindows.LastUpdateTime, CWindows.Url1, CWindows.Url2, CWindows.Url3, CWindows.Url4, CWindows.Tag, CWindows.LocalStatus };

            string _DefaultUrl = aDefaultUrl;
            string _MobileDefaultUrl = aMobileDefaultUrl;
            List<string> _ValidColumns = aValidColumns;
            string _PCPara = aPCPara;
            string _MPara = aMPara;

            DateTime _UpdateTime = DateTime.Now;
            int _TaskTotalCount = 0;
            int _TaskCurrentCount = 0;
            foreach (var taskUuid in aTaskUuids)
            {
                _TaskTotalCount += taskUuid.Count;
            }
            foreach (var taskUuid in aTaskUuids)
            {
                try
                {
                    // This task checks cancellation only before each batch, so a cancel takes
                    // effect at the next batch boundary and the current batch runs to its end.
                    if (aCommand.IsCancel || !_TaskResult)
                    {
                        return ;
                    }
                    List<SqlWhere> _TaskWhere = new();
                    SqlWhere _TaskTemp = windowsDal.GetWhereContain(ESqlConnectionSign.And, CWindows.UUID, taskUuid);
                    _TaskWhere.Add(_TaskTemp);
                    DbCommand dr = windowsDal.GetSelectCommand(_DBHelper.Conn, _TaskWhere, null, null);
                    // Tag and LocalStatus are among the listed columns, so the tag and status set
                    // on the model further down are bound for the write together with the URLs.
                    DbCommand drEdit = windowsDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);
                    DbCommand tagEdit = windowsDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                    using (DbDataReader reader = windowsDal.ExecuteReader(dr))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {

                                MWindows model = new MWindows();
                                ReaderToModel(reader, model);

                                // Only an empty or null URL is filled. Url1 gets the desktop
                                // default and Url2 to Url4 get the mobile default; a row with Url1
                                // empty and Url2 set gets the desktop default in Url1 and keeps
                                // its Url2.
                                if (string.IsNullOrEmpty(model.Url1))
                                {
                                    model.Url1 = _DefaultUrl;
                                }
                                if (string.IsNullOrEmpty(model.Url2))
                                {
                                    model.Url2 = _MobileDefaultUrl;
                                }
                                if (string.IsNullOrEmpty(model.Url3))
                                {
                                    model.Url3 = _MobileDefaultUrl;
                                }
                                if (string.IsNullOrEmpty(model.Url4))
                                {
                                    model.Url4 = _MobileDefaultUrl;
                                }

                                // ReplaceUrlsInColumns works on the model after the defaults have
                                // been filled in. When it returns false, the row counts as done
                                // but is neither validated nor written, so the filled-in defaults
                                // are not stored for that row either.
                                if (!ReplaceUrlsInColumns(model, _ValidColumns, _PCPara, _MPara))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // Validation and the status merge follow the same rule as in the
                                // other tasks; here the dropped names also include Tag and
                                // LocalStatus.
                                List<ValidResult> errorList = ToValid(aKey, model);

                                List<LocalStatusModel> _ValidResult = null;
                                if (errorList != null && errorList.Count > 0)
                                {
                                    _ValidResult = new();
                                    foreach (var item in errorList)
                                    {
                                        LocalStatusModel sm = new();
                                        sm.ColumnName = item.ColumnName;
                                        sm.ErrorCode = item.ErrorCode;
                                        _ValidResult.Add(sm);
                                    }
                                }

                                var _CurrentResult = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (_ValidResult != null && _ValidResult.Count > 0)
                                {
                                    if (_CurrentResult == null)
                                    {
                                        _CurrentResult = new();
                                    }
                                    else
                                    {
                                        _CurrentResult.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                    _CurrentResult.AddRange(_ValidResult);
                                }
                                else
                                {
                                    if (_CurrentResult != null)
                                    {
                                        _CurrentResult.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    }
                                }
                                if (_CurrentResult == null || _CurrentResult.Count == 0)
                                {

                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(_CurrentResult);
                                }

                                // A Default tag becomes Update; any other tag is kept.
                                if (model.Tag == ETagType.Default)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                model.LastUpdateTime = _UpdateTime;
                                windowsDal.SetParameter(drEdit, CWindows.UUID, model.UUID);
                                windowsDal.SetParameter(drEdit, model, _UpdateColumn.ToArray());
                                windowsDal.ExecuteNonQuery(drEdit);
                                // The tag command runs for this row only when IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    windowsDal.SetParameter(tagEdit, CWindows.UUID, model.UUID);
                                    windowsDal.ExecuteNonQuery(tagEdit);
                                }

                                _TreeStatus.Add(CommEnum.EDataType.Windows, model.GroupUUID);
                                // Skipped rows and written rows both advance the counter, so
                                // progress can reach the total even when some rows are left
                                // unchanged.
                                MyTools.CountIncrement(ref _TaskCurrentCount);

                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged with a task label, and the flag ends the task at the
                    // next batch check.
                    LogContext.GetLogger().Print.Error("橱窗填充名称任务", ex);
                    _TaskResult = false;
                }
            }
        }
        #endregion
    }
}
