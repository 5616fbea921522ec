using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorDB;
using System.Collections.Concurrent;
using Editor.Domain.Config;
using System.Runtime.CompilerServices;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// 所有者删除，新增的记录直接删除，其余标记为编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID)
        {
            // Works on the caller's connection and factories and opens no transaction, so the
            // caller decides whether these writes are committed. Errors are logged and reported as
            // false rather than thrown.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aSelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName }
                };
                string[] aUpdateColumns = new string[]
                {
                    nameof(JW_SeniorAtlas.Tag),nameof(JW_SeniorAtlas.LastUpdateTime)
                };
                ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere SourceGroupUUIDWhere = dal.GetWhereEqual(ESqlConnectionSign.None, nameof(JW_SeniorAtlas.GroupUUID), aOldGroupUUID);
                wheres.Add(SourceGroupUUIDWhere);
                // Select, update and delete commands are built once and reused for every row by
                // resetting the UUID parameter.
                using (DbCommand aSourceCommand = dal.GetSelectCommand(aConn, wheres, null, null, aSelectColumns))
                {
                    using (DbCommand aUpdateCommand = dal.GetUpdateCommand(aConn, 0L, aUpdateColumns))
                    {
                        using (DbCommand aDeleteCommand = dal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = dal.ExecuteReader(aSourceCommand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MSeniorAtlas model = new MSeniorAtlas();
                                        ReaderToModel(reader, model, aSelectColumns);
                                        // Rows tagged Add are new, so they are removed from the
                                        // grid index and deleted outright. Any other row is kept
                                        // and marked Edit with the current time.
                                        if (model.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAtlas, model.UUID);

                                            dal.SetParameter(aDeleteCommand, nameof(JW_SeniorAtlas.UUID), model.UUID);
                                            dal.ExecuteNonQuery(aDeleteCommand);
                                        }
                                        else
                                        {
                                            // Only Tag and LastUpdateTime are written; the other
                                            // columns of the row stay as stored.
                                            model.Tag = ETagType.Update;
                                            model.LastUpdateTime = DateTime.Now;
                                            dal.SetParameter(aUpdateCommand, nameof(JW_SeniorAtlas.UUID), model.UUID);
                                            dal.SetParameter(aUpdateCommand, model, aUpdateColumns);
                                            dal.ExecuteNonQuery(aUpdateCommand);
                                        }
                                        // The select filters on aOldGroupUUID, so every row
                                        // carries that group and the dictionary holds at most one
                                        // key.
                                        aParentDic[model.GroupUUID] = model.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorAtlas, model.GroupUUID);




                                    }
                                }
                            }
                        }
                    }
                }

                // The duplicate check runs only when the setting is 0 and at least one row of the
                // group was found. An empty group skips it.
                if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                {
                    RepeatValid(aConn, aParentDic.Keys.ToList());
                }



                if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                {
                    RepeatValid(aConn, aParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 删除再添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Opens its own transaction, unlike the overload that takes a connection. The grid
            // index and tree status factories hold their changes until they are committed after
            // the database.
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
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.PlanUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.ID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName }
                };
                string[] _UpdateColumns = new string[]
{
                    nameof(JW_SeniorAtlas.Tag),nameof(JW_SeniorAtlas.LastUpdateTime)
};


                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Chunks run in parallel on one shared connection and transaction. ForEach blocks
                // until every chunk returns, so the commit below sees all writes. A return inside
                // the lambda ends only that chunk.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), aFeatures =>
                {
                    if (aComm.IsCancel || !_TaskResult)
                    {
                        return;
                    }

                    ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();

                    // Each chunk reads only its own UUIDs through an IN clause.
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    wheres.Add(dal.GetWhereContain(ESqlConnectionSign.None, nameof(JW_SeniorAtlas.UUID), aFeatures));
                    using (DbCommand aSourceCommand = dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                    {
                        using (DbCommand aUpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand aDeleteCommand = dal.GetDeleteCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader reader = dal.ExecuteReader(aSourceCommand))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (aComm.IsCancel || !_TaskResult)
                                            {
                                                return;
                                            }
                                            MSeniorAtlas model = new MSeniorAtlas();
                                            ReaderToModel(reader, model, _SelectColumns);

                                            if (model.Tag == ETagType.Add)
                                            {

                                                // Rows tagged Add are new, so they leave the grid
                                                // index first and the row itself is then
                                                // deleted outright instead of being marked.
                                                _GridAgent.Delete(EDataType.SeniorAtlas, model.UUID);

                                                dal.SetParameter(aDeleteCommand, nameof(JW_SeniorAtlas.UUID), model.UUID);
                                                dal.ExecuteNonQuery(aDeleteCommand);
                                                // Skipping the group tracking means a deleted Add
                                                // row leaves no tree-status mark and triggers no
                                                // duplicate check for its group.
                                                continue;
                                            }

                                            // Any other row is kept and marked Edit with a fresh
                                            // timestamp, so the change is recorded instead of the
                                            // row disappearing.
                                            model.Tag = ETagType.Update;
                                            model.LastUpdateTime = DateTime.Now;
                                            dal.SetParameter(aUpdateCommand, nameof(JW_SeniorAtlas.UUID), model.UUID);
                                            dal.SetParameter(aUpdateCommand, model, _UpdateColumns);
                                            dal.ExecuteNonQuery(aUpdateCommand);


                                            aParentDic[model.GroupUUID] = model.GroupUUID;
                                            _TreeStatus.Add(EDataType.SeniorAtlas, model.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Each chunk checks duplicates for the groups it touched. A group spread
                    // across several chunks is checked once per chunk.
                    if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, aParentDic.Keys.ToList());
                    }

                });

                // One cancelled or failed chunk rolls back the whole transaction, so the deletion
                // is all-or-nothing.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database commits first. If that throws, the catch rolls back and the grid
                // index and tree status are never committed, so they stay in step with the stored
                // rows.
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
                // Runs on every path, including the cancel return before any work is done.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 所有者删除再添加，其实是更新所有者的uuid
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            // Moves the group's creatives to a new plan and group. Each row is first copied under
            // a fresh UUID, then the source row is deleted or marked Edit as in DeleteReAdd. Uses
            // the caller's connection and opens no transaction.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aSelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName }
                };
                string[] aUpdateColumns = new string[]
                {
                    nameof(JW_SeniorAtlas.Tag),nameof(JW_SeniorAtlas.LastUpdateTime)
                };
                ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere SourceGroupUUIDWhere = dal.GetWhereEqual(ESqlConnectionSign.None, nameof(JW_SeniorAtlas.GroupUUID), aOldGroupUUID);
                wheres.Add(SourceGroupUUIDWhere);
                using (DbCommand aSourceCommand = dal.GetSelectCommand(aConn, wheres, null, null, aSelectColumns))
                {
                    using (DbCommand aUpdateCommand = dal.GetUpdateCommand(aConn, 0L, aUpdateColumns))
                    {
                        using (DbCommand aDeleteCommand = dal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = dal.ExecuteReader(aSourceCommand))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }
                                        MSeniorAtlas model = new MSeniorAtlas();
                                        ReaderToModel(reader, model, aSelectColumns);
                                        // A new UUID per row keeps the copy distinct from the
                                        // source, which still exists when the insert runs.
                                        long aNewUUID = GuidFactory.GetGuid(aKey);


                                        DbCommand aInsertCommand = dal.GetDeleteReAddCommand(aConn, model.UUID, aNewPlanUUID, 0L, aNewGroupUUID, 0L, aNewUUID);

                                        dal.ExecuteNonQuery(aInsertCommand);
                                        // The copy is indexed under the new group before the
                                        // source is dropped from the index.
                                        aGridAgent.Add(EDataType.SeniorAtlas, aNewGroupUUID, aNewUUID);
                                        if (model.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAtlas, model.UUID);

                                            dal.SetParameter(aDeleteCommand, nameof(JW_SeniorAtlas.UUID), model.UUID);
                                            dal.ExecuteNonQuery(aDeleteCommand);
                                        }
                                        else
                                        {
                                            model.Tag = ETagType.Update;
                                            model.LastUpdateTime = DateTime.Now;
                                            dal.SetParameter(aUpdateCommand, nameof(JW_SeniorAtlas.UUID), model.UUID);
                                            dal.SetParameter(aUpdateCommand, model, aUpdateColumns);
                                            dal.ExecuteNonQuery(aUpdateCommand);
                                        }

                                        // The old group is tracked here, so the tree status and
                                        // duplicate check cover the group the rows were moved out
                                        // of, not the new one.
                                        aParentDic[model.GroupUUID] = model.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorAtlas, model.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                {
                    RepeatValid(aConn, aParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
            }
        }
#if BSENIORATLAS_CALCULATE_PASTE // Paste/CutPaste/CopyPaste/CopyPaste1 hand each batch to MySeniorAtlasCalculate, a paste engine no part holds (never handed the batch's UUIDs); CopyPaste1 reads JW_SeniorAtlas.Label, a column the atlas table lacks; ParentPaste calls ParentCutPaste/ParentCopyPaste, which no piece holds
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Routes by edit type. A copy within the same database key and a copy across keys take
            // different paths. A cut always goes to CutPaste whatever the key. Any other type does
            // nothing and reports success.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        if (aData.Key.Key == aKey.Key)
                        {
                            return CopyPaste(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return CopyPaste1(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return CutPaste(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Pastes cut creatives into each target group inside one transaction. Target groups run
        /// one after another. Within a group the source indexes are split into chunks, and at most
        /// 8 chunks run at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CutPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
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
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.PlanUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.ID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName }
                };
                string[] _UpdateColumns = new string[]
                {
                    nameof(JW_SeniorAtlas.Tag),nameof(JW_SeniorAtlas.LastUpdateTime)
                };
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // A failure or cancel in one group stops the remaining groups from starting.
                foreach (var parentGUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    // The target group is loaded once and shared by every chunk for that group.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, parentGUID, new SqlColumn[] { });
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, aFeatures =>
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }

                        List<SqlWhere> wheres = new List<SqlWhere>();

                        SqlWhere UUIDWhere = dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aFeatures); wheres.Add(UUIDWhere);
                        using (DbCommand aSelectCommand = dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                        {
                            using (MySeniorAtlasCalculate calculate = new MySeniorAtlasCalculate(aComm, aKey, aData.Key, _DBHelper, aKey, _ParentGroup, _SelectColumns, _UpdateColumns))
                            {
                                calculate.DoWork();

                                // Parent groups are collected only when the duplicate check is
                                // enabled. They go into one shared dictionary, so each group is
                                // validated once after all pasting.
                                if (EditorConfig.IgnoreRepeatCheck == 0 && calculate.ParentDic.Count > 0)
                                {
                                    foreach (var uuid in calculate.ParentDic.Keys)
                                    {
                                        _ParentDic[uuid] = uuid;
                                    }
                                }

                                // A false result from any chunk makes the other chunks and the
                                // remaining groups stop at their next check.
                                _TaskResult = calculate.TaskResult;
                                _TaskCurrentCount = calculate.TaskCurrentCount;


                                #region 赋值
                                using (DbCommand aUpdateCommand = dal.GetUpdateCommand(calculate.DBHelper.Conn, 0L, _UpdateColumns))
                                using (DbCommand aDeleteCommand = dal.GetDeleteCommand(calculate.DBHelper.Conn, 0L))
                                using (DbCommand aInsertCommand = dal.GetInsertCommand(calculate.DBHelper.Conn, 0L))
                                {
                                    // Rows tagged Add become inserts, and all others update only
                                    // Tag and LastUpdateTime. Deletions run after the inserts and
                                    // updates and also drop the row from the grid index.
                                    calculate.DataDetails.ForEach(aValue =>
                                    {
                                        if (aComm.IsCancel || !_TaskResult)
                                        {
                                            return;
                                        }
                                        if (aValue.Tag == ETagType.Add)
                                        {
                                            dal.SetParameter(aInsertCommand, aValue);
                                            dal.ExecuteNonQuery(aInsertCommand);
                                        }
                                        else
                                        {
                                            dal.SetParameter(aUpdateCommand, aValue, _UpdateColumns);
                                            dal.ExecuteNonQuery(aUpdateCommand);
                                        }
                                    });

                                    calculate.DataDeletes.ForEach(aValue =>
                                    {
                                        if (aComm.IsCancel || !_TaskResult)
                                        {
                                            return;
                                        }
                                        dal.SetParameter(aDeleteCommand, aValue);
                                        dal.ExecuteNonQuery(aDeleteCommand);

                                        _GridAgent.Delete(EDataType.SeniorAtlas, aValue);
                                    });
                                }
                                #endregion




                            }
                        }

                    });
                }



                // The duplicate check runs inside the open transaction, before the commit
                // decision, so it is committed or rolled back with the rest.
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

        /// <summary>
        /// Copies within one database. Same structure as CutPaste, but only UUID and Tag are
        /// selected for the calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyPaste(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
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
                        new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                        new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName }
                };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (var parentGUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, parentGUID, new SqlColumn[] { });
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, aFeatures =>
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        List<SqlWhere> wheres = new List<SqlWhere>();

                        SqlWhere UUIDWhere = dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aFeatures); wheres.Add(UUIDWhere);
                        using (DbCommand aSelectCommand = dal.GetSelectCommand(_DBHelper.Conn, wheres, null, null, _SelectColumns))
                        {

                            // Copy within one database: the calculation gets a helper for the
                            // source key with no connection of its own, and every row it produces
                            // is written below through the target transaction.
                            using (MySeniorAtlasCalculate calculate = new MySeniorAtlasCalculate(aComm, aKey, aData.Key, new DBHelper(aData.Key, (DbConnection)null), aKey, _ParentGroup, _SelectColumns))
                            {
                                calculate.DoWork();
                                if (EditorConfig.IgnoreRepeatCheck == 0 && calculate.ParentDic.Count > 0)
                                {
                                    foreach (var uuid in calculate.ParentDic.Keys)
                                    {
                                        _ParentDic[uuid] = uuid;
                                    }
                                }
                                _TaskResult = calculate.TaskResult;
                                _TaskCurrentCount = calculate.TaskCurrentCount;
                                #region 赋值
                                using (DbCommand aUpdateCommand = dal.GetUpdateCommand(_DBHelper.Conn))
                                using (DbCommand aDeleteCommand = dal.GetDeleteCommand(_DBHelper.Conn))
                                using (DbCommand aInsertCommand = dal.GetInsertCommand(_DBHelper.Conn))
                                {
                                    calculate.DataDetails.ForEach(aValue =>
                                    {
                                        if (aComm.IsCancel || !_TaskResult)
                                        {
                                            return;
                                        }

                                        // Every detail is inserted, never updated, because a copy
                                        // leaves the source rows untouched and each pasted row is
                                        // new.
                                        dal.SetParameter(aInsertCommand, aValue);
                                        dal.ExecuteNonQuery(aInsertCommand);

                                    });

                                    calculate.DataDeletes.ForEach(aValue =>
                                    {
                                        if (aComm.IsCancel || !_TaskResult)
                                        {
                                            return;
                                        }
                                        dal.SetParameter(aDeleteCommand, aValue);
                                        dal.ExecuteNonQuery(aDeleteCommand);

                                        // The grid index removal is held until the database commit
                                        // succeeds.
                                        _GridAgent.Delete(EDataType.SeniorAtlas, aValue);
                                    });
                                }
                                #endregion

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

        /// <summary>
        /// Copies from another database key into this one. No rows are selected here; the
        /// calculation reads the source through its own helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CopyPaste1(TaskCommand aComm, DBKey aKey, List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            // Source and target are different databases here. Only the target opens a transaction,
            // and only the target is rolled back, committed or released below.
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
                List<string> _ValidColumns = new List<string>()
                {
                    JW_SeniorAtlas.Label
                };
                // Parameter string built from the default configured format and the target
                // database key. It is handed to the calculation where the same-database copy
                // passes the key object.
                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                foreach (var parentGUID in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    var _ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, parentGUID, new SqlColumn[] { });
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, aFeatures =>
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            return;
                        }
                        using (MySeniorAtlasCalculate calculate = new MySeniorAtlasCalculate(aComm, _Para, aData.Key, _SourceDBHelper, aKey, _ParentGroup))
                        {
                            calculate.DoWork();
                            _TaskResult = calculate.TaskResult;
                            _TaskCurrentCount = calculate.TaskCurrentCount;

                            #region 赋值
                            using (DbCommand aInsertCommand = dal.GetInsertCommand(_TargetDBHelper.Conn))
                            {
                                calculate.DataDetails.ForEach(aValue =>
                                {
                                    if (aComm.IsCancel || !_TaskResult)
                                    {
                                        return;
                                    }

                                    dal.SetParameter(aInsertCommand, aValue);
                                    dal.ExecuteNonQuery(aInsertCommand);
                                });
                            }
                            #endregion



                            _GridAgent.Add(EDataType.SeniorAtlas, _ParentGroup.UUID);
                        }
                    });

                    // Tree status and duplicate-check tracking happen once per target group, after
                    // all of that group's chunks finish, since every pasted row lands in that one
                    // group.
                    _TreeStatus.Add(EDataType.SeniorAtlas, _ParentGroup.UUID);
                    _ParentDic[_ParentGroup.UUID] = _ParentGroup.UUID;
                }



                // Here the group dictionary is filled whatever the setting is, so with the check
                // enabled each target group is validated once.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, _ParentDic.Keys.ToList());

                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    _TargetDBHelper.Rollback();

                    return false;
                }
                _TargetDBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _TargetDBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _TargetDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 所有者粘贴到节点
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aEditType"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Handles a whole group pasted into a new plan and group on the caller's connection
            // and factories, so the caller owns the transaction. Any type other than cut or copy
            // does nothing and reports success.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
                switch (aEditType)
                {
                    case CopyCutPasteType.Cut:
                        return ParentCutPaste(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Copy:
                        return ParentCopyPaste(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
            }
        }
#endif
    }
}
