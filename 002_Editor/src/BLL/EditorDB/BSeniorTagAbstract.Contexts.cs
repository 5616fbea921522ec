using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using lmZkZvPPHaf9bA5bhir;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The task contexts of Add and Restore (BSeniorTagAbstract.AddRestoreDelete), which no piece declares: the state
    /// those entries set, as they set it, and the one worker each hands to Parallel.ForEach, in the form
    /// of the first commit's panorama workers (BSeniorPanorama.TaskSteps: InsertCopyTask, RestoreTask), with the
    /// same column names; the state of Delete's worker DeleteTask (BSeniorTagAbstract.DeletePasteTasks); and the RepeatValid they call.
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// 新增: a copy of aData under each parent group of the chunk.
        /// </summary>
        private sealed class CopyTaskContext
        {
            public TaskCommand aComm;
            public MSeniorTagAbstract aData;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _ParentSelectColumns;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void CopyBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }
                    var _GroupDal = DalFactory.EditorDB.Group;
                    List<SqlWhere> list = new List<SqlWhere> { _GroupDal.GetWhereContain(ESqlConnectionSign.And, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid) };
                    using (DbCommand selectCommand = _GroupDal.GetSelectCommand(_DBHelper.Conn, list, null, null, _ParentSelectColumns))
                    using (DbCommand insertCommand = BSeniorTagAbstract.iDal.GetInsertCommand(_DBHelper.Conn))
                    using (DbDataReader aRd = _GroupDal.ExecuteReader(selectCommand))
                    {
                        while (aRd != null && aRd.Read())
                        {
                            if (!_TaskResult || aComm.IsCancel)
                            {
                                break;
                            }
                            MSeniorTagAbstract model = new MSeniorTagAbstract();
                            model.BaseCopy(aData);
                            model.GroupID = MyConvert.ToLong(aRd[l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902)]);
                            model.GroupUUID = MyConvert.ToLong(aRd[l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344)]);
                            model.PlanID = MyConvert.ToLong(aRd[l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928)]);
                            model.PlanUUID = MyConvert.ToLong(aRd[l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122762)]);
                            model.ID = 0L;
                            model.UUID = GuidFactory.GetGuid(aKey);
                            BSeniorTagAbstract.iDal.SetParameter(insertCommand, model);
                            BSeniorTagAbstract.iDal.ExecuteNonQuery(insertCommand);
                            _GridAgent.Add(EDataType.SeniorTagAbstract, model.GroupUUID, model.UUID);
                            _TreeStatus.Add(EDataType.SeniorTagAbstract, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 还原: a new row goes; any other gets its downloaded values back.
        /// </summary>
        private sealed class RestoreTaskContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void RestoreBatch(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> list = new List<SqlWhere> { BSeniorTagAbstract.iDal.GetWhereContain(ESqlConnectionSign.And, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid) };
                    using (DbCommand selectCommand = BSeniorTagAbstract.iDal.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumns))
                    using (DbCommand restoreCommand = BSeniorTagAbstract.iDal.GetRestoreCommand(_DBHelper.Conn, 0L))
                    using (DbCommand deleteCommand = BSeniorTagAbstract.iDal.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader aRd = BSeniorTagAbstract.iDal.ExecuteReader(selectCommand))
                    {
                        while (aRd != null && aRd.Read())
                        {
                            if (!_TaskResult || aComm.IsCancel)
                            {
                                break;
                            }
                            MSeniorTagAbstract model = new MSeniorTagAbstract();
                            BSeniorTagAbstract.ReaderToModel(aRd, model, _SelectColumns);
                            if (model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.SeniorTagAbstract, model.UUID);
                                BSeniorTagAbstract.iDal.SetParameter(deleteCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                BSeniorTagAbstract.iDal.ExecuteNonQuery(deleteCommand);
                            }
                            else
                            {
                                BSeniorTagAbstract.iDal.SetParameter(restoreCommand, l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                BSeniorTagAbstract.iDal.ExecuteNonQuery(restoreCommand);
                            }
                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            _TreeStatus.Add(EDataType.SeniorTagAbstract, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// 删除: the state of the first commit's delete worker DeleteTask.Execute (BSeniorTagAbstract.DeletePasteTasks),
        /// as Delete (.AddRestoreDelete) sets it; no piece declares it.
        /// </summary>
        private sealed partial class DeleteTask
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
