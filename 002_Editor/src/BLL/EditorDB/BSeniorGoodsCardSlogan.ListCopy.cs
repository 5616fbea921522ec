/*
 * Bulk operations for MSeniorGoodsCardSlogan rows, each run through Tasking.TaskLoopLimit:
 * inserting rows read from one database into another under a target group, copying rows to new
 * UUIDs under a group, and applying one batch text edit to many rows in place. Every method
 * follows the same path: a callback receives a taskUuid, builds a UUID condition, opens a select
 * reader, turns each row into a model with ReaderToModel, writes through the Dal, then records the
 * affected group in GridIndexFactory, TreeEditStatusFactory or the parent dictionary and reports
 * progress on the TaskCommand. The captured flag _TaskResult and aComm.IsCancel are checked before
 * each row, so a failure or a cancel stops the rest of the run. The add and edit paths also merge
 * ToValid errors into the row's LocalStatus JSON before saving.
 */
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        #region 批量添加台量列表数据
        /// <summary>
        /// 执行添加数据
        /// </summary>
        /// <param name="_SourceDBHelper">外部信息</param>
        /// <param name="_TargetDBHelper">外部信息</param>
        /// <param name="aKey">外部信息</param>
        /// <param name="_ValidColumns">外部信息</param>
        /// <param name="_Para">外部信息</param>
        /// <param name="aComm">外部信息</param>
        /// <param name="_GridAgent">外部信息</param>
        public static void A_AddList(DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, List<string> _ValidColumns, string _Para, TaskCommand aComm, GridIndexFactory _GridAgent)
        {
            // Inserts rows read from the source database into the target database. Each row takes
            // its fields from the source reader, is placed under aKey.ParentGroup, gets
            // new-position defaults, is validated and tracked, and is then written through one
            // insert command that is reused for every row.
            try
            {
                // Any missing dependency ends the call silently, with no progress reported;
                // _ValidColumns and _Para are not checked here because they are only handed on to
                // UpdateTrackPara.
                if (_SourceDBHelper == null || _TargetDBHelper == null || aKey == null || aComm == null || _GridAgent == null)
                {
                    return;
                }
                //执行分组同层复制
                MGroup _ParentGroup = aKey.ParentGroup;
                // These locals are assigned by TaskLoopLimit and captured by the callback, so a
                // failure that sets _TaskResult to false is seen by later callbacks and by the row
                // loop, and the running count keeps growing across callbacks instead of
                // restarting.
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                Tasking.TaskLoopLimit(aComm, out _TaskCurrentCount, out _TaskTotalCount, out _TaskResult, (taskUuid) =>
                {
                    try
                    {
                        // Checked at the start of each callback so that no reader is opened once
                        // an earlier callback has failed or the command was cancelled; the same
                        // two checks are repeated before every row below.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        // Restricts the select to rows whose UUID matches the value this callback
                        // was given; GetWhereContain builds the condition on the UUID column and
                        // joins it with And.
                        SqlWhere _PlanWhere = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWheres.Add(_PlanWhere);
                        using (DbCommand _SelectCommand = Dal.GetSelectCommand(_SourceDBHelper.Conn, _SqlWheres))
                        {
                            // The insert command is built once per callback and reused for every
                            // row; Dal.SetParameter refills its parameters from the current model
                            // before each execution.
                            using (DbCommand _AddCommand = Dal.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                using (DbDataReader _TaskReader = Dal.ExecuteReader(_SelectCommand))
                                {
                                    // A null reader is treated as no rows, so the callback ends
                                    // without inserting anything or reporting progress.
                                    if (_TaskReader != null)
                                    {
                                        while (_TaskReader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                                            BSeniorGoodsCardSlogan.ReaderToModel(_TaskReader, _Model);
                                            // Group and plan identity come from the target parent
                                            // group and replace whatever the source row carried,
                                            // so every inserted row lands under aKey.ParentGroup
                                            // and its plan.
                                            _Model.GroupID = _ParentGroup.ID;
                                            _Model.GroupUUID = _ParentGroup.UUID;
                                            _Model.PlanID = _ParentGroup.PlanID;
                                            _Model.PlanUUID = _ParentGroup.PlanUUID;

                                            // Applied after the group fields are set and before
                                            // validation, so ToValid and the tracking see the
                                            // defaulted values.
                                            SetAddDefault(aKey, _Model);//新位置，默认参数

                                            //字段验证，成功存入实体列表中
                                            var _Cols = new List<string> { "Code", "Name", "SortTagColor", "Info" };
                                            // Validation here always covers these four columns,
                                            // whatever _ValidColumns holds; the same list decides
                                            // which stored LocalStatus entries are replaced below.
                                            var _Results = ToValid(aKey, _Model, _Cols);

                                            var _NewLocalData = new List<LocalStatusModel>();
                                            if (_Results != null && _Results.Count > 0)
                                            {
                                                foreach (var item in _Results)
                                                {
                                                    var temp = new LocalStatusModel();
                                                    temp.ColumnName = item.ColumnName;
                                                    temp.ErrorCode = item.ErrorCode;
                                                    _NewLocalData.Add(temp);
                                                }
                                            }
                                            // Merge rule: stored entries for the four validated
                                            // columns are dropped and replaced by the fresh
                                            // errors, while entries for other columns survive.
                                            // Example: stored [Name, Price] plus a new Code error
                                            // gives [Price, Code]; stored [Name] with no new
                                            // errors gives an empty list.
                                            var _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            if (_NewLocalData != null && _NewLocalData.Count > 0)
                                            {
                                                if (_Status == null)
                                                {
                                                    _Status = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _Status.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                                _Status.AddRange(_NewLocalData);
                                            }
                                            else
                                            {
                                                if (_Status != null)
                                                {
                                                    _Status.RemoveAll(e => _Cols.Contains(e.ColumnName));
                                                }
                                            }
                                            string _Status1 = _Model.LocalStatus;
                                            // A null or empty merged list is stored as an empty
                                            // string, so a row with no outstanding errors carries
                                            // no status JSON; otherwise the merged list is
                                            // serialized back.
                                            if (_Status == null || _Status.Count == 0)
                                            {
                                                _Status1 = "";
                                            }
                                            else
                                            {
                                                _Status1 = JsonHelper.SerializeObject(_Status);
                                            }
                                            _Model.LocalStatus = _Status1;
                                            //日志跟踪
                                            UpdateTrackPara(aKey, _Model, _ValidColumns, _Para);

                                            //存到表中
                                            Dal.SetParameter(_AddCommand, _Model);
                                            Dal.ExecuteNonQuery(_AddCommand);
                                            // The grid entry is keyed by the model's GroupUUID,
                                            // which was set to the target group's UUID above, and
                                            // is added only after the insert has executed without
                                            // throwing.
                                            _GridAgent.Add(EDataType.V_Number, _Model.GroupUUID, _Model.UUID);

                                            // The counter is incremented by reference through
                                            // MyTools.CountIncrement and reported together with
                                            // the total after every inserted row.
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
                        // A callback failure is logged and recorded in _TaskResult rather than
                        // cancelling aComm, so later callbacks and rows return early and the
                        // exception does not leave the callback.
                        Tasking.PubAgent.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                // Failures outside the callbacks, such as in TaskLoopLimit itself, cancel the
                // whole command and go to the application logger instead of the task publisher.
                aComm.IsCancel = true;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion




        #region 批量复制单位分组
        /// <summary>
        /// Copies each selected row within the same database to a new UUID under _Key.ParentGroup
        /// through Dal.GetCopyCommand, then indexes the copy in the grid; rows are read with only
        /// the columns in _SelectColumns.
        /// </summary>
        public static void A_CopyListToTargetGroup(DBKey _Key, TaskCommand aComm, DBHelper _DBHelper, SqlColumn[] _SelectColumns, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ConcurrentDictionary<long, long> _ParentDic)
        {
            //版本管理界面，不要执行SetParentJsonUuid;这里禁止操作结果JSON
            try
            {
                if (_DBHelper == null || _Key == null || aComm == null || _GridAgent == null)
                {
                    return;
                }
                // The target group is read once before the loop and shared by every callback, so
                // all copies in this run go to the same plan and group.
                MGroup _ParentGroup = _Key.ParentGroup;
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                Tasking.TaskLoopLimit(aComm, out _TaskCurrentCount, out _TaskTotalCount, out _TaskResult, (taskUuid) =>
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
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _PlanWhere = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWheres.Add(_PlanWhere);
                        // Only _SelectColumns are read, and ReaderToModel receives the same array
                        // so it maps just those columns; GetCopyCommand is given only the source
                        // UUID and target ids, so the model is needed here for its UUID.
                        using (DbCommand _TaskCommand = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                        {
                            using (DbDataReader _TaskReader = Dal.ExecuteReader(_TaskCommand))
                            {
                                if (_TaskReader != null)
                                {
                                    while (_TaskReader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_TaskReader, _Model, _SelectColumns);
                                        //此处id为原分组id，将id修改为新分组ID
                                        long _NewUUID = GuidFactory.GetGuid(_Key);
                                        // Each row gets its own new UUID from GuidFactory for _Key
                                        // and is copied under the target plan and group, both
                                        // given by UUID and by numeric ID.
                                        DbCommand _EditCommand = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                        Dal.ExecuteNonQuery(_EditCommand);
                                        // The new row is indexed under the target group, as in
                                        // A_CopyListToGroup. No tree status or parent mapping is
                                        // recorded in this method.
                                        _GridAgent.Add(EDataType.V_Number, _ParentGroup.UUID, _NewUUID);
                                        // Progress advances once per copied row and is reported
                                        // against the total set by TaskLoopLimit.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike A_AddList, a callback failure here cancels the whole command, so
                        // any later callback returns at its IsCancel check.
                        aComm.IsCancel = true;
                        Tasking.PubAgent.Print.Error(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                aComm.IsCancel = true;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }


        }


        /// <summary>
        /// Same per-row copy as A_CopyListToTargetGroup, but each copy also marks the target group
        /// in _TreeStatus and records it in _ParentDic.
        /// </summary>
        public static void A_CopyListToGroup(DBKey _Key, TaskCommand aComm, DBHelper _DBHelper, SqlColumn[] _SelectColumns, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ConcurrentDictionary<long, long> _ParentDic)
        {
            //不在迁移上下文，不需要父id复用单个操作方法
            //EParentJson.V_Reset单个操作，，此处不需要SetParentJsonUuid
            try
            {
                if (_DBHelper == null || _Key == null || aComm == null || _GridAgent == null)
                {
                    return;
                }
                // Taken from _Key once, so every callback copies into the same group even though
                // each row gets its own new UUID.
                MGroup _ParentGroup = _Key.ParentGroup;
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                Tasking.TaskLoopLimit(aComm, out _TaskCurrentCount, out _TaskTotalCount, out _TaskResult, (taskUuid) =>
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
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _PlanWhere = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWheres.Add(_PlanWhere);
                        using (DbCommand _TaskCommand = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                        {
                            using (DbDataReader _TaskReader = Dal.ExecuteReader(_TaskCommand))
                            {
                                if (_TaskReader != null)
                                {
                                    while (_TaskReader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_TaskReader, _Model, _SelectColumns);
                                        //此处id为原分组id，将id修改为新分组ID
                                        long _NewUUID = GuidFactory.GetGuid(_Key);
                                        DbCommand _EditCommand = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                        Dal.ExecuteNonQuery(_EditCommand);
                                        // The grid index, tree status and parent dictionary are
                                        // updated for every copied row; the same target UUID is
                                        // written each time, so repeats simply overwrite one
                                        // _ParentDic entry.
                                        _GridAgent.Add(EDataType.V_Number, _ParentGroup.UUID, _NewUUID);
                                        //Json处理
                                        _TreeStatus.Add(EDataType.V_Number, _ParentGroup.UUID);
                                        // The target group is recorded under its own UUID; the
                                        // source group is left unchanged by the copy.
                                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                        // One increment per copied row keeps the reported count
                                        // equal to the number of copy commands run.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing callback cancels aComm, so any later callback stops at its
                        // IsCancel check instead of copying more rows.
                        aComm.IsCancel = true;
                        Tasking.PubAgent.Print.Error(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                aComm.IsCancel = true;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }



        /// <summary>
        /// Copies each row to the target group like A_CopyListToGroup, then settles the source row:
        /// a source tagged V_Del is removed from the grid index and deleted, any other is re-tagged
        /// V_Update with a fresh LastUpdateTime and written back with the UpdateXYWHEndTime
        /// columns. Both the target group and the source row's group are marked in _TreeStatus and
        /// _ParentDic.
        /// </summary>
        public static void C_CopyListToGroup(DBKey aKey, TaskCommand aComm, DBHelper _DBHelper, SqlColumn[] _SelectColumns, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, ConcurrentDictionary<long, long> _ParentDic)
        {
            //不在迁移上下文，不需要父id复用单个操作方法
            //EParentJson.V_Reset单个操作，，此处不需要SetParentJsonUuid
            //EUpdateState.V_Update 修改
            try
            {
                if (_DBHelper == null || aKey == null || aComm == null || _GridAgent == null)
                {
                    return;
                }
                MGroup _ParentGroup = aKey.ParentGroup;
                // The update column set is fixed to UpdateXYWHEndTime for every row and is used
                // both to build the update command and to bind its values, so the two stay in
                // step.
                string[] _UpdateColumns = UpdateXYWHEndTime;
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                Tasking.TaskLoopLimit(aComm, out _TaskCurrentCount, out _TaskTotalCount, out _TaskResult, (taskUuid) =>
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
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _PlanWhere = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWheres.Add(_PlanWhere);
                        using (DbCommand _TaskCommand = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                        {
                            // The update and delete commands are built once per callback and bound
                            // to each row's UUID through SetParameter before they run.
                            using (DbCommand _UpdateCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                            {
                                using (DbCommand _DeleteCommand = Dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                {
                                    using (DbDataReader _TaskReader = Dal.ExecuteReader(_TaskCommand))
                                    {
                                        if (_TaskReader != null)
                                        {
                                            while (_TaskReader.Read())
                                            {
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                                if (aComm.IsCancel)
                                                {
                                                    return;
                                                }
                                                MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                                                ReaderToModel(_TaskReader, _Model, _SelectColumns);

                                                //此处id为原分组id，将id修改为新分组ID
                                                long _NewUUID = GuidFactory.GetGuid(aKey);
                                                // The copy is made before the source row is deleted
                                                // or updated, so the new row exists even when the
                                                // source row is removed below.
                                                DbCommand _EditCommand = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                                Dal.ExecuteNonQuery(_EditCommand);
                                                _GridAgent.Add(EDataType.V_Number, _ParentGroup.UUID, _NewUUID);
                                                //Json处理
                                                _TreeStatus.Add(EDataType.V_Number, _ParentGroup.UUID);
                                                _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                                // Decided by the source Tag as read, before it is
                                                // changed: only V_Del takes the delete path, and
                                                // every other tag becomes V_Update.
                                                if (_Model.Tag == ETagType.V_Del)
                                                {
                                                    // The source UUID leaves the grid index before its
                                                    // database delete, while the new copy stays indexed
                                                    // under the target group.
                                                    _GridAgent.Delete(EDataType.V_Number, _Model.UUID);
                                                    Dal.SetParameter(_DeleteCommand, "UUID", _Model.UUID);
                                                    Dal.ExecuteNonQuery(_DeleteCommand);
                                                }
                                                else
                                                {
                                                    // Tag and LastUpdateTime are set on the model before
                                                    // binding, so they are written whenever they are
                                                    // among the UpdateXYWHEndTime columns.
                                                    _Model.Tag = ETagType.V_Update;
                                                    _Model.LastUpdateTime = DateTime.Now;
                                                    Dal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                                                    Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                                    Dal.ExecuteNonQuery(_UpdateCommand);
                                                }
                                                // _Model.GroupUUID is the source group as read by
                                                // ReaderToModel, so that group is marked as well;
                                                // when source and target groups are the same, the
                                                // same key is just rewritten.
                                                _TreeStatus.Add(EDataType.V_Number, _Model.GroupUUID);
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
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
                        // Here a callback failure only clears _TaskResult, so later callbacks and
                        // rows stop without the command being cancelled.
                        Tasking.PubAgent.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                aComm.IsCancel = true;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }
        #endregion

        #region 批量组内复制
        /// <summary>
        /// 组内复制（一步操作）
        /// </summary>
        /// <param name="aKey">外部信息</param>
        /// <param name="aComm">外部信息</param>
        /// <param name="_DBHelper">外部信息</param>
        /// <param name="_GridAgent">外部信息</param>
        /// <param name="_TreeStatus">外部信息</param>
        /// <param name="_SelectColumns">外部信息</param>
        /// <param name="_ParentDic">外部信息</param>
        public static void A_CopyListGroupInto(DBKey aKey, TaskCommand aComm, DBHelper _DBHelper, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, SqlColumn[] _SelectColumns, ConcurrentDictionary<long, long> _ParentDic)
        {
            //直接迁移实体和表格，JSON直接在状态树迁移
            try
            {
                // _TreeStatus is required here as well; a missing parent group is raised as an
                // exception, which the outer catch logs and turns into a cancelled command.
                if (_DBHelper == null || aKey == null || aComm == null || _GridAgent == null || _TreeStatus == null)
                {
                    return;
                }
                if (aKey.ParentGroup == null)
                {
                    throw new Exception("ADV_数据_接口_复制分组报错，分组为空");
                }

                // The group is taken before aKey is replaced by its clone and then set on the
                // clone, so the lookup below and GuidFactory work on the clone instead of the
                // caller's key object.
                MGroup _Group = aKey.ParentGroup;
                aKey = aKey.Clone();
                aKey.ParentGroup = _Group;
                aKey.SearchGroupModel(aKey.ParentGroup.UUID);

                // Read after SearchGroupModel, so the group used for every copy is whatever that
                // lookup left in the clone's ParentGroup.
                MGroup _ParentGroup = aKey.ParentGroup; 

                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                Tasking.TaskLoopLimit(aComm, out _TaskCurrentCount, out _TaskTotalCount, out _TaskResult, (taskUuid) =>
                {
                    try
                    {

                        // This callback has no up-front _TaskResult or IsCancel check; those flags
                        // are tested only per row inside the read loop, so a callback still opens
                        // its reader before stopping.
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _PlanWhere = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWheres.Add(_PlanWhere);
                        using (DbCommand _TaskCommand = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres, null, null, _SelectColumns))
                        {
                            using (DbDataReader _TaskReader = Dal.ExecuteReader(_TaskCommand))
                            {
                                if (_TaskReader != null)
                                {
                                    while (_TaskReader.Read())
                                    {
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_TaskReader, _Model, _SelectColumns);

                                        //此处id为原分组id，将id修改为新分组ID
                                        long _NewUUID = GuidFactory.GetGuid(aKey);

                                        // Same copy step as the other group copies, with the new
                                        // UUID drawn from the cloned aKey.
                                        DbCommand _EditCommand = Dal.GetCopyCommand(_DBHelper.Conn, _Model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, _NewUUID);
                                        Dal.ExecuteNonQuery(_EditCommand);
                                        // The copy is indexed under the target group, and that
                                        // group is marked in the tree status and parent dictionary
                                        // so the state tree can be updated for it.
                                        _GridAgent.Add(EDataType.V_Number, _ParentGroup.UUID, _NewUUID);
                                        _TreeStatus.Add(EDataType.V_Number, _ParentGroup.UUID);
                                        _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Recording the failure in _TaskResult makes the remaining rows of every
                        // later callback return at the per-row check.
                        Tasking.PubAgent.Print.Error(ex);
                        _TaskResult = false;
                    }
                });
            }
            catch (Exception ex)
            {
                aComm.IsCancel = true;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 批量编辑文本
        /// <summary>
        /// Applies the batch edit in aData to every selected row in place. Each row is re-tagged,
        /// stamped, changed by SetColumn, revalidated on the edited columns, tracked, and written
        /// back through one update command limited to aData.Coloums.
        /// </summary>
        public static void A_EditBatchString(DBKey aKey, TaskCommand aComm, DBHelper _DBHelper, URLEditModel aData, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            try
            {
                if (_DBHelper == null || aKey == null || aData == null || aComm == null || _GridAgent == null)
                {
                    return;
                }
                // One timestamp is taken before the loop, so every row edited in this run gets the
                // same LastUpdateTime.
                DateTime _UpdateTime = DateTime.Now;
                // Only columns in this list are written by the update, so the Tag, LastUpdateTime
                // and LocalStatus values set below reach the table only when aData.Coloums names
                // them.
                List<string> _UpdateColumns = new List<string>(aData.Coloums);

                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = 0;
                Tasking.TaskLoopLimit(aComm, out _TaskCurrentCount, out _TaskTotalCount, out _TaskResult, (taskUuid) =>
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
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _PlanWhere = Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                        _SqlWheres.Add(_PlanWhere);
                        //无需记住操作前的记录，直接修改完成即可
                        using (DbCommand _TaskCommand = Dal.GetSelectCommand(_DBHelper.Conn, _SqlWheres))
                        {
                            // Built once per callback for the chosen columns and rebound to each
                            // row by UUID before it executes.
                            using (DbCommand _EditCommand = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            {
                                using (DbDataReader _TaskReader = Dal.ExecuteReader(_TaskCommand))
                                {
                                    if (_TaskReader != null)
                                    {
                                        while (_TaskReader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                                            // The select and ReaderToModel take no column list
                                            // here, unlike the copy methods, so SetColumn and
                                            // validation start from the whole stored row.
                                            ReaderToModel(_TaskReader, _Model);
                                            // Rows tagged V_Add keep that tag; any other tag,
                                            // including V_Del, becomes V_Update.
                                            if (_Model.Tag != ETagType.V_Add)
                                            {
                                                _Model.Tag = ETagType.V_Update;
                                            }

                                            _Model.LastUpdateTime = _UpdateTime;
                                            // SetColumn runs before ToValid so that validation
                                            // checks the edited values, and it receives
                                            // _EditResult, which every row of the run shares.
                                            SetColumn(_Model, aData, _EditResult);
                                            //字段验证，成功存入实体列表中
                                            var _Results = ToValid(aKey, _Model, aData.Coloums);
                                            var _NewLocalData = new List<LocalStatusModel>();
                                            if (_Results != null && _Results.Count > 0)
                                            {
                                                foreach (var item in _Results)
                                                {
                                                    var temp = new LocalStatusModel();
                                                    temp.ColumnName = item.ColumnName;
                                                    temp.ErrorCode = item.ErrorCode;
                                                    _NewLocalData.Add(temp);
                                                }
                                            }
                                            // Same merge as in A_AddList, but keyed on
                                            // aData.Coloums: stored entries for edited columns are
                                            // replaced by the new errors, and entries for other
                                            // columns are kept. Example: editing [Name] on a row
                                            // whose status holds [Name, Code], with Name now
                                            // valid, leaves [Code].
                                            var _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                            if (_NewLocalData != null && _NewLocalData.Count > 0)
                                            {
                                                if (_Status == null)
                                                {
                                                    _Status = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    _Status.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                                _Status.AddRange(_NewLocalData);
                                            }
                                            else
                                            {
                                                if (_Status != null)
                                                {
                                                    _Status.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                                }
                                            }
                                            string _Status1 = _Model.LocalStatus;
                                            // If no errors remain, the status is cleared to an
                                            // empty string; otherwise the merged list is
                                            // serialized back onto the model before binding.
                                            if (_Status == null || _Status.Count == 0)
                                            {
                                                _Status1 = "";
                                            }
                                            else
                                            {
                                                _Status1 = JsonHelper.SerializeObject(_Status);
                                            }
                                            _Model.LocalStatus = _Status1;
                                            // Tracking gets the edit column list and no _Para
                                            // argument, unlike the add path.
                                            UpdateTrackPara(aKey, _Model, _UpdateColumns);
                                            //存到表中
                                            Dal.SetParameter(_EditCommand, "UUID", _Model.UUID);
                                            Dal.SetParameter(_EditCommand, _Model, _UpdateColumns.ToArray());
                                            Dal.ExecuteNonQuery(_EditCommand);

                                            // Only the row's group is marked in the tree status;
                                            // an in-place edit does not touch the grid index.
                                            _TreeStatus.Add(EDataType.V_Number, _Model.GroupUUID);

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
                        // A failing callback cancels aComm, so later callbacks stop at their
                        // IsCancel check; rows already written stay updated.
                        aComm.IsCancel = true;
                        Tasking.PubAgent.Print.Error(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors raised outside the callbacks also cancel the command and are logged
                // through the application logger.
                aComm.IsCancel = true;
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
