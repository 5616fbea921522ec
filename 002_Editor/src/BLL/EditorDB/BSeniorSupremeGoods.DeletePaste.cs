using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorSupremeGoods
    {
#if SUPREMEGOODS_NAME_PRIMARYCODE // Name/PrimaryCode columns the supreme-goods table lacks; nothing calls it
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so it shows up by name in logged
        /// stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeleteReAdd(TaskCommand aComm, DBKey aKey,
                                           System.Collections.Generic.List<long> aSelectUuids)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction starts before the try, so the catch and finally always have a
            // started transaction and a writer to release.
            _DBHelper.BeginTransaction();

            // Grid index and tree status changes build up here. They are committed only after the
            // database commit, so a rolled-back run never commits them.
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                var _SelectColumns = new SqlColumn[]
                                     {
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.UUID),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = JW_SeniorSupremeGoods.FieldName,
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.Tag),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = JW_SeniorSupremeGoods.FieldPrimaryCode,
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.LastUpdateTime),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             }
                                     };
                var _UpdateColumns = new string[] { nameof(JW_SeniorSupremeGoods.LastUpdateTime), nameof(JW_SeniorSupremeGoods.Tag) };

                var _TaskTotalCount = aSelectUuids.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                // Splits the selection into batches using EditorConfig.TaskCount. Each batch
                // becomes one parallel task.
                var aSelectUuidList =
                    TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);

                // All batches share the one connection and its open transaction.
                Parallel.ForEach(aSelectUuidList,
                                 aSelectItem => { _TaskResult = ParentDeleteReAdd(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, nameof(JW_SeniorSupremeGoods.GroupUUID), aSelectItem); });

                // A cancel during the batches, or a false result, rolls back everything written in
                // this run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first. Index and status are committed only after the rows
                // are durable.
                _DBHelper.Commit();

                _GridAgent.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back and is logged, and the caller gets false instead of an
                // exception.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Moves every row of the old group into the new plan and group inside the caller's
        /// connection and transaction. It opens no transaction of its own, so a false result or a
        /// cancel leaves rolling back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentDeleteReAdd(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent,
                                                 TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID, long aNewGroupUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }


                var aColumns = new SqlColumn[]
                                   {
                                       new SqlColumn()
                                           {
                                               ColumnName = nameof(JW_SeniorSupremeGoods.UUID),
                                               TableName = JW_SeniorSupremeGoods.TableName
                                           },
                                       new SqlColumn()
                                           {
                                               ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID),
                                               TableName = JW_SeniorSupremeGoods.TableName
                                           },
                                       new SqlColumn()
                                           {
                                               ColumnName = nameof(JW_SeniorSupremeGoods.LastUpdateTime),
                                               TableName = JW_SeniorSupremeGoods.TableName
                                           }
                                   };
                // Only these two columns are written back to the old row.
                var aUpdateColumns = new string[] { nameof(JW_SeniorSupremeGoods.LastUpdateTime), nameof(JW_SeniorSupremeGoods.Tag)
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var aFindWhere = new List<SqlWhere>();
                var sql = DAL.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorSupremeGoods.GroupUUID),
                                             aOldGroupUUID);
                aFindWhere.Add(sql);
                // The update and delete commands are built once and reused for every row with new
                // parameter values. The using blocks dispose them even on the early cancel return.
                using (DbCommand _SelectCommand = DAL.GetSelectCommand(aConn, aFindWhere, null, null, aColumns))
                {
                    using (DbCommand _UpdateCommand = DAL.GetUpdateCommand(aConn, 0, aUpdateColumns))
                    {
                        using (DbCommand _DeleteCommand = DAL.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader reader = DAL.ExecuteReader(_SelectCommand))
                            {
                                // A null reader is treated as no rows. The method then returns
                                // true, and the repeat check is skipped because the set stays
                                // empty.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Cancel is checked per row. Rows already handled stay in
                                        // the open transaction until the caller rolls back.
                                        if (aComm.IsCancel)
                                        {
                                            return false;
                                        }

                                        var data = new MSeniorSupremeGoods();
                                        ReaderToModel(reader, data, aColumns);

                                        // Each re-added row gets a fresh id from GuidFactory, so
                                        // it never reuses the old UUID. The grid index is given
                                        // that new id under the new group.
                                        long guid = GuidFactory.GetGuid(aKey);
                                        var command = DAL.GetDeleteReAddCommand(aConn, data.UUID, aNewPlanUUID, 0, aNewGroupUUID, 0, guid);
                                        DAL.ExecuteNonQuery(command);
                                        aGridAgent.Add(EDataType.SeniorSupremeGoods, aNewGroupUUID, guid);

                                        // Rows already tagged Delete are removed outright,
                                        // together with their grid index entry, instead of being
                                        // re-tagged.
                                        if (data.Tag == ETagType.Delete)
                                        {
                                            //已删除状态直接删除索引和数据
                                            aGridAgent.Delete(EDataType.SeniorSupremeGoods, data.UUID);
                                            DAL.SetParameter(_DeleteCommand, nameof(JW_SeniorSupremeGoods.UUID), data.UUID);
                                            DAL.ExecuteNonQuery(_DeleteCommand);
                                        }
                                        else
                                        {
                                            // Every other row is kept and tagged Update.
                                            // LastUpdateTime takes the local clock, not UTC.
                                            data.Tag = ETagType.Update;
                                            data.LastUpdateTime = DateTime.Now;
                                            //其他状态改为修改
                                            DAL.SetParameter(_UpdateCommand, nameof(JW_SeniorSupremeGoods.UUID), data.UUID);
                                            DAL.SetParameter(_UpdateCommand, data, aUpdateColumns);
                                            DAL.ExecuteNonQuery(_UpdateCommand);
                                        }


                                        // The select only matches rows whose group is
                                        // aOldGroupUUID, so this set never holds more than that
                                        // one key. Duplicates collapse because the key is its own
                                        // value.
                                        _ParentDic[data.GroupUUID] = data.GroupUUID;

                                        // Marks the old group as edited, not the new one.
                                        aTreeStatus.Add(EDataType.SeniorSupremeGoods, data.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }



                // The duplicate check runs only when IgnoreRepeatCheck is 0 and at least one row
                // was read.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    //父级放入list
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

#if SUPREMEGOODS_NAME_PRIMARYCODE // PasteCut (Name/PrimaryCode columns), PasteDataBaseCopy (RowForm/LockCountGuideTypeUUID01/FaqUuids columns), and Paste/PasteCopy, which call ParentPaste with a selection list no piece takes: nothing calls Paste
        /// <summary>
        /// Entry point for paste. Copy within the same database, copy from another database, and
        /// cut each get their own transaction. Any other edit type does nothing and returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Paste(TaskCommand aComm, DBKey aKey, System.Collections.Generic.List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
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
                        //相等是本机复制
                        if (aData.Key.Key == aKey.Key)
                        {
                            return PasteCopy(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                        else
                        {
                            //不相等是数据库复制
                            return PasteDataBaseCopy(aComm, aKey, aNewGroupUUIDList, aData);
                        }
                    case CopyCutPasteType.Cut:
                        return PasteCut(aComm, aKey, aNewGroupUUIDList, aData);
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false so the caller never sees an exception.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCut(TaskCommand aComm, DBKey aKey, System.Collections.Generic.List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }


                var _SelectColumns = new SqlColumn[]
                                     {
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.UUID),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = JW_SeniorSupremeGoods.FieldName,
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.Tag),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.GroupUUID),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = JW_SeniorSupremeGoods.FieldPrimaryCode,
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.LastUpdateTime),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             }
                                     };
                var _UpdateColumns = new string[] { nameof(JW_SeniorSupremeGoods.LastUpdateTime), nameof(JW_SeniorSupremeGoods.Tag)
                };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                // Counts one unit per copied item per target group. For example, 5 items pasted
                // into 3 groups gives 15.
                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                foreach (var newGroupUUID in aNewGroupUUIDList)
                {
                    // Checked before each target group, so a cancel stops before the next group.
                    // Groups already pasted stay in the transaction until the rollback below.
                    if (_TaskResult == false || aComm.IsCancel)
                    {
                        break;
                    }

                    // Loads the target group so its UUID and ID can be handed to every batch.
                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, newGroupUUID, new SqlColumn[] { });
                  

                    var aSelectUuidList = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    Parallel.ForEach(aSelectUuidList,
                                     new ParallelOptions { MaxDegreeOfParallelism = 8 },
                                     aSelectItem =>
                                     {
                                         _TaskResult = ParentPaste(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, aData.EditType, aData.GroupUUID, aData.PlanUUID, aData.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aSelectItem);
                                     });
                }

                // The duplicate check runs before the cancel test, so its work belongs to the same
                // transaction and can still be rolled back.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel or a false result undoes the whole paste across all target groups.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits before the grid index and tree status, the same order used
                // by DeleteReAdd.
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
                // Releases the writer whether the paste committed, rolled back or threw.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 同区复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteCopy(TaskCommand aComm, DBKey aKey, System.Collections.Generic.List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // Same-database copy uses one transaction on the target for all groups.
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }


                var _SelectColumns = new SqlColumn[]
                                     {
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.UUID),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             },
                                         new SqlColumn()
                                             {
                                                 ColumnName = nameof(JW_SeniorSupremeGoods.LastUpdateTime),
                                                 TableName = JW_SeniorSupremeGoods.TableName
                                             }
                                     };

                var _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                foreach (var newGroupUUID in aNewGroupUUIDList)
                {
                    // Checked before each target group, so a cancel stops before the next group.
                    if (_TaskResult == false || aComm.IsCancel)
                    {
                        break;
                    }

                    var _ParentGroup = BGroup.GetByIndex(_DBHelper.Conn, newGroupUUID, new SqlColumn[] { });

                    var aSelectUuidList = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    // Caps the batches running at once on the shared connection at 8.
                    Parallel.ForEach(aSelectUuidList,
                                     new ParallelOptions { MaxDegreeOfParallelism = 8 },
                                     aSelectItem =>
                                     {
                                         _TaskResult = ParentPaste(aComm, _DBHelper.Conn, aKey, _GridAgent, _TreeStatus, aData.EditType, aData.GroupUUID, aData.PlanUUID, aData.PlanID, _ParentGroup.UUID, _ParentGroup.ID, aSelectItem);
                                     });
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }

                // A cancel or a false result undoes the whole copy.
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
        /// 异区复制
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aNewGroupUUIDList"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PasteDataBaseCopy(TaskCommand aComm, DBKey aKey, System.Collections.Generic.List<long> aNewGroupUUIDList, CopyCutPasteModel aData)
        {
            DBHelper _SourceDBHelper = new DBHelper(aData.Key);
            DBHelper _TargetDBHelper = new DBHelper(aKey);
            // Only the target database gets a transaction. Nothing is written through the source
            // helper.
            _TargetDBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
         
                var _ValidColumns = new List<string>() { 
                JW_SeniorSupremeGoods.FieldRowForm,
                        JW_SeniorSupremeGoods.FieldLockCountGuideTypeUUID01,
                        JW_SeniorSupremeGoods.FieldFaqUuids
                };
         
                var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
                var _TaskTotalCount = aData.Indexs.Count * aNewGroupUUIDList.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                foreach (var newGroupUUID in aNewGroupUUIDList)
                {
                    if (_TaskResult == false || aComm.IsCancel)
                    {
                        break;
                    }

                    // Loads the target group on the target connection, because the group ids
                    // belong to the target database.
                    var ParentGroup = BGroup.GetByIndex(_TargetDBHelper.Conn, newGroupUUID, new SqlColumn[] { });

                    var aSelectUuidList = TaskSplitHelper<long>.SplitCollectionsByPer(aData.Indexs, EditorConfig.TaskCount);
                    Parallel.ForEach(aSelectUuidList,
                                     new ParallelOptions { MaxDegreeOfParallelism = 8 },
                                     aSelectItem =>
                                     {
                                         _TaskResult = ParentPaste(aComm, _TargetDBHelper.Conn, aKey, _GridAgent, _TreeStatus, aData.EditType, aData.GroupUUID, aData.PlanUUID, aData.PlanID, ParentGroup.UUID, ParentGroup.ID, aSelectItem);
                                     });


                    //压入组修改状态
                    _TreeStatus.Add(EDataType.SeniorSupremeGoods, ParentGroup.UUID);
                    // Collects each target group once for the duplicate check below.
                    _ParentDic[ParentGroup.UUID] = ParentGroup.UUID;
                }

                // The duplicate check runs on the target connection, inside the open transaction.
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
                // Only the target transaction is rolled back.
                _TargetDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Releases only the target writer.
                _TargetDBHelper.ReleaseWriter();
            }
        }
#endif

        /// <summary>
        /// Dispatches one batch to the copy or cut routine on the caller's connection. Any other
        /// edit type returns true without touching data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent,
                                           TreeEditStatusFactory aTreeStatus, CopyCutPasteType aEditType, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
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
                        return ParentPasteCopyCore(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                    case CopyCutPasteType.Cut:
                        return ParentPasteCutCore(aComm, aConn, aKey, aGridAgent, aTreeStatus, aOldGroupUUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false so the parallel caller never sees an
                // exception.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

    }
}
