/*
 * Writes navigation supremacy rows into a target group during copy and cut, on the database chosen
 * by the feature key. Both methods read the keys of dics in ReadNum slices on awaited tasks. Each
 * row is copied under _ParentGroup with a new UUID drawn from that group's plan ID and ID, the new
 * row is added to the grid index, and the group is marked in the tree status. TargetCutData also
 * retires each source row. Afterwards the groups in the tree status go to
 * BJWGroup.RevokeProcessTarget with the feature key, and the tree status is saved only when no
 * slice failed.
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
    ///    规划核心：导航至尊表业务类
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// 目标组_复制数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="dics">编辑对象字典<OGUUID, GUIDS></param>
        /// <param name="billFeatureKey">台账组ACTION对象</param>
        /// <param name="_ParentGroup">父ACTION</param>
        /// <returns></returns>
        public bool TargetOperationCopyData(TaskCommand aComm, ConcurrentDictionary<long, List<long>> dics, DBKey billFeatureKey, MGroup _ParentGroup, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent)
        {
            // The returned value; _TaskResult below is the flag a failing slice clears.
            bool taskResult = false;
            string taskMessage = GetType() + ".TargetOperationCopyData Error";

            // The target database is chosen by billFeatureKey's feature ID. All slices share this
            // connection, and it is closed in finally.
            DBHelper _DBHelper = new DBHelper(DBConnection.FeatureID02(billFeatureKey.FeatureID));
            // New row UUIDs are drawn from the parent group's plan ID and ID. For example, plan 3
            // and group 7 give DBKey(3, 7), used for every row of the call.
            DBKey aKey = new DBKey(_ParentGroup.PlanID, _ParentGroup.ID);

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
                // _ReadNum is the class member shared with the other methods here, set to the full
                // key count in both branches.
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
                // Progress runs from 0 to the key count, and only this first report carries the
                // label.
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllTargetCopyChildren);

                while (ls1.Count > 0)
                {
                    var task = Task.Factory.StartNew(taskUuid =>
                    {
                        try
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;

                            //SqlColumn
                            SqlColumn[] selectColumns = new SqlColumn[]
                            {
                                    new SqlColumn("", "*"),
                            };

                            List<SqlWhere> lsSqlWheres = new List<SqlWhere>();
                            //设置条件查询
                            SqlWhere sqlWhere1 = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);

                            using (DbCommand _SelectCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, selectColumns))
                            {
                                using (DbDataReader dbReader = SeniorNavigationSupremacy.ExecuteReader(_SelectCommand))
                                {
                                    if (dbReader != null)
                                    {
                                        while (dbReader.Read())
                                        {
                                            if (!_TaskResult) return;
                                            if (aComm.IsCancel) return;
                                            MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();

                                            ReaderToModel(dbReader, model, selectColumns);
                                            long nextGuid = GuidFactory.GetGuid(aKey);

                                            // A fresh command per row copies the row into the
                                            // parent group under nextGuid; the source row itself
                                            // is left as it is.
                                            DbCommand _CopyCommand = SeniorNavigationSupremacy.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, nextGuid);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(_CopyCommand);
                                            _GridAgent.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID, nextGuid);
                                            // _TreeStatus is required here. A null one makes the
                                            // first row throw, which fails the slice, and the
                                            // later GetList call then throws into the outer catch.
                                            _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID);

                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);

                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure sets _TaskResult so every later slice returns at once; the
                            // error is logged through the application logging context.
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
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
                        // The next slice skips (pass + 1) × ReadNum keys, so pass 0 with ReadNum
                        // 100 takes keys 100–199.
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

                // The groups to revoke are taken from the keys of the tree status list rather than
                // from a local set.
                long[] arrayParent = _TreeStatus.GetList().Keys.ToArray();
                // The target form of revoke also receives the feature key, on the same connection.
                new BJWGroup(_DBHelper).RevokeProcessTarget(aComm, EDataType.SeniorNavigationSupremacy, arrayParent, billFeatureKey);

                #endregion

                // A cancel leaves _TaskResult true, so a cancelled run still saves the tree status
                // and returns true.
                if (_TaskResult)
                {
                    //保存编辑状态记录
                    _TreeStatus.Save(aComm);
                    taskResult = true;
                }
                else
                {
                    App.Logging.LogContext.GetLogger().Print.Error(taskMessage);
                    taskResult = false;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(taskMessage, ex);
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
        /// 目标组_剪贴数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="dics">编辑对象字典<OGUUID, GUIDS></param>
        /// <param name="billFeatureKey">台账组ACTION对象</param>
        /// <param name="_ParentGroup">父ACTION</param>
        /// <returns></returns>
        public bool TargetCutData(TaskCommand aComm, ConcurrentDictionary<long, List<long>> dics, DBKey billFeatureKey, MGroup _ParentGroup, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent)
        {
            bool taskResult = false;
            string taskMessage = GetType() + ".TargetCutData Error";

            // The same database choice and one shared connection as TargetOperationCopyData.
            DBHelper _DBHelper = new DBHelper(DBConnection.FeatureID02(billFeatureKey.FeatureID));
            // As in the copy method, new UUIDs come from the parent group's plan ID and ID.
            DBKey aKey = new DBKey(_ParentGroup.PlanID, _ParentGroup.ID);

            try
            {
                // Keys are the source row UUIDs to move; the value lists are not read.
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
                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllTargetCutChildren);

                // Only the tag and update time are written when a source row is marked deleted.
                string[] _UpdateColumns = new string[] { FieldConst.Tag, FieldConst.LastUpdateTime };

                while (ls1.Count > 0)
                {
                    var task = Task.Factory.StartNew(taskUuid =>
                    {
                        try
                        {
                            if (!_TaskResult) return;
                            if (aComm.IsCancel) return;

                            //SqlColumn
                            SqlColumn[] selectColumns = new SqlColumn[]
                            {
                                    new SqlColumn("", "*"),
                            };

                            List<SqlWhere> lsSqlWheres = new List<SqlWhere>();
                            //设置条件查询
                            SqlWhere sqlWhere1 = SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);

                            using (DbCommand _SelectCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, selectColumns))
                            {
                                // The update and delete commands are built once per slice with a
                                // zero UUID and rebound to each row before they run.
                                using (DbCommand _UpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                                {
                                    using (DbCommand _DeleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(_DBHelper.Conn, 0))
                                    {
                                        using (DbDataReader dbReader = SeniorNavigationSupremacy.ExecuteReader(_SelectCommand))
                                        {
                                            if (dbReader != null)
                                            {
                                                while (dbReader.Read())
                                                {
                                                    if (!_TaskResult) return;
                                                    if (aComm.IsCancel) return;
                                                    MSeniorNavigationSupremacy model = new MSeniorNavigationSupremacy();

                                                    ReaderToModel(dbReader, model, selectColumns);

                                                    //子表删除 写入主表 关联 父OGUUID
                                                    long nextGuid = GuidFactory.GetGuid(aKey);
                                                    // The copy into the parent group is written and
                                                    // indexed first, and only then is the source row
                                                    // retired.
                                                    DbCommand _CopyCommand = SeniorNavigationSupremacy.GetCopyCommand(_DBHelper.Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, nextGuid);
                                                    SeniorNavigationSupremacy.ExecuteNonQuery(_CopyCommand);
                                                    _GridAgent.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID, nextGuid);
                                                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _ParentGroup.UUID);

                                                    // Source rows tagged Add are dropped from the grid
                                                    // index and deleted. Other rows stay, tagged Delete
                                                    // with the current time.
                                                    if (model.Tag == ETagType.Add)
                                                    {
                                                        _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, model.UUID);
                                                        SeniorNavigationSupremacy.SetParameter(_DeleteCommand, FieldConst.UUID, model.UUID);
                                                        SeniorNavigationSupremacy.ExecuteNonQuery(_DeleteCommand);
                                                    }
                                                    else
                                                    {
                                                        model.Tag = ETagType.Delete;
                                                        model.LastUpdateTime = DateTime.Now;
                                                        SeniorNavigationSupremacy.SetParameter(_UpdateCommand, FieldConst.UUID, model.UUID);
                                                        SeniorNavigationSupremacy.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                                        SeniorNavigationSupremacy.ExecuteNonQuery(_UpdateCommand);
                                                    }

                                                    // The source row's own group is marked as well, so
                                                    // both groups reach RevokeProcessTarget through the
                                                    // tree status.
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
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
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
                        // The next slice skips (pass + 1) × ReadNum keys; an empty slice ends the
                        // loop.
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

                // As in the copy method, the groups come from the tree status, which now holds the
                // parent group and the source groups.
                long[] arrayParent = _TreeStatus.GetList().Keys.ToArray();
                new BJWGroup(_DBHelper).RevokeProcessTarget(aComm, EDataType.SeniorNavigationSupremacy, arrayParent, billFeatureKey);

                #endregion

                // As in the copy method, a cancel still saves the tree status and returns true;
                // only a failed slice skips the save.
                if (_TaskResult)
                {
                    //保存编辑状态记录
                    _TreeStatus.Save(aComm);
                    taskResult = true;
                }
                else
                {
                    App.Logging.LogContext.GetLogger().Print.Error(taskMessage);
                    taskResult = false;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(taskMessage, ex);
                taskResult = false;
            }
            finally
            {
                // Runs on every exit, including the empty-input return.
                _DBHelper.CloseConn();
            }
            return taskResult;
        }

    }
}
