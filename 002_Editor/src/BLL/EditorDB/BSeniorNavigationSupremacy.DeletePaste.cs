using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        /// <summary>
        /// Deletes the selected items in parallel batches inside one outer transaction. It returns
        /// false on cancel or on any batch failure, after rolling back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            //同模型
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns =
                [
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName },
                ];

                string[] _UpdateColumns =
                [
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                ];

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //任务池
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                var taskList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                // All batches write through the one outer connection, so their writes belong to
                // the single transaction begun above.
                Parallel.ForEach(taskList, taskRange =>
                {
                    // This is checked before each batch and again per uuid, so after a failure in
                    // another batch or a cancel, the remaining work stops at its next check
                    // instead of writing more rows.
                    if (!_TaskResult || aComm.IsCancel) return;
                #region 分割数据

                    try
                    {
                        // The update and delete commands are built once per batch and reused for
                        // every row with new parameters. Each parallel batch owns its own pair.
                        using (DbCommand updateCommand = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand deleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(_DBHelper.Conn, 0))
                            {
                                foreach (long uuid in taskRange)
                                {
                                    if (!_TaskResult || aComm.IsCancel) return;

                                    List<SqlWhere> _WhereList = [];
                                    _WhereList.Add(SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, uuid));

                                    using (DbCommand selectCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, _WhereList, null, null, _SelectColumns))
                                    {
                                        using (DbDataReader aReader = SeniorNavigationSupremacy.ExecuteReader(selectCommand))
                                        {
                                            // A uuid whose select yields no reader is skipped, and
                                            // the rest of the batch still runs.
                                            if (aReader == null) continue;

                                            while (aReader.Read())
                                            {
                                                MSeniorNavigationSupremacy _Model = new MSeniorNavigationSupremacy();
                                                ReaderToModel(aReader, _Model, _SelectColumns);

                                                // Rows still tagged Added exist only locally, so
                                                // they are removed outright together with their grid
                                                // index entry. Any other row is kept and re-tagged
                                                // Deleted with a fresh LastUpdateTime, so the
                                                // deletion stays visible to the sync step.
                                                if (_Model.Tag == ETagType.Add)
                                                {
                                                    _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, _Model.UUID);
                                                    SeniorNavigationSupremacy.SetParameter(deleteCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                                    SeniorNavigationSupremacy.ExecuteNonQuery(deleteCommand);
                                                }
                                                else
                                                {
                                                    _Model.Tag = ETagType.Delete;
                                                    _Model.LastUpdateTime = System.DateTime.Now;
                                                    SeniorNavigationSupremacy.SetParameter(updateCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                                    SeniorNavigationSupremacy.SetParameter(updateCommand, _Model, _UpdateColumns);
                                                    SeniorNavigationSupremacy.ExecuteNonQuery(updateCommand);
                                                }
                                                // The dictionary serves as a set of touched groups,
                                                // with key equal to value. Batches run in parallel,
                                                // and a group hit by many items is recorded once, so
                                                // RepeatValid checks each group a single time.
                                                _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                                _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _Model.GroupUUID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failing batch only clears the shared flag and logs. The exception does
                        // not leave Parallel.ForEach, and the outer transaction is rolled back
                        // below.
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }

                                #endregion
                });

                //验证互相驳接
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // This runs only when the repeat check is not switched off and at least one
                    // group was touched. It runs on the still open transaction, before the final
                    // cancel check.
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // Cancel is checked again after all batches, so a cancel raised during the run
                // rolls back every change made on the outer connection.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commit comes first. The grid index and tree status changes are
                // committed only after it succeeds, and never on the rollback paths.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs on every exit path, including the early cancel return, and releases
                // the writer held by the DBHelper.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Deletes every item of one group on the caller's connection and factories. No transaction
        /// is opened, committed or rolled back here, so the caller acts on the boolean result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aGroupUUID)
        {
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns =
                [
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName },
                ];

                string[] _UpdateColumns =
                [
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                ];

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _WhereList = [];

                // The only filter is GroupUUID, so every item under the group is selected.
                SqlWhere sqlWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, aGroupUUID);
                _WhereList.Add(sqlWhere);

                using (DbCommand selectCommand = SeniorNavigationSupremacy.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns))
                {
                    using (DbCommand updateCommand = SeniorNavigationSupremacy.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand deleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader aReader = SeniorNavigationSupremacy.ExecuteReader(selectCommand))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        // Cancel is checked per row. Rows already handled stay
                                        // written on the connection for the caller to roll back.
                                        if (aComm.IsCancel) return false;

                                        MSeniorNavigationSupremacy _Model = new MSeniorNavigationSupremacy();
                                        ReaderToModel(aReader, _Model, _SelectColumns);

                                        if (_Model.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorNavigationSupremacy, _Model.UUID);
                                            SeniorNavigationSupremacy.SetParameter(deleteCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(deleteCommand);
                                        }
                                        else
                                        {
                                            _Model.Tag = ETagType.Delete;
                                            _Model.LastUpdateTime = System.DateTime.Now;
                                            SeniorNavigationSupremacy.SetParameter(updateCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Model.UUID);
                                            SeniorNavigationSupremacy.SetParameter(updateCommand, _Model, _UpdateColumns);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(updateCommand);
                                        }
                                        _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, _Model.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                //验证互相驳接
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if NAVIGATIONSUPREMACY_EXAMINATIONDATE // DeleteReAdd: the ExaminationDate column (DataNames), EditorConfig.IgnoreTask and BGroup.GetBllUuidABelongG, which no part holds; nothing calls it
        /// <summary>
        /// Moves the selected items in parallel batches. IgnoreTask decides whether each batch
        /// shares the outer transaction or runs in its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            //同模型
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns =
                [
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PlanUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = DataNames.ExaminationDate, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName }, //更新字段
                ];

                string[] _UpdateColumns =
                [
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                ];

                //任务池
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                var taskList = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(taskList, taskRange =>
                {
                    if (!_TaskResult || aComm.IsCancel) return;
                #region 分割数据

                    // With IgnoreTask, the batch writes on the shared outer connection, so all its
                    // work commits or rolls back with the outer transaction.
                    if (EditorConfig.IgnoreTask)
                    {
                        var beUuids = BGroup.GetBllUuidABelongG(_DBHelper.Conn, taskRange);

                        _TaskResult = DeleteReAdd(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, taskRange, beUuids);
                    }
                    else
                    {
                        // Without IgnoreTask, each batch opens its own DBHelper and transaction
                        // and commits on success. A committed batch is therefore not undone by the
                        // outer rollback when another batch fails or the command is cancelled.
                        DBHelper _DBHelper1 = new DBHelper(aKey);
                        try
                        {
                            _DBHelper1.BeginTransaction();

                            // The batch lookup uses the same connection the batch then writes on,
                            // so it sees that transaction's state.
                            var beUuids = BGroup.GetBllUuidABelongG(_DBHelper1.Conn, taskRange);

                            if (DeleteReAdd(aComm, _DBHelper1.Conn, aKey, _GridAgent, _TreeStatus, taskRange, beUuids))
                            {
                                _DBHelper1.Commit();
                            }
                            else
                            {
                                _TaskResult = false;
                                _DBHelper1.Rollback();
                            }
                        }
                        catch
                        {
                            _TaskResult = false;
                            _DBHelper1.Rollback();
                        }
                        finally
                        {
                            // This releases the per-batch writer whether the batch committed,
                            // rolled back or threw.
                            _DBHelper1.ReleaseWriter();
                        }
                    }

                                #endregion
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
        /// <summary>
        /// Moves every item of aOldGroupUUID into aNewGroupUUID under aNewPlanUUID on the caller's
        /// connection. Like ParentDelete, it leaves commit and rollback to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(
            TaskCommand aComm,
            DbConnection aConn, DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel) return false;


                SqlColumn[] _SelectColumns =
                [
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName },
                ];

                string[] _UpdateColumns =
                [
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                ];

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _WhereList = [];
                SqlWhere sqlWhere2 = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, aOldGroupUUID);
                _WhereList.Add(sqlWhere2);

                using (DbCommand selectCommand = SeniorNavigationSupremacy.GetSelectCommand(aConn, _WhereList, null, null, _SelectColumns))
                {
                    using (DbCommand updateCommand = SeniorNavigationSupremacy.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand deleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader aReader = SeniorNavigationSupremacy.ExecuteReader(selectCommand))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        // Cancel is checked per row. Items already moved stay
                                        // written for the caller to roll back.
                                        if (aComm.IsCancel) return false;

                                        MSeniorNavigationSupremacy _JW_SeniorNavigationSupremacy = new MSeniorNavigationSupremacy();
                                        ReaderToModel(aReader, _JW_SeniorNavigationSupremacy, _SelectColumns);

                                        // Each moved item gets a new uuid from GuidFactory for
                                        // this key. The new row is written and indexed under the
                                        // target group before the old row is removed or marked
                                        // Deleted below.
                                        var _Uuid = GuidFactory.GetGuid(aKey);
                                        DbCommand deleteReAddCommand = SeniorNavigationSupremacy.GetDeleteReAddCommand(aConn, _JW_SeniorNavigationSupremacy.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _Uuid);
                                        SeniorNavigationSupremacy.ExecuteNonQuery(deleteReAddCommand);
                                        aGridAgent.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID, _Uuid);

                                        // The old row follows the same rule as a plain delete: a
                                        // row that is only local is removed, and a synced row is
                                        // marked Deleted.
                                        if (_JW_SeniorNavigationSupremacy.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorNavigationSupremacy, _JW_SeniorNavigationSupremacy.UUID);
                                            SeniorNavigationSupremacy.SetParameter(deleteCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _JW_SeniorNavigationSupremacy.UUID);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(deleteCommand);
                                        }
                                        else
                                        {
                                            _JW_SeniorNavigationSupremacy.Tag = ETagType.Delete;
                                            _JW_SeniorNavigationSupremacy.LastUpdateTime = System.DateTime.Now;
                                            SeniorNavigationSupremacy.SetParameter(updateCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _JW_SeniorNavigationSupremacy.UUID);
                                            SeniorNavigationSupremacy.SetParameter(updateCommand, _JW_SeniorNavigationSupremacy, _UpdateColumns);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(updateCommand);
                                        }
                                        // The group recorded is the one the items left, so
                                        // RepeatValid checks the source group.
                                        _ParentDic[_JW_SeniorNavigationSupremacy.GroupUUID] = _JW_SeniorNavigationSupremacy.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, _JW_SeniorNavigationSupremacy.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                //验证互相驳接
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if NAVIGATIONSUPREMACY_EXAMINATIONDATE // Paste and its cut/copy steps: the ExaminationDate column, MBLLCodec, EditorConfig.IgnoreTask, BGroup.GetBllUuidABelongG and CutPasteOneClass/CopyPasteInOneClass/CopyInOtherClass, which no part holds; nothing calls it
        /// <summary>
        /// Dispatches a paste by edit type. Copy within the same key goes to CopyOneClass, and Cut
        /// always goes to CutOneClass whatever the source key. Any other edit type writes nothing
        /// and reports success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel) return false;

                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        {
                            if (aData.Key.Key == aKey.Key)
                                return CopyOneClass(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        // Reached only for Copy when the source key differs from aKey.
                        return CopyInOtherClass(aComm, aKey, aNewGroupUUIDList, aData);
                    case CopyCutPasteType.Cut:
                        return CutOneClass(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Pastes cut items into each target group in turn. Groups run one after another, and
        /// within a group the items are split into batches that run in parallel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CutOneClass(TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            //同模型
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns =
                [
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PlanUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = DataNames.ExaminationDate, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName },
                ];

                string[] _UpdateColumns =
                [
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag
                ];

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //任务池
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Every item is pasted once per target group. For example, 50 cut items into 3
                // groups make 150 item operations.
                foreach (var newGroupUUID in aNewGroupUUIDList)
                {
                    // A failed or cancelled group stops the loop, so later target groups are never
                    // processed.
                    if (!_TaskResult || aComm.IsCancel) break;

                    #region 分割数据
                    //获取分组代码
                    MBLLCodec _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, newGroupUUID);

                    // The same item list is split again for each target group.
                    var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);

                    // At most 8 batches of one group run at once. All of them share the group read
                    // above, including its Format.
                    Parallel.ForEach(_TaskList, new ParallelOptions { MaxDegreeOfParallelism = 8 }, taskRange =>
                    {
                        if (!_TaskResult || aComm.IsCancel) return;

                        if (EditorConfig.IgnoreTask)
                        {
                            var beUuids = BGroup.GetBllUuidABelongG(_DBHelper.Conn, taskRange);
                            _TaskResult = CutPasteOneClass(aComm,
                                _DBHelper.Conn, aKey,
                                _GridAgent,
                                _TreeStatus,
                                taskRange, beUuids, newGroupUUID, _ParentGroup.Format);
                        }
                        else
                        {
                            // This is the same per-batch transaction rule as in DeleteReAdd: a
                            // batch that commits here stays committed if the outer transaction
                            // later rolls back.
                            DBHelper _DBHelper1 = new DBHelper(aKey);
                            try
                            {
                                _DBHelper1.BeginTransaction();

                                var beUuids = BGroup.GetBllUuidABelongG(_DBHelper1.Conn, taskRange);

                                if (CutPasteOneClass(aComm,
                                _DBHelper1.Conn, aKey,
                                _GridAgent,
                                _TreeStatus,
                                taskRange, beUuids, newGroupUUID, _ParentGroup.Format))
                                {
                                    _DBHelper1.Commit();
                                }
                                else
                                {
                                    _TaskResult = false;
                                    _DBHelper1.Rollback();
                                }
                            }
                            catch
                            {
                                _TaskResult = false;
                                _DBHelper1.Rollback();
                            }
                            finally
                            {
                                _DBHelper1.ReleaseWriter();
                            }
                        }
                    });
                    #endregion
                }

                //验证互相驳接
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // Cancel between groups also lands here, so nothing written on the outer
                // connection survives a cancel.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Copies items into target groups within the same key. The layout matches CutOneClass:
        /// groups run in sequence and batches run in parallel, with at most 8 at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyOneClass(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns =
                [
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime, TableName = JW_SeniorNavigationSupremacy.TableName },
                ];

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //任务池
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                foreach (var newGroupUUID in aNewGroupUUIDList)
                {
                    // Once a group fails or the command is cancelled, no further target group is
                    // started.
                    if (!_TaskResult || aComm.IsCancel) break;
                    #region 分割数据
                    // The target group is read once per group on the outer connection, and its
                    // Format is handed to every batch for that group.
                    MBLLCodec _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, newGroupUUID);
                    var _TaskList = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);

                    Parallel.ForEach(_TaskList, new ParallelOptions { MaxDegreeOfParallelism = 8 }, taskRange =>
                    {
                        if (!_TaskResult || aComm.IsCancel) return;

                        // With IgnoreTask, the copy writes into the outer transaction. Otherwise
                        // each batch commits on its own connection.
                        if (EditorConfig.IgnoreTask)
                        {
                            _TaskResult = CopyPasteInOneClass(aComm,
                                _DBHelper.Conn, aKey,
                                _GridAgent,
                                _TreeStatus,
                                taskRange,
                                newGroupUUID, _ParentGroup.Format);
                        }
                        else
                        {
                            DBHelper _DBHelper1 = new DBHelper(aKey);
                            try
                            {
                                _DBHelper1.BeginTransaction();

                                if (CopyPasteInOneClass(aComm,
                                _DBHelper1.Conn, aKey,
                                _GridAgent,
                                _TreeStatus,
                                taskRange,
                                newGroupUUID, _ParentGroup.Format))
                                {
                                    _DBHelper1.Commit();
                                }
                                else
                                {
                                    _TaskResult = false;
                                    _DBHelper1.Rollback();
                                }
                            }
                            catch
                            {
                                _TaskResult = false;
                                _DBHelper1.Rollback();
                            }
                            finally
                            {
                                // This releases the per-batch writer on every outcome of the
                                // batch.
                                _DBHelper1.ReleaseWriter();
                            }
                        }
                    });
                    #endregion
                }

                //验证互相驳接
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel or a failed batch rolls back the outer transaction and skips the grid
                // index and tree status commits.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
