/*
 * Re-parents and pastes JW_SeniorAndroidDetail rows into other groups, keeping the grid index and
 * tree edit status in step with the database. DeleteReAdd and the paste paths reached through
 * Paste open their own DBHelper write transaction. They hand chunks of row keys to worker
 * overloads through Parallel.ForEach, then either roll back or commit the database first and the
 * grid and tree factories after it. ParentDeleteReAdd instead works on a connection and factories
 * supplied by its caller and commits nothing itself. Where touched groups are collected, they go
 * through RepeatValid unless EditorConfig.IgnoreRepeatCheck is nonzero, and TaskCommand.IsCancel
 * is polled before and between steps.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
 
#pragma warning disable CS8618
#pragma warning disable CS0168
#pragma warning disable CS8625
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// Deletes and re-adds the selected rows in one transaction. The key list is split into
        /// chunks, and each chunk goes to the worker overload _DeleteReAdd on a parallel thread;
        /// every worker shares the same grid and tree factories. Cancellation or any exception
        /// yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // The transaction begins before the try block, so the finally block releases the
            // writer on every path, including the early return on cancel.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // These factories are committed only after the database commit. If that commit throws,
            // the catch runs and neither factory is committed.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Columns handed to the workers for reading each source row: its key, its plan and
                // group links, and Tag.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.PlanUUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.PlanID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName= JW_SeniorAndroidDetail.TableName },
                };
                // Column list handed to the workers for updates: only Tag and LastUpdateTime.
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorAndroidDetail.Tag), nameof(JW_SeniorAndroidDetail.LastUpdateTime) };
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                List<List<long>> sourceCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                // Parallel.ForEach blocks until every chunk has been processed, so the commit
                // below never runs while workers are still active.
                Parallel.ForEach(sourceCollections, x => _DeleteReAdd(aKey, x, _SelectColumns, _UpdateColumns, _GridAgent, _TreeStatus));
                // This check runs after all workers have finished, so a cancel raised while they
                // ran still leads to a rollback instead of a commit.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The order is database, then grid index, then tree status.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the workers surface here, wrapped by Parallel.ForEach in an
                // AggregateException, as do failures of the commit. They are logged, and the
                // caller only sees false.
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
        /// Moves every row of group aOldGroupUUID under aNewPlanUUID and aNewGroupUUID as one step
        /// of a caller's larger operation. It uses the caller's connection and factories and
        /// neither commits nor rolls back, so undoing partial work after a false return is the
        /// caller's job. Each source row gets a copy with a fresh GUID. The original is then
        /// deleted if its Tag is Add, and otherwise kept and marked Delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // The copy is made by GetDeleteReAddCommand from the source UUID, so only the key,
                // the group link and Tag are read here.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName= JW_SeniorAndroidDetail.TableName },
                };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorAndroidDetail.Tag), nameof(JW_SeniorAndroidDetail.LastUpdateTime) };
                // Used as a set, with key and value equal, so a group seen on many rows is
                // recorded once.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _Where = new List<SqlWhere>();
                // Selects every row currently linked to the old group.
                SqlWhere _OldGroupUUIDWhere = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.GroupUUID), aOldGroupUUID);
                _Where.Add(_OldGroupUUIDWhere);
                using (DbCommand _Comm = fDal.GetSelectCommand(aConn, _Where, null, null, _SelectColumns))
                {
                    // The update and delete commands are built once and reused for every row. Only
                    // their parameters are reset per row.
                    using (DbCommand _UpdateComm = fDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                    {
                        using (DbCommand _DeleteComm = fDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader _Reader = fDal.ExecuteReader(_Comm))
                            {
                                // With a null reader nothing is moved. The repeat check is then
                                // skipped because the set is empty, and the method returns true.
                                if (_Reader != null)
                                {
                                    while (_Reader.Read())
                                    {
                                        // Returning here leaves the rows already handled changed
                                        // on the caller's connection.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MSeniorAndroidDetail _Detail = new MSeniorAndroidDetail();
                                        ReaderToModel(_Reader, _Detail, _SelectColumns);
                                        long NewGUID = GuidFactory.GetGuid(aKey);
                                        // Inserts the copy linked to the new plan and group and
                                        // identified by NewGUID, which the next line registers in
                                        // the grid index under the new group.
                                        DbCommand _InsComm = fDal.GetDeleteReAddCommand(aConn, _Detail.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, NewGUID);
                                        fDal.ExecuteNonQuery(_InsComm);
                                        aGridAgent.Add(EDataType.SeniorAndroidDetail, aNewGroupUUID, NewGUID);
                                        // Rows tagged Add are removed outright, from the table and
                                        // from the grid index. Any other row stays in the table
                                        // with Tag set to Delete and LastUpdateTime set to now.
                                        // For example, a source row tagged Add leaves only its
                                        // copy behind, while a row with another tag leaves the
                                        // copy plus itself marked Delete.
                                        if (_Detail.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAndroidDetail, _Detail.UUID);
                                            fDal.SetParameter(_DeleteComm, nameof(JW_SeniorAndroidDetail.UUID), _Detail.UUID);
                                            fDal.ExecuteNonQuery(_DeleteComm);
                                        }
                                        else
                                        {
                                            _Detail.Tag = ETagType.Delete;
                                            _Detail.LastUpdateTime = DateTime.Now;
                                            fDal.SetParameter(_UpdateComm, nameof(JW_SeniorAndroidDetail.UUID), _Detail.UUID);
                                            fDal.SetParameter(_UpdateComm, _Detail, _UpdateColumns);
                                            fDal.ExecuteNonQuery(_UpdateComm);
                                        }
                                        // Records the row's GroupUUID, which the query makes equal
                                        // to aOldGroupUUID, and marks that group in the tree
                                        // status.
                                        _ParentDic[_Detail.GroupUUID] = _Detail.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorAndroidDetail, _Detail.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // Validation runs only when the setting is 0 and at least one row was read. It
                // checks the old group the rows left, not the new one.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged and reported as false; nothing is rolled back here.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Picks the paste strategy from aData.EditType and from which database the copied data
        /// came from. Each strategy opens, commits or rolls back, and releases its own transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //粘贴
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        // Equal keys mean the copied data is in the database being pasted into.
                        // Otherwise the cross-database path is used, which is given aData.Key as
                        // the source.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return _PasteByCopy(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return _PasteByCross(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return _PasteByCut(aComm, aKey, aNewGroupUUIDList, aData);
                    // Any other edit type changes nothing and reports success.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// For a cut, the keys in aData.Indexs are split into chunks and handed to the worker
        /// overload _PasteByCut once for each target group. For example, 3 target groups and 2
        /// chunks make 3 sequential rounds of 2 parallel calls, 6 worker calls in total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool _PasteByCut(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.PlanUUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.PlanID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName= JW_SeniorAndroidDetail.TableName },
                };
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorAndroidDetail.Tag), nameof(JW_SeniorAndroidDetail.LastUpdateTime) };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Target groups are handled one after another. Cancellation is only seen between
                // groups, so a group already started finishes its parallel round first.
                foreach (long NewGroupUUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    // Looked up on the transaction's connection. The result can be null and is
                    // passed as it is to every worker for this group.
                    MGroup? _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, NewGroupUUID);
                    // The same key list is split again for every target group, giving the same
                    // chunks each time.
                    List<List<long>> sourceCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    // At most 8 chunks run at once, and the group is marked and recorded only
                    // after all its chunks are done.
                    Parallel.ForEach(sourceCollections, new ParallelOptions { MaxDegreeOfParallelism = 8 }, x => _PasteByCut(aKey, x, _ParentGroup, _SelectColumns, _UpdateColumns));
                    _TreeStatus.Add(EDataType.SeniorAndroidDetail, NewGroupUUID);
                    _ParentDic[NewGroupUUID] = NewGroupUUID;
                }
                // This runs before the cancel check, so it can run on a batch that is then rolled
                // back.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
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
            catch (Exception ex)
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
        /// Same-database copy. It follows the cut path, but the workers DataPasteByCopy receive the
        /// DBHelper itself and the shared _ParentDic. The groups validated afterwards are therefore
        /// whichever ones the workers record, and only UUID and Tag are selected for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //复制 粘贴 需占用写入锁
        private static bool _PasteByCopy(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName= JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName= JW_SeniorAndroidDetail.TableName },
                };
                // Must be thread-safe because parallel workers add to it concurrently.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (long NewGroupUUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    MGroup? _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, NewGroupUUID);
                    List<List<long>> sourceCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    // At most 8 workers run at once per target group, each given one chunk of the
                    // source keys.
                    Parallel.ForEach(sourceCollections, new ParallelOptions { MaxDegreeOfParallelism = 8 }, x => DataPasteByCopy(_DBHelper, aKey, x, _ParentGroup, _SelectColumns, _ParentDic));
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
                else
                {
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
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
        /// Copies rows from the database named by aData.Key into the database of aKey. Only the
        /// target side opens a transaction, and only its writer is released in the finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //跨工程复制 粘贴 需占用写入锁
        private static bool _PasteByCross(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _SourceDBHelper = new DBHelper(aData.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            _TargetDBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Column list handed to each worker as _ValidColumns; here it holds only Title.
                List<string> _ValidColumns = new List<string> { nameof(JW_SeniorAndroidDetail.Title) };
                // Builds the parameter string handed to the workers by formatting
                // DafaultValueConfig.DefaultXLPara with the target key.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (long NewGroupUUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    MGroup? _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, NewGroupUUID);
                    List<List<long>> sourceCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    // Workers receive both database keys rather than a shared helper.
                    Parallel.ForEach(sourceCollections, new ParallelOptions { MaxDegreeOfParallelism = 8 }, x => DataPasteByCross(_ValidColumns, aKey, x, _Para, _ParentGroup, aData.Key));
                    // If no group was found for NewGroupUUID, reading _ParentGroup.UUID throws,
                    // and the catch rolls back the whole paste.
                    _TreeStatus.Add(EDataType.SeniorAndroidDetail, _ParentGroup.UUID);
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();
                    return false;
                }
                else
                {
                    _TargetDBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Pastes the rows of one old group under a new plan and group as a step of a caller's
        /// larger operation. It forwards the caller's connection and factories to the same-key copy
        /// or cut helper; there is no cross-database branch here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return ParentPaste_Copy_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return ParentPaste_Cut_SameKey(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    // Other edit types make no change and return true.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
