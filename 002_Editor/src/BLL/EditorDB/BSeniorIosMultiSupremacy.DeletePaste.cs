using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Ios多效大师
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
    {
        /// <summary>
        /// 删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm,DBKey aKey,List<long> aSelectUuids)
        {
            // One transaction covers the whole delete. Every worker below takes its writer from
            // this helper, so all chunks commit or roll back together. The writer is released in
            // finally on every path, including the early return.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Grid and tree changes are held in these factories and committed only after the
            // database commit below succeeds. If an exception is thrown first, they are never
            // committed.
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, GroupUUID and Tag are read. The update below writes only Tag and
                // LastUpdateTime, so fields that were not read are never written back.
                var _SelectColumns=new SqlColumn[] {new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,TableName= JW_SeniorIosMultiSupremacy.TableName}};
                var _UpdateColumns=new string[] { Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.LastUpdateTime};
                // Used as a concurrent set. Key and value are both the group id, so a group
                // touched by many rows or by several parallel chunks appears once.
                var _ParentDic=new ConcurrentDictionary<long,long>();
                var _TaskTotalCount=aSelectUuids.Count;
                var _TaskCurrentCount=0;
                var _TaskResult=true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), items => {
                    var aConn=_DBHelper.Conn;
                    using var _UpdateCommand=_Dal.GetUpdateCommand(aConn, 0, _UpdateColumns);
                    using var _DeleteCommand=_Dal.GetDeleteCommand(aConn, 0);
                    // One IN query per chunk. Ids with no matching row produce no record and are
                    // skipped without error.
                    var _Where=new List<SqlWhere> {_Dal.GetWhereIn(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, items)};
                    using var _SelectCommand=_Dal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns);
                    using (var reader = _Dal.ExecuteReader(_SelectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // This return leaves only this chunk's lambda. Other chunks keep
                                // running until they check the flags themselves, and the overall
                                // outcome is decided after ForEach finishes.
                                if (aComm.IsCancel || !_TaskResult)
                                {
                                    return;
                                }
                                var model = new MSeniorIosMultiSupremacy();
                                ReaderToModel(reader, model, _SelectColumns);
                                // Rows tagged 新增 are physically deleted and removed from the grid
                                // index. Any other tag keeps the row, which is re-tagged 删除 with
                                // the current time.
                                if (model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, model.UUID);

                                    _Dal.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                    _Dal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    model.Tag = ETagType.Delete;
                                    model.LastUpdateTime = DateTime.Now;

                                    _Dal.SetParameter(_UpdateCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                    _Dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                    _Dal.ExecuteNonQuery(_UpdateCommand);
                                }

                                // The group is recorded whichever branch ran, so tree status and
                                // the duplicate check cover both hard and soft deletes.
                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, model.GroupUUID);
                            }
                        }
                    }
                });

                // Runs inside the still-open transaction after every chunk has finished, so it
                // sees this delete's changes. It is skipped when IgnoreRepeatCheck is non-zero or
                // when no selected id matched a row.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel seen here discards the work of all chunks together, not just the chunk
                // that noticed it.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first. Grid and tree commit only after it, so a failed
                // database commit leaves them uncommitted.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aGroupUUID)
        {
            // Uses the caller's connection and factories and never commits or rolls back. The
            // caller owns the transaction and must commit grid and tree itself. Every row in
            // aGroupUUID gets the same hard or soft delete as in Delete.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                var _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, TableName = JW_SeniorIosMultiSupremacy.TableName }, new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID, TableName = JW_SeniorIosMultiSupremacy.TableName }, new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, TableName = JW_SeniorIosMultiSupremacy.TableName } };
                var _UpdateColumns = new string[] { Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.LastUpdateTime };
                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _Where = new List<SqlWhere> { _Dal.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID, aGroupUUID) };
                using var _SelectCommand = _Dal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns);
                using var _UpdateCommand = _Dal.GetUpdateCommand(aConn, 0, _UpdateColumns);
                using var _DeleteCommand = _Dal.GetDeleteCommand(aConn, 0);
                using (var reader = _Dal.ExecuteReader(_SelectCommand)) 
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Returning here leaves rows already processed changed on aConn.
                            // Whether they are kept is up to the caller's transaction.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            var model = new MSeniorIosMultiSupremacy();
                            ReaderToModel(reader, model, _SelectColumns);
                            if (model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorIosMultiSupremacy, model.UUID);

                                _Dal.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                _Dal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now;

                                _Dal.SetParameter(_UpdateCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                _Dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                _Dal.ExecuteNonQuery(_UpdateCommand);
                            }

                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, model.GroupUUID);
                        }
                    }
                }

                // Every row read shares aGroupUUID, so the set holds at most that one id.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
        }

#if IOSMULTISUPREMACY_SOURCE_COLUMNS // DeleteReAdd, ParentDeleteReAdd, Paste and its copy/move steps: SourceUUID/SourceGroupUUID columns, which no iOS multi-supremacy table holds, bound through ISeniorIosMultiSupremacy.GetInputParameterName/GetCopyInsertCommand/GetReader/GetSelectByIndexCommand and CutPasteMoveAcross/ParamsGetOne, which no part holds; nothing calls them
        /// <summary>
        /// 删除重建总分组
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Each selected row gets its own new group id. Three selected rows produce three new
            // groups, even when they shared one group before. The original row is then
            // hard-deleted or marked 删除 exactly as in Delete.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                var _SelectColumns=new SqlColumn[] {new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.PlanUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceGroupUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,TableName= JW_SeniorIosMultiSupremacy.TableName}};
                var _UpdateColumns=new string[] { Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.LastUpdateTime};
                var _TaskTotalCount=aSelectUuids.Count;
                var _TaskCurrentCount=0;
                var _TaskResult=true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), items => {
                    var aConn=_DBHelper.Conn;
                    using var _UpdateCommand=_Dal.GetUpdateCommand(aConn, 0, _UpdateColumns);
                    using var _DeleteCommand=_Dal.GetDeleteCommand(aConn, 0);
                    using var _Command=_Dal.GetDeleteReAddCommand(aConn, 0, 0, 0, 0, 0, 0);
                    var _Where=new List<SqlWhere> {_Dal.GetWhereIn(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, items)};
                    using var _SelectCommand=_Dal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns);
                    using (var reader = _Dal.ExecuteReader(_SelectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (aComm.IsCancel || !_TaskResult)
                                {
                                    return;
                                }
                                var model = new MSeniorIosMultiSupremacy();
                                ReaderToModel(reader, model, _SelectColumns);

                                //生成一个新的组id
                                var NewGroupUUID = GuidFactory.GetGuid(aKey);
                                // The new group is added to the grid before the original row is
                                // touched. On rollback, the grid factory is left uncommitted.
                                _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, NewGroupUUID);

                                //更新
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID)].Value = model.UUID;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.PlanUUID)].Value = model.PlanUUID;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceUUID)].Value = 0;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceGroupUUID)].Value = 0;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID)].Value = NewGroupUUID;

                                if (model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.SeniorIosMultiSupremacy, model.UUID);

                                    _Dal.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                    _Dal.ExecuteNonQuery(_DeleteCommand);
                                }
                                else
                                {
                                    model.Tag = ETagType.Delete;
                                    model.LastUpdateTime = DateTime.Now;
                                    _Dal.SetParameter(_UpdateCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                    _Dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                    _Dal.ExecuteNonQuery(_UpdateCommand);
                                }
                                // Tree status is flagged for the new group only. Unlike Delete, no
                                // duplicate check runs afterwards.
                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, NewGroupUUID);
                            }
                        }
                    }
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
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父级分组删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Caller-owned connection and factories, with no commit or rollback here. Each row in
            // aOldGroupUUID is re-added under aNewPlanUUID and aNewGroupUUID with a fresh group
            // id, and then the original is removed.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                var _SelectColumns = new SqlColumn[] { new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, TableName = JW_SeniorIosMultiSupremacy.TableName }, new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID, TableName = JW_SeniorIosMultiSupremacy.TableName }, new SqlColumn { ColumnName = Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, TableName = JW_SeniorIosMultiSupremacy.TableName } };
                var _UpdateColumns = new string[] { Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.LastUpdateTime };
                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _Where = new List<SqlWhere> { _Dal.GetWhereEqual(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID, aOldGroupUUID) };
                using var _SelectCommand = _Dal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns);
                using var _UpdateCommand = _Dal.GetUpdateCommand(aConn, 0, _UpdateColumns);
                using var _DeleteCommand = _Dal.GetDeleteCommand(aConn, 0);
                using (var reader = _Dal.ExecuteReader(_SelectCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            var model = new MSeniorIosMultiSupremacy();
                            ReaderToModel(reader, model, _SelectColumns);

                            //生成一个新的组id
                            var NewGroupUUID = GuidFactory.GetGuid(aKey);
                            // Built per row with the row's UUID, the new plan and parent group,
                            // and the fresh group id. Both source ids are passed as 0.
                            var _Command = _Dal.GetDeleteReAddCommand(aConn, model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, NewGroupUUID);
                            _Dal.ExecuteNonQuery(_Command);
                            // The fresh group is registered in the grid beneath aNewGroupUUID.
                            aGridAgent.Add(EDataType.SeniorIosMultiSupremacy, aNewGroupUUID, NewGroupUUID);

                            if (model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.SeniorIosMultiSupremacy, model.UUID);

                                _Dal.SetParameter(_DeleteCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                _Dal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now;

                                _Dal.SetParameter(_UpdateCommand, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, model.UUID);
                                _Dal.SetParameter(_UpdateCommand, model, _UpdateColumns);
                                _Dal.ExecuteNonQuery(_UpdateCommand);
                            }

                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            // Tree status is flagged for the old group, not the new one.
                            aTreeStatus.Add(EDataType.SeniorIosMultiSupremacy, model.GroupUUID);
                        }
                    }
                }

                // Only aOldGroupUUID can be in the set, because the query filtered on it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // A cut within the same database key moves rows in place. A cut from another key
                // goes through CutPasteMoveAcross. A copy takes one path for both cases. Other
                // edit types change nothing and report success.
                switch (aData.EditType)
                {
                    case Domain.Common.CopyCutPasteType.剪切:      //移动
                        {
                            // Compares the key the data was copied from with the key being pasted
                            // into.
                            if(aData.Key.Key == aKey.Key)
                            {
                                return CutPasteMove(aComm, aKey, aNewGroupUUIDList, aData);
                            }
                            else
                            {
                                return CutPasteMoveAcross(aComm, aKey, aNewGroupUUIDList, aData);
                            }
                        }
                    case Domain.Common.CopyCutPasteType.复制:      //复制
                        {
                            return CutPasteCopy(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
        }

        /// <summary>
        /// 粘贴(复制)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CutPasteCopy(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Each source item is copied once into every target group. Pasting 3 items into 2
            // groups inserts 6 rows, each with a new UUID and a new group id.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                var _SelectColumns=new SqlColumn[] {new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.PlanUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceGroupUUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,TableName= JW_SeniorIosMultiSupremacy.TableName}};
                var _UpdateColumns=new string[] { Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.LastUpdateTime};
                var _ParentDic=new ConcurrentDictionary<long,long>();
                var _TaskTotalCount=0;
                var _TaskCurrentCount=0;
                var _TaskResult=true;
                // Matches the worked example: 3 indexes × 2 groups = 6.
                _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;

                foreach (var item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    // Read on the transaction's connection before the parallel pass. Its PlanUUID
                    // is stamped on every copy made for this target group.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item);
                    // Target groups are processed one after another. Within a group, at most 8
                    // chunks run at once.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, items => {
                        var aConn=_DBHelper.Conn;
                        using var _Command=_Dal.GetCopyInsertCommand(aConn, 0, 0, 0, 0, 0, 0, 0, 0);
                        var _Where=new List<SqlWhere> {_Dal.GetWhereIn(ESqlConnectionSign.And, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID, items)};
                        // The source rows are read through GetReader, which takes no connection
                        // argument, while the inserts go through this chunk's writer.
                        using (var reader = (_Dal.GetReader(_Where, null, null, _SelectColumns)))
                        {
                            while (reader.MoveNext())
                            {
                                //生成一个新的多效大师id
                                var NewUUID = GuidFactory.GetGuid(aKey);
                                //生成一个新的组id
                                var NewGroupUUID = GuidFactory.GetGuid(aKey);

                                //复制
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceUUID)].Value = reader.Current.UUID;
                                // The copy keeps the source row's UUID and GroupUUID as SourceUUID
                                // and SourceGroupUUID. It gets a new UUID, the target group's
                                // PlanUUID and a fresh GroupUUID.
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID)].Value = NewUUID;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.PlanUUID)].Value = _ParentGroup.PlanUUID;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.SourceGroupUUID)].Value = reader.Current.GroupUUID;
                                _Command.Parameters[_Dal.GetInputParameterName(Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.GroupUUID)].Value = NewGroupUUID;
                                _Dal.ExecuteNonQuery(_Command);

                                // The fresh group is registered in the grid beneath the target
                                // group item.
                                _GridAgent.Add(EDataType.SeniorIosMultiSupremacy, item, NewGroupUUID);
                                // The target group, not the fresh one, is what the duplicate check
                                // below examines.
                                _ParentDic[item] = item;        
                                _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, NewGroupUUID);
                            }
                        }
                    });
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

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
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 粘贴(移动)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CutPasteMove(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // A move within the same key. Rows keep their UUIDs. For each target group, every id
            // goes through ParamsGetOne with that group, sharing one transaction.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID and Tag are read, so the update prepared below writes Tag alone.
                var _SelectColumns=new SqlColumn[] {new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.UUID,TableName= JW_SeniorIosMultiSupremacy.TableName},new SqlColumn {ColumnName= Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag,TableName= JW_SeniorIosMultiSupremacy.TableName}};
                var _ParentDic=new ConcurrentDictionary<long,long>();
                var _TaskTotalCount=0;
                var _TaskCurrentCount=0;
                var _TaskResult=true;
                #region 修改对应数据分组Uuid对应数据
                _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                foreach (var item in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, item); 

                    // Same limit as copy: groups run one after another, with up to 8 chunks at
                    // once per group.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, items =>
                    {
                        var aConn=_DBHelper.Conn;
                        using var _SelectCommand=_Dal.GetSelectByIndexCommand(aConn, _SelectColumns);
                        using var _UpdateCommand=_Dal.GetUpdateCommand(aConn, 0, Domain.EditorDB.TableColumn.CSeniorIosMultiSupremacy.Tag);
                        // Ids in a chunk are handled one at a time on that chunk's connection,
                        // reusing its prepared select and update commands.
                        items.ForEach(aOneId =>
                        { ParamsGetOne(aConn, _ParentGroup, aOneId, _SelectCommand, _UpdateCommand); });
                    });
                }
                #endregion

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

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
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error((object)ex);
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
