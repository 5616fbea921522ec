/*
 * Adds, restores, deletes and re-adds MIos rows that belong to groups, and keeps a grid index and
 * a tree edit status in step with those writes. The public top-level methods open a transaction
 * through DBHelper and create their own GridIndexFactory and TreeEditStatusFactory. They split the
 * input UUIDs into sub-collections and process them in parallel on the shared connection, and a
 * shared result flag plus the cancel flag stop the work. At the end they either roll back or
 * commit the database, then the grid index, then the tree status, and they always release the
 * writer. The Parent methods are cascade forms for the rows of one group: they use the caller's
 * connection and factories and leave commit and rollback to the caller. A row tagged Add is
 * deleted outright, while any other row is restored or tagged Delete, and RepeatValid checks the
 * touched groups unless IgnoreRepeatCheck is non-zero.
 */
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    public partial class BIos
    {
        /// <summary>
        /// 添加
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MIos aData)
        {
            // The transaction is opened before the try, so the finally below calls ReleaseWriter
            // only once DBHelper has been built and the transaction has begun. The grid and tree
            // factories share aKey with it, and their changes are committed only after the
            // database commit.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // Returns false before any write. Neither Commit nor Rollback is called on this
                // path, but the finally still calls ReleaseWriter.
                if (aComm.IsCancel)
                {
                    return false;
                }
                // Columns come from the group table, because this step checks the parents and
                // places each copy of aData under its group and plan.
                SqlColumn[] _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Group.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Group.TableName},
                    new SqlColumn() { ColumnName = "ID",                   TableName = JW_Group.TableName},
                    new SqlColumn() { ColumnName = "PlanUUID",             TableName = JW_Group.TableName},
                    new SqlColumn() { ColumnName = "PlanID",               TableName = JW_Group.TableName},
                };

                #region 分组检查

                #region 检查分组信息

                // Shared by every parallel body. The counter drives progress, and the flag, once
                // false, stops the remaining items and turns the end of the method into a
                // rollback. An empty aParents runs no body, leaves the flag true, commits an empty
                // transaction and returns true.
                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Splits aParents into sub-collections according to EditorConfig.TaskCount and
                // runs one body per sub-collection in parallel. Parallel.ForEach returns only
                // after all bodies end, so the final check sees their finished state.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, Editor.Domain.Config.EditorConfig.TaskCount), parent =>
                {
                    #region 任务内Sql命令 
                    // Each body builds its own select and insert commands on the shared
                    // transaction connection, so the per-item parameters never collide between
                    // bodies. The 0L in the UUID filter is only an initial value, replaced for
                    // each item. These calls sit outside the per-item try, so an exception here
                    // escapes Parallel.ForEach and reaches the outer catch, which rolls back.
                    DbCommand _ParentSelectCommand = Editor.BLL.Factory.DalFactory.EditorDB.Group.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { Editor.BLL.Factory.DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "UUID", 0L) }, null, null, _ParentSelectColumns);
                    DbCommand _InsertCommand = _iosDal.GetInsertCommand(_DBHelper.Conn);
                    #endregion

                    foreach (var item in parent)
                    {
                        // Return leaves only this body's lambda. Other bodies stop when they reach
                        // this check on their next item, so items already in progress elsewhere
                        // can still finish.
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        try       //任务内循环内
                        {
                            // The prepared select is reused for each parent UUID by swapping its
                            // UUID parameter.
                            _iosDal.SetParameter(_ParentSelectCommand, "UUID", item);
                            using (DbDataReader reader = _iosDal.ExecuteReader(_ParentSelectCommand))
                            {
                                if (reader != null)
                                {
                                    // Only the first row is read. A UUID that matches no group
                                    // inserts nothing, yet the finally still counts it toward
                                    // progress.
                                    if (reader.Read())
                                    {
                                        // Tag is stored as a small integer and converted to ETagType.
                                        ETagType aTag = (ETagType)MyConvert.ToShort(reader["Tag"]);
                                        if (aTag == ETagType.Delete)
                                        {
                                            // A parent group already tagged Delete fails the whole
                                            // add. A UUID with no group row passes, adding nothing,
                                            // because only a row that was read is checked.
                                            _TaskResult = false;
                                            return;
                                        }
                                        // A copy of aData with a new UUID, tagged Add, under this
                                        // group and its plan.
                                        MIos _New = new MIos();
                                        _New.Copy(aData);
                                        SetAddDefault(aKey, _New);
                                        // The group and plan fields are set after SetAddDefault,
                                        // so the values read from the parent group row are the
                                        // ones inserted.
                                        _New.GroupUUID = item;
                                        _New.GroupID = MyConvert.ToLong(reader["ID"]);
                                        _New.PlanUUID = MyConvert.ToLong(reader["PlanUUID"]);
                                        _New.PlanID = MyConvert.ToLong(reader["PlanID"]);
                                        // The insert parameters are filled from the whole model,
                                        // giving one inserted row per parent group.
                                        _iosDal.SetParameter(_InsertCommand, _New);
                                        _iosDal.ExecuteNonQuery(_InsertCommand);
                                        // The grid index gets the new UUID under its group, and
                                        // the tree status marks that group. Both are committed
                                        // only on the success path, after the database commit.
                                        _GridAgent.Add(EDataType.Ios, item, _New.UUID);
                                        _TreeStatus.Add(EDataType.Ios, item);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing item is logged and clears the shared flag. That stops
                            // further items in all bodies and makes the method roll back the whole
                            // transaction, so nothing is added unless every parent succeeds.
                            _TaskResult = false;
                            App.Logging.LogContext.GetLogger().Print.Error(ex);
                        }
                        finally
                        {
                            // Counted in the finally, so items that fail or return early on a
                            // Delete tag still advance progress. Progress is scaled to 0–80: with
                            // 20 parents, after 5 items 5 / 20f = 0.25, and times 80 that gives
                            // 20. The 1f makes the division floating point; integer division would
                            // report 0 until the last item.
                            _TaskCurrentCount++;
                            aComm.CallBack((int)(_TaskCurrentCount / (_TaskTotalCount * 1f) * 80));
                        }

                    }
                });
                #endregion
                #endregion 分组检查

                // Cancellation or any failed item rolls back every insert made by all bodies, and
                // the grid and tree factories are then left without Commit.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The database is committed first, then the grid index and the tree status, so
                    // those two are updated only for rows that were committed.
                    _DBHelper.Commit();
                    _GridAgent.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Reached by exceptions outside the per-item try, such as command creation inside
                // a body, which Parallel.ForEach rethrows wrapped in an AggregateException.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the early cancel return and both
                // result paths.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 恢复 （1.检查分组-素材状态）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Uses the same transaction and factory setup as Add, so all writes go through one
            // connection and are committed or rolled back together at the end.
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
                // Reads only the key, the owning group and the tag. The tag chooses between
                // removing and restoring the row, and the group feeds the duplicate check and the
                // tree status.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "GroupUUID",            TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Ios.TableName},
                };
                // Used as a thread-safe set of touched group UUIDs, with the same value as key and
                // value. Rows from groups 7, 7 and 9 leave two keys, 7 and 9.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                #region 分组检查

                #region 分组信息检查

                // The total counts requested UUIDs, but the counter advances only per row read, so
                // UUIDs with no row keep progress below 80. For example, 8 rows found out of 10
                // requested end at 8 / 10f * 80 = 64.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Editor.Domain.Config.EditorConfig.TaskCount), set =>
                {
                    #region 任务内Sql命令 
                    // One select per sub-collection fetches all of its rows with a UUID IN filter,
                    // instead of one query per UUID as in Add. The delete and restore commands are
                    // built once per body with a 0L key and re-keyed for each row.
                    DbCommand _SelectCommand = _iosDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { _iosDal.GetWhereIn(ESqlConnectionSign.And, "UUID", set) }, null, null, _SelectColumns);
                    DbCommand _DeleteCommand = _iosDal.GetDeleteCommand(_DBHelper.Conn, 0L);
                    DbCommand _RestoreCommand = _iosDal.GetRestoreCommand(_DBHelper.Conn, 0L);
                    #endregion
                    // Covers running and reading the select, and a failure here clears the shared
                    // flag for every body. The commands above are built outside this try, so their
                    // failures go to the method's outer catch.
                    try       //任务内循环外
                    {
                        using (DbDataReader reader = _iosDal.ExecuteReader(_SelectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Checked for each row read. Returning here ends this body,
                                    // and the reader is disposed by its using block.
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        return;
                                    }
                                    try     //任务内循环内
                                    {
                                        MIos aData = new MIos();
                                        ReaderToModel(reader, aData, _SelectColumns);

                                        // A row still tagged Add is dropped from the grid index
                                        // and deleted from the table. Any other tag gets the
                                        // restore command keyed by the row's UUID.
                                        if (aData.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.Ios, aData.UUID);
                                            _iosDal.SetParameter(_DeleteCommand, "UUID", aData.UUID);
                                            _iosDal.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            _iosDal.SetParameter(_RestoreCommand, "UUID", aData.UUID);
                                            _iosDal.ExecuteNonQuery(_RestoreCommand);
                                        }
                                        // Every processed row records its group and marks it in
                                        // tree status, whichever branch ran.
                                        _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                        _TreeStatus.Add(EDataType.Ios, aData.GroupUUID);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Clears the shared flag so the method rolls back, but the
                                        // loop goes on to the next row of this reader until the
                                        // check at the loop's top sees the flag.
                                        _TaskResult = false;
                                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                                    }
                                    finally
                                    {
                                        _TaskCurrentCount++;
                                        aComm.CallBack((int)(_TaskCurrentCount / (_TaskTotalCount * 1f) * 80));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
                #endregion

                #region 重复性检查
                // Runs on the transaction connection only when IgnoreRepeatCheck is 0 and at least
                // one row was processed. It runs before the commit decision, even if the flag is
                // already false. An exception from it reaches the outer catch and rolls back.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                #endregion
                #endregion

                // Rolls back every change from all bodies on cancel or any failure; otherwise
                // commits the database before the grid index and the tree status.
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
                // Catches exceptions from outside the per-row tries, including those from
                // RepeatValid, and rolls back the whole restore.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 级联恢复（检查分组，素材）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aUUID)
        {
            // Cascade form of Restore for the rows of one group. It works on the caller's
            // connection and factories and neither commits nor rolls back, so the caller decides
            // the outcome from the returned bool. Returning false on cancel or exception can leave
            // rows already changed on aConn.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "GroupUUID",            TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Ios.TableName},
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                #region 分组检查

                #region 分组信息检查
                // Selects every row whose GroupUUID equals aUUID, so _ParentDic ends with at most
                // the single key aUUID.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = _iosDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aUUID);
                aWheres.Add(aWhere);
                // The stacked using blocks dispose the reader and all three commands on every
                // exit, including the cancel return inside the loop.
                using (DbCommand _SelectCommand = _iosDal.GetSelectCommand(aConn, aWheres, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = _iosDal.GetRestoreCommand(aConn, 0))
                using (DbCommand _DeleteCommand = _iosDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = _iosDal.ExecuteReader(_SelectCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Cancel stops the loop at once and returns false without undoing rows
                            // already restored or deleted.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MIos aData = new MIos();
                            ReaderToModel(reader, aData, _SelectColumns);

                            // Makes the same choice as Restore: rows tagged Add are deleted and
                            // removed from the caller's grid index, and other rows are restored.
                            if (aData.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Ios, aData.UUID);
                                _iosDal.SetParameter(_DeleteCommand, "UUID", aData.UUID);
                                _iosDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                _iosDal.SetParameter(_RestoreCommand, "UUID", aData.UUID);
                                _iosDal.ExecuteNonQuery(_RestoreCommand);
                            }
                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                            aTreeStatus.Add(EDataType.Ios, aData.GroupUUID);
                        }
                    }
                }
                #endregion 分组检查

                #region 重复性检查
                // Duplicate check on the caller's connection, run when IgnoreRepeatCheck is 0 and
                // the group had rows. An exception from it is logged, and the method returns
                // false.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                #endregion
                #endregion

                // True only when the whole group ran without cancel or exception. The caller's
                // factories still hold the pending grid and tree changes.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除（1.检查分组，素材 2.若应用则修改状态 3.无应用则删除数据）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Same setup as Add and Restore: one transaction plus its own grid and tree factories,
            // committed together only on success.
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
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "GroupUUID",            TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Ios.TableName},
                };
                // Limits the update for non-Add rows to the tag and the timestamp, so a soft
                // delete leaves the rest of the row as it was.
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                #region 分组检查

                #region 分组信息检查

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Editor.Domain.Config.EditorConfig.TaskCount), set =>
                {
                    #region 任务内Sql命令 
                    // One IN-filtered select per sub-collection. The update and delete commands
                    // are built once per body with a 0L key, and their UUID parameter is set for
                    // each row before running.
                    DbCommand _SelectCommand = _iosDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { _iosDal.GetWhereIn(ESqlConnectionSign.And, "UUID", set) }, null, null, _SelectColumns);
                    DbCommand _UpdateCommand = _iosDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns);
                    DbCommand _DeleteCommand = _iosDal.GetDeleteCommand(_DBHelper.Conn, 0L);
                    #endregion
                    try       //任务内循环外
                    {
                        using (DbDataReader reader = _iosDal.ExecuteReader(_SelectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        return;
                                    }
                                    try     //任务内循环内
                                    {
                                        MIos aData = new MIos();
                                        ReaderToModel(reader, aData, _SelectColumns);

                                        // A row still tagged Add is deleted outright and dropped
                                        // from the grid index. Any other row is kept and tagged
                                        // Delete with the current time, and Restore later handles
                                        // such a row through its restore command.
                                        if (aData.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.Ios, aData.UUID);
                                            _iosDal.SetParameter(_DeleteCommand, "UUID", aData.UUID);
                                            _iosDal.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            aData.Tag = ETagType.Delete;
                                            aData.LastUpdateTime = DateTime.Now;
                                            // The key parameter is set first, then the two listed
                                            // columns are filled from aData, so only Tag and
                                            // LastUpdateTime are written.
                                            _iosDal.SetParameter(_UpdateCommand, "UUID", aData.UUID);
                                            _iosDal.SetParameter(_UpdateCommand, aData, _UpdateColumns);
                                            _iosDal.ExecuteNonQuery(_UpdateCommand);
                                        }
                                        // The group is recorded for the duplicate check and marked
                                        // in tree status for both branches.
                                        _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                                        _TreeStatus.Add(EDataType.Ios, aData.GroupUUID);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Clears the shared flag so the whole delete rolls back.
                                        // Later rows of this reader still run until the loop-top
                                        // check sees the flag.
                                        _TaskResult = false;
                                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                                    }
                                    finally
                                    {
                                        _TaskCurrentCount++;
                                        aComm.CallBack((int)(_TaskCurrentCount / (_TaskTotalCount * 1f) * 80));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });

                #endregion

                #region 重复性检查
                // Runs when IgnoreRepeatCheck is 0 and rows were processed, before the commit
                // decision. An exception from it rolls the delete back through the outer catch.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                #endregion
                #endregion

                // Cancel or any failure rolls back every delete and tag change; otherwise the
                // database commits before the grid index and the tree status.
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
                // Runs on every exit from the try, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 级联删除（修改自身状态）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParentDelete(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aUUID)
        {
            // Cascade form of Delete for all rows of one group, on the caller's connection and
            // factories, with no commit or rollback of its own. It returns false on cancel or
            // exception and leaves rows already changed to the caller's transaction.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "GroupUUID",            TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Ios.TableName},
                };
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                #region 分组检查

                #region 分组信息检查
                // Selects the rows whose GroupUUID equals aUUID, so the group set holds at most
                // that one key.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = _iosDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aUUID);
                aWheres.Add(aWhere);
                using (DbCommand _SelectCommand = _iosDal.GetSelectCommand(aConn, aWheres, null, null, _SelectColumns))
                using (DbCommand _UpdateCommand = _iosDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand _DeleteCommand = _iosDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = _iosDal.ExecuteReader(_SelectCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Cancel returns false at once; rows already deleted or tagged stay
                            // changed on aConn until the caller commits or rolls back.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }
                            MIos aData = new MIos();
                            ReaderToModel(reader, aData, _SelectColumns);

                            // Makes the same choice as Delete: an Add-tagged row is deleted and
                            // removed from the caller's grid index, and any other row is tagged
                            // Delete with the current time.
                            if (aData.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Ios, aData.UUID);
                                _iosDal.SetParameter(_DeleteCommand, "UUID", aData.UUID);
                                _iosDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                aData.Tag = ETagType.Delete;
                                aData.LastUpdateTime = DateTime.Now;
                                // Keys the update by UUID, then writes only Tag and LastUpdateTime
                                // from aData.
                                _iosDal.SetParameter(_UpdateCommand, "UUID", aData.UUID);
                                _iosDal.SetParameter(_UpdateCommand, aData, _UpdateColumns);
                                _iosDal.ExecuteNonQuery(_UpdateCommand);
                            }
                            _ParentDic[aData.GroupUUID] = aData.GroupUUID;
                            aTreeStatus.Add(EDataType.Ios, aData.GroupUUID);
                        }
                    }
                }
                #endregion
                #region 重复性检查
                // Duplicate check for the one group on the caller's connection, when
                // IgnoreRepeatCheck is 0 and the group had rows.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                #endregion
                #endregion

                #region 重复性检查
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                #endregion

                // True only when every row of the group was handled without cancel or exception.
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        ///  去除（1.检查分组-素材状态 2.若应用则修改状态 3.否则删除）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Same transaction and factory setup as the other top-level methods; every replacement
            // and old-row change commits or rolls back together.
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
                // PlanUUID is read here as well, because the re-add command places each new row
                // under the old row's plan and group.
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "PlanUUID",             TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "GroupUUID",            TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Ios.TableName},
                };
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };

                #region 分组检查

                #region 分组信息检查
                // Progress counts requested UUIDs, and only rows actually read advance it, so it
                // can end below 80 when some UUIDs have no row.
                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, Editor.Domain.Config.EditorConfig.TaskCount), set =>
                {
                    #region 任务内Sql命令 
                    // The insert command is not prepared here. It is created per row, because its
                    // values are passed when it is built rather than set as parameters.
                    DbCommand _SelectCommand = _iosDal.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>() { _iosDal.GetWhereIn(ESqlConnectionSign.And, "UUID", set) }, null, null, _SelectColumns);
                    DbCommand _UpdateCommand = _iosDal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns);
                    DbCommand _SoftDeleteCommand = _iosDal.GetDeleteCommand(_DBHelper.Conn, 0L);
                    #endregion
                    try       //任务内循环外
                    {
                        using (DbDataReader reader = _iosDal.ExecuteReader(_SelectCommand))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // Return ends only this body. Cancel or a failure elsewhere
                                    // stops it at its next row.
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        return;
                                    }
                                    try     //任务内循环内
                                    {
                                        MIos aOldData = new MIos();
                                        ReaderToModel(reader, aOldData, _SelectColumns);
                                        // Each old row gets a fresh UUID from GuidFactory for its
                                        // replacement row.
                                        long _NewSeqUUID = GuidFactory.GetGuid(aKey);

                                        // Builds the re-add command from the old UUID, plan and
                                        // group and the new UUID, and runs it before the old row
                                        // is changed. The replacement therefore exists in the same
                                        // transaction before the old row is tagged or deleted. The
                                        // zero arguments are passed as they stand.
                                        DbCommand _InsertCommand = _iosDal.GetDeleteReAddCommand(_DBHelper.Conn, aOldData.UUID, aOldData.PlanUUID, 0, aOldData.GroupUUID, 0, _NewSeqUUID);
                                        _iosDal.ExecuteNonQuery(_InsertCommand);
                                        // The new UUID is added to the grid index with group 0,
                                        // whereas ParentDeleteReAdd passes the new group.
                                        _GridAgent.Add(EDataType.Ios, 0, _NewSeqUUID);

                                        // Once the replacement is in place, an Add-tagged old row
                                        // is deleted and dropped from the grid index, and any
                                        // other old row is tagged Delete with the current time.
                                        if (aOldData.Tag == ETagType.Add)
                                        {
                                            _GridAgent.Delete(EDataType.Ios, aOldData.UUID);
                                            _iosDal.SetParameter(_SoftDeleteCommand, "UUID", aOldData.UUID);
                                            _iosDal.ExecuteNonQuery(_SoftDeleteCommand);
                                        }
                                        else
                                        {
                                            aOldData.Tag = ETagType.Delete;
                                            aOldData.LastUpdateTime = DateTime.Now;
                                            _iosDal.SetParameter(_UpdateCommand, "UUID", aOldData.UUID);
                                            _iosDal.SetParameter(_UpdateCommand, aOldData, _UpdateColumns);
                                            _iosDal.ExecuteNonQuery(_UpdateCommand);
                                        }
                                        // Only the old group is marked in tree status. This method
                                        // collects no group set and runs no duplicate check.
                                        _TreeStatus.Add(EDataType.Ios, aOldData.GroupUUID);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Clears the shared flag so the whole operation rolls
                                        // back, including replacement rows already inserted by any
                                        // body.
                                        _TaskResult = false;
                                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                                    }
                                    finally
                                    {
                                        _TaskCurrentCount++;
                                        aComm.CallBack((int)(_TaskCurrentCount / (_TaskTotalCount * 1f) * 80));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                    }
                });
                #endregion
                #endregion

                // Rolls back all replacements and old-row changes on cancel or failure; otherwise
                // commits the database before the grid index and the tree status.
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
                // Runs on every exit from the try, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }


        /// <summary>
        /// 级联去除 （1.若计划应用则修改状态 2.否则删除）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(
            TaskCommand aComm,
            DbConnection aConn,
            DBKey aKey,
            GridIndexFactory aGridAgent,
            TreeEditStatusFactory aTreeStatus,
            long aOldGroupUUID,
            long aNewPlanUUID,
            long aNewGroupUUID)
        {
            // Cascade form of DeleteReAdd that moves every row of aOldGroupUUID under aNewPlanUUID
            // and aNewGroupUUID. It works on the caller's connection and factories, without commit
            // or rollback of its own.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = "UUID",                 TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "GroupUUID",            TableName = JW_Ios.TableName},
                    new SqlColumn() { ColumnName = "Tag",                  TableName = JW_Ios.TableName},
                };
                string[] _UpdateColumns = new string[] { "Tag", "LastUpdateTime" };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                #region 分组检查

                #region 分组信息检查
                // Selects every row of the old group, so the group set ends with at most
                // aOldGroupUUID.
                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere = _iosDal.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", aOldGroupUUID);
                aWheres.Add(aWhere);
                using (DbCommand _SelectCommand = _iosDal.GetSelectCommand(aConn, aWheres, null, null, _SelectColumns))
                using (DbCommand _UpdateCommand = _iosDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand _SoftDeleteCommand = _iosDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = _iosDal.ExecuteReader(_SelectCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Cancel returns false at once; replacements and old-row changes
                            // already made stay on aConn for the caller to commit or roll back.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MIos aOldData = new MIos();
                            ReaderToModel(reader, aOldData, _SelectColumns);
                            // Each old row gets a fresh UUID for its replacement.
                            long _NewSeqUUID = GuidFactory.GetGuid(aKey);
                            // The replacement takes the new plan and group passed in, not the old
                            // row's, so PlanUUID is not selected here. The command is built per
                            // row, and the zero arguments are passed as they stand.
                            DbCommand _InsertCommand = _iosDal.GetDeleteReAddCommand(aConn,
                                aOldData.UUID,
                                aNewPlanUUID,
                                0,
                                aNewGroupUUID,
                                0,
                                _NewSeqUUID);
                            _iosDal.ExecuteNonQuery(_InsertCommand);
                            // The new UUID is registered in the caller's grid index under the new
                            // group.
                            aGridAgent.Add(EDataType.Ios, aNewGroupUUID, _NewSeqUUID);

                            // After the replacement exists, an Add-tagged old row is deleted and
                            // removed from the grid index, and any other old row is tagged Delete
                            // with the current time.
                            if (aOldData.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Ios, aOldData.UUID);
                                _iosDal.SetParameter(_SoftDeleteCommand, "UUID", aOldData.UUID);
                                _iosDal.ExecuteNonQuery(_SoftDeleteCommand);
                            }
                            else
                            {
                                aOldData.Tag = ETagType.Delete;
                                aOldData.LastUpdateTime = DateTime.Now;
                                _iosDal.SetParameter(_UpdateCommand, "UUID", aOldData.UUID);
                                _iosDal.SetParameter(_UpdateCommand, aOldData, _UpdateColumns);
                                _iosDal.ExecuteNonQuery(_UpdateCommand);
                            }
                            // Only the old group is recorded, so the duplicate check and tree
                            // status cover aOldGroupUUID and not the new group.
                            _ParentDic[aOldData.GroupUUID] = aOldData.GroupUUID;
                            aTreeStatus.Add(EDataType.Ios, aOldData.GroupUUID);
                        }
                    }
                }
                #endregion 分组检查

                #region 重复性检查
                // Duplicate check on the caller's connection for the old group, when
                // IgnoreRepeatCheck is 0 and rows were moved.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }
                #endregion
                #endregion

                // True only when every row of the old group was moved without cancel or exception.
                return true;
            }
            catch (Exception ex)
            {
                // Logs and returns false, leaving any rows already changed on aConn to the
                // caller's rollback.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
