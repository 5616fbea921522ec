/*
 * Deletes, restores, re-adds and cut-pastes rows of the guides table, working either on a list of
 * selected UUIDs or on all guides of one parent group. Every path reads the rows with a few
 * columns, then handles each row by its Tag: rows tagged Add are deleted outright and their grid
 * index entry is dropped, while other rows are restored, re-added or marked Delete. The affected
 * group UUIDs are gathered into a set for RepeatValid, which runs unless
 * EditorConfig.IgnoreRepeatCheck is nonzero. Delete, DeleteReAdd and PasteGroupsByIndex own their
 * transaction, grid index and tree status. They process batches with Parallel.ForEach and commit
 * database, grid and tree status in that order, but only when no batch failed and the command was
 * not cancelled; otherwise they roll back the database. The Parent* methods work on a connection
 * and agents passed in by the caller, which leaves committing to that caller.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// Restores all guides of group aUUID on the caller's connection. Rows tagged Add are
        /// deleted and the others go through the restore command. It returns false on cancel or on
        /// a logged exception. It returns true otherwise, including when the group has no rows. The
        /// caller commits the grid agent, the tree status and its transaction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Checking before the select means a cancelled command writes nothing here.
            if (aComm.IsCancel) return false;

            // Only these four columns are selected, and ReaderToModel is given the same list, so
            // just these fields are read from each row.
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                  new SqlColumn { ColumnName = "UUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "GroupUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "PlanUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "Tag", TableName= JW_Guides.TableName }
            };
            // Used as a set of group UUIDs: key and value are equal, and repeated writes
            // overwrite, so each group is kept once. Here every row has GroupUUID aUUID, so it
            // holds at most one key.
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
            try
            {
                List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                // The filter is GroupUUID = aUUID, so every guide of that group is handled
                // whatever its tag.
                SqlWhere w1 = guideDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aUUID);
                _SqlWhere.Add(w1);

                // The restore and delete commands are built once and reused for each row by
                // resetting their UUID parameter. They run on the same connection while the reader
                // is still open.
                using (DbCommand sc = guideDal.GetSelectCommand(aConn, _SqlWhere, null,null, _SelectColumns))
                using (DbCommand rc = guideDal.GetRestoreCommand(aConn,0))
                using (DbCommand dc = guideDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = guideDal.ExecuteReader(sc))
                {
                    // A null reader is treated as no rows: nothing is written, RepeatValid is
                    // skipped and the method returns true.
                    if (reader != null)
                    {

                        while (reader.Read())
                        {
                            // Cancelling mid-loop returns false, but rows already handled stay
                            // written on the caller's connection until the caller rolls back or
                            // commits.
                            if (aComm.IsCancel) return false;

                            MGuides model = new MGuides();
                            ReaderToModel(reader, model, _SelectColumns);

                            // Rows tagged Add are removed outright and their grid index entry
                            // is dropped. All other rows go through the restore command by UUID
                            // instead.
                            if (model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Guides, model.UUID);
                                guideDal.SetParameter(dc, "UUID", model.UUID);
                                guideDal.ExecuteNonQuery(dc);
                            }
                            else
                            {
                                guideDal.SetParameter(rc, "UUID", model.UUID);
                                guideDal.ExecuteNonQuery(rc);
                            }

                            // Records the row's group so RepeatValid can check it once after the
                            // loop.
                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            aTreeStatus.Add(EDataType.Guides, model.GroupUUID);
                        }
                    }
                }

                // The repeat check runs only when IgnoreRepeatCheck is 0 and at least one row was
                // read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {                    
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false; the caller's transaction is not touched
                // here.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


        /// <summary>
        /// Marks the guides whose UUID is in the selection as deleted, or removes them if they
        /// are tagged Add. This happens in one transaction over parallel batches, and
        /// the transaction is committed only if every batch succeeded and the command was not
        /// cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // The transaction begins before the try, so the finally's ReleaseWriter runs on every
            // exit. That includes the early cancel return below, which neither commits nor rolls
            // back.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Grid index and tree status changes build up in these factories and are committed
            // only after the database commit succeeds.
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                  new SqlColumn { ColumnName = "UUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "GroupUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "PlanUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "Tag", TableName= JW_Guides.TableName }
                };
                string[] _UpdateColumns = new string[]
                {
                    "PlanUUID","Tag"
                };
                // The set of group UUIDs touched by any batch, shared by the parallel batches,
                // which is why a concurrent dictionary is used.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                // The total is the number of selected UUIDs. It is used only in the progress log.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                // This flag is shared by all batches. A failing batch sets it to false, batches
                // that start later skip their work, and the whole transaction is rolled back at
                // the end.
                bool _TaskResult = true;
                // The selection is split into batches sized by EditorConfig.TaskCount, and each
                // batch runs one body. An empty selection gives no batches, and the method then
                // commits with no changes.
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (aList) =>
                {
                    if (!_TaskResult || aComm.IsCancel) return;

                    // Counts the requested UUIDs in the batch, not the rows found. Progress
                    // therefore advances by the batch size even when some UUIDs match no row.
                    int _CurrentCount = aList.Count;
                    try
                    {
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        // Selects the rows whose UUID is in this batch, so the batch selects,
                        // updates and deletes only its own rows.
                        SqlWhere w1 = guideDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aList);
                        _SqlWhere.Add(w1);

                        // Each batch reads and writes on the helper's connection, inside its transaction.
                        DbConnection conn = _DBHelper.Conn;
                        using (DbCommand sc = guideDal.GetSelectCommand(conn, _SqlWhere, null,null, _SelectColumns))
                        using (DbCommand uc = guideDal.GetUpdateCommand(conn, 0,_UpdateColumns))
                        using (DbCommand dc = guideDal.GetDeleteCommand(conn, 0))
                        using (DbDataReader reader = guideDal.ExecuteReader(sc))
                        {
                            while (reader.Read())
                            {
                                // This return only ends the current batch and leaves _TaskResult
                                // true. The IsCancel check after the loop still rolls the
                                // transaction back.
                                if (aComm.IsCancel) return;
                                MGuides model = new MGuides();
                                ReaderToModel(reader, model, _SelectColumns);

                                if (model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.Guides, model.UUID);
                                    guideDal.SetParameter(dc, "UUID", model.UUID);
                                    guideDal.ExecuteNonQuery(dc);
                                }
                                else
                                {
                                    // Rows not tagged Add are only marked Del with a fresh
                                    // timestamp, and only PlanUUID and Tag are written back.
                                    model.Tag = ETagType.Delete;
                                    model.LastUpdateTime = DateTime.Now; 
                                    guideDal.SetParameter(uc, "UUID", model.UUID);
                                    // Copies PlanUUID and Tag from the model into the update's
                                    // parameters. PlanUUID is unchanged since it was read, so in
                                    // effect only Tag changes.
                                    guideDal.SetParameter(uc,  model, _UpdateColumns);
                                    guideDal.ExecuteNonQuery(uc);
                                }

                                _ParentDic[model.GroupUUID] = model.GroupUUID;
                                // Marks the group as edited; this is applied only by
                                // _TreeStatus.Commit after a successful database commit.
                                _TreeStatus.Add(EDataType.Guides, model.GroupUUID);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any exception in a batch fails the whole operation through the shared
                        // flag.
                        _TaskResult = false;
                        LogContext.GetLogger().Print.Error(ex);
                    }
                    finally
                    {
                        // Runs even when a batch fails or is cancelled. Interlocked keeps the
                        // shared count correct across concurrent batches. For example, with
                        // batches of 1000, 1000 and 500 UUIDs, the log ends at 2500/2500.
                        System.Threading.Interlocked.Add(ref _TaskCurrentCount, _CurrentCount);
                        LogContext.GetLogger().Print.Debug($"数据库删除{_TaskCurrentCount}/{_TaskTotalCount}条");
                    }
                });

                // The check runs on the transaction's connection, so it sees the uncommitted
                // changes. It runs before the commit-or-rollback decision below.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // On cancel or a failed batch only the database is rolled back; the grid and tree
                // factories are simply not committed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database commit goes first, so grid index and tree status are applied
                    // only after the rows are saved.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // This catches errors outside the batches, such as from RepeatValid, and rolls the
                // whole transaction back.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Releases the helper's writer on every path, after the commit or rollback above.
                _DBHelper.ReleaseWriter();
            }
        }

         /// <summary>
         /// Deletes the guides of one parent group on the caller's connection. Rows tagged Add
         /// are removed, and the others are marked Del. The caller owns the transaction, the
         /// grid agent and the tree status.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            if (aComm.IsCancel) return false;
            SqlColumn[] _SelectColumns = new SqlColumn[]
            {
                  new SqlColumn { ColumnName = "UUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "GroupUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "PlanUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "Tag", TableName= JW_Guides.TableName }
            };

            string[] _UpdateColumns = new string[]
            {
                    "PlanUUID","Tag"
            };
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
            try
            {
                List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                // All guides of group aUUID are read, not a chosen subset.
                SqlWhere w1 = guideDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aUUID);
                _SqlWhere.Add(w1);

                using (DbCommand sc = guideDal.GetSelectCommand(aConn, _SqlWhere, null,null, _SelectColumns))
                using (DbCommand uc = guideDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand dc = guideDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = guideDal.ExecuteReader(sc))
                {
                    if (reader != null)
                    {

                        while (reader.Read())
                        {
                            if (aComm.IsCancel) return false;

                            MGuides model = new MGuides();
                            ReaderToModel(reader, model, _SelectColumns);

                            if (model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Guides, model.UUID);
                                guideDal.SetParameter(dc, "UUID", model.UUID);
                                guideDal.ExecuteNonQuery(dc);
                            }
                            else
                            {
                                // The model is changed in memory and then written through the
                                // PlanUUID/Tag update keyed by the row's UUID.
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now; 
                                guideDal.SetParameter(uc, "UUID", model.UUID);
                                guideDal.SetParameter(uc, model, _UpdateColumns);
                                guideDal.ExecuteNonQuery(uc);
                            }

                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            aTreeStatus.Add(EDataType.Guides, model.GroupUUID);
                        }
                    }
                }

                // Runs on the caller's connection inside its transaction, so it sees the changes
                // made above before they are committed.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                // Success only means the rows were written on the caller's connection; nothing is
                // committed here.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Re-adds each selected guide with a new UUID under its current plan and group, and
        /// removes rows that are tagged Add. All of this happens in one transaction over
        /// parallel batches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                // GroupID and PlanID are selected too because GetDeleteReAddCommand takes them
                // along with the UUIDs.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                      new SqlColumn { ColumnName = "UUID", TableName = JW_Guides.TableName },
                      new SqlColumn { ColumnName = "PlanUUID", TableName= JW_Guides.TableName },
                      new SqlColumn { ColumnName = "Tag", TableName = JW_Guides.TableName },
                      new SqlColumn { ColumnName = "GroupUUID", TableName= JW_Guides.TableName },
                      new SqlColumn { ColumnName = "GroupID", TableName = JW_Guides.TableName },
                      new SqlColumn { ColumnName = "PlanID", TableName = JW_Guides.TableName },
                };
                string[] _UpdateColumns = new string[]
                {
                    "PlanUUID","Tag"
                };

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Batches run in parallel over the shared transaction connection, as in Delete.
                // Any failure sets _TaskResult, which rolls everything back.
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (aList) =>
                {
                    if (!_TaskResult || aComm.IsCancel) return;
                    int _CurrentCount = aList.Count;
                    try
                    {
                        List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                        SqlWhere w1 = guideDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aList);
                        _SqlWhere.Add(w1);

                        DbConnection conn = _DBHelper.Conn;
                        using (DbCommand sc = guideDal.GetSelectCommand(conn, _SqlWhere, null,null, _SelectColumns))
                        using (DbCommand dc = guideDal.GetDeleteCommand(conn, 0))
                        using (DbDataReader reader = guideDal.ExecuteReader(sc))
                        {
                            while (reader.Read())
                            {
                                if (aComm.IsCancel) return;

                                MGuides model = new MGuides();
                                ReaderToModel(reader, model, _SelectColumns);

                                // Every re-added row gets a fresh UUID from GuidFactory for this
                                // key.
                                long gnewuuid = GuidFactory.GetGuid(aKey);
                                // The copy keeps the row's own plan and group. Only the UUID
                                // changes, from model.UUID to gnewuuid.
                                DbCommand rsd = guideDal.GetDeleteReAddCommand(conn, model.UUID, model.PlanUUID, model.PlanID, model.GroupUUID, model.GroupID, gnewuuid);
                                guideDal.ExecuteNonQuery(rsd);

                                // Registers the new UUID in the grid index under the row's group;
                                // this takes effect only on _GridAgent.Commit.
                                _GridAgent.Add(EDataType.Guides, model.GroupUUID, gnewuuid);
                                // Only Add-tagged originals are removed. Rows with any other tag
                                // get no update here, unlike in Delete, where they are marked
                                // Delete.
                                if (model.Tag == ETagType.Add)
                                {
                                    _GridAgent.Delete(EDataType.Guides, model.UUID);
                                    guideDal.SetParameter(dc, "UUID", model.UUID);
                                    guideDal.ExecuteNonQuery(dc);
                                }

                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        LogContext.GetLogger().Print.Error(ex);
                    }
                    finally
                    {
                        System.Threading.Interlocked.Add(ref _TaskCurrentCount, _CurrentCount);
                        LogContext.GetLogger().Print.Debug($"数据库删除{_TaskCurrentCount}/{_TaskTotalCount}条");
                    }
                });



                // Nothing is written to _TreeStatus in this method, so its commit below has no
                // entries from here.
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
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Moves every guide of aOldGroupUUID under aNewGroupUUID and aNewPlanUUID on the caller's
        /// connection. Each row is re-added with a new UUID, and the original is then deleted if
        /// tagged Add or marked Delete otherwise. It returns false on cancel or a logged exception.
        /// The caller owns the transaction and commits the grid agent and tree status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            if (aComm.IsCancel) return false;

            SqlColumn[] _SelectColumns = new SqlColumn[]
                           {
                  new SqlColumn { ColumnName = "UUID", TableName = JW_Guides.TableName },
                  new SqlColumn { ColumnName = "GroupUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "PlanUUID", TableName= JW_Guides.TableName },
                  new SqlColumn { ColumnName = "Tag", TableName= JW_Guides.TableName },
                           };
            string[] _UpdateColumns = new string[]
            {
                    "PlanUUID","Tag",
            };
            ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
            try
            {
                List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                // The rows are chosen by their old group, not by a list of UUIDs.
                SqlWhere w1 = guideDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
                _SqlWhere.Add(w1);
                using (DbCommand sc = guideDal.GetSelectCommand(aConn, _SqlWhere, null,null, _SelectColumns))
                using (DbCommand uc = guideDal.GetUpdateCommand(aConn, 0,_UpdateColumns))
                using (DbCommand dc = guideDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = guideDal.ExecuteReader(sc))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel) return false;
                            MGuides model = new MGuides();
                            ReaderToModel(reader, model, _SelectColumns);

                            // A new UUID is drawn per row before the copy is written, so each copy
                            // is distinct.
                            long newUuid = GuidFactory.GetGuid(aKey);
                            // The new plan and group come from the arguments, while PlanID and
                            // GroupID are passed as 0, unlike DeleteReAdd, which passes the row's
                            // own values.
                            DbCommand rsdc = guideDal.GetDeleteReAddCommand(aConn, model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, newUuid);
                            guideDal.ExecuteNonQuery(rsdc);

                            // The grid index gets the new UUID under the new group before the
                            // original is handled.
                            aGridAgent.Add(EDataType.Guides, aNewGroupUUID, newUuid);
                            if (model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Guides, model.UUID);
                                guideDal.SetParameter(dc, "UUID", model.UUID);
                                guideDal.ExecuteNonQuery(dc);
                            }
                            else
                            {
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now; 
                                guideDal.SetParameter(uc, "UUID", model.UUID);
                                guideDal.SetParameter(uc, model, _UpdateColumns);
                                guideDal.ExecuteNonQuery(uc);
                            }


                            // Only the old group is recorded, so tree status and the repeat check
                            // cover aOldGroupUUID. The new group is not recorded in this method.
                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            aTreeStatus.Add(EDataType.Guides, model.GroupUUID);
                        }
                    }
                }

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
        /// 粘贴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel) return false;

                // Copy inside the same database key and copy between keys use different paths. Cut
                // always goes through PasteGroupsByIndex. Any other edit type returns true without
                // changes.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        // The comparison is on the inner Key value of both DBKey objects.
                        if (aData.Key.Key == aKey.Key)
                            return BGuides.PasteGuidesInTask(aComm, aKey, aNewGroupUUIDList, aData);
                        else
                            return BGuides.PasteGuidesBetweenKeys(aComm, aKey, aNewGroupUUIDList, aData);
                    case CopyCutPasteType.Cut:
                            return BGuides.PasteGroupsByIndex(aComm, aKey, aNewGroupUUIDList, aData);

                    default:
                        return true;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the chosen path that reach here are logged and reported as
                // false.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }


        }   


        /// <summary>
        /// Moves the cut guides, selected by their UUIDs in aData.Indexs, under each target
        /// in aNewGroupUUIDList. Each guide is re-added with a new UUID, and the original is then
        /// removed or marked Del. Everything runs in one transaction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteGroupsByIndex(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel) return false;

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = "UUID", TableName = JW_Guides.TableName },
                    new SqlColumn { ColumnName = "PlanUUID", TableName= JW_Guides.TableName },
                    new SqlColumn { ColumnName = "Tag", TableName = JW_Guides.TableName },
                    new SqlColumn { ColumnName = "GroupUUID", TableName= JW_Guides.TableName },
                    new SqlColumn { ColumnName = "PlanUUID", TableName = JW_Guides.TableName },
                };
                string[] _UpdateColumns = new string[]
                {
                    "PlanUUID","Tag"
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();


                // Each selected guide is handled once per target group. For example, 3 guides
                // pasted into 2 groups give a total of 6.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Target groups are handled one after another; only the batches within one target
                // run in parallel.
                foreach (long parUUID in aNewGroupUUIDList)
                {
                    // A failure or cancel stops further targets, and the rollback below undoes
                    // earlier targets too.
                    if (!_TaskResult || aComm.IsCancel) break;

                    // The target group is read on the transaction's connection. Its PlanUUID,
                    // PlanID, UUID and ID decide where the copies go.
                    MGroup _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, parUUID);

                    // At most 8 batches run at once. Each target selects the same UUIDs again.
                    // Rows deleted for an earlier target are no longer found, while rows marked
                    // Delete are found and copied again.
                    System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (aList) =>
                    {
                        if (!_TaskResult || aComm.IsCancel) return;
                        int _CurrentCount = aList.Count;
                        try
                        {
                            List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                            SqlWhere w1 = guideDal.GetWhereContain(ESqlConnectionSign.And, "UUID", aList);
                            _SqlWhere.Add(w1);

                            DbConnection _Conn = _DBHelper.Conn;
                            using (DbCommand sc = guideDal.GetSelectCommand(_Conn, _SqlWhere, null,null,_SelectColumns))
                            using (DbCommand uc = guideDal.GetUpdateCommand(_Conn, 0,_UpdateColumns))
                            using (DbCommand dc = guideDal.GetDeleteCommand(_Conn, 0))
                            using (DbDataReader reader = guideDal.ExecuteReader(sc))
                            {
                                while (reader.Read())
                                {
                                    if (aComm.IsCancel) return;
                                    MGuides model = new MGuides();
                                    ReaderToModel(reader, model, _SelectColumns);

                                    long gnewuuid = GuidFactory.GetGuid(aKey);
                                    // The copy goes under the target group and that group's plan.
                                    DbCommand rsdc = guideDal.GetDeleteReAddCommand(_Conn, model.UUID, _ParentGroup.PlanUUID, _ParentGroup.PlanID, _ParentGroup.UUID, _ParentGroup.ID, gnewuuid);
                                    guideDal.ExecuteNonQuery(rsdc);


                                    //插入，但是要处理索引
                                    _GridAgent.Add(EDataType.Guides, _ParentGroup.UUID, gnewuuid);
                                    // The target group is recorded in both tree status and the
                                    // repeat check set, because it gains new rows.
                                    _TreeStatus.Add(EDataType.Guides, _ParentGroup.UUID);
                                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                                    //删除
                                    if (model.Tag == ETagType.Add)
                                    {
                                        // An Add-tagged original is removed from the grid index
                                        // and the table, so only the copy remains.
                                        _GridAgent.Delete(EDataType.Guides, model.UUID);
                                        guideDal.SetParameter(dc, "UUID", model.UUID);
                                        guideDal.ExecuteNonQuery(dc);
                                    }
                                    else
                                    {
                                        model.Tag = ETagType.Delete;
                                        model.LastUpdateTime = DateTime.Now;

                                        guideDal.SetParameter(uc, "UUID", model.UUID);
                                        guideDal.SetParameter(uc, model, _UpdateColumns);
                                        guideDal.ExecuteNonQuery(uc);
                                    }


                                    // The source group is recorded as well, because it lost a row.
                                    _ParentDic[model.GroupUUID] = model.GroupUUID;
                                    _TreeStatus.Add(EDataType.Guides, model.GroupUUID);

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _TaskResult = false;
                            LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {
                            // Progress advances by the batch size for each target, which matches
                            // the total computed from the target count.
                            System.Threading.Interlocked.Add(ref _TaskCurrentCount, _CurrentCount);
                            LogContext.GetLogger().Print.Debug($"批量转移{_TaskCurrentCount}/{_TaskTotalCount}条");
                        }
                    });
                }

                // The repeat check covers both target and source groups. It runs before the commit
                // decision, on the open transaction.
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
                    // The order matches Delete: database first, then grid index, then tree status.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every exit path, including early returns and caught
                // exceptions.
                _DBHelper.ReleaseWriter();
            }
        }

    }
}
