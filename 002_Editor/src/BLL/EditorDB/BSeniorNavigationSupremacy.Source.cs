/*
 * Reads rows of the navigation supremacy table on the caller's connection without changing them,
 * to gather their groups during a source-side cut or copy. Keys of dics are read in ReadNum slices
 * on awaited tasks. Each row's group goes into the tree status when one is given, otherwise into a
 * local set. Those groups then go to BJWGroup.RevokeProcess. Clipboard operations then save only
 * the tree status; other operations write back the operation types read before the walk and then
 * save the tree status.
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
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///     规划核心：导航至尊表业务类
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
      #region 

        /// <summary>
        ///     原始数据_丢失子表
        /// </summary>
        /// <param name="_DBHelper"></param>
        /// <param name="aComm"></param>
        /// <param name="dics"></param>
        /// <param name="eOperationType"></param>
        /// <returns></returns>
        public bool SourceOperationLossChildTable(DBHelper _DBHelper, TaskCommand aComm, ConcurrentDictionary<long, List<long>> dics, EOperationType eOperationType, TreeEditStatusFactory _TreeStatus, GridIndexFactory _GridAgent)
        {
            // The returned value; _TaskResult below is the flag a failing slice clears.
            var taskResult = false;
            string taskMessage = GetType() + ".SourceOperationLossChildTable Error";

            try
            {
                // Keys are the row UUIDs to read; the value lists are not used.
                List<long> ls = dics.Keys.ToList();
                if (ls.Count == 0)
                {
                    taskResult = true;
                    return taskResult;
                }

                List<long> ls1 = new List<long>();
                // _ReadNum is the class member shared with the plan and target methods, set to the
                // full key count in both branches.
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
                // Only SourceCut and SourceCopy get an opening progress label; any other operation
                // type starts without one.
                if (eOperationType == EOperationType.SourceCut)
                {
                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllSourceProcessChildren);
                }
                else if (eOperationType == EOperationType.SourceCopy)
                {
                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, MyConstCommConfig.BllSourceCopyChildren);
                }

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                Dictionary<byte, ushort> eom = new Dictionary<byte, ushort>();
                // For non-clipboard operations, the operation types of the current source are read
                // before the walk, to be written back at the end. Clipboard runs leave eom empty.
                if (!Tools.IsClipboard(eOperationType))
                {
                    #region 原始数据备份

                    JW_EditSource jEditSource = ((DBEditSource)_EditSource).GetModelByKey(_Group.SqlWhere.Source.UUID);
                    // When the edit source is not found, eom stays empty and an empty set is
                    // written back later.
                    if (jEditSource != null)
                    {
                        eom = ((DBEditState)_EditState).MergeOperatiomTypeListToDic(_Group.SqlWhere.Source.BillFeaturePlanUUID, jEditSource.BILLFEATUREID, (ISqlWhereFactory)_EditSource.SqlWhere, ConstGridData.AllFilterOperatiomType);
                    }

                    #endregion
                }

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
                            SqlWhere sqlWhere1 = dal.GetWhereContain(ESqlConnectionSign.And, FieldConst.UUID, (List<long>)taskUuid);
                            lsSqlWheres.Add(sqlWhere1);
                            //读取fbt数据
                            using (DbCommand _SelectCommand = dal.GetSelectCommand(_DBHelper.Conn, lsSqlWheres, null, null, selectColumns))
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

                                            ReaderToModel(dbReader, model, selectColumns);

                                            // With a tree status the group goes there and
                                            // _ParentDic stays empty. Without one, _ParentDic is
                                            // the only record of the groups for RevokeProcess.
                                            if (_TreeStatus != null)
                                            {
                                                _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID);
                                            }
                                            else
                                            {
                                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                            }

                                            // One progress step per row read; rows are never
                                            // changed here.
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
                        // The next slice skips (pass + 1) × ReadNum keys, so 250 keys with ReadNum
                        // 100 give passes of 100, 100 and 50 keys.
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

                // Group keys come from _TreeStatus when present, otherwise from _ParentDic.
                long[] arrayParent = _TreeStatus != null ? _TreeStatus.GetList().Keys.ToArray() : _ParentDic.Keys.ToArray();
                new BJWGroup(_DBHelper).RevokeProcess(aComm, EDataType.SeniorNavigationSupremacy, arrayParent);

                #endregion

                // When a slice failed, nothing is saved: the error is logged and the method
                // returns false.
                if (_TaskResult)
                {
                    // Clipboard operations save only the tree status, and they save it even when
                    // cancelled.
                    if (Tools.IsClipboard(eOperationType))
                    {
                        //保存编辑状态记录
                        if (_TreeStatus != null) _TreeStatus.Save(aComm);
                    }
                    else
                    {
                        // For other operations a cancel skips both the write-back and the tree
                        // status save, yet the method still returns true.
                        if (!aComm.IsCancel)
                        {
                            ((DBEditState)_EditState).AddOperatiomTypeListToSource(_Group.SqlWhere.Source.BillFeaturePlanUUID, _Group.SqlWhere.Source.UUID, eom, ConstGridData.AllFilterOperatiomType, _DBHelper);

                            if (_TaskResult && _TreeStatus != null)
                            {
                                //保存编辑状态记录
                                _TreeStatus.Save(aComm);
                            }
                        }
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
                // The connection came from the caller but is closed here on every exit, including
                // the empty-input return.
                _DBHelper.CloseConn();
            }
            return taskResult;
        }

      #endregion
    }
}
