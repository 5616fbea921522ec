/*
 * Runs three batch jobs over senior-golden records. The first creates one record per group row
 * from a template. The second fills empty URL fields with a default, validates them and writes
 * them back. The third validates without changing URLs. Each job checks for cancellation, reports
 * zero progress against the UUID count, slices the UUID list with a size of 2000 and starts one
 * CommonFactory task per slice, then waits with WaitAll. The tasks share a progress counter, a
 * success flag and helper factories built on the same connection, and a task that throws logs the
 * error and clears that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Data.Common;
using Pro.Common;
using System.Text.RegularExpressions;
using Editor.Domain.EditorDB;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden
    {
        /// <summary>
        /// 采用分批处理的方式将数据复制到各组
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aData"></param>
        /// <param name="aUuidList"></param>
        /// <returns></returns>
        public bool EditorJwSeniorGoldenNew(TaskCommand aComm, MSeniorGolden aData, List<long> aUuidList)
        {
            // Inserts one new record for each group row whose UUID appears in aUuidList, each
            // built from aData plus that row's group and plan ids. Returns true only if no batch
            // task threw. An exception outside the tasks is logged here and turned into false.
            try
            {
                // Shared by every task through the lambdas and advanced with
                // MyTools.CountIncrement by reference; it counts inserted rows read from the group
                // table, not UUIDs.
                int TaskCurrentCount = 0;
                // Fixed at the number of UUIDs passed in. With three group UUIDs that each match
                // one group row, reports go 0/3, then 1/3, 2/3 and 3/3 as the rows are inserted.
                int TaskTotalCount = 0;
                //--------------------------------
                if (aComm.IsCancel)
                {
                    return false;
                }
                // A null template or a null or empty UUID list ends the job with false before any
                // progress is reported, the same result a cancel gives.
                if (aData == null || aUuidList == null || aUuidList.Count <= 0)
                {
                    return false;
                }
                TaskTotalCount = aUuidList.Count;
                // The first report shows zero out of the total before any query runs.
                aComm.ReportValue(TaskCurrentCount, TaskTotalCount);
                //--------------------------------
                SqlColumn[] SelectColumns = EXConstant.CommColumns_UUID_EX1;
                // The key joins the database file path with the command text; GuidFactory uses it
                // below to issue the UUID of each new record.
                DBKey aKey = new DBKey(_DBHelper.FilePath, aComm.CommandText);
                // Both helpers are created once on the shared connection for the BigUsePlan tree
                // and used by all batch tasks, which add to them after each insert.
                GridIndexFactory _GridAgent = GridIndexFactory.Create(_DBHelper.Conn, ETreeType.BigUsePlan);
                TreeEditStatusFactory _TreeStatus = TreeEditStatusFactory.Create(_DBHelper.Conn, ETreeType.BigUsePlan);
                // Runs the per-slice lambdas; WaitAll at the end blocks until every task it
                // started has returned.
                CommonFactory TaskFactory = new CommonFactory();
                // Shared success flag: tasks only ever set it to false, and both the dispatch loop
                // and each task read it so the job stops early once one batch has failed.
                bool _TaskResult = true;
                // Each slice produced with the size 2000 is passed to its own task as taskUuid, so
                // a single Contain condition covers a whole slice instead of one query per UUID.
                foreach (List<long> tmp in Common.Slice(aUuidList, 2000))
                {
                    // Cancellation or a failed earlier task stops dispatch and returns false at
                    // once; on this path tasks already started are not awaited and keep reading
                    // the same flags.
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    if (!_TaskResult)
                    {
                        return false;
                    }
                    // Each task reads its slice of group rows and inserts one record per row. The
                    // two checks below let a task that starts after a cancel or a failure return
                    // without querying.
                    TaskFactory.StartNew(taskUuid =>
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
                            //--------------------------------
                            //获取组数据
                            List<SqlWhere> _WhereList = new List<SqlWhere>();
                            // Selects group rows whose UUID is contained in this slice through the
                            // group table's DAL, so the UUIDs in aUuidList are group UUIDs.
                            SqlWhere condition = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.And, EFieldName.UUID, taskUuid);
                            _WhereList.Add(condition);
                            // One insert command per task, reused for every row of the slice with
                            // fresh parameters each time. The finally block below disposes it even
                            // if reading or inserting throws.
                            DbCommand insertComm = SeniorGoldenDal.GetInsertCommand(_DBHelper.Conn);
                            try
                            {
                                // The reader is passed to the callback; only the columns in
                                // SelectColumns are requested, and the callback takes GroupID,
                                // UUID, PlanID and PlanUUID from each row.
                                BGroup.GetDataReader(_DBHelper.Conn, _WhereList, null, null, (_Reader) =>
                                    {
                                        if (_Reader != null)
                                        {
                                            while (_Reader.Read())
                                            {
                                                // Checked on every row so a failure in another task
                                                // or a cancel stops this slice part way through;
                                                // rows already inserted stay in the database.
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                //--------------------------------
                                                MSeniorGolden model = new MSeniorGolden();

                                                // Starts from the template's fields through
                                                // BaseCopy, then overwrites the group and plan ids
                                                // with the values of the current group row.
                                                model.BaseCopy(aData);
                                                model.GroupID = MyConvert.ToLong(_Reader["GroupID"]);
                                                model.GroupUUID = MyConvert.ToLong(_Reader[EFieldName.UUID]);
                                                model.PlanID = MyConvert.ToLong(_Reader["PlanID"]);
                                                model.PlanUUID = MyConvert.ToLong(_Reader["PlanUUID"]);
                                                //--------------------------------
                                                model.ID = 0;
                                                // ID is reset to 0 and a new UUID is drawn from aKey
                                                // just above, so the insert adds a row of its own
                                                // instead of reusing the template's identity.
                                                model.UUID = GuidFactory.GetGuid(aKey);
                                                //--------------------------------
                                                SeniorGoldenDal.SetParameter(insertComm, model);
                                                // The parameters come from the model set just
                                                // before. The insert runs once per group row, so a
                                                // slice matching 2000 group rows yields 2000 new
                                                // records.
                                                SeniorGoldenDal.ExecuteNonQuery(insertComm);
                                                //--------------------------------
                                                _GridAgent.Add(EDataType.RouteStrategy, model.GroupUUID, model.UUID);
                                                // Only after the insert succeeds is the new UUID
                                                // registered under its group in the grid index and
                                                // the group marked in the tree edit status, both as
                                                // RouteStrategy data; an exception in the insert
                                                // skips both.
                                                _TreeStatus.Add(EDataType.RouteStrategy, model.GroupUUID);
                                                // Progress advances once per inserted row and is
                                                // reported from inside the task, so reports from
                                                // several tasks can interleave.
                                                MyTools.CountIncrement(ref TaskCurrentCount);
                                                aComm.ReportValue(TaskCurrentCount, TaskTotalCount);
                                            }
                                        }
                                    }, SelectColumns.ToArray());
                            }
                            finally
                            {
                                if (insertComm != null)
                                {
                                    insertComm.Dispose();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and the shared flag cleared without
                            // rethrowing, so WaitAll still returns normally and the caller only
                            // sees false.
                            LogService.GetLogService().Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, tmp);
                }
                // Blocks until every dispatched task has ended so the returned flag covers all
                // slices.
                TaskFactory.WaitAll();
                return _TaskResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// For each record whose UUID is in aUuidList, fills every empty TargetUrl or SubpathUrl
        /// column with aDefaultUrl, validates the columns chosen for this command, and writes the
        /// URLs, merged LocalStatus, Tag and LastUpdateTime back. Returns true only if no batch
        /// task threw. Records that CheckFiledModelIsNeedValid rejects count toward progress but
        /// are left unchanged.
        /// </summary>
        public bool ExecJwSeniorGoldenList(TaskCommand aCommand, List<long> aUuidList, string aDefaultUrl)
        {
            try
            {
                int TaskCurrentCount = 0;
                int TaskTotalCount = 0;
                if (aCommand.IsCancel)
                {
                    return false;
                }
                // A null or empty UUID list returns false before any progress report.
                if (aUuidList == null || aUuidList.Count <= 0)
                {
                    return false;
                }
                TaskTotalCount = aUuidList.Count;
                aCommand.ReportValue(TaskCurrentCount, TaskTotalCount);

                // ReaderToModel below fills the model from these twelve columns: UUID, TargetUrl,
                // the nine SubpathUrl columns and Tag.
                SqlColumn[] _SelectColumn = new SqlColumn[] {new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag)};
                // The update writes these thirteen columns: the ten URL columns, so defaults
                // filled in below are stored, plus LocalStatus, Tag and LastUpdateTime. The same
                // names also decide which old LocalStatus entries are dropped before new errors
                // are added.
                string[] _UpdateColumn = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LocalStatus,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LastUpdateTime};
                //--------------------------------
                //公共参数
                DateTime dtNow = DateTime.Now;
                // DateTime.Now above is read once, so every record updated in this run gets the
                // same LastUpdateTime. The tree edit status helper is shared by all tasks and
                // collects the group UUID of each updated record.
                TreeEditStatusFactory ItemsPlanEditStatus = TreeEditStatusFactory.Create(_DBHelper.Conn, ETreeType.BigUsePlan);
                CommonFactory TaskFactory = new CommonFactory();
                // Built from the file path and command text and passed to ToValid for every
                // record.
                DBKey aKey = new DBKey(_DBHelper.FilePath, aCommand.CommandText);
                bool TaskResult = true;

                // Chooses the columns to validate from CheckFieldsTargetUrlList according to the
                // command text. The same list decides whether a record needs validation at all.
                List<string> _ValidColumns = BUtility.GetValidColumnList(this.CheckFieldsTargetUrlList, aCommand.CommandText);
                // The command parameter is read once here and passed with each record to
                // CheckFiledModelIsNeedValid.
                string _Para = aCommand.Parameter;
                // Each slice made with the size 2000 becomes one task's taskUuid.
                foreach (List<long> tmp in Common.Slice(aUuidList, 2000))
                {
                    if (aCommand.IsCancel)
                    {
                        return false;
                    }
                    // Once any task has cleared the flag, no further slices are dispatched and the
                    // method returns false without waiting for the running tasks.
                    if (!TaskResult)
                    {
                        return false;
                    }
                    // Each task selects its slice of records and updates them one at a time
                    // through a select, an update and a default-tag command. All are created for
                    // this task and disposed by the using blocks when the slice ends or an
                    // exception escapes.
                    TaskFactory.StartNew(taskUuid =>
                    {
                        try
                        {
                            if (aCommand.IsCancel)
                            {
                                return;
                            }
                            //--------------------------------
                            if (!TaskResult)
                            {
                                return;
                            }
                            List<SqlWhere> _WhereList = new List<SqlWhere>();
                            // Built by the senior-golden DAL, so here the UUIDs in the slice are
                            // the records' own UUIDs, not group UUIDs.
                            SqlWhere condition = SeniorGoldenDal.GetWhereContain(ESqlConnectionSign.And, EFieldName.UUID, taskUuid);
                            _WhereList.Add(condition);
                            using (DbCommand _SelectComm = SeniorGoldenDal.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumn))
                            {
                                // The update and default-tag commands are built with 0 and then
                                // reused per row. Before each run, the row's UUID parameter and
                                // column values are set on them.
                                using (DbCommand _EditComm = SeniorGoldenDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                                {
                                    using (DbCommand _SetDefaultTagComm = SeniorGoldenDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        // The reader stays open while the update commands run on
                                        // the same connection, one row at a time.
                                        using (DbDataReader _Reader = SeniorGoldenDal.ExecuteReader(_SelectComm))
                                        {
                                            if (_Reader != null)
                                            {
                                                while (_Reader.Read())
                                                {
                                                    MSeniorGolden tmpModel = new MSeniorGolden();
                                                    // ReaderToModel copies the twelve selected columns
                                                    // into a fresh model for each row.
                                                    BSeniorGolden.ReaderToModel(_Reader, tmpModel, _SelectColumn);
                                                    // Each null or empty URL column, the target and all
                                                    // nine subpaths, gets aDefaultUrl before validation.
                                                    // A record with TargetUrl set and SubpathUrl11 empty
                                                    // keeps its TargetUrl and gets aDefaultUrl in
                                                    // SubpathUrl11.
                                                    if (string.IsNullOrEmpty(tmpModel.TargetUrl))
                                                    {
                                                        tmpModel.TargetUrl = aDefaultUrl;
                                                    }
                                                    //z值
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl11))
                                                    {
                                                        tmpModel.SubpathUrl11 = aDefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl12))
                                                    {
                                                        tmpModel.SubpathUrl12 = aDefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl13))
                                                    {
                                                        tmpModel.SubpathUrl13 = aDefaultUrl;
                                                    }
                                                    //y值
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl21))
                                                    {
                                                        tmpModel.SubpathUrl21 = aDefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl22))
                                                    {
                                                        tmpModel.SubpathUrl22 = aDefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl23))
                                                    {
                                                        tmpModel.SubpathUrl23 = aDefaultUrl;
                                                    }
                                                    //y值
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl31))
                                                    {
                                                        tmpModel.SubpathUrl31 = aDefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl32))
                                                    {
                                                        tmpModel.SubpathUrl32 = aDefaultUrl;
                                                    }
                                                    if (string.IsNullOrEmpty(tmpModel.SubpathUrl33))
                                                    {
                                                        tmpModel.SubpathUrl33 = aDefaultUrl;
                                                    }

                                                    // A record that needs no validation for these
                                                    // columns and this parameter still advances
                                                    // progress, but gets no update, tag command or tree
                                                    // status entry.
                                                    if (!CheckFiledModelIsNeedValid(tmpModel, _ValidColumns, _Para))
                                                    {
                                                        //--------------------------------
                                                        MyTools.CountIncrement(ref TaskCurrentCount);
                                                        aCommand.ReportValue(TaskCurrentCount, TaskTotalCount);
                                                        continue;
                                                    }
                                                    // ToValid returns the failures found on the chosen
                                                    // columns. Each failure becomes a LocalStatusModel
                                                    // carrying only its column name and error code.
                                                    List<ValidResult> validResult = ToValid(aKey, tmpModel, _ValidColumns, true);
                                                    List<LocalStatusModel> _StatusList = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        _StatusList = new List<LocalStatusModel>();
                                                        foreach (ValidResult tmp in validResult)
                                                        {
                                                            LocalStatusModel status = new LocalStatusModel();
                                                            status.ColumnName = tmp.ColumnName;
                                                            status.ErrorCode = tmp.ErrorCode;
                                                            _StatusList.Add(status);
                                                        }
                                                    }
                                                    // Merges into the existing LocalStatus JSON. Entries
                                                    // whose ColumnName is an update column are dropped
                                                    // and the new errors appended, while other entries
                                                    // are kept. An old TargetUrl entry plus an entry for
                                                    // a column outside the list, combined with a new
                                                    // SubpathUrl11 error, leaves the outside entry and
                                                    // SubpathUrl11.
                                                    List<LocalStatusModel> old_statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(tmpModel.LocalStatus);
                                                    if (_StatusList != null && _StatusList.Count > 0)
                                                    {
                                                        if (old_statusList == null)
                                                        {
                                                            old_statusList = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            old_statusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                        }
                                                        old_statusList.AddRange(_StatusList);
                                                    }
                                                    else if (old_statusList != null)
                                                    {
                                                        // With no new errors only the removal happens, so a
                                                        // record that now passes loses its old entries for
                                                        // the update columns and keeps the rest.
                                                        old_statusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                    // An empty or missing merged list is stored as an
                                                    // empty string instead of serialized JSON.
                                                    if (old_statusList == null || old_statusList.Count == 0)
                                                    {
                                                        tmpModel.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        tmpModel.LocalStatus = JsonHelper.SerializeObject(old_statusList);
                                                    }

                                                    // A Default tag is changed to Update; any other tag
                                                    // value is written back as read.
                                                    if (tmpModel.Tag == ETagType.Default)
                                                    {
                                                        tmpModel.Tag = ETagType.Update;
                                                    }
                                                    //-------------------------
                                                    tmpModel.LastUpdateTime = dtNow;
                                                    //-------
                                                    SeniorGoldenDal.SetParameter(_EditComm, EFieldName.UUID, tmpModel.UUID);
                                                    // The UUID parameter picks the row, and the update
                                                    // columns come from the model: the filled URLs, the
                                                    // merged status, the tag and the shared timestamp.
                                                    SeniorGoldenDal.SetParameter(_EditComm, tmpModel, _UpdateColumn.ToArray());
                                                    SeniorGoldenDal.ExecuteNonQuery(_EditComm);
                                                    // When IgnoreTagCheck is 0, the default-tag command
                                                    // runs for the same UUID right after the update; any
                                                    // other value skips it.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        SeniorGoldenDal.SetParameter(_SetDefaultTagComm, EFieldName.UUID, tmpModel.UUID);
                                                        SeniorGoldenDal.ExecuteNonQuery(_SetDefaultTagComm);
                                                    }
                                                    //-------
                                                    ItemsPlanEditStatus.Add(EDataType.RouteStrategy, tmpModel.GroupUUID);
                                                    //--------------------------------
                                                    MyTools.CountIncrement(ref TaskCurrentCount);
                                                    // Progress advances once per record, skipped or
                                                    // updated, so it reaches the total when every UUID
                                                    // in the list matched one record.
                                                    aCommand.ReportValue(TaskCurrentCount, TaskTotalCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs with the job name, clears the shared flag and ends this task.
                            // Tasks that have not started yet return at their first check, and the
                            // dispatch loop stops before its next slice.
                            LogService.GetLogService().Print.Error("ExecJwSeniorGoldenList error", ex);
                            TaskResult = false;
                            return;
                        }
                    }, tmp);
                }
                // Waits for every started task so the returned flag covers all slices.
                TaskFactory.WaitAll();
                return TaskResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Validates the records in aUuidList in the same way as the exec job, but fills no default
        /// URLs and leaves the command parameter out of the need-validation check. Writes back only
        /// LocalStatus, Tag and LastUpdateTime, and returns true only if no batch task threw.
        /// </summary>
        public bool ValidJwSeniorGoldenList(TaskCommand aCommand, List<long> aUuidList)
        {
            try
            {
                int TaskCurrentCount = 0;
                int TaskTotalCount = 0;
                if (aCommand.IsCancel)
                {
                    return false;
                }
                if (aUuidList == null || aUuidList.Count <= 0)
                {
                    return false;
                }
                TaskTotalCount = aUuidList.Count;
                aCommand.ReportValue(TaskCurrentCount, TaskTotalCount);

                SqlColumn[] _SelectColumn = new SqlColumn[] {new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.UUID),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.TargetUrl),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl11),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl12),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl13),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl21),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl22),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl23),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl31),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl32),
                    new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.SubpathUrl33),new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag)};
                // Only these three columns are written, so URL columns never change here. Because
                // this array also filters old LocalStatus entries, only entries named after these
                // three columns are dropped before new errors are appended, and old entries for
                // URL columns stay beside the new ones.
                string[] _UpdateColumn = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LocalStatus,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.Tag,Editor.Domain.EditorDB.TableColumn.CSeniorGolden.LastUpdateTime};
                //--------------------------------
                //公共参数
                DateTime dtNow = DateTime.Now;
                TreeEditStatusFactory ItemsPlanEditStatus = TreeEditStatusFactory.Create(_DBHelper.Conn, ETreeType.BigUsePlan);
                CommonFactory TaskFactory = new CommonFactory();
                DBKey aKey = new DBKey(_DBHelper.FilePath, aCommand.CommandText);
                bool TaskResult = true;

                // Chosen from CheckFieldsTargetUrlList by the command text, as in the exec job,
                // and used both for the need-validation check and for ToValid.
                List<string> _ValidColumns = BUtility.GetValidColumnList(this.CheckFieldsTargetUrlList, aCommand.CommandText);
                foreach (List<long> tmp in Common.Slice(aUuidList, 2000))
                {
                    if (aCommand.IsCancel)
                    {
                        return false;
                    }
                    if (!TaskResult)
                    {
                        return false;
                    }
                    TaskFactory.StartNew(taskUuid =>
                    {
                        try
                        {
                            // A task that starts after a cancel or another task's failure returns
                            // before building any command.
                            if (aCommand.IsCancel || !TaskResult)
                            {
                                return;
                            }
                            List<SqlWhere> _WhereList = new List<SqlWhere>();
                            SqlWhere condition = SeniorGoldenDal.GetWhereContain(ESqlConnectionSign.And, EFieldName.UUID, taskUuid);
                            _WhereList.Add(condition);
                            // The select, update and default-tag commands belong to this task and
                            // are disposed by the nested using blocks.
                            using (DbCommand _SelectComm = SeniorGoldenDal.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumn))
                            {
                                using (DbCommand _EditComm = SeniorGoldenDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                                {
                                    using (DbCommand _SetDefaultTagComm = SeniorGoldenDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader _Reader = SeniorGoldenDal.ExecuteReader(_SelectComm))
                                        {
                                            if (_Reader != null)
                                            {
                                                while (_Reader.Read())
                                                {
                                                    MSeniorGolden tmpModel = new MSeniorGolden();
                                                    BSeniorGolden.ReaderToModel(_Reader, tmpModel, _SelectColumn);
                                                    // Called without the command parameter, so the
                                                    // result depends only on the record and the chosen
                                                    // columns.
                                                    if (!CheckFiledModelIsNeedValid(tmpModel, _ValidColumns))
                                                    {
                                                        //--------------------------------
                                                        MyTools.CountIncrement(ref TaskCurrentCount);
                                                        aCommand.ReportValue(TaskCurrentCount, TaskTotalCount);
                                                        continue;
                                                    }
                                                    // Each failure from ToValid becomes a
                                                    // LocalStatusModel with just its column name and
                                                    // error code.
                                                    List<ValidResult> validResult = ToValid(aKey, tmpModel, _ValidColumns, true);
                                                    List<LocalStatusModel> _StatusList = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        _StatusList = new List<LocalStatusModel>();
                                                        foreach (ValidResult tmp in validResult)
                                                        {
                                                            LocalStatusModel status = new LocalStatusModel();
                                                            status.ColumnName = tmp.ColumnName;
                                                            status.ErrorCode = tmp.ErrorCode;
                                                            _StatusList.Add(status);
                                                        }
                                                    }
                                                    // Merges with the existing LocalStatus JSON as in
                                                    // the exec job, but filtered by this method's three
                                                    // update columns.
                                                    List<LocalStatusModel> old_statusList = JsonHelper.Deserialize<List<LocalStatusModel>>(tmpModel.LocalStatus);
                                                    if (_StatusList != null && _StatusList.Count > 0)
                                                    {
                                                        if (old_statusList == null)
                                                        {
                                                            old_statusList = new List<LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            old_statusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                        }
                                                        old_statusList.AddRange(_StatusList);
                                                    }
                                                    else if (old_statusList != null)
                                                    {
                                                        old_statusList.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                                    }
                                                    if (old_statusList == null || old_statusList.Count == 0)
                                                    {
                                                        // No remaining entries means the stored status
                                                        // becomes an empty string.
                                                        tmpModel.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        tmpModel.LocalStatus = JsonHelper.SerializeObject(old_statusList);
                                                    }

                                                    // A Default tag becomes Update before the write;
                                                    // other tags are kept.
                                                    if (tmpModel.Tag == ETagType.Default)
                                                    {
                                                        tmpModel.Tag = ETagType.Update;
                                                    }
                                                    //-------------------------
                                                    tmpModel.LastUpdateTime = dtNow;
                                                    //-------
                                                    SeniorGoldenDal.SetParameter(_EditComm, EFieldName.UUID, tmpModel.UUID);
                                                    SeniorGoldenDal.SetParameter(_EditComm, tmpModel, _UpdateColumn.ToArray());
                                                    SeniorGoldenDal.ExecuteNonQuery(_EditComm);
                                                    // The default-tag command runs for this UUID only
                                                    // when IgnoreTagCheck is 0.
                                                    if (EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        SeniorGoldenDal.SetParameter(_SetDefaultTagComm, EFieldName.UUID, tmpModel.UUID);
                                                        SeniorGoldenDal.ExecuteNonQuery(_SetDefaultTagComm);
                                                    }
                                                    //-------
                                                    ItemsPlanEditStatus.Add(EDataType.RouteStrategy, tmpModel.GroupUUID);
                                                    //--------------------------------
                                                    MyTools.CountIncrement(ref TaskCurrentCount);
                                                    // Progress advances once per record read, whether it
                                                    // was skipped or updated.
                                                    aCommand.ReportValue(TaskCurrentCount, TaskTotalCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs and clears the shared flag. The catch is the last statement of
                            // the task, so the task ends here without an explicit return.
                            LogService.GetLogService().Print.Error("ValidJwSeniorGoldenList error", ex);
                            TaskResult = false;
                        }
                    }, tmp);
                }
                // Blocks until all started tasks finish, then returns the shared flag.
                TaskFactory.WaitAll();
                return TaskResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

    }
}
