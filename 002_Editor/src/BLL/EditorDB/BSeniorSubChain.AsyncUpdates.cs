/*
 * Applies bulk column edits to SeniorSubChain rows, either from a condition template or from a
 * list of column infos, and works through them in UUID-ordered pages. Each method pages through
 * UUIDs by keyset, runs a DAL batch update for each page, then hands a copy of that page's UUIDs
 * to a background worker. The worker re-reads those rows, sets time, status and tag fields, and
 * writes them back one by one. Workers share the enclosing method's locals: a result flag that a
 * throwing worker sets to false, progress counters reported through a TaskCommand, and the
 * connection held by _DBHelper. EditorConfig.AdvTaskCount bounds the number of workers started
 * before the loop waits for them.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Pro.Common;
using Editor.Domain.SQL;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSubChain
    {
        /// <summary>
        /// Updates the rows matched by aTemplate.WhereInfo with aTemplate.Columns. It returns false
        /// when the template is incomplete or a worker threw, and returns true with no rows touched
        /// when WhereInfo has no conditions. The TaskCommand added to _TaskCommand has its IsCancel
        /// checked by every worker and receives progress through ReportValue.
        /// </summary>
        public async Task<bool> UpdateByTemplate(MConditionTemplate aTemplate)
        {
            // The work runs synchronously inside Task.Run, so awaiting callers are not blocked
            // while pages and workers are processed.
            return await Task.Run(() =>
            {
                // An empty column set or a missing filter ends the call with false before any
                // TaskCommand is registered or any count is taken.
                if (aTemplate.Columns == null || aTemplate.Columns.Count == 0 || aTemplate.WhereInfo == null)
                {
                    return false;
                }

                TaskCommand aComm = new TaskCommand();
                this._TaskCommand.Add(aComm);
                aComm.Invoking();
                // TotalCount is taken from the connection's current ExecWhere, sort and group, not
                // from the template filter, so it can differ from the number of UUIDs the loop
                // later finds.
                _EditResult.TotalCount = _Dal.GetTotalRecord(_DBHelper.Conn, _DBHelper.Conn.ExecWhere,
                        _DBHelper.Conn.ExecSort, _DBHelper.Conn.ExecGroup, null, this._Dal.GetSplitTableKey(), null, true);
                // _TaskCurrentCount and _TaskTotalCount are shared with the workers: the loop adds
                // each page size to the total while workers raise the current count per row, so
                // the reported total grows as pages arrive.
                int _TaskCurrentCount = 0;
                int TaskCount = 0;
                int _TaskTotalCount = 0;
                int processCount = 0;
                // _TaskResult is captured by every worker; a worker that throws sets it to false,
                // which stops the other workers at their next row and ends the fetch loop.
                bool _TaskResult = true;
                foreach (var item in aTemplate.Columns)
                {
                    // ReplaceList entries whose first item is below zero and whose second is null
                    // or empty are dropped before any batch update reads them; an entry meeting
                    // only one of these conditions is kept.
                    item.Value.ReplaceList.RemoveAll(e => ObjectUtils.LessZero(e.Item1) && string.IsNullOrEmpty(e.Item2));
                }

                // With no conditions in WhereInfo nothing is fetched, so FinishedCount is set to 0
                // and the result stays true.
                if (aTemplate.WhereInfo.GetCount() > 0)
                {
                    List<Task> processArr = new List<Task>();
                    List<long> taskUuid = new List<long>();
                    // The worker's update command writes only these default update columns, while
                    // BatchUpdateInfo receives the template columns.
                    List<string> _UpdateColumns = GetDefaultUpdateColumns().Select(e => e.ColumnName).ToList();
                    // The user and time are read once, so every BatchUpdateInfo call and every
                    // worker in this call carry the same timestamp.
                    string _UpdateUser = DalLoginInfo.POSTID;
                    DateTime _UpdateTime = EditorContext.GetInstance().Db.GetBaseTimeMs();
                    // key keeps the ExecWhere entry as it was before the loop; later passes
                    // replace ExecWhere[0], but key still refers to this first object.
                    var key = this._DBHelper.Conn.ExecWhere[0] as SqlWhere;
                    long MaxUUID = 0;
                    do
                    {
                        // Each pass fetches at most CrossRecordSize UUIDs matching the template
                        // where and greater than the largest UUID seen so far, in UUID order. The
                        // loop ends only when a pass returns no rows.
                        string sql = @$"select UUID from (select UUID from {_Dal.GetTableName()} {aTemplate.WhereInfo.GetSqlConn(true)}) t where UUID > @MaxUUID order by UUID limit {EditorConfig.CrossRecordSize}";
                        // Only MaxUUID is passed as a parameter; the table name, the filter text
                        // and the page size are placed into the SQL text.
                        taskUuid = ADOHelper.Query<long>(_DBHelper.Conn, CommandType.Text, sql, new { MaxUUID });
                        if (taskUuid.Count == 0)
                        {
                            break;
                        }
                        // Taking the last UUID works because the query sorts ascending: with a
                        // page of 10, 11, 15 the next pass asks for UUID > 15.
                        MaxUUID = taskUuid.Last();
                        _TaskTotalCount += taskUuid.Count;
                        // A new SqlWhere is filled from deserialized JSON copies of the children
                        // of key and of the current ExecWhere[0]. It then replaces ExecWhere[0]
                        // before BatchUpdateInfo, which is given the connection.
                        SqlWhere where = new SqlWhere();
                        var clone1 = key.ToJson().ToObject<SqlWhere>();
                        where.SetChildren(clone1.GetChildren());
                        var clone2 = ((SqlWhere)_DBHelper.Conn.ExecWhere[0]).ToJson().ToObject<SqlWhere>();
                        where.SetChildren(clone2.GetChildren());
                        _DBHelper.Conn.ExecWhere[0] = where;
                        //批量修改
                        _Dal.BatchUpdateInfo(_DBHelper.Conn, CommandType.Text, aTemplate.Columns, _UpdateUser, _UpdateTime);
                        // UUIDList is set after the batch update, so it names the current page's
                        // ids while this page's worker is started.
                        this._DBHelper.Conn.UUIDList = taskUuid;
                        TaskCount++;
                        // A background task is started on every pass with its own copy of the
                        // batch's UUID list. When TaskCount reaches AdvTaskCount, the started tasks
                        // are awaited before the next batch is fetched. For example, with
                        // AdvTaskCount 3, passes 1, 2 and 3 each start a task and pass 3 waits.
                        // A false result from an earlier worker stops further fetching.
                        _TaskResult = MyTask(processArr, new List<long>(taskUuid), _UpdateTime, _UpdateColumns);
                        if (_TaskResult == false)
                        {
                            break;
                        }
                        if (TaskCount >= EditorConfig.AdvTaskCount)
                        {
                            try
                            {
                                // Workers catch their own exceptions, so this catch only logs what
                                // escapes them; the loop then goes on, and these tasks still count
                                // toward processCount.
                                Task.WaitAll(processArr.ToArray());
                            }
                            catch (Exception ee)
                            {
                                EditorContext.GetInstance().Print.Error(ee);
                            }
                            // processCount counts worker tasks, not rows. With 2500 matching rows,
                            // CrossRecordSize 1000 and AdvTaskCount 3, three passes start three
                            // tasks, the fourth pass finds nothing, and FinishedCount ends at 3.
                            processCount += processArr.Count;
                            processArr.Clear();
                            TaskCount = 0;
                        }

                        // Clearing here also empties the list held by _DBHelper.Conn.UUIDList,
                        // since both refer to the same object.
                        taskUuid.Clear();
                    } while (true);

                    // Every pass started its own task, so the tasks still pending are awaited.
                    if (processArr.Count > 0)
                    {
                        try
                        {
                            Task.WaitAll(processArr.ToArray());
                        }
                        catch (Exception e)
                        {
                            EditorContext.GetInstance().Print.Error(e);
                        }

                        processCount += processArr.Count;
                    }
                }

                // FinishedCount holds the number of awaited worker tasks; the workers count rows
                // written in SuccessCount.
                _EditResult.FinishedCount = processCount;
                // The flag is read after every started worker was awaited, so an exception in any
                // of them makes the call return false.
                return _TaskResult;

                // MyTask starts one worker for a page and adds it to processArr. Its return value
                // is _TaskResult as read right after the start, so it mostly reflects workers that
                // already failed; the new worker's own outcome shows only in later reads of the
                // flag.
                bool MyTask(List<Task> processArr, List<long> taskUuid, DateTime _UpdateTime, List<string> _UpdateColumns)
                {
                    Task process = Task.Run(() =>
                    {
                        try
                        {
                            // Checking the flag and IsCancel first lets a queued worker leave
                            // without opening any command once another worker has failed or the
                            // command was cancelled.
                            if (_TaskResult == false)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                return;
                            }

                            List<SqlWhere> list = new List<SqlWhere>();
                            // The select is limited to this page's UUIDs through GetWhereContain
                            // with CurrentEditor.DataId, so each worker writes only rows of its
                            // own page.
                            var sqlWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, CurrentEditor.DataId, taskUuid);

                            list.Add(sqlWhere);
                            // One update command and one tag command are built per worker and
                            // reused for every row, with their parameters refilled before each
                            // execution.
                            var _DBCommond = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray());
                            using (var _QueryCommond = _Dal.GetSelectCommand(_DBHelper.Conn, list, null, null))
                            using (var _TagCommond = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var dr = this.ExecuteReader(_QueryCommond))
                            {
                                MSeniorSubChain model;
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        // The flag and cancellation are checked again for each
                                        // row, so a failure elsewhere or a cancel stops this
                                        // worker midway; rows already written stay written, and
                                        // the using blocks dispose the reader and commands.
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        model = new MSeniorSubChain();
                                        ReaderToModel(dr, model);
                                        // Every row gets the shared timestamp, an empty
                                        // LocalStatus and the Update tag, whatever its earlier
                                        // values, before the default columns are written back.
                                        model.LastUpdateTime = _UpdateTime;
                                        model.LocalStatus = "";
                                        model.Tag = ETagType.Update;
                                        _Dal.SetParameter(_DBCommond, model, _UpdateColumns.ToArray());
                                        this.ExecuteNonQuery(_DBCommond);

                                        // A tag row is written only when IgnoreTagCheck is 0; any
                                        // other value skips it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            SetTagCommandParameter(_TagCommond, model);
                                            this.ExecuteNonQuery(_TagCommond);
                                        }

                                        // The group of each written row is recorded in _TreeStatus
                                        // under SeniorSubChain.
                                        _TreeStatus.Add(EDataType.SeniorSubChain, model.GroupUUID);

                                        // Progress is reported per row as the current count out of
                                        // the running total of fetched UUIDs; with 1000 UUIDs
                                        // fetched so far and 250 rows handled, ReportValue gets
                                        // 250 and 1000.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and the shared flag set to false; it is not
                            // rethrown, so the task itself completes without a fault.
                            EditorContext.GetInstance().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    processArr.Add(process);
                    return _TaskResult;
                }
            });
        }

        /// <summary>
        /// Writes the values in aData to SeniorSubChain rows and returns false for empty input or
        /// when a worker threw. With NeedBackup, pages cover every UUID in the table and each row
        /// goes through the DAL insert command after backup fields are set. Without it, pages
        /// follow the first ExecWhere filter and rows are updated in place.
        /// </summary>
        public async Task<bool> UpdateByColumns(List<AdvColumnInfo> aData, bool NeedBackup)
        {
            return await Task.Run(() =>
            {
                // Null or empty aData returns false before any TaskCommand is registered.
                if (aData == null || aData.Count == 0)
                {
                    return false;
                }

                TaskCommand aComm = new TaskCommand();
                this._TaskCommand.Add(aComm);
                aComm.Invoking();
                // TotalCount decides whether anything runs: when the current ExecWhere matches no
                // rows, no page is fetched, FinishedCount becomes 0, and the call returns true.
                _EditResult.TotalCount = _Dal.GetTotalRecord(_DBHelper.Conn, _DBHelper.Conn.ExecWhere,
                        _DBHelper.Conn.ExecSort, _DBHelper.Conn.ExecGroup, null, this._Dal.GetSplitTableKey(), null, true);
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                int processCount = 0;
                bool _TaskResult = true;
                foreach (var item in aData)
                {
                    // ReplaceList is filtered by the same rule as in UpdateByTemplate, applied
                    // here to each column info directly.
                    item.ReplaceList.RemoveAll(e => ObjectUtils.LessZero(e.Item1) && string.IsNullOrEmpty(e.Item2));
                }

                if (_EditResult.TotalCount > 0)
                {
                    List<Task> processArr = new List<Task>();
                    DateTime _UpdateTime;
                    
                    // TaskCount starts at zero once per call and is used by whichever single
                    // branch runs.
                    int TaskCount = 0;
                    if (NeedBackup)
                    {
                        List<long> taskUuid = new List<long>();
                        // This list of all columns plus backup columns is built here, while each
                        // worker builds its own column list from aData.
                        List<string> _UpdateColumns = GetAllColumns().Select(e => e.ColumnName).ToList();
                        _UpdateColumns.AddRange(GetBakColumns().Select(e => e.ColumnName));
                        string _UpdateUser = DalLoginInfo.POSTID;
                        _UpdateTime = EditorContext.GetInstance().Db.GetBaseTimeMs();
                        long MaxUUID = 0;
                        do
                        {
                            // The backup query applies no filter: pages run over every UUID in the
                            // table in ascending order, independent of ExecWhere.
                            string sql = @$"select UUID from {_Dal.GetTableName()} where UUID > @MaxUUID order by UUID limit {EditorConfig.CrossRecordSize}";
                            taskUuid = ADOHelper.Query<long>(_DBHelper.Conn, CommandType.Text, sql, new { MaxUUID });
                            if (taskUuid.Count == 0)
                            {
                                break;
                            }
                            MaxUUID = taskUuid.Last();
                            // ExecWhere and UUIDList are left unchanged in this branch;
                            // BatchUpdateInfo runs once per page with the whole aData.
                            _TaskTotalCount += taskUuid.Count;
                            //批量修改
                            _Dal.BatchUpdateInfo(_DBHelper.Conn, CommandType.Text, aData, _UpdateUser, _UpdateTime);
                            TaskCount++;
                            // As in UpdateByTemplate, each page gets its own copy of the UUID list
                            // and a worker, and a false flag returned here ends paging.
                            _TaskResult = MyTask(processArr, new List<long>(taskUuid), _UpdateTime);
                            if (_TaskResult == false)
                            {
                                break;
                            }
                            // With AdvTaskCount 2, pages 1 and 2 start workers and page 2 waits
                            // for both before page 3 is fetched.
                            if (TaskCount >= EditorConfig.AdvTaskCount)
                            {
                                try
                                {
                                    Task.WaitAll(processArr.ToArray());
                                }
                                catch (Exception ee)
                                {
                                    EditorContext.GetInstance().Print.Error(ee);
                                }
                                processCount += processArr.Count;
                                processArr.Clear();
                                TaskCount = 0;
                            }

                            taskUuid.Clear();
                        } while (true);


                        // Workers from a final group smaller than AdvTaskCount are awaited here
                        // before the count is taken.
                        if (processArr.Count > 0)
                        {
                            try
                            {
                                Task.WaitAll(processArr.ToArray());
                            }
                            catch (Exception e)
                            {
                                EditorContext.GetInstance().Print.Error(e);
                            }

                            processCount += processArr.Count;
                        }
                    }
                    else
                    {
                        List<long> taskUuid = new List<long>();
                        // LocalStatus is added to the column list in the in-place branch because
                        // workers rewrite it from validation results.
                        List<string> _UpdateColumns = aData.Select(e => e.ColumnName).ToList();
                        _UpdateColumns.Add(CommField.LocalStatus);
                        string _UpdateUser = DalLoginInfo.POSTID;
                        _UpdateTime = EditorContext.GetInstance().Db.GetBaseTimeMs();
                        var key = this._DBHelper.Conn.ExecWhere[0] as SqlWhere;
                        long MaxUUID = 0;
                        do
                        {
                            // key.GetSqlConn(true) supplies the filter text, so pages cover only
                            // rows matching the first ExecWhere entry as it was before the loop.
                            string sql = @$"select UUID from (select UUID from {_Dal.GetTableName()} {key.GetSqlConn(true)}) t where UUID > @MaxUUID order by UUID limit {EditorConfig.CrossRecordSize}";
                            taskUuid = ADOHelper.Query<long>(_DBHelper.Conn, CommandType.Text, sql, new { MaxUUID });
                            if (taskUuid.Count == 0)
                            {
                                break;
                            }
                            MaxUUID = taskUuid.Last();
                            _TaskTotalCount += taskUuid.Count;
                            // Before BatchUpdateInfo, ExecWhere[0] is replaced by a new SqlWhere
                            // that first receives the children of a JSON copy of key and then the
                            // children of a filter on UUID over this page.
                            SqlWhere where = new SqlWhere();
                            var clone1 = key.ToJson().ToObject<SqlWhere>();
                            where.SetChildren(clone1.GetChildren());
                            SqlWhere sqlWhere = new SqlWhere();
                            sqlWhere.AddWhere(ESqlConnectionSign.And, CommField.UUID, taskUuid);
                            where.SetChildren(sqlWhere.GetChildren());
                            _DBHelper.Conn.ExecWhere[0] = where;
                            //批量修改
                            _Dal.BatchUpdateInfo(_DBHelper.Conn, CommandType.Text, aData, _UpdateUser, _UpdateTime);
                            this._DBHelper.Conn.UUIDList = taskUuid;
                            TaskCount++;
                            MyTask(processArr, new List<long>(taskUuid), _UpdateTime);
                            // Paging stops once the shared flag is false, that is, after a worker
                            // has thrown.
                            if (_TaskResult == false)
                            {
                                break;
                            }
                            if (TaskCount >= EditorConfig.AdvTaskCount)
                            {
                                try
                                {
                                    Task.WaitAll(processArr.ToArray());
                                }
                                catch (Exception ee)
                                {
                                    EditorContext.GetInstance().Print.Error(ee);
                                }
                                processCount += processArr.Count;
                                processArr.Clear();
                                TaskCount = 0;
                            }

                            taskUuid.Clear();
                        } while (true);


                        if (processArr.Count > 0)
                        {
                            try
                            {
                                Task.WaitAll(processArr.ToArray());
                            }
                            catch (Exception e)
                            {
                                EditorContext.GetInstance().Print.Error(e);
                            }

                            processCount += processArr.Count;
                        }
                    }
                    


                }

                // As in UpdateByTemplate, FinishedCount is the number of awaited worker tasks.
                _EditResult.FinishedCount = processCount;
                return _TaskResult;

                // This worker re-reads a page, skips locked rows and rows with no editable column,
                // and validates the new values. It then merges the errors into LocalStatus and
                // writes each row by insert or update depending on NeedBackup.
                bool MyTask(List<Task> processArr, List<long> taskUuid, DateTime _UpdateTime)
                {
                    Task process = Task.Run(() =>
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

                            List<SqlWhere> list = new List<SqlWhere>();
                            var sqlWhere = _Dal.GetWhereContain(ESqlConnectionSign.And, CurrentEditor.DataId, taskUuid);

                            list.Add(sqlWhere);
                            // The column list is rebuilt from aData in each worker, and the branch
                            // adds either the backup columns for DataType or LocalStatus.
                            List<string> _UpdateColumns = aData.Select(e => e.ColumnName).ToList();
                            DbCommand _DBCommond;
                            if (NeedBackup)
                            {
                                _UpdateColumns.AddRange(GetBakColumns(DataType).Select(e => e.ColumnName));
                                // With NeedBackup the insert command is used, and below only the
                                // model is set as its parameters; no tag command runs in that
                                // mode.
                                _DBCommond = _Dal.GetInsertCommand(_DBHelper.Conn);
                            }
                            else
                            {
                                _UpdateColumns.Add(CommField.LocalStatus);
                                _DBCommond = _Dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns.ToArray()); 
                            }
                            // Reads and writes here go through _Dal.ExecuteReader and
                            // _Dal.ExecuteNonQuery rather than the class's own methods used by
                            // UpdateByTemplate.
                            using (var QueryCommond = _Dal.GetSelectCommand(_DBHelper.Conn, list, null, null))
                            using (var _TagCommond = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            using (var dr = _Dal.ExecuteReader(QueryCommond))
                            {
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorSubChain model = new MSeniorSubChain();
                                        ReaderToModel(dr, model);
                                        // A row rejected by GetNotLocking is skipped: it advances
                                        // progress but not SuccessCount, so progress can reach the
                                        // total while SuccessCount stays lower.
                                        if (CommFieldHelper.GetNotLocking(this.DataType, model, out var aValue) == false)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        // GetColInfo is given the value from GetNotLocking and the
                                        // edited column names; an empty result also skips the row
                                        // with progress only.
                                        var l = GetColInfo(aValue, aData.Select(e => e.ColumnName).ToList());
                                        if (l.Count == 0)
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }
                                        if (NeedBackup)
                                        {
                                            // SetAddDefault and UpdateBak run on the model, and
                                            // LocalStatus is then restored so the merge below
                                            // starts from the row's stored status.
                                            string oldLocalStatus = model.LocalStatus;
                                            SetAddDefault(aKey, model);
                                            UpdateBak(model);
                                            model.LocalStatus = oldLocalStatus;
                                        }
                                        else
                                        {
                                            model.LastUpdateTime = _UpdateTime;
                                        }

                                        // ToValid checks only the edited columns, and each result
                                        // becomes a LocalStatusModel carrying its column name and
                                        // error code.
                                        List<ValidResult> result = ToValid(aKey, model, aData.Select(e => e.ColumnName).ToList(), true);
                                        List<LocalStatusModel> errors = null;
                                        if (result != null && result.Count > 0)
                                        {
                                            errors = new List<LocalStatusModel>();
                                            foreach (var item in result)
                                            {
                                                LocalStatusModel e = new LocalStatusModel();
                                                e.ColumnName = item.ColumnName;
                                                e.ErrorCode = item.ErrorCode;
                                                errors.Add(e);
                                            }
                                        }
                                        // The merge keeps stored entries for columns not edited
                                        // here and replaces those for edited columns. For example,
                                        // stored entries for A and C with an edit of A that fails
                                        // validation become C plus the new A error. If A passes,
                                        // only C remains, and with nothing left LocalStatus
                                        // becomes an empty string.
                                        var statusArr = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                        if (errors != null && errors.Count > 0)
                                        {
                                            if (statusArr == null)
                                            {
                                                statusArr = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                statusArr.RemoveAll(e => aData.Select(e => e.ColumnName).Contains(e.ColumnName));
                                            }
                                            statusArr.AddRange(errors);
                                        }
                                        else
                                        {
                                            if (statusArr != null)
                                            {
                                                statusArr.RemoveAll(e => aData.Select(e => e.ColumnName).Contains(e.ColumnName));
                                            }
                                        }
                                        if (statusArr == null || statusArr.Count == 0)
                                        {
                                            model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            model.LocalStatus = JsonHelper.SerializeObject(statusArr);
                                        }
                                        // A row tagged MaintainChecking is retagged BatchFix;
                                        // other tags are left as read.
                                        if (model.Tag == ETagType.MaintainChecking)
                                        {
                                            model.Tag = ETagType.BatchFix;
                                        }
                                        // Backup mode writes the whole model through the insert
                                        // command. In-place mode sets DataId and UUID, then the
                                        // chosen columns, and writes the tag row when
                                        // IgnoreTagCheck is 0.
                                        if (NeedBackup)
                                        {
                                            _Dal.SetParameter(_DBCommond, model);
                                            _Dal.ExecuteNonQuery(_DBCommond);
                                        }
                                        else
                                        {
                                            _Dal.SetParameter(_DBCommond, CurrentEditor.DataId, model.UUID);
                                            _Dal.SetParameter(_DBCommond, model, _UpdateColumns.ToArray());
                                            _Dal.ExecuteNonQuery(_DBCommond);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _Dal.SetParameter(_TagCommond, CurrentEditor.DataId, model.UUID);
                                                _Dal.ExecuteNonQuery(_TagCommond);
                                            }
                                        }
                                        if (NeedBackup)
                                        {
                                            // Only backup mode records the row in _GridAgent; both
                                            // modes record its group in _TreeStatus.
                                            _GridAgent.Add(EDataType.SeniorSubChain, model.GroupUUID, model.UUID);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorSubChain, model.GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Same handling as in UpdateByTemplate: log the exception, set the
                            // shared flag to false, and let the task complete.
                            EditorContext.GetInstance().Print.Error(ex);
                            _TaskResult = false;
                        }
                    });

                    processArr.Add(process);
                    return _TaskResult;
                }
            });
        }
    }
}
