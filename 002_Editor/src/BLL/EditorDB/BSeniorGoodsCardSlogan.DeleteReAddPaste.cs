/*
 * Carries out delete-and-re-add and paste (cut or copy) operations on records of the slogan table.
 * Each public bulk entry point opens a transaction on a DBHelper and creates a grid-index factory
 * and a tree-status factory. It splits the selected UUIDs into batches with TaskSplitHelper and
 * runs them with Parallel.ForEach. Each batch gets its own task connection and is handed to the
 * same-named overload that takes a DbConnection. A shared _TaskResult flag lets later batches skip
 * work once one fails. At the end the transaction is rolled back on cancel or failure; otherwise
 * the database commits first, then the grid index, then the tree status.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 文案库
    /// </summary>
    public partial class BSeniorGoodsCardSlogan
    {
        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm">任务进度命令</param>
        /// <param name="aKey">工程</param>
        /// <param name="aSelectUuids">删除列表的UUID</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // The transaction opened here decides the outcome of the whole delete. The grid and
            // tree factories only collect changes, and they are committed after the database
            // commit succeeds.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // An already-cancelled command returns false before any query runs. The finally
                // block still releases the writer.
                if (aComm.IsCancel)
                    return false;

                // These columns are read for every selected record and are shared unchanged by all
                // batches.
                SqlColumn[] _SelectColumns = new[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanUUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, TableName = JW_SeniorGoodsCardSlogan.TableName }
                };
                // Only Tag and LastUpdateTime are written when a record is marked rather than
                // removed.
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };

                // Both counters are passed by ref to TaskProgressReport, so every batch advances
                // the same progress figures.
                var _TaskTotalCount = aSelectUuids.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                // The UUID list is split into batches sized by EditorConfig.TaskCount. Unlike the
                // paste methods, no ParallelOptions are given here, so the degree of parallelism
                // is the framework default.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _SelectUUIDs =>
                {
                    // _TaskResult is shared by all batches without a lock. It only ever changes
                    // from true to false, so a race can at most let one more batch start after a
                    // failure. The check after the loop still sees false.
                    if (!_TaskResult)
                    {
                        //如果为false,表示单次进行查询更新出现异常,所以以下这次操作就没有进行的必要了.
                        return;
                    }

                    using (var _Conn = DataHelper.GetTaskDbConnection(aComm, aKey))
                    {
                        // A batch that cannot get a connection fails the whole operation, but its
                        // progress is still reported below.
                        if (_Conn == null)
                        {
                            _TaskResult = false;
                        }
                        else
                        {
                            // The connection-based overload processes this batch. A false result
                            // from it marks the whole delete as failed.
                            if (!DeleteReAdd(aComm, _Conn, aKey, _GridAgent, _TreeStatus, _SelectColumns, _UpdateColumns, _SelectUUIDs))
                            {
                                _TaskResult = false;
                            }
                        }
                    }

                    // Progress is reported even for failed or skipped batches, so the counter
                    // still reaches the total.
                    TaskProgressReport(aComm, ref _TaskTotalCount, ref _TaskCurrentCount, _SelectUUIDs.Count);
                });

                // Cancellation or any failed batch rolls back the transaction. The grid and tree
                // factories are then never committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The order matters: the grid index and tree status are committed only after
                    // the database commit has returned.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }

            }
            catch (Exception exp)
            {
                // Parallel.ForEach wraps exceptions thrown in batches in an AggregateException,
                // which lands here and is logged after rollback.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }
            finally
            {
                // The writer is released on every exit from the try block, including the early
                // cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父节点删除添加
        /// </summary>
        /// <param name="aComm">任务进度命令</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">工程</param>
        /// <param name="aGridAgent">GridAgent</param>
        /// <param name="aTreeStatus">树节点状态工厂</param>
        /// <param name="aOldGroupUUID">旧组UUID</param>
        /// <param name="aNewPlanUUID">新计划UUID</param>
        /// <param name="aNewGroupUUID">新组UUID</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Runs on the caller's connection and factories. It opens, commits and rolls back
            // nothing, so the caller owns the transaction outcome.
            try
            {
                if (aComm.IsCancel)
                    return false;

                // Three columns suffice here: UUID to address the row, GroupUUID for the repeat
                // check and tree status, and Tag to choose between delete and mark.
                SqlColumn[] _SelectColumns = new[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, TableName = JW_SeniorGoodsCardSlogan.TableName }
                };
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };

                // Used as a thread-safe set, with key equal to value, of the groups the source
                // rows came from.
                ConcurrentDictionary<long, long> _SaveGroupUUID = new ConcurrentDictionary<long, long>();

                //相关sql语句
                List<SqlWhere> _LWhere = new List<SqlWhere>();
                // Selects every row whose GroupUUID equals aOldGroupUUID, meaning all children of
                // the old parent group.
                SqlWhere _WhereGroupUUID = _RDAL.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, aOldGroupUUID);
                _LWhere.Add(_WhereGroupUUID);

                // The update and delete commands are built once with a placeholder UUID of 0 and
                // are reused for each row by resetting the UUID parameter. The reader is opened
                // last, so the commands exist before rows are read.
                using (DbCommand _DbCommandSelect = _RDAL.GetSelectCommand(aConn, _LWhere, null, null, _SelectColumns))
                using (DbCommand _DbCommandUpdate = _RDAL.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand _DbCommandDelete = _RDAL.GetDeleteCommand(aConn, 0))
                using (DbDataReader _ReaderData = _RDAL.ExecuteReader(_DbCommandSelect))
                {
                    // A null reader leaves the loop unrun. The method then returns true with
                    // nothing changed.
                    if (_ReaderData != null)
                    {
                        while (_ReaderData.Read())
                        {
                            // Cancelling mid-read returns false after the rows already processed
                            // have been written on this connection. Undoing them is up to the
                            // caller's transaction.
                            if (aComm.IsCancel)
                                return false;

                            MSeniorGoodsCardSlogan _Model = new MSeniorGoodsCardSlogan();
                            ReaderToModel(_ReaderData, _Model, _SelectColumns);

                            // Each re-added copy gets a fresh UUID from GuidFactory for the target
                            // database.
                            long _UserID = GuidFactory.GetGuid(aKey);

                            // The command receives the source UUID, the new plan and group UUIDs,
                            // zeros for the plan and group IDs, and the new UUID. It is created
                            // per row and is not wrapped in a using block.
                            DbCommand _DbCommandDeleteReAdd = _RDAL.GetDeleteReAddCommand(aConn, _Model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, _UserID);
                            _RDAL.ExecuteNonQuery(_DbCommandDeleteReAdd);
                            // Registers the new record under the new group in the grid index
                            // before the source row is handled.
                            aGridAgent.Add(EDataType.SeniorGoodsCardSlogan, aNewGroupUUID, _UserID);

                            //源记录的标识为新增状态(1)，则为清除状态，(直接物理删除)
                            if (_Model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorGoodsCardSlogan, _Model.UUID);

                                _RDAL.SetParameter(_DbCommandDelete, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Model.UUID);
                                _RDAL.ExecuteNonQuery(_DbCommandDelete);
                            }
                            else
                            {
                                //源记录是正常状态或其他状态(4 2 3 5 6)，则为移动状态,标识维护为已删除状态(3)
                                _Model.Tag = ETagType.Delete;
                                // The marked row keeps its data. Only Tag and LastUpdateTime
                                // change, through the prepared update command.
                                _Model.LastUpdateTime = DateTime.Now;
                                _RDAL.SetParameter(_DbCommandUpdate, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Model.UUID);
                                _RDAL.SetParameter(_DbCommandUpdate, _Model, _UpdateColumns);
                                _RDAL.ExecuteNonQuery(_DbCommandUpdate);
                            }

                            // Records the source group so the repeat check and tree status cover
                            // it once, however many rows it held.
                            _SaveGroupUUID[_Model.GroupUUID] = _Model.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _Model.GroupUUID);
                        }
                    }
                }

                //是否跳过命名重复性检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _SaveGroupUUID.Count > 0)
                    RepeatValid(aConn, _SaveGroupUUID.Keys.ToList());

                // The repeat check runs only when EditorConfig.IgnoreRepeatCheck is 0 and at least
                // one row was read. Reaching here returns true either way.
                return true;
            }
            catch (Exception exp)
            {
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }

        }


        #endregion 删除

        #region 粘贴

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm">任务进度命令</param>
        /// <param name="aKey">工程</param>
        /// <param name="aNewGroupUUIDList">新组</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                // Example: a cut whose source key equals the current key becomes a move within one
                // database. A cut from another key goes to the cross-database path. Edit types
                // other than Cut and Copy return true without touching data.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Cut:
                        {
                            //来源库相同为移动，
                            if (aData.Key.Key == aKey.Key)
                                return CutMove(aComm, aKey, aNewGroupUUIDList, aData);
                            else
                                return CutForDifferentDB(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Copy:
                        return CopyCreate(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (Exception exp)
            {
                // Exceptions from the chosen paste path are normally caught inside it. This block
                // catches anything thrown during dispatch.
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }
        }

        /// <summary>
        /// 复制产生
        /// </summary>
        /// <param name="aComm">任务进度命令</param>
        /// <param name="aKey">当前工程</param>
        /// <param name="aNewGroupUUIDList">新组</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>true:成功 false:失败</returns>
        private static bool CopyCreate(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {

            // One transaction covers the paste into all target groups. A failure in any group
            // rolls back every group.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                    return false;

                SqlColumn[] _SelectColumns = new[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanUUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, TableName = JW_SeniorGoodsCardSlogan.TableName }
                };
                string[] _UpdateColumns = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };

                ConcurrentDictionary<long, long> _SaveGroupUUID = new ConcurrentDictionary<long, long>();

                // Example: pasting 50 records into 3 groups gives a total of 150. Each batch adds
                // its own size to the current count.
                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                // Target groups are processed one after another. Only the batches within a group
                // run in parallel.
                foreach (long _NewGroupUUID in aNewGroupUUIDList)
                {
                    //有异常溢出，整体回退
                    if (!_TaskResult || aComm.IsCancel)
                        break;

                    // The parent group is read on the transaction's connection. Its UUID, PlanUUID
                    // and ID tell every batch where the copies go.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, _NewGroupUUID);

                    // The local function captures _ParentGroup and the shared _TaskResult flag, so
                    // each group's batches see that group's target and the common failure flag.
                    void _SplitAction(List<long> _SelectUUIDs)
                    {
                        if (!_TaskResult)
                        {
                            //如果为false,表示单次进行查询更新出现异常,所以以下这次操作就没有进行的必要了.
                            return;
                        }

                        using (var _Conn = DataHelper.GetTaskDbConnection(aComm, aKey))
                        {
                            // The || short-circuits, so a null connection fails the batch without
                            // calling the copy overload.
                            if (_Conn == null || !CopyCreate(aComm, _Conn, aKey, _GridAgent, _TreeStatus, _SelectColumns, _UpdateColumns, _ParentGroup.UUID, _ParentGroup.PlanUUID, _ParentGroup.ID, _SaveGroupUUID, _SelectUUIDs))
                            {
                                _TaskResult = false;
                            }
                        }

                        TaskProgressReport(aComm, ref _TaskTotalCount, ref _TaskCurrentCount, _SelectUUIDs.Count);
                    }

                    // At most 8 batches of this group run at once.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _SplitAction);
                }

                //是否跳过命名重复性检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _SaveGroupUUID.Count > 0)
                    RepeatValid(_DBHelper.Conn, _SaveGroupUUID.Keys.ToList());

                // The final decision mirrors the one in the delete: cancel or any failed batch
                // rolls back, otherwise the database commits first and then the factories.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception exp)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 源库剪切到目标库，
        /// 目标库删除，源库产生
        /// </summary>
        /// <param name="aComm">任务进度命令</param>
        /// <param name="aKey">当前工程</param>
        /// <param name="aNewGroupUUIDList">新组</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>true:成功 false:失败</returns>
        private static bool CutForDifferentDB(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Only the target helper begins a transaction and is committed or rolled back here.
            // The source helper supplies its Key for opening source connections.
            var _SourceDBHelper = new DBHelper(aData.Key);
            var _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                    return false;

                // The plan UUID, group UUID and plan ID columns are passed to Move with each
                // batch.
                List<string> _ValidColumns = new List<string>() { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanUUID, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanID };
                // Built once from DafaultValueConfig.DefaultXLPara and the target key, then passed
                // to Move as a single-element array.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                ConcurrentDictionary<long, long> _SaveGroupUUID = new ConcurrentDictionary<long, long>();

                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                foreach (long _NewGroupUUID in aNewGroupUUIDList)
                {
                    //有异常溢出，整体回退
                    if (!_TaskResult || aComm.IsCancel)
                        break;

                    // The target parent group is read on the target transaction connection. Its
                    // UUID, PlanUUID and ID are passed to Move.
                    var _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, _NewGroupUUID);

                    void _SplitAction(List<long> _SelectUUIDs)
                    {
                        if (!_TaskResult)
                        {
                            //如果为false,表示单次进行查询更新出现异常,所以以下这次操作就没有进行的必要了.
                            return;
                        }

                        // Each batch opens one connection to the target and one to the source. If
                        // either is null, the whole cut fails.
                        using (var _TargetConn = DataHelper.GetTaskDbConnection(aComm, aKey))
                        using (var _SourceConn = DataHelper.GetTaskDbConnection(aComm, _SourceDBHelper.Key))
                        {
                            if (_TargetConn == null || _SourceConn == null)
                            {
                                _TaskResult = false;
                            }
                            else
                            {
                                // Move receives both connections, so each batch reads from the
                                // source and writes to the target within its own work unit.
                                if (!Move(aComm, aKey, _GridAgent, _TargetConn, _SourceConn, new string[] { _Para }, _ValidColumns, _ParentGroup.UUID, _ParentGroup.PlanUUID, _ParentGroup.ID, _SelectUUIDs))
                                {
                                    _TaskResult = false;
                                }
                            }
                        }

                        TaskProgressReport(aComm, ref _TaskTotalCount, ref _TaskCurrentCount, _SelectUUIDs.Count);
                    }

                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _SplitAction);

                    // Unlike the copy and same-database cut, the target group is recorded here
                    // once per group after its batches finish. It is recorded even if a batch
                    // failed.
                    _TreeStatus.Add(EDataType.SeniorGoodsCardSlogan, _ParentGroup.UUID);
                    _SaveGroupUUID[_ParentGroup.UUID] = _ParentGroup.UUID;
                }

                //是否跳过命名重复性检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _SaveGroupUUID.Count > 0)
                    RepeatValid(_TargetDBHelper.Conn, _SaveGroupUUID.Keys.ToList());

                //剪切
                if (aComm.IsCancel || !_TaskResult)
                {
                    // Rollback applies to the target transaction only.
                    _TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commit comes first, so the grid and tree factories are
                    // committed only after target writes are durable.
                    _TargetDBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception exp)
            {
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 源库剪切到同一库，
        /// 删除添加
        /// </summary>
        /// <param name="aComm">任务进度命令</param>
        /// <param name="aKey">当前工程</param>
        /// <param name="aNewGroupUUIDList">新组</param>
        /// <param name="aData">粘贴数据</param>
        /// <returns>true:成功 false:失败</returns>
        private static bool CutMove(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Source and target are the same database, so one helper and one transaction cover the
            // whole move.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                    return false;

                // Only UUID and Tag are read, so the move can tell which records to relocate and
                // how to treat their source rows.
                SqlColumn[] _SelectColumns = new[]
                {
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, TableName = JW_SeniorGoodsCardSlogan.TableName },
                    new SqlColumn { ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, TableName = JW_SeniorGoodsCardSlogan.TableName }
                };

                ConcurrentDictionary<long, long> _SaveGroupUUID = new ConcurrentDictionary<long, long>();

                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                foreach (long _NewGroupUUID in aNewGroupUUIDList)
                {
                    //有异常溢出，整体回退
                    if (!_TaskResult || aComm.IsCancel)
                        break;

                    // Read on the transaction connection for each target group. A cut pasted into
                    // several groups processes the same source UUIDs once per group.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, _NewGroupUUID);

                    void _SplitAction(List<long> _SelectUUIDs)
                    {
                        if (!_TaskResult)
                        {
                            //如果为false,表示单次进行查询更新出现异常,所以以下这次操作就没有进行的必要了.
                            return;
                        }

                        using (var _Conn = DataHelper.GetTaskDbConnection(aComm, aKey))
                        {
                            // The connection overload receives the shared _SaveGroupUUID, so it
                            // can record which groups need the repeat check.
                            if (_Conn == null || !CutMove(aComm, _Conn, aKey, _GridAgent, _TreeStatus, _SelectColumns, _ParentGroup.UUID, _ParentGroup.PlanUUID, _ParentGroup.ID, _SaveGroupUUID, _SelectUUIDs))
                            {
                                _TaskResult = false;
                            }
                        }

                        TaskProgressReport(aComm, ref _TaskTotalCount, ref _TaskCurrentCount, _SelectUUIDs.Count);
                    }

                    // Same batching as the copy path: batch size from EditorConfig.TaskCount, at
                    // most 8 batches in parallel per group.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _SplitAction);
                }

                //是否跳过命名重复性检查
                if (EditorConfig.IgnoreRepeatCheck == 0 && _SaveGroupUUID.Count > 0)
                    RepeatValid(_DBHelper.Conn, _SaveGroupUUID.Keys.ToList());

                //剪切
                if (aComm.IsCancel || !_TaskResult)
                {
                    // On cancel or failure nothing from any group is kept. The factories are left
                    // uncommitted.
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // Commit order matches the other entry points: database, then grid index, then
                    // tree status.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception exp)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父节点粘贴
        /// 自动修正ID
        /// </summary>
        /// <param name="aComm">任务进度</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">工程</param>
        /// <param name="aGridAgent">GridAgent</param>
        /// <param name="aTreeStatus">树节点状态工厂</param>
        /// <param name="aEditType">编辑类型</param>
        /// <param name="aOldGroupUUID">旧组UUID</param>
        /// <param name="aNewPlanUUID">新计划UUID</param>
        /// <param name="aNewPlanID">新计划ID</param>
        /// <param name="aNewGroupUUID">新组UUID</param>
        /// <param name="aNewGroupID">新组ID</param>
        /// <returns>true:成功 false:失败</returns>
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Runs on the caller's connection and factories without its own transaction. The
            // caller commits or rolls back.
            try
            {
                if (aComm.IsCancel)
                    return false;

                // Cut maps to Root1Paste_Copy_DiffKey_s1 and Copy to Root1Paste_Copy_DiffKey_s2.
                // Both receive the same old group, plan and group arguments. Any other edit type
                // returns true with no change.
                switch (aEditType)
                {
                    case CopyCutPasteType.Cut:
                        return Root1Paste_Copy_DiffKey_s1(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Copy:
                        return Root1Paste_Copy_DiffKey_s2(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception exp)
            {
                // Exceptions from either paste path are logged and turned into false. The caller's
                // transaction is left for the caller to roll back.
                App.Logging.LogContext.GetLogger().Print.Error(exp);
                return false;
            }
        }

        #endregion

    }
}
