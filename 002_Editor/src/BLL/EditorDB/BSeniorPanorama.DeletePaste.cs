using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级全景操作
    /// </summary>
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// 删除并重新赋值
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aGroupUUID"></param>
        /// <returns></returns>
        internal static bool ParentReset(Editor.Domain.Common.TaskCommand aComm, System.Data.Common.DbConnection aConn, Editor.Domain.Common.DBKey aKey, Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus, long aGroupUUID)
        {
            // This method works inside the caller's connection, grid agent and tree status, and it
            // never commits or rolls back. Rows already changed before a cancel or an exception
            // stay pending in the caller's transaction, and the caller decides their fate.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] query = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.UUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.GroupUUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.LastUpdateTime),TableName=JW_SeniorPanorama.TableName },
                };
                string[] update = new string[]
                {
                    nameof(JW_SeniorPanorama.LastUpdateTime),nameof(JW_SeniorPanorama.Tag)
                };

                // This is used as a set of group ids, where the value always equals the key.
                // Because the select filters on one group, it holds at most one entry here.
                ConcurrentDictionary<long, long> repeatDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere whereStr = iDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.GroupUUID), aGroupUUID);
                wheres.Add(whereStr);
                // The update and delete commands are built once and re-bound through SetParameter
                // for every row, instead of being rebuilt inside the loop.
                using (System.Data.Common.DbCommand comm = iDao.GetSelectCommand(aConn, wheres, null, null, query))
                using (System.Data.Common.DbCommand comuf32 = iDao.GetUpdateCommand(aConn, 0, update))
                using (System.Data.Common.DbCommand comud32 = iDao.GetDeleteCommand(aConn, 0))
                using (System.Data.Common.DbDataReader reader = iDao.ExecuteReader(comm))
                {
                    // A null reader means no rows were processed, and the method still returns
                    // true.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Cancelling part-way returns false but leaves the rows already
                            // handled changed. Rolling back is the caller's job.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MSeniorPanorama mItem = new MSeniorPanorama();
                            ReaderToModel(reader, mItem, query);
                            // A row already tagged Delete is removed outright from both the grid
                            // index and the table. It is not re-tagged.
                            if (mItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                            {
                                aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.UUID);
                                iDao.SetParameter(comud32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                iDao.ExecuteNonQuery(comud32);
                            }
                            else
                            {
                                // Every other row becomes Add with the current time. Only the
                                // columns listed in update, LastUpdateTime and Tag, are written.
                                mItem.Tag = Editor.Domain.CommEnum.ETagType.Add;
                                mItem.LastUpdateTime = DateTime.Now;
                                iDao.SetParameter(comuf32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                iDao.SetParameter(comuf32, mItem, update);
                                iDao.ExecuteNonQuery(comuf32);
                            }

                            // The group is recorded even when its row was deleted, so the
                            // duplicate check still covers that group.
                            repeatDic[mItem.GroupUUID] = mItem.GroupUUID;
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.GroupUUID);
                        }
                    }
                }

                // The duplicate check is skipped when EditorConfig.IgnoreRepeatCheck is non-zero
                // or when no rows were read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && repeatDic.Count > 0)
                {
                    RepeatValid(aConn, repeatDic.Keys.ToList());
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && repeatDic.Count > 0)
                {
                    RepeatValid(aConn, repeatDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


#if PANORAMA_NAME_PATHUID // DeleteReAdd: Name/PathUID columns the panorama table lacks, ISeniorPanorama.SetDeleteReAddParameter and a one-argument GetDeleteReAddCommand/GridIndexFactory.Add, which no part holds; nothing calls it
        /// <summary>
        /// 删除并重新插入
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectUuids"></param>
        /// <returns></returns>
        public static bool DeleteReAdd(
            Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aSelectUuids)
        {
            // This method owns its transaction and its grid and tree factories. They are committed
            // only when every chunk finishes without cancel or error.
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
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.UUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.Name),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.PathUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.GroupUUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.PlanUUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.LastUpdateTime),TableName=JW_SeniorPanorama.TableName },
                };

                string[] aUpdateColumns = new string[]
                {
                    nameof(JW_SeniorPanorama.LastUpdateTime),nameof(JW_SeniorPanorama.Tag)
                };

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // The selected UUIDs are split into chunks according to EditorConfig.TaskCount.
                // All chunks run in parallel on the same _DBHelper.Conn and inside the same
                // transaction.
                var tasksplit = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(tasksplit, (a) =>
                {
                    // Each chunk collects only its own groups, so the duplicate check runs per
                    // chunk. A group that appears in several chunks is checked once by each of
                    // them.
                    ConcurrentDictionary<long, long> parllelDic = new ConcurrentDictionary<long, long>();
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere whereStr = iDao.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), a);
                    wheres.Add(whereStr);

                    using (System.Data.Common.DbCommand comm = iDao.GetSelectCommand(_DBHelper.Conn,
                        wheres, null, null, _SelectColumns))
                    using (System.Data.Common.DbCommand comUpdate = iDao.GetDeleteReAddCommand(_DBHelper.Conn))
                    using (System.Data.Common.DbCommand comuf32 = iDao.GetUpdateCommand(_DBHelper.Conn, 0, aUpdateColumns))
                    using (System.Data.Common.DbCommand comud32 = iDao.GetDeleteCommand(_DBHelper.Conn, 0))
                    using (System.Data.Common.DbDataReader reader = iDao.ExecuteReader(comm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // This break ends only this chunk's read loop. Other chunks stop
                                // when they see the flag themselves, and the check after
                                // Parallel.ForEach rolls back the work of every chunk.
                                if (aComm.IsCancel)
                                {
                                    break;
                                }

                                MSeniorPanorama mItem = new MSeniorPanorama();
                                ReaderToModel(reader, mItem, _SelectColumns);

                                // The new id is taken from the grid agent before the re-add runs.
                                // The same id is then registered in the grid index under the row's
                                // current group, so the index and the table agree on the new key.
                                long pano_uuid = _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama);
                                iDao.SetDeleteReAddParameter(comUpdate, mItem.UUID,
                                    mItem.GroupUUID, mItem.PlanUUID, pano_uuid);
                                iDao.ExecuteNonQuery(comUpdate);
                                _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.GroupUUID, pano_uuid);

                                // The delete or update that follows is keyed on the old UUID read
                                // from the row, not on pano_uuid.
                                if (mItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                                {
                                    _GridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.UUID);

                                    iDao.SetParameter(comud32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                    iDao.ExecuteNonQuery(comud32);
                                }
                                else
                                {
                                    mItem.Tag = Editor.Domain.CommEnum.ETagType.Add;
                                    mItem.LastUpdateTime = DateTime.Now;
                                    iDao.SetParameter(comuf32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                    iDao.SetParameter(comuf32, mItem, aUpdateColumns);
                                    iDao.ExecuteNonQuery(comuf32);
                                }

                                // The group recorded here is the row's existing group, the same
                                // one the grid entry was added under.
                                parllelDic[mItem.GroupUUID] = mItem.GroupUUID;
                                _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.GroupUUID);
                            }
                        }
                    }


                    if (EditorConfig.IgnoreRepeatCheck == 0 && parllelDic.Count > 0)
                    {
                        RepeatValid(_DBHelper.Conn, parllelDic.Keys.ToList());
                    }
                });

                // On cancel, the whole transaction is rolled back, including chunks that finished.
                // The grid and tree factories are then never committed, so their pending entries
                // are not persisted.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first, and the grid index and tree status commit only after
                // it. If the database commit throws, neither factory is committed.
                _DBHelper.Commit();
                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // An exception thrown inside a chunk reaches this handler wrapped in an
                // AggregateException from Parallel.ForEach, so one failing chunk rolls back all
                // chunks.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early cancel return before
                // any work is done.
                _DBHelper.ReleaseWriter();
            }
        }

#endif

        /// <summary>
        /// 删除并重新插入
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
        public static bool ParentDeleteReAdd(Editor.Domain.Common.TaskCommand aComm, System.Data.Common.DbConnection aConn
            , Editor.Domain.Common.DBKey aKey, Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus
            , long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] query = new SqlColumn[]
                {
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.UUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.GroupUUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.LastUpdateTime),TableName=JW_SeniorPanorama.TableName },
                };

                string[] update = new string[]
                {
                    nameof(JW_SeniorPanorama.LastUpdateTime),nameof(JW_SeniorPanorama.Tag)
                };

                ConcurrentDictionary<long, long> repeatDic = new ConcurrentDictionary<long, long>();
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere whereStr = iDao.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.GroupUUID), aOldGroupUUID);
                wheres.Add(whereStr);

                using (System.Data.Common.DbCommand comm = iDao.GetSelectCommand(aConn, wheres, null, null, query))
                using (System.Data.Common.DbCommand comuf32 = iDao.GetUpdateCommand(aConn, 0, update))
                using (System.Data.Common.DbCommand comud32 = iDao.GetDeleteCommand(aConn, 0))
                using (System.Data.Common.DbDataReader reader = iDao.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MSeniorPanorama mItem = new MSeniorPanorama();
                            ReaderToModel(reader, mItem, query);

                            // Here the new id comes from GuidFactory instead of the grid agent,
                            // and the re-add places the row under aNewPlanUUID and aNewGroupUUID.
                            long pano_uuid = GuidFactory.GetGuid(aKey);
                            System.Data.Common.DbCommand comUpdate = iDao.GetDeleteReAddCommand(aConn
                                , mItem.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, pano_uuid);
                            iDao.ExecuteNonQuery(comUpdate);
                            aGridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, aNewGroupUUID, pano_uuid);

                            if (mItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                            {
                                aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.UUID);

                                iDao.SetParameter(comud32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                iDao.ExecuteNonQuery(comud32);
                            }
                            else
                            {
                                mItem.Tag = Editor.Domain.CommEnum.ETagType.Add;
                                mItem.LastUpdateTime = DateTime.Now;
                                iDao.SetParameter(comuf32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                iDao.SetParameter(comuf32, mItem, update);
                                iDao.ExecuteNonQuery(comuf32);
                            }

                            // The key is the group read from the row. Because of the select
                            // filter, that group is always aOldGroupUUID.
                            repeatDic[mItem.GroupUUID] = mItem.GroupUUID;
                            aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.GroupUUID);
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && repeatDic.Count > 0)
                {
                    RepeatValid(aConn, repeatDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }


#if PANORAMA_NAME_PATHUID // Paste and its steps: Name/PathUID columns, DBHelper.NewConnection/GetSelect/GetAddSP, ISeniorPanorama.DeleteAndAdd/GetWhereAnd, GetListByKey, _DbAgent and ParentCutTargetIsSame/ParentCopySourceTargetIsSame, which no part holds; nothing calls them
        /// <summary>
        /// 解析对象之后 应用对象需要复制对象
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static bool Paste(Editor.Domain.Common.TaskCommand aComm, Editor.Domain.Common.DBKey aKey, List<long> aNewGroupUUIDList
            , Editor.Domain.Common.CopyCutPasteModel aData)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Copy dispatches on whether the source project key equals the target key. Cut
                // always goes to the same-project path, whatever the source key is.
                switch (aData.EditType)
                {
                    case CopyCutPasteType.Copy:
                        if (aData.Key.Key == aKey.Key)
                        {
                            return CopySourceTargetIsSame(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            return CopySourceTargetNotSame(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return CutSourceTargetIsSame(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        // Any other edit type does nothing and reports success.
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
        /// 剪切 当前工程内
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        private static bool CutSourceTargetIsSame(Editor.Domain.Common.TaskCommand aComm
            , Editor.Domain.Common.DBKey aKey, List<long> aNewGroupUUIDList, Editor.Domain.Common.CopyCutPasteModel aData)
        {
            // This method owns its transaction. It is committed once after all target groups and
            // all chunks are done.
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

                SqlColumn[] selectColumns = new SqlColumn[] 
                {
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.UUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.Name),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.PathUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.GroupUUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.PlanUUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.LastUpdateTime),TableName=JW_SeniorPanorama.TableName },
                };

                string[] aUpdateColumns = new string[]
                {
                    nameof(JW_SeniorPanorama.LastUpdateTime),nameof(JW_SeniorPanorama.Tag)
                }; 

                ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                // This is the number of id–group pairs. For example, 5 indexes pasted into 3
                // groups gives 15.
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Target groups are handled one after another, and only the chunks within one
                // group run in parallel. Cancel is checked again before each group starts.
                foreach (long groupIndex in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    JW_Group parentGroup = BGroup.GetByIndex(_DBHelper.Conn, groupIndex);

                    // MaxDegreeOfParallelism caps the chunks that use the shared connection at
                    // once at 8, whatever the chunk count is.
                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(
                        aData.Indexs, EditorConfig.TaskCount), new ParallelOptions()
                        {
                            MaxDegreeOfParallelism = 8
                        }, (a) =>
                        {
                            ConcurrentDictionary<long, long> parllelDic = new ConcurrentDictionary<long, long>();
                            List<SqlWhere> wheres = new List<SqlWhere>();
                            SqlWhere whereStr = iDao.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), a);
                            wheres.Add(whereStr);

                            using (System.Data.Common.DbCommand comm = iDao.GetSelectCommand(_DBHelper.Conn,
                                wheres, null, null, selectColumns))
                            using (System.Data.Common.DbCommand comUpdate = iDao.GetDeleteReAddCommand(_DBHelper.Conn))
                            using (System.Data.Common.DbCommand comuf32 = iDao.GetUpdateCommand(_DBHelper.Conn, 0, aUpdateColumns))
                            using (System.Data.Common.DbCommand comud32 = iDao.GetDeleteCommand(_DBHelper.Conn, 0))
                            using (System.Data.Common.DbDataReader reader = iDao.ExecuteReader(comm))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            break;
                                        }

                                        MSeniorPanorama mItem = new MSeniorPanorama();
                                        ReaderToModel(reader, mItem, selectColumns);

                                        long pano_uuid = _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama);
                                        // The re-add passes the row's own group and plan, taken
                                        // from the read model.
                                        iDao.SetDeleteReAddParameter(comUpdate, mItem.UUID,
                                            mItem.GroupUUID, mItem.PlanUUID, pano_uuid);
                                        iDao.ExecuteNonQuery(comUpdate);
                                        _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.GroupUUID, pano_uuid);

                                        if (mItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                                        {
                                            _GridAgent.Delete(Editor.Domain.CommEnum.EDataType.SeniorPanorama, mItem.UUID);

                                            iDao.SetParameter(comud32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                            iDao.ExecuteNonQuery(comud32);
                                        }
                                        else
                                        {
                                            mItem.Tag = Editor.Domain.CommEnum.ETagType.Add;
                                            mItem.LastUpdateTime = DateTime.Now;
                                            iDao.SetParameter(comuf32, nameof(JW_SeniorPanorama.UUID), mItem.UUID);
                                            iDao.SetParameter(comuf32, mItem, aUpdateColumns);
                                            iDao.ExecuteNonQuery(comuf32);
                                        }

                                        parllelDic[mItem.GroupUUID] = mItem.GroupUUID;
                                    }
                                }
                            }


                            if (EditorConfig.IgnoreRepeatCheck == 0 && parllelDic.Count > 0)
                            {
                                RepeatValid(_DBHelper.Conn, parllelDic.Keys.ToList());
                            }
                        });
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, parentDic.Keys.ToList());
                }

                // Cancel during any group rolls back the work of every group, including groups
                // that had already finished.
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 复制 当前工程内
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        private static bool CopySourceTargetIsSame(Editor.Domain.Common.TaskCommand aComm
            , Editor.Domain.Common.DBKey aKey, List<long> aNewGroupUUIDList, Editor.Domain.Common.CopyCutPasteModel aData)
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

                // Only UUID and LastUpdateTime are read from the rows. The full models come from
                // GetListByKey, and this read only supplies the times to keep.
                SqlColumn[] selectColumns = new SqlColumn[]
               {
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.UUID),TableName=JW_SeniorPanorama.TableName },
                    new SqlColumn(){ColumnName=nameof(JW_SeniorPanorama.LastUpdateTime),TableName=JW_SeniorPanorama.TableName },
               };

                ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                foreach (long groupIndex in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    JW_Group parentGroup = BGroup.GetByIndex(_DBHelper.Conn, groupIndex);

                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(
                        aData.Indexs, EditorConfig.TaskCount), new ParallelOptions()
                        {
                            MaxDegreeOfParallelism = 8
                        }, (a) =>
                        {
                            List<SqlWhere> wheres = new List<SqlWhere>();
                            SqlWhere whereStr = iDao.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), a);
                            wheres.Add(whereStr);

                            using (System.Data.Common.DbCommand comm = iDao.GetSelectCommand(_DBHelper.Conn,
                                wheres, null, null, selectColumns))
                            using (System.Data.Common.DbDataReader reader = iDao.ExecuteReader(comm))
                            {
                                if (reader != null)
                                {
                                    ConcurrentDictionary<long, MSeniorPanorama> parentPamerlldic = new ConcurrentDictionary<long, MSeniorPanorama>();
                                    List<MSeniorPanorama> inserList = new List<MSeniorPanorama>();
                                    // This map is keyed by source UUID and filled before any new
                                    // ids are assigned.
                                    Dictionary<long, DateTime> dic_LastUpdateTime = new Dictionary<long, DateTime>(); 
                                    while (reader.Read())
                                    {
                                        MSeniorPanorama mItem = new MSeniorPanorama();
                                        ReaderToModel(reader, mItem, selectColumns); 
                                        dic_LastUpdateTime[mItem.UUID] = mItem.LastUpdateTime;
                                    }

                                    foreach (KeyValuePair<long, MSeniorPanorama> item in GetListByKey(aKey, a))
                                    {
                                        // The new UUID comes from the grid agent and overwrites
                                        // the model's UUID, but item.Key still holds the source
                                        // UUID, so the LastUpdateTime lookup below must use
                                        // item.Key and not item.Value.UUID.
                                        item.Value.UUID = _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama);
                                        item.Value.GroupUUID = parentGroup.UUID; 
                                        // A copy keeps the source row's LastUpdateTime when the
                                        // select found that row. If the row was not found, the
                                        // copy gets the current time instead.
                                        if (dic_LastUpdateTime.ContainsKey(item.Key))
                                        {
                                            item.Value.LastUpdateTime = dic_LastUpdateTime[item.Key];
                                        }
                                        else
                                        {
                                            item.Value.LastUpdateTime = DateTime.Now;
                                        }

                                        // This dictionary is keyed by the new UUID, so copies of
                                        // the same source that are pasted into different groups
                                        // never collide within one chunk.
                                        parentPamerlldic[item.Value.UUID] = item.Value;
                                        inserList.Add(item.Value);
                                        _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, item.Value.GroupUUID, item.Value.UUID);
                                    }
                                    // The batch write uses a connection of its own from
                                    // NewConnection, and that connection is disposed right after
                                    // DeleteAndAdd returns.
                                    using (System.Data.Common.DbConnection conn = _DBHelper.NewConnection())
                                    {
                                        iDao.DeleteAndAdd(conn, parentPamerlldic);
                                    }

                                    // The duplicate check here receives the inserted models
                                    // themselves, not group ids.
                                    if (EditorConfig.IgnoreRepeatCheck == 0 && inserList.Count > 0)
                                    {
                                        RepeatValid(_DBHelper.Conn, inserList);
                                    }
                                }
                            }
                        });
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, parentDic.Keys.ToList());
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 复制 原工程到目标工程
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        private static bool CopySourceTargetNotSame(Editor.Domain.Common.TaskCommand aComm
            , Editor.Domain.Common.DBKey aKey, List<long> aNewGroupUUIDList, Editor.Domain.Common.CopyCutPasteModel aData)
        {
            // The source project is only read, so its helper never begins a transaction. Only the
            // target transaction is rolled back, committed or released.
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

                List<string> _ValidColumns = new List<string>() { nameof(JW_SeniorPanorama.LastUpdateTime) };

                string _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                ConcurrentDictionary<long, long> parentDic = new ConcurrentDictionary<long, long>();
                int _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                foreach (long groupIndex in aNewGroupUUIDList)
                {
                    if (!_TaskResult || aComm.IsCancel)
                    {
                        break;
                    }
                    // The target group is looked up on the target connection, and copies are
                    // placed under its UUID.
                    JW_Group parentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, groupIndex);

                    Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(
                        aData.Indexs, EditorConfig.TaskCount), new ParallelOptions()
                        {
                            MaxDegreeOfParallelism = 8
                        }, (a) =>
                        {
                            SqlWhere whereheleper = iDao.GetWhereAnd(ESqlConnectionSign.And, JW_SeniorPanorama.TableName);

                            List<SqlWhere> wheres = new List<SqlWhere>();
                            SqlWhere whereStr = iDao.GetWhereIn(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), a);
                            wheres.Add(whereStr);

                            using (System.Data.Common.DbCommand comSource = _SourceDBHelper.GetSelect(_DbAgent,
                                wheres))
                            using (System.Data.Common.DbCommand comaddsp32 = _TargetDBHelper.GetAddSP(_DbAgent,
                                whereheleper, aAddColumns: _ValidColumns))
                            using (System.Data.Common.DbDataReader reader = iDao.ExecuteReader(comSource))
                            {
                                if (reader != null)
                                {
                                    ConcurrentDictionary<long, MSeniorPanorama> parentPamerlldic = new ConcurrentDictionary<long, MSeniorPanorama>();
                                    List<MSeniorPanorama> inserList = new List<MSeniorPanorama>();
                                    Dictionary<long, DateTime> dic_LastUpdateTime = new Dictionary<long, DateTime>();
                                    while (reader.Read())
                                    {
                                        MSeniorPanorama mItem = new MSeniorPanorama();
                                        ReaderToModel(reader, mItem, SelectColumns); 
                                        dic_LastUpdateTime[mItem.UUID] = mItem.LastUpdateTime;

                                    }
                                    foreach (KeyValuePair<long, MSeniorPanorama> item in GetListByKey(aKey, a))
                                    {
                                        // The new UUID overwrites the model's UUID, while item.Key
                                        // keeps the source UUID that the LastUpdateTime map is
                                        // keyed by.
                                        item.Value.UUID = _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama);
                                        item.Value.GroupUUID = parentGroup.UUID;
                                        if (dic_LastUpdateTime.ContainsKey(item.Key))
                                        {
                                            item.Value.LastUpdateTime = dic_LastUpdateTime[item.Key];
                                        }
                                        else
                                        {
                                            item.Value.LastUpdateTime = DateTime.Now;
                                        }
                                        parentPamerlldic[item.Value.UUID] = item.Value;
                                        inserList.Add(item.Value);
                                        // LastUpdateTime is passed to GetAddSP as an added column,
                                        // so the value chosen above is the one written for the
                                        // copy. Each copy is inserted one at a time with the same
                                        // command object.
                                        iDao.SetParameter(comaddsp32, item.Value);
                                        iDao.ExecuteNonQuery(comaddsp32);
                                        _GridAgent.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, item.Value.GroupUUID, item.Value.UUID);
                                    }
                                    if (EditorConfig.IgnoreRepeatCheck == 0 && inserList.Count > 0)
                                    {
                                        RepeatValid(_TargetDBHelper.Conn, inserList);
                                    }
                                }
                            }
                        });

                    // Tree status and the group set are updated once per target group, after all
                    // chunks for that group are done.
                    _TreeStatus.Add(Editor.Domain.CommEnum.EDataType.SeniorPanorama, parentGroup.UUID);
                    parentDic[parentGroup.UUID] = parentGroup.UUID;
                }

                // This check runs on whole target groups after every group has been pasted, in
                // addition to the per-chunk checks on the inserted models.
                if (EditorConfig.IgnoreRepeatCheck == 0 && parentDic.Count > 0)
                {
                    RepeatValid(_TargetDBHelper.Conn, parentDic.Keys.ToList());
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Only the target writer is released, because the source helper never began a
                // transaction here.
                _TargetDBHelper.ReleaseWriter();
            }
        }


        /// <summary>
        /// 父级分组操作，需要调整创建时间和唯一标识 即 用存储过程 建立关系
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aEditType">编辑类型 复制还是剪切；剪切的复制就是删除再添加</param>
        /// <param name="aOldGroupUUID">父分组 id</param>
        /// <param name="aNewPlanUUID">新的计划id</param>
        /// <param name="aNewPlanID">新的计划编码</param>
        /// <param name="aNewGroupUUID">新的父分组ID</param>
        /// <param name="aNewGroupID">新的父分组编码</param>
        /// <returns></returns>
        public static bool ParentPaste(Editor.Domain.Common.TaskCommand aComm, System.Data.Common.DbConnection aConn
            , Editor.Domain.Common.DBKey aKey, Editor.BLL.Factory.GridIndexFactory aGridAgent, Editor.BLL.Factory.TreeEditStatusFactory aTreeStatus
            , Editor.Domain.Common.CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID
            , long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // The handlers chosen here use the caller's connection and factories, so
                // committing is left to the caller.
                switch (aEditType)
                {
                    case CopyCutPasteType.Copy:
                        return ParentCopySourceTargetIsSame(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID
                            , aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return ParentCutTargetIsSame(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID
                            , aNewPlanID, aNewGroupUUID, aNewGroupID);
                    default:
                        // Any other edit type does nothing and reports success.
                        return true;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
#endif
    }
}
