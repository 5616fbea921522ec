/*
 * Runs bulk delete, re-add and copy jobs over one table of targeting rows, each as a long-running
 * task that reports progress and a final result through the TaskCommand it is given. Each job
 * first counts the matching rows for progress, then reads them either by one plan UUID or by
 * pieces of a group-UUID list, and handles them one row at a time. In the jobs that remove source
 * rows, a row still tagged WaitUpload is deleted outright along with its grid index entry, while
 * any other row is kept and tagged Delete with a fresh update time. Copy jobs insert a clone under
 * a new UUID from GuidFactory and mark groups as edited in a TreeEditStatusFactory. Cancellation
 * and exceptions both stop the row loop, but only an exception makes the result false.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 【高频投放大精准定向包】业务处理类
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// Removes every row whose plan_uuid equals aPlanUUID: rows tagged WaitUpload are
        /// physically deleted and dropped from the grid index, and any other row is soft-deleted by
        /// setting its tag to Delete. The returned task yields true unless an exception was thrown;
        /// a cancelled run stops early and still yields true.
        /// </summary>
        public Task<bool> DeleteByPlanUUIDTransaction(TaskCommand aComm, long aPlanUUID)
        {
            // The task runs as LongRunning and ignores its state argument; all inputs come from
            // the captured parameters and this instance.
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool result = true;
                // The TaskCommand is reset before any work so progress and cancellation refer to
                // this run only.
                aComm.Initialize(0);
                try
                {
                    // This job scopes the grid index helper to the plan UUID, whereas the
                    // group-based jobs construct it with null.
                    GridIndexFactory gridAgent = new GridIndexFactory(aPlanUUID);
                    int taskCurrentCount = 0;
                    // The total is counted once, before any row is changed, and serves only as the
                    // denominator for progress reports.
                    var taskTotalCount = this.DbHelper.GetRowCount(TableHandle, ESqlConnectionSign.And, "plan_uuid", aPlanUUID);
                    TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(this.DbHelper);
                    // One command object from the connection is the base for both the update and
                    // the delete commands below; both are reused for every row and only their
                    // parameters change.
                    using (var comm = this.DbHelper.Conn.CreateCommand())
                    {
                        // A soft delete writes only these two columns; every other column of the
                        // row keeps its stored value.
                        string[] updateColumns = new string[]
                        {
                            "tag",
                            "last_update_time"
                        };
                        var updateCommand = _Dal.GetUpdateCommand(comm, 0, updateColumns);
                        var deleteCommand = _Dal.GetDeleteCommand(comm, 0);
                        // A single equality filter on plan_uuid selects the rows; the plan-based
                        // jobs do not split the work into pieces.
                        List<SqlWhere> wheres = new List<SqlWhere> { };
                        SqlWhere where1 = _Dal.GetWhere(ESqlConnectionSign.And, "plan_uuid", aPlanUUID);
                        wheres.Add(where1);
                        // ReaderToModel fills only these six columns, so every other property of
                        // the model keeps its default; tag must stay in this list because the
                        // delete branch below depends on it.
                        SqlColumn[] selectColumns =
                        {
                            new SqlColumn( "uuid","",false,false,false ),
                            new SqlColumn( "plan_uuid","",false,false,false ),
                            new SqlColumn( "plan_id","",false,false,false ),
                            new SqlColumn( "adgroup_uuid","",false,false,false ),
                            new SqlColumn( "adgroup_id","",false,false,false ),
                            new SqlColumn( "tag","",false,false,false )
                        };
                        using (var reader = _Dal.ExecuteReader(wheres, null, null, selectColumns))
                        {
                            // A null reader skips the loop entirely, so nothing is changed and the
                            // result stays true.
                            if (reader != null)
                            {
                                while (reader.Read() == true)
                                {
                                    // Checked before each row; result only turns false in the
                                    // catch block, which has already left the loop.
                                    if (result == false)
                                        break;
                                    // Cancellation stops between rows, so rows already handled
                                    // stay deleted or tagged and the reported result remains true.
                                    if (aComm.IsCancel == true)
                                        break;

                                    MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                    BSeniorIosMultiSupremacy.ReaderToModel(reader, item, selectColumns);
                                    // Example: a row still tagged WaitUpload is deleted outright,
                                    // while a row with any other tag is rewritten with tag Delete
                                    // and the current time.
                                    if (item.Tag == ETagType.WaitUpload)
                                    {
                                        // The grid index entry is removed first, then the same
                                        // delete command is rebound to this row's uuid and
                                        // executed.
                                        gridAgent.Delete(EDataType.SeniorIosMultiSupremacy, item.UUID);
                                        _Dal.SetParameter(deleteCommand, "uuid", item.UUID);
                                        _Dal.ExecuteNonQuery(deleteCommand);
                                    }
                                    else
                                    {
                                        //如果Tag为不等于待上传的话，则在此作上级分组置为已编辑
                                        treeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                        // The model is changed in memory first so that the
                                        // SetParameter call below can copy tag and
                                        // last_update_time from it.
                                        item.Tag = ETagType.Delete;
                                        item.LastUpdateTime = DateTime.Now;

                                        // uuid selects the row to update; SetParameter then fills
                                        // the two update columns from the model's properties.
                                        _Dal.SetParameter(updateCommand, "uuid", item.UUID);
                                        BSeniorIosMultiSupremacy._Dal.SetParameter(updateCommand, item, updateColumns);
                                        _Dal.ExecuteNonQuery(updateCommand);
                                    }
                                    // Progress rises by one per handled row whichever branch ran;
                                    // with 3 matching rows the reports are 1/3, 2/3 and 3/3.
                                    MyTools.CountIncrement(ref taskCurrentCount);
                                    aComm.ReportValue(taskCurrentCount, taskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from counting, reading or writing ends the whole job; it is
                    // logged and the result becomes false.
                    Log.Error(ex);
                    result = false;
                }
                // The result is reported to the TaskCommand and also returned, so listeners and
                // callers awaiting the task see the same value.
                aComm.ReportResult(result);
                return result;
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Same delete rules as the plan-based version, but rows are selected by membership of
        /// group_uuid in aGroupUUIDs, and the parent group is marked edited for every row,
        /// including those physically deleted.
        /// </summary>
        public Task<bool> DeleteByGroupUUIDsTransaction(TaskCommand aComm, List<long> aGroupUUIDs)
        {
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool taskResult = true;
                aComm.Initialize(0);
                try
                {
                    // The grid index helper is created without a plan UUID because the groups in
                    // the list may belong to different plans.
                    GridIndexFactory gridAgent = new GridIndexFactory(null);
                    ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                    int taskCurrentCount = 0;
                    // The whole list is counted in one call, so progress runs across all pieces
                    // against a single total.
                    int taskTotalCount = this.DbHelper.GetRowCount(TableHandle, ESqlConnectionSign.And, "group_uuid", aGroupUUIDs);
                    TreeEditStatusFactory treeStatus = new TreeEditStatusFactory(this.DbHelper);
                    SqlColumn[] selectColumns =
                    {
                        new SqlColumn( "uuid","",false,false,false ),
                        new SqlColumn( "plan_uuid","",false,false,false ),
                        new SqlColumn( "plan_id","",false,false,false ),
                        new SqlColumn( "adgroup_uuid","",false,false,false ),
                        new SqlColumn( "adgroup_id","",false,false,false ),
                        new SqlColumn( "tag","",false,false,false )
                    };
                    string[] updateColumns = new string[]
                    {
                        "tag",
                        "last_update_time"
                    };
                    // MyTools.ListSplit yields pieces of the group list; each piece gets its own
                    // WHERE, commands and reader.
                    foreach (var taskUuid in MyTools.ListSplit(aGroupUUIDs))
                    {
                        // These outer checks matter after an inner break: once the reader loop
                        // stops on cancellation, the remaining pieces are skipped too.
                        if (taskResult == false)
                            break;
                        if (aComm.IsCancel == true)
                            break;

                        List<SqlWhere> wheres = new List<SqlWhere> { };
                        // GetWhereContain builds a membership filter on group_uuid for the current
                        // piece.
                        var where = _Dal.GetWhereContain(ESqlConnectionSign.And, "group_uuid", taskUuid);
                        wheres.Add(where);
                        // Select, update and delete commands are built per piece on DbHelper.Conn
                        // and disposed when that piece finishes.
                        using (var selectCommand = _Dal.GetSelectCommand(this.DbHelper.Conn, wheres, null, null, selectColumns))
                        {
                            using (var updateCommand = _Dal.GetUpdateCommand(DbHelper.Conn, 0, updateColumns))
                            {
                                using (var deleteCommand = _Dal.GetDeleteCommand(DbHelper.Conn, 0))
                                {
                                    using (var reader = _Dal.ExecuteReader(selectCommand))
                                    {
                                        if (reader != null)
                                        {
                                            while (reader.Read() == true)
                                            {
                                                if (taskResult == false)
                                                    break;
                                                if (aComm.IsCancel == true)
                                                    break;

                                                MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                                BSeniorIosMultiSupremacy.ReaderToModel(reader, item, selectColumns);
                                                // The WaitUpload test decides between a physical
                                                // delete and a tag update, exactly as in the
                                                // plan-based delete.
                                                if (item.Tag == ETagType.WaitUpload)
                                                {
                                                    gridAgent.Delete(EDataType.SeniorIosMultiSupremacy, item.UUID);
                                                    _Dal.SetParameter(deleteCommand, "uuid", item.UUID);
                                                    _Dal.ExecuteNonQuery(deleteCommand);
                                                }
                                                else
                                                {
                                                    // The model's tag and time are changed before
                                                    // SetParameter, which reads them from the model.
                                                    item.Tag = ETagType.Delete;
                                                    item.LastUpdateTime = DateTime.Now;

                                                    _Dal.SetParameter(updateCommand, "uuid", item.UUID);
                                                    BSeniorIosMultiSupremacy._Dal.SetParameter(updateCommand, item, updateColumns);
                                                    _Dal.ExecuteNonQuery(updateCommand);
                                                }
                                                parentDic[item.GroupUUID] = item.GroupUUID;
                                                // Unlike the plan-based delete, the group is marked
                                                // edited for every row, whether it was deleted or
                                                // tagged.
                                                treeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                                // Progress counts rows, not pieces; with pieces of 2
                                                // and 1 matching rows the reports are 1/3, 2/3, then
                                                // 3/3.
                                                MyTools.CountIncrement(ref taskCurrentCount);
                                                aComm.ReportValue(taskCurrentCount, taskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in any piece ends the job; pieces and rows already handled keep
                    // their changes as written by this code.
                    Log.Error(ex);
                    taskResult = false;
                }
                aComm.ReportResult(taskResult);
                return taskResult;
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// For every row in the listed groups, inserts a copy with the row's own plan and group
        /// identifiers under a new UUID, then deletes or tags the original, so each row ends up
        /// replaced by one with a fresh UUID.
        /// </summary>
        public Task<bool> DeleteReAddTransaction(TaskCommand aComm, List<long> aGroupUUIDs, DBKey aKey)
        {
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool _TaskResult = true;
                aComm.Initialize(0);
                try
                {
                    // Grid index updates here cover both the new rows and the removed originals.
                    var _GridAgent = new GridIndexFactory(null);
                    int _TaskCurrentCount = 0;
                    // Counted once over the whole group list before any insert, so rows added
                    // during the run are not part of the total.
                    int _TaskTotalCount = this.DbHelper.GetRowCount(TableHandle, ESqlConnectionSign.And, "group_uuid", aGroupUUIDs);
                    TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(this.DbHelper);
                    SqlColumn[] _SelectColumns =
                    {
                        new SqlColumn( "uuid","",false,false,false ),
                        new SqlColumn( "plan_uuid","",false,false,false ),
                        new SqlColumn( "plan_id","",false,false,false ),
                        new SqlColumn( "adgroup_uuid","",false,false,false ),
                        new SqlColumn( "adgroup_id","",false,false,false ),
                        new SqlColumn( "tag","",false,false,false )
                    };
                    string[] _UpdateColumns = new string[]
                    {
                        "tag",
                        "last_update_time"
                    };
                    // Each piece of the group list is filtered, read and processed in turn;
                    // cancellation or a failure skips the remaining pieces.
                    foreach (var taskUuid in MyTools.ListSplit(aGroupUUIDs))
                    {
                        if (_TaskResult == false)
                            break;
                        if (aComm.IsCancel == true)
                            break;

                        List<SqlWhere> wheres = new List<SqlWhere> { };
                        var where = _Dal.GetWhereContain(ESqlConnectionSign.And, "group_uuid", taskUuid);
                        wheres.Add(where);
                        using (var selectCommand = _Dal.GetSelectCommand(this.DbHelper.Conn, wheres, null, null, _SelectColumns))
                        {
                            using (var updateCommand = _Dal.GetUpdateCommand(DbHelper.Conn, 0, _UpdateColumns))
                            {
                                using (var deleteCommand = _Dal.GetDeleteCommand(DbHelper.Conn, 0))
                                {
                                    using (var reader = _Dal.ExecuteReader(selectCommand))
                                    {
                                        if (reader != null)
                                        {
                                            while (reader.Read() == true)
                                            {
                                                if (_TaskResult == false)
                                                    break;
                                                if (aComm.IsCancel == true)
                                                    break;

                                                MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                                // The model is filled from the read row so its UUID,
                                                // plan and group values can be passed to the copy
                                                // command and the delete branch.
                                                BSeniorIosMultiSupremacy.ReaderToModel(reader, item, _SelectColumns);

                                                //创建新条目
                                                long newUuid = GuidFactory.GetGuid(aKey);
                                                // The copy command takes the source uuid, the row's
                                                // own plan and group identifiers and the new uuid;
                                                // it is built per row on DbHelper.Conn.
                                                var copyCommand = _Dal.GetDeleteReAddCommand(this.DbHelper.Conn, item.UUID, item.PlanUUID, item.PlanID, item.GroupUUID, item.GroupID, newUuid);
                                                // The copy is executed before the original is
                                                // touched, so by the time the original is deleted or
                                                // tagged, its replacement already exists.
                                                _Dal.ExecuteNonQuery(copyCommand);

                                                // The new uuid is indexed under the same group the
                                                // original belonged to.
                                                _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID, newUuid);

                                                // The original is then handled exactly as in the
                                                // delete jobs: physical delete if WaitUpload,
                                                // otherwise tagged Delete.
                                                if (item.Tag == ETagType.WaitUpload)
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, item.UUID);
                                                    _Dal.SetParameter(deleteCommand, "uuid", item.UUID);
                                                    _Dal.ExecuteNonQuery(deleteCommand);
                                                }
                                                else
                                                {
                                                    item.Tag = ETagType.Delete;
                                                    item.LastUpdateTime = DateTime.Now;

                                                    _Dal.SetParameter(updateCommand, "uuid", item.UUID);
                                                    BSeniorIosMultiSupremacy._Dal.SetParameter(updateCommand, item, _UpdateColumns);
                                                    _Dal.ExecuteNonQuery(updateCommand);
                                                }

                                                // The group is marked edited once per row; it is the
                                                // same group for the new row and the original.
                                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    _TaskResult = false;
                }
                aComm.ReportResult(_TaskResult);
                return _TaskResult;
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Copies every row of the listed groups into the target group aGroup under new UUIDs, then
        /// deletes or tags each source row as the delete jobs do, so the rows leave their source
        /// groups.
        /// </summary>
        public Task<bool> CopyByGroupUUIDsTransaction(TaskCommand aComm, List<long> aGroupUUIDs, DBKey aKey, MGroup aGroup)
        {
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool _TaskResult = true;
                aComm.Initialize(0);
                try
                {
                    // The grid index helper receives both the new rows under aGroup and the
                    // removal of WaitUpload originals.
                    var _GridAgent = new GridIndexFactory(null);
                    ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                    int _TaskCurrentCount = 0;
                    // The total is the number of source rows in the listed groups, one progress
                    // step per copied row.
                    int _TaskTotalCount = this.DbHelper.GetRowCount(TableHandle, ESqlConnectionSign.And, "group_uuid", aGroupUUIDs);
                    TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(this.DbHelper);
                    SqlColumn[] _SelectColumns =
                    {
                        new SqlColumn( "uuid","",false,false,false ),
                        new SqlColumn( "plan_uuid","",false,false,false ),
                        new SqlColumn( "plan_id","",false,false,false ),
                        new SqlColumn( "adgroup_uuid","",false,false,false ),
                        new SqlColumn( "adgroup_id","",false,false,false ),
                        new SqlColumn( "tag","",false,false,false )
                    };
                    string[] _UpdateColumns = new string[]
                    {
                        "tag",
                        "last_update_time"
                    };
                    // Each piece of the group list is processed in turn; the checks below stop
                    // before the next piece on cancellation.
                    foreach (var taskUuid in MyTools.ListSplit(aGroupUUIDs))
                    {
                        if (_TaskResult == false)
                            break;
                        if (aComm.IsCancel == true)
                            break;

                        List<SqlWhere> wheres = new List<SqlWhere> { };
                        var where = _Dal.GetWhereContain(ESqlConnectionSign.And, "group_uuid", taskUuid);
                        wheres.Add(where);
                        using (var selectCommand = _Dal.GetSelectCommand(this.DbHelper.Conn, wheres, null, null, _SelectColumns))
                        {
                            using (var updateCommand = _Dal.GetUpdateCommand(DbHelper.Conn, 0, _UpdateColumns))
                            {
                                using (var deleteCommand = _Dal.GetDeleteCommand(DbHelper.Conn, 0))
                                {
                                    using (var reader = _Dal.ExecuteReader(selectCommand))
                                    {
                                        if (reader != null)
                                        {
                                            while (reader.Read() == true)
                                            {
                                                if (_TaskResult == false)
                                                    break;
                                                if (aComm.IsCancel == true)
                                                    break;

                                                MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                                BSeniorIosMultiSupremacy.ReaderToModel(reader, item, _SelectColumns);

                                                //复制到指定对象
                                                long newUuid = GuidFactory.GetGuid(aKey);
                                                // Only the source uuid comes from the read row; plan
                                                // and group identifiers of the copy all come from
                                                // aGroup.
                                                var copyCommand = _Dal.GetCopyCommand(this.DbHelper.Conn, item.UUID, aGroup.PlanUUID, aGroup.PlanID, aGroup.UUID, aGroup.ID, newUuid);
                                                _Dal.ExecuteNonQuery(copyCommand);

                                                // The new row is indexed and the target group is
                                                // marked edited before the source row is changed.
                                                _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, aGroup.UUID, newUuid);
                                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aGroup.UUID);

                                                _ParentDic[item.GroupUUID] = aGroup.UUID;

                                                // After the copy exists, the source row is deleted
                                                // if still WaitUpload, otherwise tagged Delete with
                                                // the current time.
                                                if (item.Tag == ETagType.WaitUpload)
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, item.UUID);
                                                    _Dal.SetParameter(deleteCommand, "uuid", item.UUID);
                                                    _Dal.ExecuteNonQuery(deleteCommand);
                                                }
                                                else
                                                {
                                                    item.Tag = ETagType.Delete;
                                                    item.LastUpdateTime = DateTime.Now;

                                                    _Dal.SetParameter(updateCommand, "uuid", item.UUID);
                                                    BSeniorIosMultiSupremacy._Dal.SetParameter(updateCommand, item, _UpdateColumns);
                                                    _Dal.ExecuteNonQuery(updateCommand);
                                                }
                                                // Both ends are marked edited: a row moved from
                                                // group A into group B adds B above and A here.
                                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                                _ParentDic[item.GroupUUID] = item.GroupUUID;
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                // Progress advances once per source row after both
                                                // its copy and its removal or tag update are done.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An exception stops the whole job; copies and source changes already executed
                    // stay as written by this code.
                    Log.Error(ex);
                    _TaskResult = false;
                }
                aComm.ReportResult(_TaskResult);
                return _TaskResult;
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Plan-based form of the group copy: every row of plan aPlanUUID is copied into aGroup
        /// under a new UUID, and the source row is then deleted or tagged Delete.
        /// </summary>
        public Task<bool> CopyByPlanUUIDTransaction(TaskCommand aComm, long aPlanUUID, DBKey aKey, MGroup aGroup)
        {
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool _TaskResult = true;
                aComm.Initialize(0);
                try
                {

                    // The grid index helper is created without a plan here, unlike the plan-based
                    // delete, which passes the plan UUID.
                    var _GridAgent = new GridIndexFactory(null);
                    ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                    int _TaskCurrentCount = 0;
                    // Rows are counted on the same database they are read from and written to.
                    int _TaskTotalCount = this.DbHelper.GetRowCount(TableHandle, ESqlConnectionSign.And, "plan_uuid", aPlanUUID);
                    TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(this.DbHelper);
                    SqlColumn[] _SelectColumns =
                    {
                        new SqlColumn( "uuid","",false,false,false ),
                        new SqlColumn( "plan_uuid","",false,false,false ),
                        new SqlColumn( "plan_id","",false,false,false ),
                        new SqlColumn( "adgroup_uuid","",false,false,false ),
                        new SqlColumn( "adgroup_id","",false,false,false ),
                        new SqlColumn( "tag","",false,false,false )
                    };
                    string[] _UpdateColumns = new string[]
                    {
                        "tag",
                        "last_update_time"
                    };
                    // As in the plan-based delete, one command object is the base for the reusable
                    // update and delete commands.
                    using (var comm = this.DbHelper.Conn.CreateCommand())
                    {
                        var updateCommand = _Dal.GetUpdateCommand(comm, 0, _UpdateColumns);
                        var deleteCommand = _Dal.GetDeleteCommand(comm, 0);
                        List<SqlWhere> wheres = new List<SqlWhere> { };
                        // An equality filter on plan_uuid selects all source rows in one reader.
                        SqlWhere where1 = _Dal.GetWhere(ESqlConnectionSign.And, "plan_uuid", aPlanUUID);
                        wheres.Add(where1);
                        using (var reader = _Dal.ExecuteReader(wheres, null, null, _SelectColumns))
                        {
                            if (reader != null)
                            {
                                while (reader.Read() == true)
                                {
                                    if (_TaskResult == false)
                                        break;
                                    if (aComm.IsCancel == true)
                                        break;

                                    MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                    BSeniorIosMultiSupremacy.ReaderToModel(reader, item, _SelectColumns);

                                    //复制到指定对象
                                    long newUuid = GuidFactory.GetGuid(aKey);
                                    // Each row gets its own copy command on DbHelper.Conn,
                                    // targeting aGroup's plan and group with the freshly generated
                                    // uuid.
                                    var copyCommand = _Dal.GetCopyCommand(this.DbHelper.Conn, item.UUID, aGroup.PlanUUID, aGroup.PlanID, aGroup.UUID, aGroup.ID, newUuid);
                                    _Dal.ExecuteNonQuery(copyCommand);

                                    //创建索引
                                    _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, aGroup.UUID, newUuid);
                                    // The target group is marked edited once per copied row.
                                    _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, aGroup.UUID);
                                    _ParentDic[item.GroupUUID] = aGroup.UUID;

                                    // The source row is handled only after its copy is written:
                                    // physical delete if WaitUpload, otherwise tagged Delete.
                                    if (item.Tag == ETagType.WaitUpload)
                                    {
                                        _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, item.UUID);
                                        _Dal.SetParameter(deleteCommand, "uuid", item.UUID);
                                        _Dal.ExecuteNonQuery(deleteCommand);
                                    }
                                    else
                                    {
                                        item.Tag = ETagType.Delete;
                                        item.LastUpdateTime = DateTime.Now;

                                        _Dal.SetParameter(updateCommand, "uuid", item.UUID);
                                        BSeniorIosMultiSupremacy._Dal.SetParameter(updateCommand, item, _UpdateColumns);
                                        _Dal.ExecuteNonQuery(updateCommand);
                                    }
                                    // The source group is marked edited as well, so both the
                                    // target and the source groups are recorded.
                                    _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                    _ParentDic[item.GroupUUID] = item.GroupUUID;
                                    // Progress counts source rows; with 2 rows in the plan the
                                    // reports are 1/2 and 2/2.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    _TaskResult = false;
                }
                aComm.ReportResult(_TaskResult);
                return _TaskResult;
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Copies every row of plan aPlanUUID from the source database into aGroup under new UUIDs;
        /// source rows are only read, never deleted or tagged, and the grid index is not updated.
        /// </summary>
        public Task<bool> CrossPlanCopyByPlanUUIDTransaction(TaskCommand aComm, long aPlanUUID, DBKey aKey, MGroup aGroup)
        {
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool _TaskResult = true;
                aComm.Initialize(0);
                try
                {
                    var _GridAgent = new GridIndexFactory(null);
                    ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                    int _TaskCurrentCount = 0;
                    // The total is counted on DbHelperSource because the rows are read from there.
                    int _TaskTotalCount = this.DbHelperSource.GetRowCount(TableHandle, ESqlConnectionSign.And, "plan_uuid", aPlanUUID);
                    // The tree status helper is built on DbHelper, not on the source helper used
                    // for reading and copying.
                    TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(this.DbHelper);
                    SqlColumn[] _SelectColumns =
                    {
                        new SqlColumn( "uuid","",false,false,false ),
                        new SqlColumn( "plan_uuid","",false,false,false ),
                        new SqlColumn( "plan_id","",false,false,false ),
                        new SqlColumn( "adgroup_uuid","",false,false,false ),
                        new SqlColumn( "adgroup_id","",false,false,false ),
                        new SqlColumn( "tag","",false,false,false )
                    };

                    // The filter is built with _Dal but handed to the source helper's BaseDal,
                    // which runs the reader against the source data.
                    List<SqlWhere> wheres = new List<SqlWhere> { };
                    SqlWhere where1 = _Dal.GetWhere(ESqlConnectionSign.And, "plan_uuid", aPlanUUID);
                    wheres.Add(where1);

                    //公共处理
                    using (var reader = this.DbHelperSource.BaseDal.ExecuteReader(wheres, null, null, _SelectColumns))
                    {
                        // A null reader means no row is copied and the result stays true.
                        if (reader != null)
                        {
                            while (reader.Read() == true)
                            {
                                // result only becomes false in the catch block, so in practice the
                                // loop stops here only on cancellation or end of rows.
                                if (_TaskResult == false)
                                    break;
                                if (aComm.IsCancel == true)
                                    break;

                                MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                BSeniorIosMultiSupremacy.ReaderToModel(reader, item, _SelectColumns);

                                //复制到指定对象
                                long newUuid = GuidFactory.GetGuid(aKey);
                                // The copy command is built on DbHelperSource.Conn and executed
                                // through _Dal; the copy takes aGroup's plan and group
                                // identifiers.
                                var copyCommand = _Dal.GetCopyCommand(this.DbHelperSource.Conn, item.UUID, aGroup.PlanUUID, aGroup.PlanID, aGroup.UUID, aGroup.ID, newUuid);
                                _Dal.ExecuteNonQuery(copyCommand);

                                // The group marked edited is the read row's group value, recorded
                                // in the tree status built on DbHelper.
                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                // One progress step per copied row against the source count.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the copy; rows copied before it are left as written by
                    // this code.
                    Log.Error(ex);
                    _TaskResult = false;
                }
                aComm.ReportResult(_TaskResult);
                return _TaskResult;
            }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Group-list form of the cross-plan copy: rows whose group_uuid is in aGroupUUIDs are read
        /// from the source database piece by piece and copied into aGroup under new UUIDs, leaving
        /// the source rows unchanged.
        /// </summary>
        public Task<bool> CrossPlanCopyByGroupUUIDsTransaction(TaskCommand aComm, List<long> aGroupUUIDs, DBKey aKey, MGroup aGroup)
        {
            return Task<bool>.Factory.StartNew((Func<object, bool>)(_ =>
            {
                bool _TaskResult = true;
                aComm.Initialize(0);
                try
                {
                    var _GridAgent = new GridIndexFactory(null);
                    ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                    int _TaskCurrentCount = 0;
                    // Counted once over the whole list on the source helper, before any copy is
                    // made.
                    int _TaskTotalCount = this.DbHelperSource.GetRowCount(TableHandle, ESqlConnectionSign.And, "group_uuid", aGroupUUIDs);
                    TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(this.DbHelper);
                    SqlColumn[] _SelectColumns =
                    {
                        new SqlColumn( "uuid","",false,false,false ),
                        new SqlColumn( "plan_uuid","",false,false,false ),
                        new SqlColumn( "plan_id","",false,false,false ),
                        new SqlColumn( "adgroup_uuid","",false,false,false ),
                        new SqlColumn( "adgroup_id","",false,false,false ),
                        new SqlColumn( "tag","",false,false,false )
                    };
                    // Each piece of the group list gets its own membership filter and reader on
                    // the source helper.
                    foreach (var taskUuid in MyTools.ListSplit(aGroupUUIDs))
                    {
                        if (_TaskResult == false)
                            break;
                        if (aComm.IsCancel == true)
                            break;

                        List<SqlWhere> wheres = new List<SqlWhere> { };
                        var where = _Dal.GetWhereContain(ESqlConnectionSign.And, "group_uuid", taskUuid);
                        wheres.Add(where);
                        // Only a reader is opened per piece; no update or delete commands are
                        // built because source rows stay as they are.
                        using (var reader = this.DbHelperSource.BaseDal.ExecuteReader(wheres, null, null, _SelectColumns))
                        {
                            if (reader != null)
                            {
                                while (reader.Read() == true)
                                {
                                    if (_TaskResult == false)
                                        break;
                                    if (aComm.IsCancel == true)
                                        break;

                                    MSeniorIosMultiSupremacy item = new MSeniorIosMultiSupremacy();
                                    BSeniorIosMultiSupremacy.ReaderToModel(reader, item, _SelectColumns);

                                    //复制到指定对象
                                    long newUuid = GuidFactory.GetGuid(aKey);
                                    // As in the plan-based cross-plan copy, the command is built
                                    // on the source connection with aGroup's identifiers and a new
                                    // uuid per row.
                                    var copyCommand = _Dal.GetCopyCommand(this.DbHelperSource.Conn, item.UUID, aGroup.PlanUUID, aGroup.PlanID, aGroup.UUID, aGroup.ID, newUuid);
                                    _Dal.ExecuteNonQuery(copyCommand);

                                    _ParentDic[item.GroupUUID] = aGroup.UUID;
                                    // The read row's group value is marked edited in the tree
                                    // status built on DbHelper.
                                    _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, item.GroupUUID);
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    // Progress runs across all pieces against the single source
                                    // total.
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception in any piece ends the job and makes the result false; a
                    // cancelled run still reports true.
                    Log.Error(ex);
                    _TaskResult = false;
                }
                aComm.ReportResult(_TaskResult);
                return _TaskResult;
            }), TaskCreationOptions.LongRunning);
        }
    }
}
