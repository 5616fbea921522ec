using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        /// <summary>
        /// Works on the caller's connection and opens no transaction of its own, so the caller owns
        /// commit and rollback for everything written here. Returns false on cancellation or on any
        /// logged exception, and true otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Int64 aUUID)
        {
            try
            {
                // Check cancellation before any command is built, so a cancelled task touches
                // nothing.
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] selectColumns =
                {
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName}
                };
                // The key and the value are always the same group UUID, so this dictionary acts as
                // a set of distinct parent groups touched by the loop.
                var parentDic = new ConcurrentDictionary<Int64, Int64>();
                var where = new List<SqlWhere>();

                var sqlwhere = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, aUUID);
                where.Add(sqlwhere);

                // Restore and delete commands are built once with a placeholder key of 0. The real
                // primary key is set on each row before every execution.
                using (var cmdSelect = pcShortSublinksDal.GetSelectCommand(aConn, where, null, null, selectColumns))
                using (var cmdRestore = pcShortSublinksDal.GetRestoreCommand(aConn, 0))
                using (var cmdDelete = pcShortSublinksDal.GetDeleteCommand(aConn, 0))
                using (var reader = pcShortSublinksDal.ExecuteReader(cmdSelect))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Cancellation is checked for every row. Rows already written stay on
                            // the caller's connection for the caller to roll back.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            var data = new MPCShortSublinks();
                            ReaderToModel(reader, data, selectColumns);

                            // A record tagged New can simply be removed, both from the grid index
                            // and from the table. Any other record has its state restored.
                            if (data.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.PCShortSublinks, data.UUID);
                                pcShortSublinksDal.SetParameter(cmdDelete, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, data.UUID);
                                pcShortSublinksDal.ExecuteNonQuery(cmdDelete);
                            }
                            else
                            {
                                pcShortSublinksDal.SetParameter(cmdRestore, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, data.UUID);
                                pcShortSublinksDal.ExecuteNonQuery(cmdRestore);
                            }

                            // Only groups that actually had rows are recorded, so an empty group
                            // never reaches the repeat check.
                            parentDic[data.GroupUUID] = data.GroupUUID;
                            aTreeStatus.Add(EDataType.PCShortSublinks, data.GroupUUID);
                        }
                    }
                }

                // The duplicate check runs only when it is enabled in config and at least one
                // group was touched.
                if(EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            return true;
        }

        // Delete, DeleteReAdd and Paste are written over another product's data layer: a connection per chunk from
        // EditorConfig.DBStringEditor, GetSelectCommand by a UUID list, EDConst, GetTotalProcessShow, GroupParentReAdd,
        // PasteCopyByTest, SubTreeParentSet, GetSelectPasteCommand, DBKey.Project/Section, ETagType.Switch and the
        // TestName/Index/Sort columns; nothing calls them (BPCShortSublinks.TrackParaAddRestore/.ReAddPasteWorkers do restore, delete and re-add here).
#if PCSHORTSUBLINKS_OWN_CONNECTION
        /// <summary>
        /// Deletes the selected records in parallel batches inside one transaction. Records tagged
        /// New are removed outright; all others are soft-deleted by setting their tag to Delete.
        /// Grid and tree changes are committed only after the database commit succeeds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // The transaction starts before the try block, so both the catch and the finally can
            // always roll back and release the writer.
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

                SqlColumn[] _SelectColumns =
                {
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName}
                };
                var _UpdateColumns = new[] { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LastUpdateTime };

                var _ParentDic = new ConcurrentDictionary<Int64, Int64>();

                // Progress is measured per record. For example, 1,000 selected UUIDs give a total
                // of 1,000 steps, whatever the batch size.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The UUIDs are split into chunks of EditorConfig.TaskCount. Each chunk runs on
                // its own connection and with its own prepared commands, so no command object is
                // shared between threads.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (tmpUUidList) =>
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    using (var _Conn = pcShortSublinksDal.CreateConnection(EditorConfig.DBStringEditor()))
                    using (var _CmdSelect = pcShortSublinksDal.GetSelectCommand(_Conn, tmpUUidList, _SelectColumns))
                    using (var _CmdUpdate = pcShortSublinksDal.GetUpdateCommand(_Conn, 0, _UpdateColumns))
                    using (var cmdDelete = pcShortSublinksDal.GetDeleteCommand(_Conn, 0))
                    {
                        using (var reader = pcShortSublinksDal.ExecuteReader(_CmdSelect))
                        {
                            if (reader != null)
                            {
                                // Cancellation is polled once every DeleteRecordCount + 1 rows
                                // rather than on every row, and the counter is reset after each
                                // check.
                                int gridRecordCount = 0;

                                while (reader.Read())
                                {
                                    gridRecordCount = gridRecordCount + 1;
                                    if (gridRecordCount > EDConst.DeleteRecordCount)
                                    {
                                        if (!_TaskResult || aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        gridRecordCount = 0;
                                    }

                                    // The shared counter is passed by ref from several threads at
                                    // once. The total is the selected count.
                                    GetTotalProcessShow(ref _TaskCurrentCount, aComm.Progress, _TaskTotalCount);

                                    var model = new MPCShortSublinks();
                                    ReaderToModel(reader, model, _SelectColumns);

                                    if (model.Tag == ETagType.Add)
                                    {
                                        _GridAgent.Delete(EDataType.PCShortSublinks, model.UUID);

                                        pcShortSublinksDal.SetParameter(cmdDelete, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, model.UUID);
                                        pcShortSublinksDal.ExecuteNonQuery(cmdDelete);
                                    }
                                    else
                                    {
                                        // A soft delete writes only Tag and LastUpdateTime, which
                                        // are the columns named in _UpdateColumns.
                                        model.Tag = ETagType.Delete;
                                        model.LastUpdateTime = DateTime.Now;

                                        pcShortSublinksDal.SetParameter(_CmdUpdate, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, model.UUID);
                                        pcShortSublinksDal.SetParameter(_CmdUpdate, model, _UpdateColumns);
                                        pcShortSublinksDal.ExecuteNonQuery(_CmdUpdate);
                                    }

                                    // A ConcurrentDictionary is used because every parallel batch
                                    // writes into this set of groups.
                                    _ParentDic[model.GroupUUID] = model.GroupUUID;
                                    _TreeStatus.Add(EDataType.PCShortSublinks, model.GroupUUID);
                                }//End While
                            }//End If
                        }
                    }//End DbContext
                });

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    // The repeat check reads through the transaction connection after all parallel
                    // batches have finished.
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // On cancellation the transaction is rolled back, and the grid and tree trackers
                // are left uncommitted.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first. Grid index and tree status are committed only after
                // that succeeds.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including early returns and exceptions.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Works on the caller's connection. For every record in group aUUID, records tagged New
        /// are physically deleted, and all others are marked Delete with a fresh timestamp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool DeleteOrMarkDeleted(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Int64 aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] selectColumns =
                {
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName}
                };
                string[] UpdateColumns = { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LastUpdateTime };

                var parentDic = new ConcurrentDictionary<Int64, Int64>();
                var where = new List<SqlWhere>();

                var sqlwhere = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, aUUID);
                where.Add(sqlwhere);

                using (var cmdSelect = pcShortSublinksDal.GetSelectCommand(aConn, where, null, null, selectColumns))
                using (var cmdUpdate = pcShortSublinksDal.GetUpdateCommand(aConn, 0, UpdateColumns))
                using (var cmdDelete = pcShortSublinksDal.GetDeleteCommand(aConn, 0))
                using (var reader = pcShortSublinksDal.ExecuteReader(cmdSelect))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            var data = new MPCShortSublinks();
                            ReaderToModel(reader, data, selectColumns);

                            // A New record is removed from the grid index as well as from the
                            // table, so the index never keeps a key whose row is gone.
                            if (data.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.PCShortSublinks, data.UUID);

                                pcShortSublinksDal.SetParameter(cmdDelete, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, data.UUID);
                                pcShortSublinksDal.ExecuteNonQuery(cmdDelete);
                            }
                            else
                            {
                                data.Tag = ETagType.Delete;
                                data.LastUpdateTime = DateTime.Now;

                                pcShortSublinksDal.SetParameter(cmdUpdate, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, data.UUID);
                                pcShortSublinksDal.SetParameter(cmdUpdate, data, UpdateColumns);
                                pcShortSublinksDal.ExecuteNonQuery(cmdUpdate);
                            }

                            parentDic[data.GroupUUID] = data.GroupUUID;
                            aTreeStatus.Add(EDataType.PCShortSublinks, data.GroupUUID);
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            return true;
        }

        // Delete, DeleteReAdd and Paste are written over another product's data layer: a connection per chunk from
        // EditorConfig.DBStringEditor, GetSelectCommand by a UUID list, EDConst, GetTotalProcessShow, GroupParentReAdd,
        // PasteCopyByTest, SubTreeParentSet, GetSelectPasteCommand, DBKey.Project/Section, ETagType.Switch and the
        // TestName/Index/Sort columns; nothing calls them (BPCShortSublinks.TrackParaAddRestore/.ReAddPasteWorkers do restore, delete and re-add here).
#if PCSHORTSUBLINKS_OWN_CONNECTION
        /// <summary>
        /// Re-adds the selected records under their groups, using parallel batches inside one
        /// transaction. The rows of each batch are read completely before any re-add begins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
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

                SqlColumn[] _SelectColumns =
                {
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = MPCShortSublinks.TestName, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = MPCShortSublinks.Index, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = MPCShortSublinks.Sort, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName}
                };
                var _UpdateColumns = new[] { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LastUpdateTime };

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (tmpUUidList) =>
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        return;
                    }

                    using (var _Conn = pcShortSublinksDal.CreateConnection(EditorConfig.DBStringEditor()))
                    using (var _CmdSelect = pcShortSublinksDal.GetSelectCommand(_Conn, tmpUUidList, _SelectColumns))
                    {
                        // Rows are buffered into a list so that the reader is disposed before
                        // GroupParentReAdd writes anything.
                        var data = new List<MPCShortSublinks>();
                        using (var reader = pcShortSublinksDal.ExecuteReader(_CmdSelect))
                        {
                            if (reader != null)
                            {
                                int gridRecordCount = 0;

                                while (reader.Read())
                                {
                                    gridRecordCount = gridRecordCount + 1;
                                    if (gridRecordCount > EDConst.DeleteRecordCount)
                                    {
                                        if (!_TaskResult || aComm.IsCancel)
                                        {
                                            return;
                                        }
                                        gridRecordCount = 0;
                                    }

                                    GetTotalProcessShow(ref _TaskCurrentCount, aComm.Progress, _TaskTotalCount);

                                    var model = new MPCShortSublinks();
                                    ReaderToModel(reader, model, _SelectColumns);

                                    data.Add(model);
                                }//End While
                            }//End If
                        }

                        // A batch that matched no rows does nothing more.
                        if (data.Count <= 0)
                        {
                            return;
                        }

                        var _ParentDic = new ConcurrentDictionary<Int64, Int64>();

                        // GroupParentReAdd is called once for each distinct GroupUUID found in
                        // this batch, and it receives all the rows of that group.
                        foreach (var group in data.GroupBy(item => item.GroupUUID))
                        {
                            GroupParentReAdd(_DBHelper, aKey.Project, aKey.Section, group.Key, group.ToList(), _GridAgent, _TreeStatus, _ParentDic, aComm);
                        }
                    }//End DbContext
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
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// For every record in aOldGroupUUID, writes a copy under aNewGroupUUID and aNewPlanUUID
        /// with a freshly generated key. The old record is then deleted if it is tagged New, and
        /// marked Delete otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, Int64 aOldGroupUUID, Int64 aNewPlanUUID, Int64 aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] selectColumns =
                {
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName}
                };
                string[] UpdateColumns = { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LastUpdateTime };

                var parentDic = new ConcurrentDictionary<Int64, Int64>();
                var where = new List<SqlWhere>();

                var sqlwhere = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, aOldGroupUUID);
                where.Add(sqlwhere);

                using (var cmdSelect = pcShortSublinksDal.GetSelectCommand(aConn, where, null, null, selectColumns))
                using (var cmdUpdate = pcShortSublinksDal.GetUpdateCommand(aConn, 0, UpdateColumns))
                using (var cmdDelete = pcShortSublinksDal.GetDeleteCommand(aConn, 0))
                using (var reader = pcShortSublinksDal.ExecuteReader(cmdSelect))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            var model = new MPCShortSublinks();
                            ReaderToModel(reader, model, selectColumns);

                            // Every copied row gets its own new key from GuidFactory for this
                            // DBKey, so the copy never reuses the old UUID.
                            var guid = GuidFactory.GetGuid(aKey);

                            var newCmd = pcShortSublinksDal.GetDeleteReAddCommand(aConn, model.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, guid);
                            pcShortSublinksDal.ExecuteNonQuery(newCmd);
                            // The new key is indexed under the new group before the old row is
                            // removed.
                            aGridAgent.Add(EDataType.PCShortSublinks, aNewGroupUUID, guid);

                            if (model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.PCShortSublinks, model.UUID);

                                pcShortSublinksDal.SetParameter(cmdDelete, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, model.UUID);
                                pcShortSublinksDal.ExecuteNonQuery(cmdDelete);
                            }
                            else
                            {
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now;

                                pcShortSublinksDal.SetParameter(cmdUpdate, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, model.UUID);
                                pcShortSublinksDal.SetParameter(cmdUpdate, model, UpdateColumns);
                                pcShortSublinksDal.ExecuteNonQuery(cmdUpdate);
                            }

                            // model.GroupUUID still holds the old group, so the repeat check and
                            // the tree status apply to the group the records left.
                            parentDic[model.GroupUUID] = model.GroupUUID;
                            aTreeStatus.Add(EDataType.PCShortSublinks, model.GroupUUID);
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(aConn, parentDic.Keys.ToList());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            return true;
        }

        // Delete, DeleteReAdd and Paste are written over another product's data layer: a connection per chunk from
        // EditorConfig.DBStringEditor, GetSelectCommand by a UUID list, EDConst, GetTotalProcessShow, GroupParentReAdd,
        // PasteCopyByTest, SubTreeParentSet, GetSelectPasteCommand, DBKey.Project/Section, ETagType.Switch and the
        // TestName/Index/Sort columns; nothing calls them (BPCShortSublinks.TrackParaAddRestore/.ReAddPasteWorkers do restore, delete and re-add here).
#if PCSHORTSUBLINKS_OWN_CONNECTION
        /// <summary>
        /// Sends the paste to the handler for its edit type. A copy within the same key, a copy
        /// from another key, and a cut each use a different path. Any other edit type changes
        /// nothing and reports success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
                        // The source and the target share the same key only when the copied
                        // records live in this same database key.
                        if (aData.Key.Key == aKey.Key)
                        {
                            return PasteCopyByTest(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return PasteGroupIndexesFromKey(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return PasteGroups(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif

        // PasteGroups: Paste's worker, over the same data layer (above).
#if PCSHORTSUBLINKS_OWN_CONNECTION
        /// <summary>
        /// 粘贴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool PasteGroups(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Moves the cut records into each target group within one transaction. The target
            // groups are handled one after another, and the records for each group are processed
            // in parallel.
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

                SqlColumn[] _SelectColumns =
                {
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = MPCShortSublinks.TestName, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = MPCShortSublinks.Index, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.GroupUUID, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = MPCShortSublinks.Sort, TableName = JW_PCShortSublinks.TableName},
                        new SqlColumn(){ ColumnName = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, TableName = JW_PCShortSublinks.TableName}
                };
                var _UpdateColumns = new[] { Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.Tag, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.LastUpdateTime };

                var _ParentDic = new ConcurrentDictionary<Int64, Int64>();

                // The total is the number of records times the number of target groups. For
                // example, 50 records pasted into 3 groups give 150 progress steps.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                foreach (var gUuid in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }

                    // The parent group is read once per target group, through the transaction
                    // connection, before the parallel batches start.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, gUuid);

                    // Parallelism is capped at 8 batches for each target group. The next target
                    // group starts only after every batch for this one has finished.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (tmpIndexList) =>
                    {
                        if (!_TaskResult || aComm.IsCancel)
                        {
                            return;
                        }

                        using (var _Conn = pcShortSublinksDal.CreateConnection(EditorConfig.DBStringEditor()))
                        using (var _CmdSelect = pcShortSublinksDal.GetSelectPasteCommand(_Conn, aData.UUID, tmpIndexList, _SelectColumns))
                        using (var _CmdUpdate = pcShortSublinksDal.GetUpdateCommand(_Conn, 0, _UpdateColumns))
                        {
                            using (var reader = pcShortSublinksDal.ExecuteReader(_CmdSelect))
                            {
                                if (reader != null)
                                {
                                    int gridRecordCount = 0;

                                    while (reader.Read())
                                    {
                                        gridRecordCount = gridRecordCount + 1;
                                        if (gridRecordCount > EDConst.DeleteRecordCount)
                                        {
                                            if (!_TaskResult || aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            gridRecordCount = 0;
                                        }

                                        GetTotalProcessShow(ref _TaskCurrentCount, aComm.Progress, _TaskTotalCount);

                                        var model = new MPCShortSublinks();
                                        ReaderToModel(reader, model, _SelectColumns);

                                        //旧测试点
                                        if (model.GroupUUID == gUuid)
                                        {
                                            continue;
                                        }

                                        // GroupUUID is reassigned before it is recorded, so the
                                        // repeat check covers the target groups and not the source
                                        // groups.
                                        model.GroupUUID = gUuid;
                                        _ParentDic[model.GroupUUID] = model.GroupUUID;

                                        // Unaltered, Modify and Delete records become Switch.
                                        // Records tagged Create, New or Switch keep their tag.
                                        switch (model.Tag)
                                        {
                                            case ETagType.Default:
                                                model.Tag = ETagType.Switch;
                                                break;
                                            case ETagType.Add:
                                                model.Tag = ETagType.Add;
                                                break;
                                            case ETagType.Add:
                                                model.Tag = ETagType.Add;
                                                break;
                                            case ETagType.Update:
                                                model.Tag = ETagType.Switch;
                                                break;
                                            case ETagType.Delete:
                                                model.Tag = ETagType.Switch;
                                                break;
                                            case ETagType.Switch:
                                                model.Tag = ETagType.Switch;
                                                break;
                                            default:
                                                break;
                                        }

                                        // SubTreeParentSet is given the model after its new group
                                        // and tag are set, along with the parent group loaded for
                                        // this target.
                                        SubTreeParentSet(model, _ParentGroup, _ParentDic, _GridAgent);

                                        _GridAgent.Add(EDataType.PCShortSublinks, model.GroupUUID, model.UUID);
                                        _TreeStatus.Add(EDataType.PCShortSublinks, model.GroupUUID);
                                        // Only Tag and LastUpdateTime are written, as named in
                                        // _UpdateColumns.
                                        pcShortSublinksDal.SetParameter(_CmdUpdate, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, model.UUID);
                                        pcShortSublinksDal.SetParameter(_CmdUpdate, model, _UpdateColumns);
                                        pcShortSublinksDal.ExecuteNonQuery(_CmdUpdate);//执行更新动作
                                    }
                                }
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
                LogContext.GetLogger().Print.Error(ex);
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
