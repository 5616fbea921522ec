using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        // Written for another product's "instore" tracking: the removal reads and writes a TargetUrlHaveAssets
        // column that no table holds, through ConfigInstore/BLLCommon (ConfigBLL, URLBLL.EditNoAssets*) that no
        // part holds; BatchTrackPara's DelTrackPara of this kind is in BSeniorAndroidDetail.TrackPara.cs.
#if BSENIORANDROIDDETAIL_INSTORE
        /// <summary>
        /// Replaces TargetUrl with the result of EditNoAssetsAddInstoreLabel, using aLabel, when
        /// TargetUrl appears in aColumns. Returns true only when at least one replacement was made.
        /// A null model or any exception gives false, and the exception is logged, not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GetNewTargetUrlNoAssets(MSeniorAndroidDetail aData, List<string> aColumns, string aLabel)
        {
            try
            {
                bool aUpdate = false;
                if (aData == null)
                {
                    return false;
                }

                foreach (string aColumn in aColumns)
                {
                    if (aColumn != null && aColumn == nameof(JW_SeniorAndroidDetail.TargetUrl))
                    {
                        URLEditResult aURLResult = BLLCommon.URLBLL.EditNoAssetsAddInstoreLabel(aData.TargetUrl, aLabel);
                        if (aURLResult.Result)
                        {
                            aData.TargetUrl = aURLResult.NewValue;
                            aUpdate = true;
                        }
                    }
                }

                return aUpdate;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper aDBHelper = new DBHelper(aKey);
            aDBHelper.BeginTransaction();
            TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                
                SqlColumn[] aSelectColumn = new SqlColumn[]
                {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.TargetUrl), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = JW_SeniorAndroidDetail.ColumnNameTargetUrlHaveAssets, TableName = JW_SeniorAndroidDetail.TableName },
                };
                string[] aUpdateColumn = { 
                    nameof(JW_SeniorAndroidDetail.TargetUrl),
                    nameof(JW_SeniorAndroidDetail.Tag),
                    JW_SeniorAndroidDetail.ColumnNameTargetUrlHaveAssets,
                    nameof(JW_SeniorAndroidDetail.LastUpdateTime),
                };

                List<string> aValidColumns = new List<string>() { nameof(JW_SeniorAndroidDetail.TargetUrl) };
                DateTime aUpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Splits the UUIDs into batches of EditorConfig.TaskCount and runs at most 8
                // batches at once. All batches share one connection and one transaction, so every
                // change commits or rolls back together.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, (aSplit) =>
                {
                    ConfigInstore aConfigInstore = new BLLCommon.ConfigBLL().ConfigInstore;

                    foreach (long aUUID in aSplit)
                    {
                        // _TaskResult is shared by all batches, so once cancellation or a failure
                        // clears it the other batches stop at their next UUID. An item already
                        // being processed still finishes.
                        if (aCommand.IsCancel || !_TaskResult)
                        {
                            break;
                        }

                        // The counter goes up before the item is processed, so progress counts
                        // items started, not items finished. It is read again outside Interlocked,
                        // so parallel batches can report the same value twice.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        SqlWhere aWhere1 = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), aUUID);
                        aWheres.Add(aWhere1);

                        using (DbCommand aSelectDC = fDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumn))
                        {
                            using (DbDataReader aReader = fDal.ExecuteReader(aSelectDC))
                            {
                                if (aReader != null && aReader.Read())
                                {
                                    MSeniorAndroidDetail aInstoreDetail = new MSeniorAndroidDetail();
                                    ReaderToModel(aReader, aInstoreDetail, aSelectColumn);

                                    // Only the TargetUrl entry in aValidColumns is acted on. Rows
                                    // whose address EditNoAssetsAddInstoreLabel leaves unchanged
                                    // are not written back, but their group is still added to the
                                    // tree status below.
                                    bool aResult = GetNewTargetUrlNoAssets(aInstoreDetail, aValidColumns, aConfigInstore.ActionLabel);
                                    if (aResult)
                                    {
                                        aInstoreDetail.Tag = ETagType.Update;
                                        aInstoreDetail.LastUpdateTime = aUpdateTime;
                                        // Tag, LastUpdateTime and the have-assets flag are set
                                        // before the update command is bound, because SetParameter
                                        // reads these values from the model for every name in
                                        // aUpdateColumn.
                                        aInstoreDetail.SetUpdateColumnsTargetUrlHaveAssets();

                                        using (DbCommand aUpdateDC = fDal.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumn))
                                        {
                                            fDal.SetParameter(aUpdateDC, nameof(JW_SeniorAndroidDetail.UUID), aInstoreDetail.UUID);
                                            fDal.SetParameter(aUpdateDC, aInstoreDetail, aUpdateColumn);
                                            fDal.ExecuteNonQuery(aUpdateDC);
                                        }
                                    }

                                    aTreeStatus.Add(EDataType.SeniorAndroidDetail, aInstoreDetail.GroupUUID);
                                }
                            }
                        }
                    }
                });
                // Cancellation is checked again after every batch has finished, because a cancel
                // that arrives during the loop only stops the batches. The writes already made are
                // then discarded by the rollback.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    aDBHelper.Rollback();
                    return false;
                }
                // The database is committed before the tree status. If the database commit throws,
                // the catch rolls back and the tree status is never committed.
                aDBHelper.Commit();
                aTreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception inside a batch comes out of Parallel.ForEach wrapped in an
                // AggregateException and lands here. The whole transaction is rolled back, so no
                // item from any batch is kept.
                aDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early return when the
                // command is already cancelled before any work.
                aDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Same as GetNewTargetUrlNoAssets but calls EditNoAssets with no label. A null or empty
        /// TargetUrl returns false before the URL helper is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GetNewTargetUrl(MSeniorAndroidDetail aData, List<string> aColumns)
        {
            try
            {
                bool aUpdate = false;
                if (aData == null)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(aData.TargetUrl))
                {
                    return false;
                }
                
                foreach (string aColumn in aColumns)
                {
                    if (aColumn != null && aColumn == nameof(JW_SeniorAndroidDetail.TargetUrl))
                    {
                        URLEditResult aURLResult = BLLCommon.URLBLL.EditNoAssets(aData.TargetUrl);
                        if (aURLResult.Result)
                        {
                            aData.TargetUrl = aURLResult.NewValue;
                            aUpdate = true;
                        }
                    }
                }

                return aUpdate;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
                return false;
            }
        }
#endif

        /// <summary>
        /// Inserts a clone of aData under each group in aParents that is not tagged Delete. Each
        /// insert gets a fresh UUID and that group's UUID, and all inserts share one transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorAndroidDetail aData)
        {
            DBHelper aDBHelper = new DBHelper(aKey);
            aDBHelper.BeginTransaction();
            GridIndexFactory aGridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aParentSelectColumns = 
                {
                    new SqlColumn { ColumnName = nameof(JW_Group.UUID), TableName = JW_Group.TableName },
                    new SqlColumn { ColumnName = nameof(JW_Group.ChildStatus), TableName = JW_Group.TableName },
                    new SqlColumn { ColumnName = nameof(JW_Group.LastUpdateTime), TableName = JW_Group.TableName },
                    new SqlColumn { ColumnName = nameof(JW_Group.Tag), TableName = JW_Group.TableName },
                };

                int _TaskTotalCount = aParents.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), (aSplit) =>
                {
                    foreach (long aParent in aSplit)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            break;
                        }

                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        SqlWhere aWhere1 = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Group.UUID), aParent);
                        aWheres.Add(aWhere1);

                        using (DbCommand aParentSelectDC = DalFactory.EditorDB.Group.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aParentSelectColumns))
                        {
                            // One insert command per batch item is reused for every row the reader
                            // returns. Its parameters are rebound from the clone before each
                            // execute.
                            using (DbCommand aInsertDC = fDal.GetInsertCommand(aDBHelper.Conn))
                            {
                                using (DbDataReader aReader = DalFactory.EditorDB.Group.ExecuteReader(aParentSelectDC))
                                {
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            // A cancel seen between rows also clears _TaskResult,
                                            // so the other batches stop and the final check rolls
                                            // back.
                                            if (aComm.IsCancel)
                                            {
                                                _TaskResult = false;
                                                break;
                                            }

                                            MGroup aParentData = new MGroup();
                                            BGroup.ReaderToModel(aReader, aParentData, aParentSelectColumns);

                                            // Groups tagged Delete get no new child record and are
                                            // also left out of the tree status.
                                            if (aParentData.Tag == ETagType.Delete)
                                            {
                                                continue;
                                            }

                                            // Each group gets its own clone, so the UUID and
                                            // GroupUUID changes never reach aData or the copy used
                                            // for another group.
                                            MSeniorAndroidDetail aInData = new MSeniorAndroidDetail();
                                            aInData.Copy(aData);
                                            aInData.UUID = GuidFactory.GetGuid(aKey);
                                            aInData.GroupUUID = aParentData.UUID;
                                            fDal.SetParameter(aInsertDC, aInData);
                                            fDal.ExecuteNonQuery(aInsertDC);

                                            aTreeStatus.Add(EDataType.SeniorAndroidDetail, aParentData.UUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    aDBHelper.Rollback();
                    return false;
                }
                aDBHelper.Commit();
                aGridAgent.Commit();
                aTreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                aDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                aDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Undoes edits on the selected records. Rows tagged Add are deleted outright and
        /// their grid index entries removed. Any other row is passed to the restore command. Every
        /// touched group is then checked for repeats unless IgnoreRepeatCheck is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper aDBHelper = new DBHelper(aKey);
            aDBHelper.BeginTransaction();
            GridIndexFactory aGridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aSelectColumns = {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName = JW_SeniorAndroidDetail.TableName },
                };
                // Keyed by group UUID so a group shared by many records is checked only once. It
                // is concurrent because batches add to it in parallel.
                ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (aSplit) =>
                {
                    foreach (long aUUID in aSplit)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            break;
                        }
                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        SqlWhere aWhere1 = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), aUUID);
                        aWheres.Add(aWhere1);

                        using (DbCommand aSelectDC = fDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                        {
                            using (DbCommand aRestore = fDal.GetRestoreCommand(aDBHelper.Conn, 0))
                            {
                                using (DbCommand aDelete = fDal.GetDeleteCommand(aDBHelper.Conn, 0))
                                {
                                    using (DbDataReader aReader = fDal.ExecuteReader(aSelectDC))
                                    {
                                        if (aReader != null)
                                        {
                                            while (aReader.Read())
                                            {
                                                if (aComm.IsCancel)
                                                {
                                                    _TaskResult = false;
                                                    break;
                                                }

                                                MSeniorAndroidDetail aData = new MSeniorAndroidDetail();
                                                ReaderToModel(aReader, aData, aSelectColumns);

                                                if (aData.Tag == ETagType.Add)
                                                {
                                                    aGridAgent.Delete(EDataType.SeniorAndroidDetail, aData.UUID);
                                                    fDal.SetParameter(aDelete, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                                    fDal.ExecuteNonQuery(aDelete);
                                                }
                                                else
                                                {
                                                    fDal.SetParameter(aRestore, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                                    fDal.ExecuteNonQuery(aRestore);
                                                }
                                                aParentDic[aData.GroupUUID] = aData.GroupUUID;
                                                aTreeStatus.Add(EDataType.SeniorAndroidDetail, aData.GroupUUID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                // The repeat check runs before the cancel check, on the same connection and inside
                // the open transaction. Its work is therefore discarded too if the cancel check
                // then rolls back.
                if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                {
                    RepeatValid(aDBHelper.Conn, aParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    aDBHelper.Rollback();
                    return false;
                }
                aDBHelper.Commit();
                aGridAgent.Commit();
                aTreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                aDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                aDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Runs inside a transaction owned by the caller on aConn. It neither commits nor rolls
        /// back, and it does not release the writer. A false result tells the caller to undo what
        /// it has started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aSelectColumns = {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName = JW_SeniorAndroidDetail.TableName },
                };
                ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();

                List<SqlWhere> aWheres = new List<SqlWhere>();
                // Selects every detail row of the given group, not a single record.
                SqlWhere aWhere1 = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.GroupUUID), aUUID);
                aWheres.Add(aWhere1);

                using (DbCommand aSelectDC = fDal.GetSelectCommand(aConn, aWheres, null, null, aSelectColumns))
                {
                    using (DbCommand aRestore = fDal.GetRestoreCommand(aConn, 0))
                    {
                        using (DbCommand aDelete = fDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader aReader = fDal.ExecuteReader(aSelectDC))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // Returns at once while the reader is open. The using
                                            // blocks dispose the reader and commands, and any rows
                                            // already changed stay in the caller's transaction.
                                            return false;
                                        }

                                        MSeniorAndroidDetail aData = new MSeniorAndroidDetail();
                                        ReaderToModel(aReader, aData, aSelectColumns);

                                        if (aData.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAndroidDetail, aData.UUID);
                                            fDal.SetParameter(aDelete, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                            fDal.ExecuteNonQuery(aDelete);
                                        }
                                        else
                                        {
                                            fDal.SetParameter(aRestore, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                            fDal.ExecuteNonQuery(aRestore);
                                        }
                                        aParentDic[aData.GroupUUID] = aData.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorAndroidDetail, aData.GroupUUID);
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the selected records. Rows tagged Add are removed from the table and the
        /// grid index. Other rows are only marked Delete with a new LastUpdateTime, so Restore can
        /// bring them back later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DBHelper aDBHelper = new DBHelper(aKey);
            aDBHelper.BeginTransaction();
            GridIndexFactory aGridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aSelectColumns = {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName = JW_SeniorAndroidDetail.TableName },
                };

                string[] aUpdateColumns = { 
                    nameof(JW_SeniorAndroidDetail.Tag), 
                    nameof(JW_SeniorAndroidDetail.LastUpdateTime),
                };

                ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();                                   // 可能重复，使用并发字典

                int _TaskTotalCount = aSelectUuids.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), (aSplit) =>
                {
                    foreach (long aUUID in aSplit)
                    {
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            break;
                        }
                        Interlocked.Increment(ref _TaskCurrentCount);
                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                        List<SqlWhere> aWheres = new List<SqlWhere>();
                        SqlWhere aWhere1 = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), aUUID);
                        aWheres.Add(aWhere1);

                        using (DbCommand aSelectDC = fDal.GetSelectCommand(aDBHelper.Conn, aWheres, null, null, aSelectColumns))
                        {
                            using (DbCommand aUpdateDC = fDal.GetUpdateCommand(aDBHelper.Conn, 0, aUpdateColumns))
                            {
                                using (DbCommand aDelete = fDal.GetDeleteCommand(aDBHelper.Conn, 0))
                                {
                                    using (DbDataReader aReader = fDal.ExecuteReader(aSelectDC))
                                    {
                                        if (aReader != null)
                                        {
                                            while (aReader.Read())
                                            {
                                                if (aComm.IsCancel)
                                                {
                                                    _TaskResult = false;
                                                    break;
                                                }

                                                MSeniorAndroidDetail aData = new MSeniorAndroidDetail();
                                                ReaderToModel(aReader, aData, aSelectColumns);

                                                if (aData.Tag == ETagType.Add)
                                                {
                                                    aGridAgent.Delete(EDataType.SeniorAndroidDetail, aData.UUID);
                                                    fDal.SetParameter(aDelete, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                                    fDal.ExecuteNonQuery(aDelete);
                                                }
                                                else
                                                {
                                                    // Only Tag and LastUpdateTime are written, as listed
                                                    // in aUpdateColumns. Every other column keeps its
                                                    // stored value.
                                                    aData.Tag = ETagType.Delete;
                                                    // Each row gets its own timestamp, unlike
                                                    // DelTrackPara, which stamps every row with one
                                                    // shared time.
                                                    aData.LastUpdateTime = DateTime.Now;
                                                    fDal.SetParameter(aUpdateDC, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                                    fDal.SetParameter(aUpdateDC, aData, aUpdateColumns);
                                                    fDal.ExecuteNonQuery(aUpdateDC);
                                                }
                                                aParentDic[aData.GroupUUID] = aData.GroupUUID;
                                                aTreeStatus.Add(EDataType.SeniorAndroidDetail, aData.GroupUUID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                });

                // Runs even when the loop was cancelled. The rollback that follows discards
                // anything the check wrote.
                if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                {
                    RepeatValid(aDBHelper.Conn, aParentDic.Keys.ToList());
                }

                if (aComm.IsCancel || !_TaskResult)
                {
                    aDBHelper.Rollback();
                    return false;
                }
                aDBHelper.Commit();
                aGridAgent.Commit();
                aTreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                aDBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                aDBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Marks or removes every detail row of group aUUID inside the caller's transaction on
        /// aConn. It follows the same Add/other split as Delete, but does not commit, roll
        /// back or release the writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PartialDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] aSelectColumns = {
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName = JW_SeniorAndroidDetail.TableName },
                    new SqlColumn { ColumnName = nameof(JW_SeniorAndroidDetail.Tag), TableName = JW_SeniorAndroidDetail.TableName },
                };

                string[] aUpdateColumns = { 
                    nameof(JW_SeniorAndroidDetail.Tag), 
                    nameof(JW_SeniorAndroidDetail.LastUpdateTime),
                };

                ConcurrentDictionary<long, long> aParentDic = new ConcurrentDictionary<long, long>();                                   // 可能重复，使用并发字典

                List<SqlWhere> aWheres = new List<SqlWhere>();
                SqlWhere aWhere1 = fDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.GroupUUID), aUUID);
                aWheres.Add(aWhere1);

                using (DbCommand aSelectDC = fDal.GetSelectCommand(aConn, aWheres, null, null, aSelectColumns))
                {
                    using (DbCommand aUpdateDC = fDal.GetUpdateCommand(aConn, 0, aUpdateColumns))
                    {
                        using (DbCommand aDelete = fDal.GetDeleteCommand(aConn, 0))
                        {
                            using (DbDataReader aReader = fDal.ExecuteReader(aSelectDC))
                            {
                                if (aReader != null)
                                {
                                    while (aReader.Read())
                                    {
                                        if (aComm.IsCancel)
                                        {
                                            // Returns false while the reader is still open. The
                                            // using blocks dispose it, and changes made to earlier
                                            // rows are left for the caller to roll back.
                                            return false;
                                        }

                                        MSeniorAndroidDetail aData = new MSeniorAndroidDetail();
                                        ReaderToModel(aReader, aData, aSelectColumns);

                                        if (aData.Tag == ETagType.Add)
                                        {
                                            aGridAgent.Delete(EDataType.SeniorAndroidDetail, aData.UUID);
                                            fDal.SetParameter(aDelete, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                            fDal.ExecuteNonQuery(aDelete);
                                        }
                                        else
                                        {
                                            aData.Tag = ETagType.Delete;
                                            aData.LastUpdateTime = DateTime.Now;
                                            fDal.SetParameter(aUpdateDC, nameof(JW_SeniorAndroidDetail.UUID), aData.UUID);
                                            fDal.SetParameter(aUpdateDC, aData, aUpdateColumns);
                                            fDal.ExecuteNonQuery(aUpdateDC);
                                        }
                                        aParentDic[aData.GroupUUID] = aData.GroupUUID;
                                        aTreeStatus.Add(EDataType.SeniorAndroidDetail, aData.GroupUUID);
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

                // With the repeat check enabled, RepeatValid runs twice over the same group list.
                if (EditorConfig.IgnoreRepeatCheck == 0 && aParentDic.Count > 0)
                {
                    RepeatValid(aConn, aParentDic.Keys.ToList());
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
