using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Threading;
using log4net;
using Editor.DalSQLite.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using System.Collections.Concurrent;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.Config;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
using System.Linq.Expressions;
using System.Collections;
using Editor.Domain.SQL.Enum;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using Editor.BLL.Report;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
        #region - 粘贴 -   

#if NAVIGATIONSUPREMACY_DBQUEUE // _PasteCopy: over a statement queue (DBQueue, DBHelper.Queue), IBaseModel, long.GetByIndex and EditorConfig._NullPackID, which no part holds; nothing calls it
        /// <summary>
        ///  复制,粘贴实体对象(新增)
        /// </summary>
        /// <param name="aComm">任务类</param>
        /// <param name="aKey">目标数据路径</param>
        /// <param name="aGroupIndexs">目标父分组编号</param>
        /// <param name="aSourceData">来源的复制对象</param>
        /// <returns>true:成功,false:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _PasteCopy(TaskCommand aComm, DBKey aKey, List<long> aGroupIndexs, CopyCutPasteModel aSourceData)
        {
            DBHelper _SourceDBHelper = new DBHelper(aSourceData.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            // The transaction is opened on the target only; the source database is only read.
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) { return false; }

                ConcurrentDictionary<long, long> _KeyValues = new ConcurrentDictionary<long, long>();//记录被影响分组编号
                int _TaskTotalCount = aSourceData.Indexs.Count * aGroupIndexs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (long _GroupIndex in aGroupIndexs)
                {
                    if (!_TaskResult || aComm.IsCancel) { break; }

                    IBaseModel _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, _GroupIndex);

                    #region - 多任务分配 -
                    // The same source list is split again for every target group. Each group
                    // receives a copy of every source record, so N sources pasted into M groups
                    // give N times M row operations.
                    var _Splits = TaskSplitHelper<long>.SplitCollectionsByPer(aSourceData.Indexs, EditorConfig.TaskCount);
                    // At most 8 batches run at once, all on the single target transaction opened
                    // above. Any exception inside rolls back the whole paste through the catch
                    // below.
                    Parallel.ForEach(_Splits, new ParallelOptions { MaxDegreeOfParallelism = 8 }, _SourceAnyKeys =>
                    {
                        JW_Group _Group = (JW_Group)_ParentGroup;
                        using (DBQueue _TargetDBQueue = _TargetDBHelper.Queue())
                        {
                            DbCommand _InsertCommand = SeniorNavigationSupremacy.GetInsertCommand(_TargetDBHelper.Conn);
                            DbCommand _UpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(_TargetDBHelper.Conn, 0, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID);
                            DbCommand _DeleteCommand = SeniorNavigationSupremacy.GetDeleteCommand(_TargetDBHelper.Conn, 0);
                            foreach (long _Index in _SourceAnyKeys)
                            {
                                if (!_TaskResult || aComm.IsCancel) { break; }

                                MSeniorNavigationSupremacy _Source = _Index.GetByIndex<MSeniorNavigationSupremacy>(_SourceDBHelper.Conn);
                                // The check compares against EditorConfig._NullPackID. A source
                                // whose UUID equals that value is always inserted as a fresh copy
                                // under a new UUID, without looking for a matching row in the
                                // target.
                                bool _IsNullGuid = _Source.UUID == EditorConfig._NullPackID;
                                if (_IsNullGuid)
                                {
                                    long _SourceUUID = _Source.UUID;
                                    long _NewUUID = GuidFactory.GetGuid(aKey);
                                    DbCommand _CopyCommand = SeniorNavigationSupremacy.GetCopyCommand(_TargetDBHelper.Conn
                                        , _SourceUUID, _Group.PlanUUID, _Group.PlanID, _Group.UUID, _Group.ID, _NewUUID);

                                    _TargetDBQueue.ExecuteNonQuery(_CopyCommand);
                                    _GridAgent.Add(EDataType.SeniorNavigationSupremacy, _Group.UUID, _NewUUID);
                                }
                                else
                                {
                                    // 关联表查询对应数据,如果存在修改，如果不存在新增
                                    DbCommand _ToCommand = SeniorNavigationSupremacy.GetSelectCommand(_TargetDBHelper.Conn, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID
                                        , DbType.Int64, _Source.UUID);

                                    MSeniorNavigationSupremacy _Target = _TargetDBQueue.ExecuteReader(_ToCommand).ToModel<MSeniorNavigationSupremacy>();
                                    if (_Target == null)
                                    {
                                        long _SourceUUID = _Source.UUID;
                                        long _NewUUID = GuidFactory.GetGuid(aKey);
                                        DbCommand _CopyCommand = SeniorNavigationSupremacy.GetCopyCommand(_TargetDBHelper.Conn
                                          , _SourceUUID, _Group.PlanUUID, _Group.PlanID, _Group.UUID, _Group.ID, _NewUUID);

                                        _TargetDBQueue.ExecuteNonQuery(_CopyCommand);
                                        _GridAgent.Add(EDataType.SeniorNavigationSupremacy, _Group.UUID, _NewUUID);
                                    }
                                    else
                                    {
                                        // The target row is marked deleted. The source values are
                                        // inserted, the grid entry for the old UUID is dropped,
                                        // and then a delete keyed on the source UUID is issued.
                                        // The insert must come before the delete.
                                        bool _HadDel = _Target.Tag == ETagType.Delete;
                                        if (_HadDel)
                                        {
                                            _TargetDBQueue.SetParameter(_InsertCommand, _Source);
                                            _TargetDBQueue.ExecuteNonQuery(_InsertCommand);

                                            _GridAgent.Delete(EDataType.SeniorNavigationSupremacy, _Target.UUID);
                                            _TargetDBQueue.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Source.UUID);
                                            _TargetDBQueue.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            // The row exists and is not deleted, so it is updated
                                            // in place. Its Tag is reset to None, and no new grid
                                            // entry is added because the record is already
                                            // indexed.
                                            _Target.Tag = ETagType.Default;
                                            _Target.LastUpdateTime = DateTime.Now;
                                            _TargetDBQueue.SetParameter(_UpdateCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _Source.UUID);
                                            SeniorNavigationSupremacy.SetParameter(_TargetDBQueue, _UpdateCommand, _Target);
                                            _TargetDBQueue.ExecuteNonQuery(_UpdateCommand);
                                        }
                                    }
                                }

                                Interlocked.Increment(ref _TaskCurrentCount);
                            }
                        }
                    });
                    #endregion

                    // The tree status and the affected-group set are updated once per target
                    // group, after all of its records have been processed.
                    _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, ((JW_Group)_ParentGroup).UUID);
                    _KeyValues[((JW_Group)_ParentGroup).UUID] = ((JW_Group)_ParentGroup).UUID;
                }

                #region - 作废检查 - 

                // Duplicate validation runs only when IgnoreRepeatCheck is 0. It covers each
                // affected group once, because the dictionary keys remove duplicates, and it runs
                // inside the transaction so its results commit or roll back with the rows.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _KeyValues.Count > 0)
                {
                    var _EditData = _KeyValues.Keys.ToList();

                    RepeatValid(_TargetDBHelper.Conn, _EditData);
                }
                #endregion

                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }

                // The database commits first, then the grid and tree caches. On rollback or an
                // exception neither cache is committed, so they stay consistent with the stored
                // data.
                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();


                return true;
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including an early cancel return and an
                // exception.
                _TargetDBHelper.ReleaseWriter();
            }

        }

#endif

        /// <summary>
        ///  复制,粘贴分组下实体对象(新增)
        /// </summary>
        /// <param name="aComm">任务类</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">目标数据路径</param>
        /// <param name="aGridAgent">目标路径Grid缓存变化</param>
        /// <param name="aTreeStatus">树形图状态变化</param>
        /// <param name="aOldGroupUUID">源对象父分组编号</param>
        /// <param name="aNewPlanUUID">目标父计划UUID</param>
        /// <param name="aNewPlanID">目标父计划ID</param>
        /// <param name="aNewGroupUUID">目标父分组UUID</param>
        /// <param name="aNewGroupID">目标父分组ID</param>
        /// <returns>true:成功,false:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _ParentPasteCopy(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

                #region - 定义区 - 
                // Only the UUID is read. The copy command duplicates the full row on the database
                // side, given the source UUID and the new parent and UUID values.
                SqlColumn[] _Columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName }
                };

                ConcurrentDictionary<long, long> _KeyValues = new ConcurrentDictionary<long, long>();//记录被影响分组编号
                #endregion

                #region - 查询主对象 - 

                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                // Every record whose GroupUUID equals aOldGroupUUID is copied. A group with no
                // records does nothing and returns true.
                SqlWhere _SqlWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere);
                using (DbCommand _SourceCommand = SeniorNavigationSupremacy.GetSelectCommand(aConn, _SqlWheres, null, null, _Columns))
                {
                    using (DbDataReader _Reader = SeniorNavigationSupremacy.ExecuteReader(_SourceCommand))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                if (aComm.IsCancel) { return false; }

                                MSeniorNavigationSupremacy _SourceModel = new MSeniorNavigationSupremacy();

                                ReaderToModel(_Reader, _SourceModel, _Columns);

                                long _GuidUUID = GuidFactory.GetGuid(aKey);
                                DbCommand _CopyCommand = SeniorNavigationSupremacy.GetCopyCommand(aConn, _SourceModel.UUID
                                     , aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _GuidUUID);
                                SeniorNavigationSupremacy.ExecuteNonQuery(_CopyCommand);

                                //存储缓存
                                aGridAgent.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID, _GuidUUID);
                                aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID);
                                _KeyValues[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                #endregion

                // Cancelling here returns false without undoing rows already copied. This method
                // runs on the caller's connection, and the caller owns the transaction.
                if (aComm.IsCancel) { return false; }
                #region - 作废检查 - 
                if (EditorConfig.IgnoreRepeatCheck == 0 && _KeyValues.Count > 0)
                {
                    var _EditData = _KeyValues.Keys.ToList();
                    RepeatValid(aConn, _EditData);
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        ///  复制,粘贴分组实体对象,计划转移(更新)
        /// </summary>
        /// <param name="aComm">任务类</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">目标数据路径</param>
        /// <param name="aGridAgent">目标路径Grid缓存变化</param>
        /// <param name="aTreeStatus">树形图状态变化</param>
        /// <param name="aEditType">编辑类型</param>
        /// <param name="aOldGroupUUID">源对象父分组编号</param>
        /// <param name="aNewPlanUUID">目标父计划UUID</param>
        /// <param name="aNewPlanID">目标父计划ID</param>
        /// <param name="aNewGroupUUID">目标父分组UUID</param>
        /// <param name="aNewGroupID">目标父分组ID</param>
        /// <returns>true:成功,false:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

                // Any paste type other than copy or cut falls through and returns true without any
                // change.
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return _ParentPasteCopy(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return _ParentPasteCut(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);

                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        ///  剪切,粘贴分组下实体对象
        /// </summary>
        /// <param name="aComm">任务类</param>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aKey">目标数据路径</param>
        /// <param name="aGridAgent">目标路径Grid缓存变化</param>
        /// <param name="aTreeStatus">树形图状态变化</param>
        /// <param name="aOldGroupUUID">源对象父分组编号</param>
        /// <param name="aNewPlanUUID">目标父计划UUID</param>
        /// <param name="aNewPlanID">目标父计划ID</param>
        /// <param name="aNewGroupUUID">目标父分组UUID</param>
        /// <param name="aNewGroupID">目标父分组ID</param>
        /// <returns>true:成功,false:失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _ParentPasteCut(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }

                #region - 定义区 - 
                SqlColumn[] _Columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PlanUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.PlanID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupID, TableName = JW_SeniorNavigationSupremacy.TableName },
                    new SqlColumn() { ColumnName = Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, TableName = JW_SeniorNavigationSupremacy.TableName }
                };
                // Only Tag and LastUpdateTime are written when a moved-out source record is marked
                // deleted.
                string[] _UpdateColumns = new string[] { Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime };

                ConcurrentDictionary<long, long> _KeyValues = new ConcurrentDictionary<long, long>();//记录被影响分组编号
                #endregion

                #region - 查询主对象 - 
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                SqlWhere _SqlWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere);
                using (DbCommand _SourceCommand = SeniorNavigationSupremacy.GetSelectCommand(aConn, _SqlWheres, null, null, _Columns))
                {
                    using (DbCommand _TargetUpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _DelCommand = SeniorNavigationSupremacy.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _Reader = SeniorNavigationSupremacy.ExecuteReader(_SourceCommand))
                            {
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        if (aComm.IsCancel) { return false; }

                                        MSeniorNavigationSupremacy _SourceModel = new MSeniorNavigationSupremacy();
                                        ReaderToModel(_Reader, _SourceModel, _Columns);

                                        long _GuidUUID = GuidFactory.GetGuid(aKey);

                                        // A move is done as a copy under a new UUID into the
                                        // target group, followed by removal or Del-marking of the
                                        // original.
                                        DbCommand _CopyCommand = SeniorNavigationSupremacy.GetCopyCommand(aConn, _SourceModel.UUID
                                            , aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _GuidUUID);
                                        SeniorNavigationSupremacy.ExecuteNonQuery(_CopyCommand);

                                        //存储缓存
                                        aGridAgent.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID, _GuidUUID);
                                        aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID);
                                        _KeyValues[aNewGroupUUID] = aNewGroupUUID;

                                        // A record with Tag Add was created locally, so moving it
                                        // simply removes the source row and its grid entry. Any
                                        // other record is kept but marked Del, so that the
                                        // deletion stays recorded.
                                        bool _IsAdd = _SourceModel.Tag == ETagType.Add;
                                        if (_IsAdd)
                                        {
                                            // 新增数据,直接删除源数据
                                            aGridAgent.Delete(EDataType.SeniorNavigationSupremacy, _SourceModel.UUID);
                                            SeniorNavigationSupremacy.SetParameter(_DelCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _SourceModel.UUID);
                                            SeniorNavigationSupremacy.ExecuteNonQuery(_DelCommand);
                                        }
                                        else
                                        {
                                            _SourceModel.Tag = ETagType.Delete;
                                            _SourceModel.LastUpdateTime = DateTime.Now;

                                            SeniorNavigationSupremacy.SetParameter(_TargetUpdateCommand, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _SourceModel.UUID);
                                            SeniorNavigationSupremacy.SetParameter(_TargetUpdateCommand, _SourceModel, _UpdateColumns);

                                            SeniorNavigationSupremacy.ExecuteNonQuery(_TargetUpdateCommand);
                                        }

                                        // Both the old group and the new group are marked changed
                                        // and revalidated, because a move alters both of them.
                                        aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, _SourceModel.GroupUUID);
                                        _KeyValues[_SourceModel.GroupUUID] = _SourceModel.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                if (aComm.IsCancel) { return false; }
                #region - 作废检查 - 
                if (EditorConfig.IgnoreRepeatCheck == 0 && _KeyValues.Count > 0)
                {
                    var _EditData = _KeyValues.Keys.ToList();
                    RepeatValid(aConn, _EditData);
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region - 计划间粘贴 - 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey
            , GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus
            , long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }
                DBHelper _SourceDBHelper = new DBHelper(aSourceKey);
                DBHelper _TargetDBHelper = new DBHelper(aTargetKey);

                #region - 定义区 - 
                ConcurrentDictionary<long, long> _KeyValues = new ConcurrentDictionary<long, long>();//记录被影响分组编号
                DbCommand _InsertCommand = SeniorNavigationSupremacy.GetInsertCommand(_TargetDBHelper.Conn);
                #endregion

                #region - 查询主对象 - 
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                SqlWhere _SqlGroupWhere = SeniorNavigationSupremacy.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlGroupWhere);
                using (DbCommand _CommandSelect = SeniorNavigationSupremacy.GetSelectCommand(_SourceDBHelper.Conn, _SqlWheres, null, null))
                {
                    using (DbDataReader _ReaderSelect = SeniorNavigationSupremacy.ExecuteReader(_CommandSelect))
                    {
                        if (_ReaderSelect != null)
                        {
                            while (_ReaderSelect.Read())
                            {
                                if (aComm.IsCancel) { return false; }

                                MSeniorNavigationSupremacy _SourceModel = new MSeniorNavigationSupremacy();
                                
                                // The full source row is read, because it is inserted into another
                                // database rather than copied by command. Its parent plan and
                                // group are then replaced with the target ones.
                                ReaderToModel(_ReaderSelect, _SourceModel, null);
                                _SourceModel.GroupID = aNewGroupID;
                                _SourceModel.GroupUUID = aNewGroupUUID;
                                _SourceModel.PlanID = aNewPlanID;
                                _SourceModel.PlanUUID = aNewPlanUUID;


                                #region - 特殊处理 - 
                                string _LocalStatusStr = _SourceModel.LocalStatus;
                                // LocalStatus is saved before SetAddDefault is applied for the
                                // target database, then rebuilt below. The rebuilt value is
                                // assigned back, so whatever SetAddDefault wrote to LocalStatus is
                                // not kept.
                                SetAddDefault(aTargetKey, _SourceModel);

                                #region - 处理跨实体验证时的 - 
                                // Only these four URL columns are revalidated against the target
                                // database. Error entries for all other columns are carried over
                                // from the source unchanged.
                                List<string> _LocalCols = new List<string>()
                                {
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.ShowUrl,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1,
                                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2
                                };
                                List<ValidResult> _Vaildates = ToValid(aTargetKey, _SourceModel, _LocalCols, true);
                                List<LocalStatusModel> _CurStatus = new List<LocalStatusModel>();
                                if (_Vaildates != null && _Vaildates.Count > 0)
                                {
                                    foreach (ValidResult _Vaildate in _Vaildates)
                                    {
                                        LocalStatusModel _Status = new LocalStatusModel();
                                        _Status.ColumnName = _Vaildate.ColumnName;
                                        _Status.ErrorCode = _Vaildate.ErrorCode;
                                        _CurStatus.Add(_Status);
                                    }
                                }

                                List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_SourceModel.LocalStatus);
                                // Old entries for the four URL columns are always replaced by the
                                // fresh validation results. If no fresh errors are found, those
                                // old entries are just removed, so URL errors that were fixed do
                                // not survive the paste.
                                if (_CurStatus != null && _CurStatus.Count > 0) // 存在跨实体错误列，更新
                                {
                                    if (_LocalStatus == null) { _LocalStatus = new List<LocalStatusModel>(); }
                                    else { _LocalStatus.RemoveAll(_ => _LocalCols.Any(i => i == _.ColumnName)); }
                                    _LocalStatus.AddRange(_CurStatus);
                                }
                                else if (_LocalStatus != null)  // 不存在跨实体错误列,移除
                                {
                                    _LocalStatus.RemoveAll(_ => _LocalCols.Any(i => i == _.ColumnName));
                                }


                                // An empty list is stored as an empty string instead of "[]".
                                if (_LocalStatus == null || _LocalStatus.Count == 0) { _LocalStatusStr = ""; }
                                else { _LocalStatusStr = JsonHelper.SerializeObject(_LocalStatus); }
                                _SourceModel.LocalStatus = _LocalStatusStr;
                                #endregion
                                #endregion
                                SeniorNavigationSupremacy.SetParameter(_InsertCommand, _SourceModel);
                                SeniorNavigationSupremacy.ExecuteNonQuery(_InsertCommand);

                                //存储缓存
                                aGridAgent.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID, _SourceModel.UUID);
                                aTreeStatus.Add(EDataType.SeniorNavigationSupremacy, aNewGroupUUID);
                                _KeyValues[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                #endregion

                // Rows inserted before a cancel are not rolled back here. Neither helper begins or
                // commits a transaction in this method.
                if (aComm.IsCancel) { return false; }
                #region - 作废检查 - 
                if (EditorConfig.IgnoreRepeatCheck == 0 && _KeyValues.Count > 0)
                {
                    var _EditData = _KeyValues.Keys.ToList();
                    // Duplicate validation runs on the target database, where the new rows are.
                    RepeatValid(_TargetDBHelper.Conn, _EditData);
                }
                #endregion
                return true;
            }
            catch (Exception _Ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_Ex);
                return false;
            }
        }
        #endregion

        #region - URL批量操作 - 

#if NAVIGATIONSUPREMACY_DBQUEUE // URLEdit: over a statement queue (DBQueue, DBHelper.Queue) and a positional GetSelectCommand/GetUpdateCommand form, which no part holds; nothing calls it
        /// <summary>
        /// URL批量操作
        /// </summary>
        /// <param name="aComm">任务类</param>
        /// <param name="aKey">数据路径</param>
        /// <param name="aSelectedUuid">选择区域UUID</param>
        /// <param name="aData">批量操作附加数据</param>
        /// <returns>处理结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult URLEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, URLEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                #region - 类变量赋值 - 

                List<string> _UpdateColumns = new List<string>()
                {
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.Tag,
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LocalStatus,
                    Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.LastUpdateTime
                };

                // The edited columns are appended after the three fixed status columns. This list
                // drives both the UPDATE statement and the parameter binding, so both must use it
                // unchanged.
                _UpdateColumns.AddRange(aData.Coloums);
                DateTime _UpdateTime = DateTime.Now;

                #endregion

                #region - 多任务统计 - 
                int _TaskTotalCount = aSelectedUuid.Count;  // 用于进度
                int _TaskCurrentCount = 0;                  // 用于进度
                bool _TaskResult = true;                    // 终止值
                #endregion

                #region - 多任务分配 - 
                // The selection is split into chunks by EditorConfig.TaskCount. Each chunk runs on
                // its own DBQueue, but all of them write through one shared connection and one
                // open transaction.
                var _Splits = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                Parallel.ForEach(_Splits, _SourceUUIDs =>
                {
                    using (DBQueue _Queue = _DBHelper.Queue())
                    {
                        #region - 定义部分 - 
                        DbCommand _UpdateCommand = SeniorNavigationSupremacy.GetUpdateCommand(_DBHelper.Conn, 0, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, _UpdateColumns);
                        #endregion

                        foreach (long _SelectedUUID in _SourceUUIDs)
                        {
                            // 终止判断 --如果其他任务异常，则终止后续任务 -- 
                            if (!_TaskResult || aComm.IsCancel) { break; }

                            #region - 查询数据 - 
                            // The query reads only the UUID and the columns being edited, so
                            // _Source holds only those values. The update lists these same columns
                            // plus Tag, LocalStatus and LastUpdateTime. For example, Coloums of
                            // TargetUrl and ShowUrl gives the column list
                            // "UUID,TargetUrl,ShowUrl".
                            string _QueryColumns = string.Join(",", Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, string.Join(",", aData.Coloums));
                            DbCommand _QueryCommand = SeniorNavigationSupremacy.GetSelectCommand(_DBHelper.Conn, _QueryColumns, Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.UUID, DbType.Int64, _SelectedUUID);
                            MSeniorNavigationSupremacy _Source = _Queue.ExecuteReader(_QueryCommand).ToModel<MSeniorNavigationSupremacy>();
                            // A selected UUID that no longer exists stops this batch and sets
                            // _TaskResult to false. The other batches see the flag at their next
                            // item, and the whole transaction is rolled back below.
                            if (_Source == null)
                            {
                                // 详情不存在，终止后续任务 
                                _TaskResult = false;
                                break;
                            }
                            #endregion
                            // A record is written, and its group marked in the tree status, only
                            // when at least one URL actually changed. Unchanged rows keep their
                            // Tag and LastUpdateTime.
                            bool _IsChanged = URLEditFun(_Source, aData);
                            if (_IsChanged)
                            {
                                // Every changed row in this run gets the same _UpdateTime, taken
                                // once before the parallel work starts.
                                _Source.Tag = ETagType.Update;
                                _Source.LastUpdateTime = _UpdateTime;
                                SeniorNavigationSupremacy.SetParameter(_Queue, _UpdateCommand, _Source, _UpdateColumns);
                                _Queue.ExecuteNonQuery(_UpdateCommand);
                                _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, _Source.GroupUUID);  // 树形图处理
                            }


                            Interlocked.Increment(ref _TaskCurrentCount);
                        }
                    }
                });

                #endregion

                #region - 事务处理 -
                // Commit happens only when no batch failed and the task was not cancelled. The
                // tree cache is committed after the database, so it never records edits that were
                // rolled back.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
                #endregion
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// URL批量操作单个处理方法
        /// </summary>
        /// <param name="aSource">编辑前对象</param>
        /// <param name="aModel">批量操作附加数据</param>
        /// <returns>处理结果</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorNavigationSupremacy aSource, URLEditModel aModel)
        {
            bool _Changed = false;
            try
            {
                // _Changed ends up true if at least one listed column was rewritten. Columns that
                // match no case are ignored. An empty Coloums list returns false and leaves
                // aSource untouched.
                foreach (string _Col in aModel.Coloums)
                {
                    switch (_Col)
                    {
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.ShowUrl://外链地址
                            {
                                #region - 外链地址 -
                                // Inside the switch, continue moves on to the next column in
                                // aModel.Coloums and break only leaves the switch. A skipped or
                                // unchanged column therefore leaves _Changed as it was. With
                                // IsSkipNull set, a null or empty ShowUrl is never passed to the
                                // helper.
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl)) { continue; }

                                // ShowUrl goes through URLEditHelper.URLEdit, while the three
                                // target-address columns go through URLEditHttp. A column only
                                // counts as changed when the helper returns Result true.
                                URLEditResult _UrlResult = URLEditHelper.URLEdit(aSource.ShowUrl, aModel);
                                if (!_UrlResult.Result) { continue; }
                                aSource.ShowUrl = _UrlResult.NewValue;
                                _Changed = true;
                                break;
                                #endregion
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl://目标地址
                            {
                                #region - 目标地址 -
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl)) { continue; }

                                URLEditResult _UrlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (!_UrlResult.Result) { continue; }
                                aSource.TargetUrl = _UrlResult.NewValue;
                                _Changed = true;
                                break;
                                #endregion
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl1://目标地址1
                            {
                                #region - 目标地址1 -
                                if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl1)) { continue; }

                                URLEditResult _UrlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl1, aModel);
                                if (!_UrlResult.Result) { continue; }
                                aSource.TargetUrl1 = _UrlResult.NewValue;
                                _Changed = true;
                                break;
                                #endregion
                            }
                        case Domain.EditorDB.TableColumn.CSeniorNavigationSupremacy.TargetUrl2://目标地址2
                            {
                                #region - 目标地址2 -
                                // TargetUrl2 uses the same rule as the other columns, written as a
                                // nested if rather than with continue. A value that IsSkipNull
                                // lets through is rewritten only when URLEditHttp reports success.
                                if (!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.TargetUrl2))
                                {
                                    URLEditResult _UrlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl2, aModel);
                                    if (_UrlResult.Result)
                                    {
                                        aSource.TargetUrl2 = _UrlResult.NewValue;
                                        _Changed = true;
                                    }
                                }
                                
                                break;
                                #endregion
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Changed;
        }
        #endregion
    }
}
