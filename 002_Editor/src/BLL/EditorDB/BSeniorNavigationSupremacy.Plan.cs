/*
 * Applies plan-level cut, copy, merge and commit to rows of the navigation supremacy table. Each
 * method takes row UUIDs from the keys of dics and reads them in slices of
 * MyConstCommConfig.ReadNum. Each slice runs on a task that is awaited before the next slice is
 * chosen. Per row it changes the table through dal commands on one DBHelper connection, keeps the
 * grid index (_GridAgent) and tree edit status (_TreeStatus) in step, and reports progress to
 * aComm. Afterwards the touched groups go to BJWGroup.RevokeProcess and the tree status is saved.
 * On success without cancel, edit-state operation types are written back, and the connection is
 * closed in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Pro.Common;
using System.Threading.Tasks;
using System.Threading;
using System.Data;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///     规划遗留项：导航至尊表业务类
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        ///     剪切
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="dics"></param>
        /// <returns></returns>
        public bool PlanCut(TaskCommand aComm, ConcurrentDictionary<long, List<long>> dics, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent)
        {
            // taskResult is what the method returns; the separate _TaskResult below is the flag
            // the slice tasks clear when one of them throws.
            var taskResult = false;
            // Logged with the runtime type name when a slice fails or when the method itself
            // throws.
            string taskMessage = GetType() + ".PlanCut Error";
            // eom holds the edit-state operation types read before any row is touched. It stays
            // empty when the group or its edit source is not found, and it is written back only
            // after a successful, uncancelled run.
            Dictionary<byte, ushort> eom = new Dictionary<byte, ushort>();
            // Marking a row deleted writes only these two columns, so the update command is bound
            // to just the tag and the update time.
            string[] _UpdateColumns = new string[] { FieldConst.Tag, FieldConst.LastUpdateTime };

            //SqlColumn
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                    new SqlColumn("", "*"),
            };

            #region 编辑备份

            // billFeatureParentKey is not a parameter of this method, so this reads the class
            // member; its FeatureID picks the group whose edit source supplies the plan UUID for
            // the operation-type lookup.
            JW_Group jgroup = ((DBGroup)_Group).GetModelByKey(billFeatureParentKey.FeatureID);
            if (jgroup != null)
            {
                JW_EditSource jsource = ((DBEditSource)_EditSource).GetModel(jgroup.SourceUUID);
                if (jsource != null)
                {
                    eom = ((DBEditState)_EditState).MergeOperatiomTypeListToDic(jsource.PLANUUID, jgroup.UUID, (ISqlWhereFactory)_EditSource.SqlWhere, ConstGridData.AllFilterOperatiomType);
                }
            }

            #endregion

            // Every slice and the later revoke share this one connection. It is closed in finally,
            // which also runs on the early return for an empty dics.
            DBHelper _DBHelper = new DBHelper(DBConnection.aBoxDB);
            try
            {
                // Only the keys are used, as row UUIDs; the value lists in dics are not read by
                // this method.
                List<long> ls = dics.Keys.ToList();
                if (ls.Count == 0)
                {
                    taskResult = true;
                    return taskResult;
                }

                List<long> ls1 = new List<long>();
                // First slice: the whole list when it is shorter than ReadNum, otherwise its first
                // ReadNum keys. _ReadNum is a class member set to the full key count in both
                // branches, so every method here overwrites it on each call.
                if (ls.Count < MyConstCommConfig.ReadNum)
                {
                    ls1 = ls;
                    _ReadNum = ls.Count;
                }
                else
                {
                    ls1 = ls.Take(MyConstCommConfig.ReadNum).ToList();
                    _ReadNum = ls.Count;
                }

                // These locals are captured by the task lambda. A slice that throws sets
                // _TaskResult to false, and every later slice and row then returns at once without
                // touching the table.
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = ls.Count;
                int _taskWhileCount = 0;
                // Progress runs from 0 to the key count, one step per row read. Only this opening
                // report carries the operation label; the per-row reports pass null.
                aComm.SingleTaskMaxCount = _TaskTotalCount;
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllPlanOperationCut);

                // Used as a set of the group UUIDs that were touched, gathered for RevokeProcess
                // after the last slice.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // Slice loop traced with ReadNum 100 and 250 keys: passes cover keys 0–99, 100–199
                // and 200–249, then Skip(300) yields an empty list and the loop ends. With 30 keys
                // the first pass takes all 30 and Skip(100) ends it.
                while (ls1.Count > 0)
                {
                    // The slice runs on a task, but task.Wait below blocks until it finishes, so
                    // slices run one after another and never overlap. The slice itself is handed
                    // in as the task state.
                    var task = Task.Factory.StartNew(taskUuid =>
                    {
                        try
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;

                            // The slice is selected with a UUID-contains condition over all
                            // columns.
                            List<SqlWhere> lsSqlWheres = new List<SqlWhere>();
                            //设置条件查询
                            SqlWhere sqlWhere1 = dal.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);

                            // The update and delete commands are built once per slice with a zero
                            // UUID and rebound to each row through SetParameter before they run.
                            using (DbCommand _SelectCommand = dal.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, _SelectColumns))
                            {
                                using (DbCommand _UpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                {
                                    using (DbCommand _DeleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader dbReader = dal.ExecuteReader(_SelectCommand))
                                        {
                                            if (dbReader != null)
                                            {
                                                while (dbReader.Read())
                                                {
                                                    // Checked per row as well as per slice, so a failure
                                                    // in this slice or a cancel stops the reading
                                                    // mid-slice.
                                                    if (!_TaskResult) return;
                                                    if (aComm.IsCancel) return;
                                                    MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();

                                                    // Fills the model from every selected column of the
                                                    // current row.
                                                    ReaderToModel(dbReader, model, _SelectColumns);

                                                    // Rows tagged Add are dropped from the grid index
                                                    // and deleted from the table. Every other row stays
                                                    // in the table, tagged Delete with the current time,
                                                    // through the two-column update.
                                                    if (model.Tag == ETagType.Add)
                                                    {
                                                        _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, model.UUID);
                                                        dal.SetParameter(_DeleteCommand, FieldConst.UUID, model.UUID);
                                                        dal.ExecuteNonQuery(_DeleteCommand);
                                                    }
                                                    else
                                                    {
                                                        model.Tag = ETagType.Delete;
                                                        model.LastUpdateTime = DateTime.Now;
                                                        dal.SetParameter(_UpdateCommand, FieldConst.UUID, model.UUID);
                                                        dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                                        dal.ExecuteNonQuery(_UpdateCommand);
                                                    }

                                                    // The row's group is recorded in the local set and
                                                    // in the tree status once per row; the dictionary
                                                    // keeps each group only once.
                                                    _ParentDic[model.GroupUUID] = model.GroupUUID;

                                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID);

                                                    // Each row read counts as one progress step, whether
                                                    // it was deleted or only tagged.
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            UtilMdbLayerFactory.MdbLayer.Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, ls1);
                    task.Wait();

                    if (_ReadNum <= 0)
                    {
                        break;
                    }
                    else if (ls.Count < _ReadNum)
                    {
                        ls1 = ls.ToList();
                        _ReadNum = ls.Count;
                    }
                    else
                    {
                        // The next slice skips (pass + 1) × ReadNum keys. For example, at pass 0
                        // with ReadNum 100 it takes keys 100–199, and at pass 1 it takes keys
                        // 200–299.
                        ls1 = ls.Skip((_taskWhileCount + 1) * MyConstCommConfig.ReadNum).Take(MyConstCommConfig.ReadNum).ToList();
                    }
                    Thread.Sleep(MyConstConfig.ZeroMilliseconds);
                    // Holds the next pass while the processed count has not gone past this pass's
                    // offset, _taskWhileCount * ReadNum. An ended batch task, a failed batch or a
                    // cancel ends the wait.
                    while (_TaskResult && !task.IsCompleted && (_TaskCurrentCount + 1 < _TaskTotalCount * (_taskWhileCount + 2)) && _taskWhileCount * MyConstCommConfig.ReadNum >= _TaskCurrentCount)
                    {
                        if (aComm.IsCancel) break;
                        Thread.Sleep(MyConstConfig.ThreadSleepDefault);
                    }
                    _taskWhileCount++;
                }

                #region 节点处理

                // Each touched group goes once to RevokeProcess on the same connection. This also
                // runs after a failed or cancelled slice, with whatever groups were gathered
                // before it stopped.
                long[] arrayParent = _ParentDic.Select(d => d.Key).ToArray();
                new BJWGroup(_DBHelper).RevokeProcess(aComm, EDataType.SeniorNavigationSupremacy, arrayParent);

                #endregion

                #region 更新编辑状态表

                // The tree status is saved before the result is checked, so it is saved on failure
                // as well.
                _TreeStatus.Save(aComm);

                #endregion

                // A cancel does not make the result false: the run still returns true, but it
                // skips writing eom back.
                if (_TaskResult)
                {
                    // The operation types read before the changes are written back under the
                    // source plan UUID and the feature ID, through the same connection.
                    if (!aComm.IsCancel)
                    {
                        ((DBEditState)_EditState).AddOperatiomTypeListToSource(_Group.SqlWhere.Source.BillFeaturePlanUUID, billFeatureParentKey.FeatureID, eom, ConstGridData.AllFilterOperatiomType, _DBHelper);
                    }
                    taskResult = true;
                }
                else
                {
                    // The slice's own exception was already logged inside the task; this adds the
                    // method-level message.
                    UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage);
                    taskResult = false;
                }
            }
            catch (Exception ex)
            {
                // Covers errors outside the slice tasks, such as in RevokeProcess or in the tree
                // status save.
                UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage, ex);
                taskResult = false;
            }
            finally
            {
                // Runs on every exit, including the empty-input return.
                _DBHelper.CloseConn();
            }
            return taskResult;
        }
        /// <summary>
        ///     复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="dics"></param>
        /// <returns></returns>
        public bool PlanCopy(TaskCommand aComm, ConcurrentDictionary<long, List<long>> dics, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent)
        {
            var taskResult = false;
            string taskMessage = GetType() + ".PlanCopy Error";
            Dictionary<byte, ushort> eom = new Dictionary<byte, ushort>();
            string[] _UpdateColumns = new string[] { FieldConst.Tag, FieldConst.LastUpdateTime };

            //SqlColumn
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                    new SqlColumn("", "*"),
            };

            #region 编辑备份

            // As in PlanCut, the operation types are read up front from the member key's group and
            // its edit source, and they stay empty if either lookup finds nothing.
            JW_Group jgroup = ((DBGroup)_Group).GetModelByKey(billFeatureParentKey.FeatureID);
            if (jgroup != null)
            {
                JW_EditSource jsource = ((DBEditSource)_EditSource).GetModel(jgroup.SourceUUID);
                if (jsource != null)
                {
                    eom = ((DBEditState)_EditState).MergeOperatiomTypeListToDic(jsource.PLANUUID, jgroup.UUID, (ISqlWhereFactory)_EditSource.SqlWhere, ConstGridData.AllFilterOperatiomType);
                }
            }

            #endregion

            // The same database as PlanCut, one connection for all slices, closed in finally.
            DBHelper _DBHelper = new DBHelper(DBConnection.aBoxDB);
            try
            {
                // The keys are the row UUIDs to copy; the value lists are not read.
                List<long> ls = dics.Keys.ToList();
                if (ls.Count == 0)
                {
                    taskResult = true;
                    return taskResult;
                }

                List<long> ls1 = new List<long>();
                if (ls.Count < MyConstCommConfig.ReadNum)
                {
                    ls1 = ls;
                    _ReadNum = ls.Count;
                }
                else
                {
                    ls1 = ls.Take(MyConstCommConfig.ReadNum).ToList();
                    _ReadNum = ls.Count;
                }

                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = ls.Count;
                int _taskWhileCount = 0;
                aComm.SingleTaskMaxCount = _TaskTotalCount;
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllPlanOperationCopy);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // Slicing, the failure flag and progress work exactly as in PlanCut.
                while (ls1.Count > 0)
                {
                    var task = Task.Factory.StartNew(taskUuid =>
                    {
                        try
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;

                            List<SqlWhere> lsSqlWheres = new List<SqlWhere>();
                            //设置条件查询
                            SqlWhere sqlWhere1 = dal.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);

                            using (DbCommand _SelectCommand = dal.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, _SelectColumns))
                            {
                                using (DbCommand _UpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                {
                                    using (DbCommand _DeleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader dbReader = dal.ExecuteReader(_SelectCommand))
                                        {
                                            if (dbReader != null)
                                            {
                                                while (dbReader.Read())
                                                {
                                                    if (!_TaskResult) return;
                                                    if (aComm.IsCancel) return;
                                                    MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();

                                                    ReaderToModel(dbReader, model, _SelectColumns);

                                                    // A new UUID is drawn from the member key for each
                                                    // row. The delete-and-re-add command gets the row's
                                                    // own plan and group, so the new row lands in the
                                                    // same group and is indexed under it.
                                                    long nextGuid = GuidFactory.GetGuid(billFeatureParentKey);
                                                    DbCommand _deleteReaddCommand = dal.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, nextGuid);
                                                    dal.ExecuteNonQuery(_deleteReaddCommand);
                                                    _GridAgent.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID, nextGuid);

                                                    // After the new row is written, the source row is
                                                    // handled as in PlanCut: deleted when tagged Add,
                                                    // otherwise tagged Delete with the current time.
                                                    if (model.Tag == ETagType.Add)
                                                    {
                                                        _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, model.UUID);
                                                        dal.SetParameter(_DeleteCommand, FieldConst.UUID, model.UUID);
                                                        dal.ExecuteNonQuery(_DeleteCommand);
                                                    }
                                                    else
                                                    {
                                                        model.Tag = ETagType.Delete;
                                                        model.LastUpdateTime = DateTime.Now;
                                                        dal.SetParameter(_UpdateCommand, FieldConst.UUID, model.UUID);
                                                        dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                                        dal.ExecuteNonQuery(_UpdateCommand);
                                                    }

                                                    // The group recorded here is both the source row's
                                                    // group and the new row's group.
                                                    _ParentDic[model.GroupUUID] = model.GroupUUID;

                                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID);

                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            UtilMdbLayerFactory.MdbLayer.Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, ls1);
                    // The next slice is chosen only after this one has finished.
                    task.Wait();
                    if (_ReadNum <= 0)
                    {
                        break;
                    }
                    else if (ls.Count < _ReadNum)
                    {
                        ls1 = ls.ToList();
                        _ReadNum = ls.Count;
                    }
                    else
                    {
                        ls1 = ls.Skip((_taskWhileCount + 1) * MyConstCommConfig.ReadNum).Take(MyConstCommConfig.ReadNum).ToList();
                    }
                    Thread.Sleep(MyConstConfig.ZeroMilliseconds);
                    // Waits until the processed count passes the current offset, or until the
                    // batch task has ended, failed or been cancelled.
                    while (_TaskResult && !task.IsCompleted && (_TaskCurrentCount + 1 < _TaskTotalCount * (_taskWhileCount + 2)) && _taskWhileCount * MyConstCommConfig.ReadNum >= _TaskCurrentCount)
                    {
                        if (aComm.IsCancel) break;
                        Thread.Sleep(MyConstConfig.ThreadSleepDefault);
                    }
                    _taskWhileCount++;
                }

                #region 节点处理

                // RevokeProcess receives the groups of the source rows, which also hold the newly
                // written rows.
                long[] arrayParent = _ParentDic.Select(d => d.Key).ToArray();
                new BJWGroup(_DBHelper).RevokeProcess(aComm, EDataType.SeniorNavigationSupremacy, arrayParent);

                #endregion

                #region 更新编辑状态表

                _TreeStatus.Save(aComm);

                #endregion

                if (_TaskResult)
                {
                    // Operation types go back only when the run was not cancelled; a cancelled run
                    // still returns true.
                    if (!aComm.IsCancel)
                    {
                        ((DBEditState)_EditState).AddOperatiomTypeListToSource(_Group.SqlWhere.Source.BillFeaturePlanUUID, billFeatureParentKey.FeatureID, eom, ConstGridData.AllFilterOperatiomType, _DBHelper);
                    }
                    taskResult = true;
                }
                else
                {
                    UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage);
                    taskResult = false;
                }
            }
            catch (Exception ex)
            {
                UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage, ex);
                taskResult = false;
            }
            finally
            {
                _DBHelper.CloseConn();
            }
            return taskResult;
        }
        /// <summary>
        ///     合并投放
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="billFeatureChildKey">投放组全键</param>
        /// <param name="billFeatureParentKey">原始组全键</param>
        /// <param name="dics">投放OG 合并Source</param>
        /// <returns></returns>
        public bool PlanMerge(TaskCommand aComm, DBKey billFeatureChildKey, DBKey billFeatureParentKey, ConcurrentDictionary<long, List<long>> dics, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent, Presenter presenter = null)
        {
            var taskResult = false;
            string taskMessage = GetType() + ".PlanMerge Error";

            List<SqlColumn> lsSelectColumn = new List<SqlColumn>();
            lsSelectColumn.Add(new SqlColumn("", "*"));
            SqlColumn[] _SelectColumns = lsSelectColumn.ToArray();

            // Only the tag and update time are written when a child row is marked deleted.
            string[] _UpdateColumns = new string[] { FieldConst.Tag, FieldConst.LastUpdateTime };

            // Reads and writes go to the database chosen by the child key's feature ID, not to the
            // one used by cut and copy.
            DBHelper _DBHelper = new DBHelper(DBConnection.FeatureID02(billFeatureChildKey.FeatureID));
            try
            {
                // Each key is a child row UUID. The value lists are not read during the slices,
                // but the whole dics is handed to the edit state at the end.
                List<long> ls = dics.Keys.ToList();
                if (ls.Count == 0)
                {
                    taskResult = true;
                    return taskResult;
                }

                List<long> ls1 = new List<long>();
                if (ls.Count < MyConstCommConfig.ReadNum)
                {
                    ls1 = ls;
                    _ReadNum = ls.Count;
                }
                else
                {
                    ls1 = ls.Take(MyConstCommConfig.ReadNum).ToList();
                    _ReadNum = ls.Count;
                }

                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = ls.Count;
                int _taskWhileCount = 0;
                aComm.SingleTaskMaxCount = _TaskTotalCount;
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllPlanMerge);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // The target group is looked up once, by the parent key, before any slice; every
                // copied row is placed under it.
                MGroup _ParentGroup = ((DBGroup)_Group).GetModelByKey(billFeatureParentKey);

                while (ls1.Count > 0)
                {
                    var task = Task.Factory.StartNew(taskUuid =>
                    {
                        try
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;

                            List<SqlWhere> lsSqlWheres = new List<SqlWhere>();
                            //设置条件查询
                            SqlWhere sqlWhere1 = dal.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);

                            using (DbCommand _SelectCommand = dal.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, _SelectColumns))
                            {
                                using (DbCommand _UpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                {
                                    using (DbCommand _DeleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader dbReader = dal.ExecuteReader(_SelectCommand))
                                        {
                                            if (dbReader != null)
                                            {
                                                while (dbReader.Read())
                                                {
                                                    if (!_TaskResult) return;
                                                    if (aComm.IsCancel) return;
                                                    MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();

                                                    ReaderToModel(dbReader, model, _SelectColumns);

                                                    //子表删除 写入主表 关联 父OGUUID
                                                    long nextGuid = GuidFactory.GetGuid(billFeatureParentKey);
                                                    // Copies the child row into the parent group under a
                                                    // UUID drawn from the parent key. The child row is
                                                    // then retired as in PlanCut.
                                                    DbCommand _CopyCommand = dal.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, nextGuid);
                                                    dal.ExecuteNonQuery(_CopyCommand);
                                                    // The new row is indexed under the parent group, not
                                                    // under the child row's group.
                                                    _GridAgent.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID, nextGuid);

                                                    // The tree status is marked for the parent group on
                                                    // every row.
                                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID);
                                                    // The parent group is recorded here and the source
                                                    // row's group below, so both reach RevokeProcess.
                                                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                                    if (model.Tag == ETagType.Add)
                                                    {
                                                        _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, model.UUID);
                                                        dal.SetParameter(_DeleteCommand, FieldConst.UUID, model.UUID);
                                                        dal.ExecuteNonQuery(_DeleteCommand);
                                                    }
                                                    else
                                                    {
                                                        model.Tag = ETagType.Delete;
                                                        model.LastUpdateTime = DateTime.Now;
                                                        dal.SetParameter(_UpdateCommand, FieldConst.UUID, model.UUID);
                                                        dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                                        dal.ExecuteNonQuery(_UpdateCommand);
                                                    }

                                                    // The child row's own group is marked too, so the
                                                    // tree status covers both sides of the merge.
                                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID);
                                                    _ParentDic[model.GroupUUID] = model.GroupUUID;

                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            UtilMdbLayerFactory.MdbLayer.Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, ls1);
                    task.Wait();
                    // Slicing and the wait below follow the same rules as in PlanCut.
                    if (_ReadNum <= 0)
                    {
                        break;
                    }
                    else if (ls.Count < _ReadNum)
                    {
                        ls1 = ls.ToList();
                        _ReadNum = ls.Count;
                    }
                    else
                    {
                        ls1 = ls.Skip((_taskWhileCount + 1) * MyConstCommConfig.ReadNum).Take(MyConstCommConfig.ReadNum).ToList();
                    }
                    Thread.Sleep(MyConstConfig.ZeroMilliseconds);
                    // Waits until the processed count passes the current offset, or until the
                    // batch task has ended, failed or been cancelled.
                    while (_TaskResult && !task.IsCompleted && (_TaskCurrentCount + 1 < _TaskTotalCount * (_taskWhileCount + 2)) && _taskWhileCount * MyConstCommConfig.ReadNum >= _TaskCurrentCount)
                    {
                        if (aComm.IsCancel) break;
                        Thread.Sleep(MyConstConfig.ThreadSleepDefault);
                    }
                    _taskWhileCount++;
                }

                #region 节点处理

                long[] nodes = _ParentDic.Select(d => d.Key).ToArray();
                new BJWGroup(_DBHelper).RevokeProcess(aComm, EDataType.SeniorNavigationSupremacy, nodes);

                #endregion

                #region 更新编辑状态表

                // Saved before the result is checked, so a failed run still saves the tree status.
                _TreeStatus.Save(aComm);

                #endregion

                // Unlike cut and copy, no operation types are read beforehand; dics itself is what
                // goes to the edit state.
                if (_TaskResult)
                {
                    if (!aComm.IsCancel)
                    {
                        // The group is found from the child side by the parent key. Its plan UUID
                        // and UUID are used to record the whole dics, values included.
                        JW_Group sourcegroup = ((DBGroup)_Group).GetModelFromChildByKey(billFeatureParentKey);
                        _EditState.AddOperatiomTypeListToSource(sourcegroup.PlanUUID, sourcegroup.UUID, dics);
                    }
                    taskResult = true;
                }
                else
                {
                    UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage);
                    taskResult = false;
                }
            }
            catch (Exception ex)
            {
                UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage, ex);
                taskResult = false;
            }
            finally
            {
                _DBHelper.CloseConn();
            }
            return taskResult;
        }
        /// <summary>
        ///     投放 ， 原始组ID必须条件大于0 小于等于0视为新增
        /// </summary>
        /// <param name="aComm">任务</param>
        /// <param name="billFeatureChildKey">投放组全键</param>
        /// <param name="billFeatureParentKey">原始组全键</param>
        /// <param name="dics">投放OG 合并Source</param>
        /// <returns></returns>
        public bool PlanCommit(TaskCommand aComm, DBKey billFeatureChildKey, DBKey billFeatureParentKey, ConcurrentDictionary<long, List<long>> dics, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent, Presenter presenter = null)
        {
            var taskResult = false;
            string taskMessage = GetType() + ".PlanCommit Error";

            List<SqlColumn> lsSelectColumn = new List<SqlColumn>();
            lsSelectColumn.Add(new SqlColumn("", "*"));
            SqlColumn[] _SelectColumns = lsSelectColumn.ToArray();

            // As in PlanMerge, the connection is chosen by the child key's feature ID.
            DBHelper _DBHelper = new DBHelper(DBConnection.FeatureID02(billFeatureChildKey.FeatureID));
            try
            {
                List<long> ls = dics.Keys.ToList();
                if (ls.Count == 0)
                {
                    taskResult = true;
                    return taskResult;
                }

                List<long> ls1 = new List<long>();
                if (ls.Count < MyConstCommConfig.ReadNum)
                {
                    ls1 = ls;
                    _ReadNum = ls.Count;
                }
                else
                {
                    ls1 = ls.Take(MyConstCommConfig.ReadNum).ToList();
                    _ReadNum = ls.Count;
                }

                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = ls.Count;
                int _taskWhileCount = 0;
                aComm.SingleTaskMaxCount = _TaskTotalCount;
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllPlanCommit);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // Rows are committed under this parent group, looked up once by the parent key.
                MGroup _ParentGroup = ((DBGroup)_Group).GetModelByKey(billFeatureParentKey);

                while (ls1.Count > 0)
                {
                    var task = Task.Factory.StartNew(taskUuid =>
                    {
                        try
                        {
                            // Unlike the other methods, a slice starts without checking
                            // _TaskResult or cancel; the per-row checks below still stop it at the
                            // first row.
                            List<SqlWhere> lsSqlWheres = new List<SqlWhere>();
                            //设置条件查询
                            SqlWhere sqlWhere1 = dal.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);

                            using (DbCommand _SelectCommand = dal.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, _SelectColumns))
                            {
                                using (DbDataReader dbReader = dal.ExecuteReader(_SelectCommand))
                                {
                                    if (dbReader != null)
                                    {
                                        while (dbReader.Read())
                                        {
                                            if (!_TaskResult) return;
                                            if (aComm.IsCancel) return;
                                            MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();

                                            ReaderToModel(dbReader, model, _SelectColumns);

                                            //写入主表 关联 父OGUUID
                                            long nextGuid = GuidFactory.GetGuid(billFeatureParentKey);
                                            // Rows are only copied into the parent group under a
                                            // new UUID from the parent key. Child rows are not
                                            // retired, so no update or delete command is built
                                            // here.
                                            DbCommand _CopyCommand = dal.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, nextGuid);
                                            dal.ExecuteNonQuery(_CopyCommand);
                                            _GridAgent.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID, nextGuid);

                                            _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID);
                                            // Only the parent group is recorded, so it alone goes
                                            // to RevokeProcess.
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            UtilMdbLayerFactory.MdbLayer.Print.Error(ex);
                            _TaskResult = false;
                        }
                    }, ls1);
                    task.Wait();
                    if (_ReadNum <= 0)
                    {
                        break;
                    }
                    else if (ls.Count < _ReadNum)
                    {
                        ls1 = ls.ToList();
                        _ReadNum = ls.Count;
                    }
                    else
                    {
                        ls1 = ls.Skip((_taskWhileCount + 1) * MyConstCommConfig.ReadNum).Take(MyConstCommConfig.ReadNum).ToList();
                    }
                    Thread.Sleep(MyConstConfig.ZeroMilliseconds);
                    while (_TaskResult && !task.IsCompleted && (_TaskCurrentCount + 1 < _TaskTotalCount * (_taskWhileCount + 2)) && _taskWhileCount * MyConstCommConfig.ReadNum >= _TaskCurrentCount)
                    {
                        if (aComm.IsCancel) break;
                        Thread.Sleep(MyConstConfig.ThreadSleepDefault);
                    }
                    

                    // While an attached presenter window is open, _TaskResult is held false and
                    // the loop sleeps; once the window is gone it is set back to true. At pass 0
                    // the condition holds only when no row has been counted and there are at least
                    // two keys: total 5 and count 0 give 1 < 5 and 0 >= 0.
                    while (presenter != null && presenter.IsExistAttachedWindow && (_TaskCurrentCount + 1 < _TaskTotalCount * (_taskWhileCount + 1)) && _taskWhileCount * MyConstCommConfig.ReadNum >= _TaskCurrentCount)
                    {
                        // A cancel breaks out before _TaskResult is cleared on that turn. A false
                        // left from an earlier turn stays, though, so the method then logs the
                        // error and returns false.
                        if (aComm.IsCancel) break;
                        _TaskResult = false;
                        Thread.Sleep(MyConstConfig.ThreadSleepDefault);
                        if (!presenter.IsExistAttachedWindow)
                        {
                            _TaskResult = true;
                        }
                    }

                    _taskWhileCount++;
                }

                #region 节点处理

                long[] nodes = _ParentDic.Select(d => d.Key).ToArray();
                new BJWGroup(_DBHelper).RevokeProcess(aComm, EDataType.SeniorNavigationSupremacy, nodes);

                #endregion

                #region 更新编辑状态表

                // Saved whether or not the run failed.
                _TreeStatus.Save(aComm);

                #endregion

                if (_TaskResult)
                {
                    if (!aComm.IsCancel)
                    {
                        // As in PlanMerge, the whole dics is recorded under the group found from
                        // the child side by the parent key.
                        JW_Group sourcegroup = ((DBGroup)_Group).GetModelFromChildByKey(billFeatureParentKey);
                        _EditState.AddOperatiomTypeListToSource(sourcegroup.PlanUUID, sourcegroup.UUID, dics);
                    }
                    taskResult = true;
                }
                else
                {
                    UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage);
                    taskResult = false;
                }
            }
            catch (Exception ex)
            {
                UtilMdbLayerFactory.MdbLayer.Print.Error(taskMessage, ex);
                taskResult = false;
            }
            finally
            {
                _DBHelper.CloseConn();
            }
            return taskResult;
        }
    }
}
