/*
 * Pastes rows of the JW_Links table under parent groups, in two ways. The three bulk paths open
 * their own writer DBHelper with a transaction and handle the parent groups one after another. For
 * each parent they split the link indexes into chunks and run them through Parallel.ForEach on one
 * worker that shares a context object. They then run RepeatValid, roll back on cancel or failure,
 * and otherwise commit the database before the grid index and tree status factories. ParentPaste
 * instead copies or moves every link of one group into another, row by row, on the caller's
 * connection, and commits nothing itself.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EditorTableColumnName = Editor.Domain.EditorDB.TableColumn.CLinks;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// Copies the links named by aModel.Indexs under every group in aParentIndexs inside one
        /// transaction on aKey's database. It returns true only when no pass left _TaskResult false
        /// and the command was not cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PasteGroupsWithLinks(TaskCommand aComm, DBKey aKey, List<long> aParentIndexs, CopyCutPasteModel aModel)
        {
            // One context is shared by every parent pass and every parallel chunk. It carries the
            // connection, the column sets, the progress counters and the _TaskResult flag that is
            // checked between passes and before the commit.
            LinkBatchTask _Context = new LinkBatchTask();
            _Context.aComm = aComm;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(_Context.aKey);
            // The writer and its transaction are taken before the try block, and the finally block
            // releases the writer on every exit from it.
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            try
            {
                // A command cancelled before any work returns false here, before any row is
                // written.
                if (_Context.aComm.IsCancel) { return false; }

                // These are the same six columns MoveLinks reads: the link identity, its plan and
                // group keys, and Tag.
                _Context._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = EditorTableColumnName.UUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.PlanUUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.GroupID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.GroupUUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.PlanID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.Tag, TableName = JW_Links.TableName }
                };
                // The update built from this set writes only Tag and LastUpdateTime, the same pair
                // MoveLinks writes when it marks a source link deleted.
                _Context._UpdateColumns = new string[]
                {
                    EditorTableColumnName.Tag, EditorTableColumnName.LastUpdateTime
                };
                // This is read after all passes, and if it holds any keys they go to RepeatValid.
                // It must be a ConcurrentDictionary because the parallel chunks share this
                // context.
                _Context._ParentDic = new ConcurrentDictionary<long, long>();
                // Total work is links times parents; for example, 3 link indexes pasted under 2
                // parents gives 6. The result flag starts true, so only a pass that sets it false
                // ends the loop early.
                _Context._TaskTotalCount = aModel.Indexs.Count * aParentIndexs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                // Parallel.ForEach blocks until every chunk of a parent has finished, so only one
                // parent's chunks run at a time.
                foreach (long _ParentIndex in aParentIndexs)
                {
                    LinkGroupItemContext _Item = new LinkGroupItemContext();
                    _Item.Context = _Context;
                    // This is checked before each parent, so a failure or cancel stops later
                    // parents. Chunks already running for the current parent are not stopped here.
                    if (!_Item.Context._TaskResult || _Item.Context.aComm.IsCancel) { break; }
                    // The parent group is loaded on the transaction's connection with no extra
                    // columns, and it is held on the item that every chunk of this pass shares.
                    _Item._ParentGroup = BGroup.GetByIndex(_Item.Context._DBHelper.Conn, _ParentIndex, Array.Empty<SqlColumn>());
                    // aModel.Indexs is split into lists using EditorConfig.TaskCount. Up to 8
                    // lists are passed to CopyLinksToGroup at once, all on the same _Item
                    // instance.
                    Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount),
                        new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Item.CopyLinksToGroup);
                }

                // The repeat check is skipped when EditorConfig.IgnoreRepeatCheck is non-zero or
                // no group was recorded. It runs inside the still-open transaction, before the
                // decision to commit.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                {
                    RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                }
                // A cancel or a false _TaskResult rolls back the rows of every parent, not only
                // the failing one, and the grid and tree changes are then never committed.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                // The database commits first, and the grid index and tree status factories commit
                // only after it, so they are not committed for a rolled-back paste.
                _Context._DBHelper.Commit();
                _Context._GridAgent.Commit();
                _Context._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is rolled back and logged rather than thrown. This includes one
                // from the group lookup, from RepeatValid, or from a worker, which
                // Parallel.ForEach rethrows as an AggregateException.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs on every exit from the try, including the early cancel return.
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// This follows the same flow as PasteGroupsWithLinks, except that each chunk goes to
        /// LinkCopyWorker.CopyLinksOnly and the context carries no update column set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PasteGroupsWithLinksSimple(TaskCommand aComm, DBKey aKey, List<long> aParentIndexs, CopyCutPasteModel aModel)
        {
            LinkCopyContext _Context = new LinkCopyContext();
            _Context.aComm = aComm;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(_Context.aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            try
            {
                if (_Context.aComm.IsCancel) { return false; }

                // Only UUID and Tag are read here. This is smaller than the six-column set
                // used by PasteGroupsWithLinks.
                _Context._SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = EditorTableColumnName.UUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.Tag, TableName = JW_Links.TableName }
                };
                _Context._ParentDic = new ConcurrentDictionary<long, long>();
                _Context._TaskTotalCount = aModel.Indexs.Count * aParentIndexs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                foreach (long _ParentIndex in aParentIndexs)
                {
                    LinkCopyWorker _Item = new LinkCopyWorker();
                    _Item.Context = _Context;
                    if (!_Item.Context._TaskResult || _Item.Context.aComm.IsCancel) { break; }
                    _Item._ParentGroup = BGroup.GetByIndex(_Item.Context._DBHelper.Conn, _ParentIndex, Array.Empty<SqlColumn>());
                    // Each chunk list is handed to CopyLinksOnly on the single worker created for
                    // this parent, so that worker is used by up to 8 threads at once.
                    Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount),
                        new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Item.CopyLinksOnly);
                }

                // This is the same gate as the other bulk paths: EditorConfig.IgnoreRepeatCheck
                // must be 0 and at least one group must be recorded.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0)
                {
                    RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList());
                }
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                _Context._DBHelper.Commit();
                _Context._GridAgent.Commit();
                _Context._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Pastes links from another database. Rows come through a DBHelper on aModel.Key and are
        /// written through one on aKey, and only the target side runs in a transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PasteGroupsAcrossDb(TaskCommand aComm, DBKey aKey, List<long> aParentIndexs, CopyCutPasteModel aModel)
        {
            CrossDbLinkPasteContext _Context = new CrossDbLinkPasteContext();
            _Context.aComm = aComm;
            _Context.aKey = aKey;
            // The source helper opens no transaction here; only the target helper's transaction is
            // committed or rolled back below.
            _Context._SourceDBHelper = new DBHelper(aModel.Key);
            _Context._TargetDBHelper = new DBHelper(_Context.aKey);
            _Context._TargetDBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            // The tree status factory is kept out of the context, so this method records each
            // parent itself once that parent's chunks have finished.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            // Two strings are built from the DefaultXLPara format with the target key and 1 or 2,
            // and stored on the context.
            _Context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, _Context.aKey.Key, 1);
            _Context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, _Context.aKey.Key, 2);
            // A fixed list of the ten names Column1 to Column10, stored on the context.
            _Context._ValidColumns = new List<string>()
            {
                "Column1", "Column2", "Column3", "Column4", "Column5",
                "Column6", "Column7", "Column8", "Column9", "Column10"
            };
            try
            {
                if (_Context.aComm.IsCancel) { return false; }

                // This set is local rather than on the context, because this method itself records
                // each parent's UUID after its pass, so the repeat check covers the target
                // parents.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                _Context._TaskTotalCount = aModel.Indexs.Count * aParentIndexs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                foreach (long _ParentIndex in aParentIndexs)
                {
                    CrossDbLinkGroupItemContext _Item = new CrossDbLinkGroupItemContext();
                    _Item.Context = _Context;
                    if (!_Item.Context._TaskResult || _Item.Context.aComm.IsCancel) { break; }
                    // The parent group is looked up in the target database, where the links are
                    // written.
                    _Item._ParentGroup = BGroup.GetByIndex(_Item.Context._TargetDBHelper.Conn, _ParentIndex, Array.Empty<SqlColumn>());
                    Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aModel.Indexs, EditorConfig.TaskCount),
                        new ParallelOptions() { MaxDegreeOfParallelism = 8 }, _Item.ImportLinks);
                    // These are recorded after Parallel.ForEach returns, so a parent skipped by
                    // the break above is neither marked nor checked. A parent whose pass failed is
                    // still recorded, but the rollback below discards its rows.
                    _TreeStatus.Add(EDataType.Links, _Item._ParentGroup.UUID);
                    _ParentDic[_Item._ParentGroup.UUID] = _Item._ParentGroup.UUID;
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_Context._TargetDBHelper.Conn, _ParentDic.Keys.ToList());
                }
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._TargetDBHelper.Rollback();
                    return false;
                }
                _Context._TargetDBHelper.Commit();
                _Context._GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _Context._TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Only the target writer is released.
                _Context._TargetDBHelper.ReleaseWriter();
            }
        }

        #region CopyCutPaste 公共方法

        /// <summary>
        /// Handles one group's links during a parent paste: Copy duplicates them under the new
        /// group and Cut moves them. Any other edit type writes nothing and returns true. It uses
        /// the caller's connection, grid agent and tree status, so committing or undoing the work
        /// is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel) { return false; }
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        if (!CopyLinks(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID)) { return false; }
                        break;
                    case CopyCutPasteType.Cut:
                        if (!MoveLinks(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID)) { return false; }
                        break;
                    default:
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region CopyCutPaste 方法

        /// <summary>
        /// 父节点粘贴-剪切
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool MoveLinks(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // A move copies each link of aOldGroupUUID to the new plan and group under a fresh
            // UUID and then removes or marks the original, so a moved link does not keep its old
            // UUID.
            try
            {
                if (aComm.IsCancel) { return false; }

                // Six columns are read so the model has GroupUUID for the tree status and the
                // repeat check, and Tag for choosing between delete and update.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = EditorTableColumnName.UUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.PlanUUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.GroupID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.GroupUUID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.PlanID, TableName = JW_Links.TableName },
                    new SqlColumn() { ColumnName = EditorTableColumnName.Tag, TableName = JW_Links.TableName }
                };
                string[] _UpdateColumns = new string[]
                {
                    EditorTableColumnName.Tag, EditorTableColumnName.LastUpdateTime
                };

                // This is used as a set whose key and value are the same group UUID, so repeats
                // collapse. For example, five links moved from group A to group B leave just A and
                // B for RepeatValid.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                // This selects every link whose GroupUUID equals aOldGroupUUID, so
                // _ModelLinks.GroupUUID below is always that old group.
                SqlWhere _SqlWhere1 = linkDal.GetWhereEqual(ESqlConnectionSign.And, EditorTableColumnName.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere1);
                // The update and delete commands are built once and reused for every row, with
                // only their parameters set per row. All four are disposed when the block exits,
                // including on a cancel return.
                using (DbCommand _SelectCommand = linkDal.GetSelectCommand(aConn, _SqlWheres, null, null, _SelectColumns))
                using (DbCommand _UpdateCommand = linkDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand _DeleteCommand = linkDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader _DataReader = linkDal.ExecuteReader(_SelectCommand))
                {
                    if ((_DataReader != null))
                    {
                        while (_DataReader.Read())
                        {
                            // A cancel mid-loop returns false, and rows already written on aConn
                            // stay for the caller to handle.
                            if (aComm.IsCancel) { return false; }
                            MLinks _ModelLinks = new MLinks();
                            ReaderToModel(_DataReader, _ModelLinks, _SelectColumns);
                            // A fresh UUID from GuidFactory for the target key identifies the
                            // copy.
                            long _NewUUID = GuidFactory.GetGuid(aKey);

                            // The copy command gets the source link's UUID, the new plan and group
                            // values and the fresh UUID, which places the new row under
                            // aNewGroupUUID.
                            DbCommand _CopyCommand = linkDal.GetCopyCommand(aConn, _ModelLinks.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                            linkDal.ExecuteNonQuery(_CopyCommand);

                            // The new link is registered in the grid index under the new group,
                            // and that group is marked in the tree status.
                            aGridAgent.Add(EDataType.Links, aNewGroupUUID, _NewUUID);
                            aTreeStatus.Add(EDataType.Links, aNewGroupUUID);

                            _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                            // A link tagged Add is deleted outright and its grid entry removed.
                            // Any other link is kept and tagged Delete, so that its removal can
                            // still be sent.
                            if (_ModelLinks.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Links, _ModelLinks.UUID);
                                linkDal.SetParameter(_DeleteCommand, EditorTableColumnName.UUID, _ModelLinks.UUID);
                                linkDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                _ModelLinks.Tag = ETagType.Delete;
                                _ModelLinks.LastUpdateTime = DateTime.Now;
                                linkDal.SetParameter(_UpdateCommand, EditorTableColumnName.UUID, _ModelLinks.UUID);
                                linkDal.SetParameter(_UpdateCommand, _ModelLinks, _UpdateColumns);
                                linkDal.ExecuteNonQuery(_UpdateCommand);
                            }
                            // The source group is marked and recorded too, so the repeat check
                            // covers both the group that lost links and the one that gained them.
                            aTreeStatus.Add(EDataType.Links, _ModelLinks.GroupUUID);
                            _ParentDic[_ModelLinks.GroupUUID] = _ModelLinks.GroupUUID;
                        }
                    }
                }

                // This is checked again after the loop, so a cancel that arrives on the last row
                // skips the repeat check.
                if (aComm.IsCancel) { return false; }
                // The check runs on the caller's connection, so it sees the copies and tag changes
                // just written.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 父节点粘贴-复制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyLinks(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // A copy leaves the source links untouched; each one is only duplicated under the new
            // group with a fresh UUID.
            try
            {
                if (aComm.IsCancel) { return false; }

                // Only UUID is read, because the copy command takes nothing else from the source
                // row.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = EditorTableColumnName.UUID, TableName = JW_Links.TableName }
                };

                // Only the new group is ever recorded here, since the old group's rows are not
                // changed.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                SqlWhere _SqlWhere1 = linkDal.GetWhereEqual(ESqlConnectionSign.And, EditorTableColumnName.GroupUUID, aOldGroupUUID);
                _SqlWheres.Add(_SqlWhere1);
                using (DbCommand _SelectCommand = linkDal.GetSelectCommand(aConn, _SqlWheres, null, null, _SelectColumns))
                using (DbDataReader _DataReader = linkDal.ExecuteReader(_SelectCommand))
                {
                    if ((_DataReader != null))
                    {
                        while (_DataReader.Read())
                        {
                            if (aComm.IsCancel) { return false; }
                            MLinks _ModelLinks = new MLinks();
                            ReaderToModel(_DataReader, _ModelLinks, _SelectColumns);
                            long _NewUUID = GuidFactory.GetGuid(aKey);

                            DbCommand _CopyCommand = linkDal.GetCopyCommand(aConn, _ModelLinks.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                            linkDal.ExecuteNonQuery(_CopyCommand);

                            // Each copy is added to the grid index under the new group, and no
                            // grid entry is removed.
                            aGridAgent.Add(EDataType.Links, aNewGroupUUID, _NewUUID);

                            aTreeStatus.Add(EDataType.Links, aNewGroupUUID);
                            _ParentDic[aNewGroupUUID] = aNewGroupUUID;
                        }
                    }
                }

                if (aComm.IsCancel) { return false; }
                // The set is non-empty only if at least one link was copied, so an empty old group
                // skips the check and returns true.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion
    }
}
