/*
 * Implements batch copy, move, cross-database insert and single-item edit operations on
 * MSeniorSupremeGoods rows for the partial class BSeniorSupremeGoods. Each bulk method collects
 * the CurrentValue of every aComm.PgData entry into a key list. It then builds a delegate that
 * selects the rows whose key is in a given list and processes them one at a time, and passes the
 * list, the delegate and a batch number chosen from the connection type to CommonHelper.RunBatch.
 * The delegate closes over a shared success flag, a progress counter and aComm. It checks the flag
 * and aComm.IsCancel before each row and reports progress after it; an exception inside it is
 * logged and clears the flag, which the method returns. Rows that are written are also registered
 * with the GridIndexFactory and TreeEditStatusFactory passed in. execEdit uses the same delegate
 * pattern for a single key, after first recomputing the track qualification JSON when the edited
 * columns include the qualification or belong-number column.
 */
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;

namespace Editor.BLL.EditorDB
{

    public partial class BSeniorSupremeGoods
    {

        /// <summary>
        /// 删除后重新复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <returns></returns>
        public bool execCopy(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGroup _ParentGroup)
        {
            #region 参数
            // The delegate captures this flag, so a failure in one call also makes any later call
            // return at its first check. If RunBatch never invokes the delegate, the method
            // returns true.
            bool _TaskResult = true;//最后返回的结果变量

            // This projection is identical in execCopy, execMoveTo and execCopyTo. ReaderToModel
            // receives it, so only these seventeen column/alias pairs are filled on each model
            // read from the batch query.
            SqlColumn[] _SelectColumns = new SqlColumn[] {
                DAL
                .GetColumn(CommonHelper.GetString(41414), CommonHelper.GetString(9228))
                , DAL.GetColumn(CommonHelper.GetString(41430), CommonHelper.GetString(41446))
                , DAL.GetColumn(CommonHelper.GetString(274), CommonHelper.GetString(41462)),
                DAL.GetColumn(CommonHelper.GetString(252),CommonHelper.GetString(41490)),
                DAL.GetColumn(CommonHelper.GetString(41506),CommonHelper.GetString(41512)),
                DAL.GetColumn(CommonHelper.GetString(525),CommonHelper.GetString(41538)),
                DAL.GetColumn(CommonHelper.GetString(41554),CommonHelper.GetString(327)),
                DAL.GetColumn(CommonHelper.GetString(41570),CommonHelper.GetString(41582)),
                DAL.GetColumn(CommonHelper.GetString(41600),CommonHelper.GetString(41620)),

                DAL.GetColumn(CommonHelper.GetString(41626),CommonHelper.GetString(41638))

                , DAL.GetColumn(CommonHelper.GetString(576), CommonHelper.GetString(41668))
                , DAL.GetColumn(CommonHelper.GetString(41682), CommonHelper.GetString(41686))
                , DAL.GetColumn(CommonHelper.GetString(41696), CommonHelper.GetString(40166)),
                DAL.GetColumn(CommonHelper.GetString(573),CommonHelper.GetString(41712)),
                DAL.GetColumn(CommonHelper.GetString(41732),CommonHelper.GetString(41744)),
                DAL.GetColumn(CommonHelper.GetString(41762),CommonHelper.GetString(41772)),
                DAL.GetColumn(CommonHelper.GetString(41792),CommonHelper.GetString(41798)),
            };
            #endregion
            // These are the three column names the update command is built over. Only the model
            // values for them are bound when a source row is rewritten below.
            string[] _UpdateColumns = new string[] {CommonHelper.GetString(41826), CommonHelper.GetString(41840),CommonHelper.GetString(41854)};

            // The keys come from the pager entries, not from a query. When PgData is null or empty
            // the list stays empty.
            List<Int64> taskParam = new List<long>();
            if (aComm.PgData != null && aComm.PgData.Count > 0)
            {
                foreach (TaskPagerInfo aInfo in aComm.PgData)
                {
                    taskParam.Add(aInfo.CurrentValue);
                }
            }

            #region 变量
            Int32 _TaskCurrentCount = 0;//任务当前进度
            // The total comes from PgTotal rather than taskParam.Count, so ReportValue shows rows
            // processed against the caller's count.
            Int32 _TaskTotalCount = aComm.PgTotal;//任务总进度
            #endregion

            // The batch size depends only on the connection type and is passed to RunBatch
            // together with the key list.
            int _BatchNumber = CommonHelper.GetBatchNumber(_DBHelper.Conn.Type);

            // Each invocation receives one list of keys and handles every matching row within a
            // single set of commands and a single reader.
            Action<List<Int64>> task = delegate(List<long> taskUuid)
            {
                try
                {
                    // This top-of-call check skips the query entirely once another call has failed
                    // or the command was cancelled.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    #region 查询参数 
                    List<SqlWhere> aParams = new List<SqlWhere>();
                    // The WHERE clause restricts the select to rows whose key column value is in
                    // taskUuid. The same key column name is reused below when binding the update
                    // and delete commands.
                    aParams.Add(DAL.GetWhereContain(ESqlConnectionSign.And, CommonHelper.GetString(42344), taskUuid));//分批查询
                    #endregion
                    using (DbCommand aDBCommand = DAL.GetSelectCommand(_DBHelper.Conn, aParams,
                        null, null, _SelectColumns))
                    {
                        // The update and delete commands are built once per call with 0L as the
                        // key and are re-bound for each row through SetParameter, so the same two
                        // commands serve every row of the batch.
                        using (DbCommand aUpdateCommand = DAL.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand aDeleteCommand = DAL.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader aDBReader = DAL.ExecuteReader(aDBCommand))
                                {
                                    // A null reader is treated as "no rows", and the call ends
                                    // without reporting any progress.
                                    if (aDBReader != null)
                                    {
                                        while (aDBReader.Read())
                                        {
                                            // The flag and cancel checks are repeated per row, so
                                            // a stop can take effect in the middle of a batch.
                                            // Rows already written by then stay written.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            #region 删除复制
                                            MSeniorSupremeGoods aParentModel = new MSeniorSupremeGoods();
                                            ReaderToModel(aDBReader, aParentModel, _SelectColumns);
                                            // Each copy gets a fresh id from GuidFactory for aKey,
                                            // so the same source row copied twice produces two
                                            // distinct targets.
                                            Int64 aTargetUUID = GuidFactory.GetGuid(aKey);
                                            /* DONE 删除复制 */
                                            DbCommand aCopyCommand = DAL.GetDeleteReAddCommand(_DBHelper.Conn
                                                , aParentModel.UUID, aParentModel.PlanUUID, aParentModel.PlanID, aParentModel.GroupUUID, aParentModel.GroupID, aTargetUUID);
                                            // The command is built from the source UUID, the row's
                                            // own plan UUID/ID and group UUID/ID, and aTargetUUID,
                                            // so the new row belongs to the same group as its
                                            // source.
                                            DAL.ExecuteNonQuery(aCopyCommand);
                                            #endregion
                                            //更新DataView索引
                                            _GridAgent.Add(EDataType.SeniorSupremeGoods, aParentModel.GroupUUID, aTargetUUID);
                                            #region 删除修改
                                            // A source tagged AddDel is physically deleted and
                                            // removed from the grid index. Any other tag keeps the
                                            // row and marks it as edited.
                                            if (aParentModel.Tag == ETagType.AddDel)
                                            {
                                                //删除UI索引
                                                _GridAgent.Delete(EDataType.SeniorSupremeGoods, aParentModel.UUID);
                                                /* DONE 执行删除 */
                                                DAL.SetParameter(aDeleteCommand, CommonHelper.GetString(42344), aParentModel.UUID);
                                                DAL.ExecuteNonQuery(aDeleteCommand);
                                            }
                                            else
                                            {
                                                // Tag and LastUpdateTime are changed on the model
                                                // before binding, so the update writes the model's
                                                // values for the three _UpdateColumns.
                                                aParentModel.Tag = ETagType.AddEdit;
                                                aParentModel.LastUpdateTime = System.DateTime.Now;//修改时间
                                                /* DONE 执行修改 */
                                                DAL.SetParameter(aUpdateCommand, CommonHelper.GetString(42344), aParentModel.UUID);
                                                DAL.SetParameter(aUpdateCommand, aParentModel, _UpdateColumns);
                                                DAL.ExecuteNonQuery(aUpdateCommand);
                                            }
                                            #endregion
                                            // The group is flagged in the tree status after the
                                            // source has been deleted or updated, for either
                                            // branch.
                                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, aParentModel.GroupUUID);
                                            // The counter is incremented through a ref to the
                                            // captured variable, so every delegate call advances
                                            // one shared count.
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
                    // The error is logged and the flag is cleared. The rest of this key list is
                    // abandoned, and the method's return value becomes false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };
            CommonHelper.RunBatch(taskParam, task, _BatchNumber);
            // The result reflects only exceptions raised inside the delegate. A cancellation
            // returns whatever the flag held, normally true.
            return _TaskResult;
        }

        /// <summary>
        /// 复制节点下面所有数据
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <returns></returns>
        public bool execMoveTo(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGroup _ParentGroup)
        {
            #region 参数
            bool _TaskResult = true;//最后返回的结果变量

            SqlColumn[] _SelectColumns = new SqlColumn[] {
                DAL
                .GetColumn(CommonHelper.GetString(41414), CommonHelper.GetString(9228))
                , DAL.GetColumn(CommonHelper.GetString(41430), CommonHelper.GetString(41446))
                , DAL.GetColumn(CommonHelper.GetString(274), CommonHelper.GetString(41462)),
                DAL.GetColumn(CommonHelper.GetString(252),CommonHelper.GetString(41490)),
                DAL.GetColumn(CommonHelper.GetString(41506),CommonHelper.GetString(41512)),
                DAL.GetColumn(CommonHelper.GetString(525),CommonHelper.GetString(41538)),
                DAL.GetColumn(CommonHelper.GetString(41554),CommonHelper.GetString(327)),
                DAL.GetColumn(CommonHelper.GetString(41570),CommonHelper.GetString(41582)),
                DAL.GetColumn(CommonHelper.GetString(41600),CommonHelper.GetString(41620)),

                DAL.GetColumn(CommonHelper.GetString(41626),CommonHelper.GetString(41638))

                , DAL.GetColumn(CommonHelper.GetString(576), CommonHelper.GetString(41668))
                , DAL.GetColumn(CommonHelper.GetString(41682), CommonHelper.GetString(41686))
                , DAL.GetColumn(CommonHelper.GetString(41696), CommonHelper.GetString(40166)),
                DAL.GetColumn(CommonHelper.GetString(573),CommonHelper.GetString(41712)),
                DAL.GetColumn(CommonHelper.GetString(41732),CommonHelper.GetString(41744)),
                DAL.GetColumn(CommonHelper.GetString(41762),CommonHelper.GetString(41772)),
                DAL.GetColumn(CommonHelper.GetString(41792),CommonHelper.GetString(41798)),
            };
            #endregion
            string[] _UpdateColumns = new string[] {CommonHelper.GetString(41826), CommonHelper.GetString(41840),CommonHelper.GetString(41854)};
            // The dictionary is keyed and valued by group UUID, so a group recorded many times
            // takes up a single entry.
            ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();

            List<Int64> taskParam = new List<long>();
            if (aComm.PgData != null && aComm.PgData.Count > 0)
            {
                foreach (TaskPagerInfo aInfo in aComm.PgData)
                {
                    taskParam.Add(aInfo.CurrentValue);
                }
            }

            #region 变量
            Int32 _TaskCurrentCount = 0;//任务当前进度
            Int32 _TaskTotalCount = aComm.PgTotal;//任务总进度
            #endregion

            // As in execCopy, the batch number depends only on the connection type of _DBHelper.
            int _BatchNumber = CommonHelper.GetBatchNumber(_DBHelper.Conn.Type);

            Action<List<Int64>> task = delegate(List<long> taskUuid)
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
                    #region 查询参数 
                    List<SqlWhere> aParams = new List<SqlWhere>();
                    aParams.Add(DAL.GetWhereContain(ESqlConnectionSign.And, CommonHelper.GetString(42344), taskUuid));//分批查询
                    #endregion
                    using (DbCommand aDBCommand = DAL.GetSelectCommand(_DBHelper.Conn, aParams,
                        null, null, _SelectColumns))
                    {
                        using (DbCommand aUpdateCommand = DAL.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand aDeleteCommand = DAL.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader aDBReader = DAL.ExecuteReader(aDBCommand))
                                {
                                    if (aDBReader != null)
                                    {
                                        while (aDBReader.Read())
                                        {
                                            // Returning here skips the rest of this key list. Rows
                                            // already copied and rewritten before this point are
                                            // not rolled back.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            #region 复制
                                            MSeniorSupremeGoods aParentModel = new MSeniorSupremeGoods();
                                            ReaderToModel(aDBReader, aParentModel, _SelectColumns);
                                            // One new id per source row. It becomes the UUID of
                                            // the copy placed in _ParentGroup.
                                            Int64 aTargetUUID = GuidFactory.GetGuid(aKey);
                                            /* DONE 复制 */
                                            DbCommand aCopyCommand = DAL.GetCopyCommand(_DBHelper.Conn
                                                , aParentModel.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aTargetUUID);
                                            // The plan and group values come from _ParentGroup
                                            // rather than from the source row, so the copy is
                                            // created in the target group under aTargetUUID.
                                            DAL.ExecuteNonQuery(aCopyCommand);
                                            #endregion
                                            //更新DataView索引
                                            _GridAgent.Add(EDataType.SeniorSupremeGoods, _ParentGroup.UUID, aTargetUUID);
                                            // The target group is flagged here. The source's own
                                            // group is flagged again further down, so both groups
                                            // end up marked.
                                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, _ParentGroup.UUID);
                                            //记录父分组
                                            _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;

                                            #region 删除修改
                                            // The source row is handled exactly as in execCopy: it
                                            // is deleted when tagged AddDel, otherwise retagged
                                            // AddEdit with the current time.
                                            if (aParentModel.Tag == ETagType.AddDel)
                                            {
                                                //删除UI索引
                                                _GridAgent.Delete(EDataType.SeniorSupremeGoods, aParentModel.UUID);
                                                /* DONE 执行删除 */
                                                DAL.SetParameter(aDeleteCommand, CommonHelper.GetString(42344), aParentModel.UUID);
                                                DAL.ExecuteNonQuery(aDeleteCommand);
                                            }
                                            else
                                            {
                                                aParentModel.Tag = ETagType.AddEdit;
                                                aParentModel.LastUpdateTime = System.DateTime.Now;//修改时间
                                                /* DONE 执行修改 */
                                                DAL.SetParameter(aUpdateCommand, CommonHelper.GetString(42344), aParentModel.UUID);
                                                DAL.SetParameter(aUpdateCommand, aParentModel, _UpdateColumns);
                                                DAL.ExecuteNonQuery(aUpdateCommand);
                                            }
                                            #endregion
                                            // The group flagged here is the source row's original
                                            // group, which may differ from _ParentGroup.
                                            _TreeStatus.Add(EDataType.SeniorSupremeGoods, aParentModel.GroupUUID);
                                            //从上级开始，记录父分组
                                            _ParentDic[aParentModel.GroupUUID] = aParentModel.GroupUUID;
                                            // Progress counts source rows, one per loop pass,
                                            // regardless of which branch handled the source.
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
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };
            // The return value follows the same rule as execCopy: false only after a caught
            // exception.
            CommonHelper.RunBatch(taskParam, task, _BatchNumber);
            return _TaskResult;
        }

        /// <summary>
        /// 复制到分组
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <returns></returns>
        public bool execCopyTo(TaskCommand aComm, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGroup _ParentGroup)
        {
            #region 参数
            SqlColumn[] _SelectColumns = new SqlColumn[] {
                DAL
                .GetColumn(CommonHelper.GetString(41414), CommonHelper.GetString(9228))
                , DAL.GetColumn(CommonHelper.GetString(41430), CommonHelper.GetString(41446))
                , DAL.GetColumn(CommonHelper.GetString(274), CommonHelper.GetString(41462)),
                DAL.GetColumn(CommonHelper.GetString(252),CommonHelper.GetString(41490)),
                DAL.GetColumn(CommonHelper.GetString(41506),CommonHelper.GetString(41512)),
                DAL.GetColumn(CommonHelper.GetString(525),CommonHelper.GetString(41538)),
                DAL.GetColumn(CommonHelper.GetString(41554),CommonHelper.GetString(327)),
                DAL.GetColumn(CommonHelper.GetString(41570),CommonHelper.GetString(41582)),
                DAL.GetColumn(CommonHelper.GetString(41600),CommonHelper.GetString(41620)),

                DAL.GetColumn(CommonHelper.GetString(41626),CommonHelper.GetString(41638))

                , DAL.GetColumn(CommonHelper.GetString(576), CommonHelper.GetString(41668))
                , DAL.GetColumn(CommonHelper.GetString(41682), CommonHelper.GetString(41686))
                , DAL.GetColumn(CommonHelper.GetString(41696), CommonHelper.GetString(40166)),
                DAL.GetColumn(CommonHelper.GetString(573),CommonHelper.GetString(41712)),
                DAL.GetColumn(CommonHelper.GetString(41732),CommonHelper.GetString(41744)),
                DAL.GetColumn(CommonHelper.GetString(41762),CommonHelper.GetString(41772)),
                DAL.GetColumn(CommonHelper.GetString(41792),CommonHelper.GetString(41798)),
            };
            #endregion
            // This records each target group UUID once, using the same key/value scheme as in
            // execMoveTo.
            ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
            List<Int64> taskParam = new List<long>();
            if (aComm.PgData != null && aComm.PgData.Count > 0)
            {
                foreach (TaskPagerInfo aInfo in aComm.PgData)
                {
                    taskParam.Add(aInfo.CurrentValue);
                }
            }

            #region 变量
            // The flag is declared before the delegate is built, so it is still captured and
            // shared across calls.
            bool _TaskResult = true;//最后返回的结果变量
            Int32 _TaskCurrentCount = 0;//任务当前进度
            Int32 _TaskTotalCount = aComm.PgTotal;//任务总进度
            #endregion
            int _BatchNumber = CommonHelper.GetBatchNumber(_DBHelper.Conn.Type);

            Action<List<Int64>> task = delegate(List<long> taskUuid)
            {
                // Unlike the other bulk methods, this delegate makes no check before the query. A
                // call after a failure or cancel still runs the select, but it returns at the
                // first row read.
                try
                {
                    #region 查询参数 
                    List<SqlWhere> aParams = new List<SqlWhere>();
                    aParams.Add(DAL.GetWhereContain(ESqlConnectionSign.And, CommonHelper.GetString(42344), taskUuid));//分批查询
                    #endregion
                    using (DbCommand aDBCommand = DAL.GetSelectCommand(_DBHelper.Conn, aParams,
                            null, null, _SelectColumns))
                    {
                        #region 读取数据到新对象
                        // No update or delete command is prepared, so source rows are only read
                        // and are left unchanged.
                        using (DbDataReader aDBReader = DAL.ExecuteReader(aDBCommand))
                        {
                            if (aDBReader != null)
                            {
                                while (aDBReader.Read())
                                {
                                    // These per-row checks are the only stop points in this
                                    // method.
                                    if (!_TaskResult)
                                    {
                                        return;
                                    }
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    #region 复制
                                    MSeniorSupremeGoods aParentModel = new MSeniorSupremeGoods();
                                    ReaderToModel(aDBReader, aParentModel, _SelectColumns);
                                    // Each source row gets a new UUID. Repeating the operation
                                    // produces further independent copies in _ParentGroup.
                                    Int64 aTargetUUID = GuidFactory.GetGuid(aKey);
                                    /* DONE 复制 */
                                    DbCommand aCopyCommand = DAL.GetCopyCommand(_DBHelper.Conn
                                        , aParentModel.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aTargetUUID);
                                    // The copy command uses the target group's plan and group
                                    // identifiers and the new UUID, as in execMoveTo.
                                    DAL.ExecuteNonQuery(aCopyCommand);
                                    #endregion
                                    //更新DataView索引
                                    _GridAgent.Add(EDataType.SeniorSupremeGoods, _ParentGroup.UUID, aTargetUUID);
                                    // Only the target group is flagged, because the source is not
                                    // modified.
                                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, _ParentGroup.UUID);
                                    //记录父分组
                                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    // Progress increases once per copied row against PgTotal.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                }
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };
            // The method returns false only if an exception was caught in some delegate call.
            CommonHelper.RunBatch(taskParam, task, _BatchNumber);
            return _TaskResult;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_SourceDBHelper"></param>
        /// <param name="_TargetDBHelper"></param>
        /// <param name="aKey"></param>
        /// <param name="_GridAgent"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_ParentGroup"></param>
        /// <param name="_ValidDict"></param>
        /// <returns></returns>
        public bool execSet(TaskCommand aComm, DBHelper _SourceDBHelper, DBHelper _TargetDBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MGroup _ParentGroup, Dictionary<Int64, String> _ValidDict)
        {
            #region 变量
            // This flag is shared by all delegate calls and is the method's return value.
            bool _TaskResult = true;//最后返回的结果变量

            int _TaskCurrentCount = 0;//任务当前进度
            int _TaskTotalCount = aComm.PgTotal;//任务总进度
            #endregion
            //验证字段
            List<String> _ValidColumns = new List<String>() {
                CommonHelper.GetString(258)
                , CommonHelper.GetString(520)
                , CommonHelper.GetString(240)
                , CommonHelper.GetString(510)
                , CommonHelper.GetString(616)
            };
            // This string is passed unchanged to UpdateTrackPara for every inserted row.
            string _Para = CommonHelper.GetString(41812);
            List<Int64> taskParam = new List<long>();
            if (aComm.PgData != null && aComm.PgData.Count > 0)
            {
                foreach (TaskPagerInfo aInfo in aComm.PgData)
                {
                    taskParam.Add(aInfo.CurrentValue);
                }
            }
            // The batch size is chosen from the source connection, the one the select runs
            // against.
            int _BatchNumber = CommonHelper.GetBatchNumber(_SourceDBHelper.Conn.Type);

            Action<List<Int64>> task = delegate(List<long> taskUuid)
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
                    #region 查询参数 
                    List<SqlWhere> aParams = new List<SqlWhere>();
                    aParams.Add(DAL.GetWhereContain(ESqlConnectionSign.And, CommonHelper.GetString(42344), taskUuid));//分批查询
                    #endregion
                    #region 绑定
                    // A null column list selects full rows, which matches the ReaderToModel
                    // overload below that takes no column list.
                    using (DbCommand aDBCommand = DAL.GetSelectCommand(_SourceDBHelper.Conn, aParams,
                        null, null, null))
                    {
                        //插入参数
                        using (DbCommand aInsertDBCommand = DAL.GetInsertCommand(_TargetDBHelper.Conn))
                        {
                            // The insert command is built once on the target connection and
                            // re-bound for every row. Reading and writing can therefore use two
                            // different connections.
                            using (DbDataReader aDBReader = DAL.ExecuteReader(aDBCommand))
                            {
                                if (aDBReader != null)
                                {
                                    while (aDBReader.Read())
                                    {
                                        // The list is rebuilt for each row. It holds the same
                                        // names as _ValidColumns except the one from key 520, and
                                        // it limits both validation and the status merge to those
                                        // four columns.
                                        List<String> _Cols = new List<String>() { CommonHelper.GetString(258), CommonHelper.GetString(240), CommonHelper.GetString(510), CommonHelper.GetString(616) };
                                        if (!_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        //读取源数据
                                        MSeniorSupremeGoods aModel = new MSeniorSupremeGoods();
                                        // The whole source row is read into the model. Its plan
                                        // and group are overwritten next, before defaults and
                                        // validation run.
                                        ReaderToModel(aDBReader, aModel);
                                        //修改目标数据
                                        aModel.GroupID = _ParentGroup.ID;
                                        // Group and plan identifiers are taken from _ParentGroup,
                                        // so every inserted row belongs to the target group,
                                        // whatever group the source was in.
                                        aModel.GroupUUID = _ParentGroup.UUID;
                                        aModel.PlanID = _ParentGroup.PlanID;
                                        aModel.PlanUUID = _ParentGroup.PlanUUID;

                                        //加入默认数据
                                        SetAddDefault(aKey, aModel);
                                        //获取验证结果
                                        List<ValidResult> aValids = ToValid(aKey, aModel, _Cols, true);
                                        // Each validation result becomes a LocalStatusModel
                                        // carrying only its column name and error code.
                                        List<LocalStatusModel> aList = new List<LocalStatusModel>();
                                        if (aValids != null && aValids.Count > 0)
                                        {
                                            foreach (ValidResult aV in aValids)
                                            {
                                                LocalStatusModel aL = new LocalStatusModel();
                                                aL.ColumnName = aV.ColumnName;
                                                aL.ErrorCode = aV.ErrorCode;
                                                aList.Add(aL);
                                            }
                                        }
                                        // Example of the merge: the stored status has entries for
                                        // one checked column and one other column X, and
                                        // validation now reports an error for a second checked
                                        // column. The result is X plus the new error. With no new
                                        // errors the result is just X.
                                        List<LocalStatusModel> aOldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                                        if (aList != null && aList.Count > 0)
                                        {
                                            if (aOldStatus == null)
                                            {
                                                aOldStatus = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Old entries for the four checked columns are
                                                // removed before the fresh results are appended, so
                                                // a column never carries both a stale and a current
                                                // entry.
                                                aOldStatus.RemoveAll((LocalStatusModel e) => _Cols.Contains(e.ColumnName));
                                            }
                                            aOldStatus.AddRange(aList);
                                        }
                                        else if (aOldStatus != null)
                                        {
                                            aOldStatus.RemoveAll((LocalStatusModel e) => _Cols.Contains(e.ColumnName));
                                        }
                                        // An empty merged list is stored as an empty string rather
                                        // than as serialized "[]".
                                        if (aOldStatus == null || aOldStatus.Count == 0)
                                        {
                                            aModel.LocalStatus = "";
                                        }
                                        else
                                        {
                                            aModel.LocalStatus = JsonHelper.SerializeObject(aOldStatus);
                                        }
                                        //验证运动，计算价格
                                        UpdateTrackPara(aKey, aModel, _ValidColumns, _Para);
                                        //绑定执行插入
                                        DAL.SetParameter(aInsertDBCommand, aModel);
                                        // The insert binds every model value and runs on the
                                        // target connection.
                                        DAL.ExecuteNonQuery(aInsertDBCommand);
                                        //更新DataView索引
                                        _GridAgent.Add(EDataType.SeniorSupremeGoods, aModel.GroupUUID, aModel.UUID);
                                        // The grid index entry uses the inserted model's group and
                                        // UUID, which are the values just written.
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure ends this call and clears the shared flag. Rows inserted earlier
                    // in the call remain in the target.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };
            // The flag's state after all calls becomes the result.
            CommonHelper.RunBatch(taskParam, task, _BatchNumber);
            return _TaskResult;
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aData"></param>
        /// <param name="aKey"></param>
        /// <param name="_TreeStatus"></param>
        /// <param name="_EditResult"></param>
        /// <returns></returns>
        public bool execEdit(TaskCommand aComm, DBHelper _DBHelper, URLEditModel aData, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult)
        {
            #region 提前检测
            // This check runs before any batching. Its exception is thrown outside the delegate's
            // try block, so it reaches the caller instead of turning the result to false.
            long id = aData.Id;
            if (!_DBHelper.IsExistUUID(DAL, id))
            {
                throw new Exception(CommonHelper.GetString(41858));
            }
            #endregion

            #region 变量
            // The model is loaded once. The qualification blocks below modify it, and the delegate
            // then binds this same instance.
            MSeniorSupremeGoods oldModel = _DBHelper.GetModel<MSeniorSupremeGoods>(DAL, id);
            bool _TaskResult = true;//最后返回的结果变量
            int _TaskCurrentCount = 0;//任务当前进度
            int _TaskTotalCount = aData.Coloums.Count;//任务总进度
            // The update time defaults to the current time. It is overridden only when the edited
            // column is the one checked below and its value parses as a date and time.
            DateTime _UpdateTime = System.DateTime.Now;
            // When the value does not parse, DateTime.Now is kept and the edit still proceeds.
            if (aData.ColumnName == CommonHelper.GetString(41878))
            {
                DateTime t;
                if (DateTime.TryParse(aData.Value, out t))
                {
                    _UpdateTime = t;
                }
            }
            #endregion

            #region 单独修改资格人数

            //如果是资格人数
            if (aData.Coloums.Contains(CommonHelper.GetString(572)))
            {
                // This fetches the price track parameters stored under the item's UUID, including
                // local status.
                MPriceTrackPara oldPara = _DBHelper.GetModelContainLocalStatus<MPriceTrackPara>(DAL, EDBModelType.Model_PriceTrackPara_UUID, oldModel.UUID);
                // This default parameter string is used only when no parameter row exists for the
                // item.
                String aPara = CommonHelper.GetString(41912);
                if (oldPara != null)
                {
                    aPara = oldPara.TrackPara;
                }
                // The edit's value is converted to an integer and stored in Qualification before
                // the JSON is recomputed, so the recomputation sees the new value.
                oldModel.Qualification = aData.Value.ToInt();
                // GetTrackQualificationTrue is tried first and GetTrackQualificationFalse is the
                // fallback. Only when both return null does the field get a placeholder.
                string newJson = DAL.GetTrackQualificationTrue(aPara, oldModel);
                if (newJson == null)
                {
                    newJson = DAL.GetTrackQualificationFalse(aPara, oldModel);
                }
                if (newJson != null)
                {
                    oldModel.TrackQualification = newJson;
                }
                else
                {
                    // The stored value is the four-character string "null", not a null reference.
                    oldModel.TrackQualification = "null";
                }

            }


            //如果是资格人数
            if (aData.Coloums.Contains(CommonHelper.GetString(501)))
            {
                // This block repeats the lookup of the block above, driven by column 501.
                MPriceTrackPara oldPara = _DBHelper.GetModelContainLocalStatus<MPriceTrackPara>(DAL, EDBModelType.Model_PriceTrackPara_UUID, oldModel.UUID);
                String aPara = CommonHelper.GetString(41912);
                if (oldPara != null)
                {
                    aPara = oldPara.TrackPara;
                }
                // Here the value goes into BelongNum. If both columns are present, both blocks run
                // with the same aData.Value, and this second recomputation already sees the
                // updated Qualification.
                oldModel.BelongNum = aData.Value.ToInt();
                string newJson = DAL.GetTrackQualificationTrue(aPara, oldModel);
                if (newJson == null)
                {
                    newJson = DAL.GetTrackQualificationFalse(aPara, oldModel);
                }
                if (newJson != null)
                {
                    oldModel.TrackQualification = newJson;
                }
                else
                {
                    oldModel.TrackQualification = "null";
                }

            }
            #endregion
            // The delegate is still passed through RunBatch, here with a key list holding a single
            // element.
            int _BatchNumber = CommonHelper.GetBatchNumber(_DBHelper.Conn.Type);

            // These are the three columns used by the bulk methods plus the one from key 140. The
            // update command is built over all four.
            List<string> _UpdateColumns = new List<string>() {CommonHelper.GetString(41826), CommonHelper.GetString(41840),CommonHelper.GetString(41854), CommonHelper.GetString(140) };

            Action<List<Int64>> task = delegate(List<long> taskUuid)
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
                    MSeniorSupremeGoods aModel;
                    // The update command targets taskUuid[0], the single key the delegate
                    // receives.
                    using (DbCommand aDBCommand = DAL.GetUpdateCommand(_DBHelper.Conn, taskUuid[0], _UpdateColumns))
                    {
                        aModel = new MSeniorSupremeGoods();
                        // The item loaded above is bound, with the Qualification, BelongNum and
                        // TrackQualification recomputed on it, not a fresh copy from the database.
                        aModel = oldModel;
                        // A row tagged AddDel is left untouched. There is no write, no tree flag
                        // and no progress, and the result stays true.
                        if (aModel.Tag == ETagType.AddDel)
                        {
                            return;
                        }
                        if (aComm.IsCancel)
                        {
                            return;
                        }

                        //修改本地状态
                        List<LocalStatusModel> aOldStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);
                        // Example of the merge: the stored status has entries for edited column A
                        // and unrelated column B, and the edit yields a new entry for A. The
                        // result is B plus the new A. If the edit yields no entries, only B
                        // remains.
                        List<LocalStatusModel> aLocal = aData.ToLocalStatus();
                        if (aLocal != null && aLocal.Count > 0)
                        {
                            if (aOldStatus == null)
                            {
                                // With no stored status, the edit's own entries are used as they
                                // are, without any filtering.
                                aOldStatus = aLocal;
                            }
                            else
                            {
                                // Stored entries for every edited column are dropped, not only
                                // those the new list covers, and the new entries are then
                                // appended.
                                aOldStatus.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
                                aOldStatus.AddRange(aLocal);
                            }
                        }
                        else
                        {
                            if (aOldStatus != null)
                            {
                                aOldStatus.RemoveAll((LocalStatusModel e) => aData.Coloums.Contains(e.ColumnName));
                            }
                        }
                        // An empty merged status is stored as an empty string, the same rule as in
                        // execSet.
                        if (aOldStatus == null || aOldStatus.Count == 0)
                        {
                            aModel.LocalStatus = "";
                        }
                        else
                        {
                            aModel.LocalStatus = JsonHelper.SerializeObject(aOldStatus);
                        }

                        // The tag and time are set just before binding, so they are written
                        // together with the edited columns.
                        aModel.Tag = ETagType.AddEdit;
                        aModel.LastUpdateTime = _UpdateTime;//修改时间
                        //绑定
                        _DBHelper.SetParameter(aDBCommand, taskUuid[0], aData.Coloums, aModel);
                        /* DONE 执行修改 */
                        DAL.ExecuteNonQuery(aDBCommand);
                    }
                    //树形状态
                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, aModel.GroupUUID);

                    // Progress is reported with the count alone, without a total.
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    aComm.ReportValue(_TaskCurrentCount);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };

            // The only key is id, which the delegate reads back as taskUuid[0].
            List<Int64> taskParam = new List<long>() { id };
            CommonHelper.RunBatch(taskParam, task, _BatchNumber);
            // BackData echoes the submitted value whether or not the update succeeded. Callers
            // must check the return value.
            _EditResult.BackData = aData.Value;
            return _TaskResult;
        }
    }
}
