/*
 * Runs batch edits on JW_SeniorAtlas rows: resetting a column, adding or removing a tracking
 * parameter on TargetUrl, inserting under parent groups, restoring, and soft-deleting. Each public
 * batch method opens a transaction through a new DBHelper and loads its columns, flags and
 * counters into static fields of the partial class. It then hands the selection, split into
 * groups, to a per-group callback through Parallel.ForEach, which passes each callback nothing but
 * its group. After the loop, the database commits, followed by the tree-status and grid-index
 * factories, only if the command was not cancelled and _TaskResult is still true; otherwise the
 * transaction rolls back. Every call reassigns the same static fields, so one call's settings hold
 * only until the next call starts, and ParentRestore instead works on a connection and factories
 * the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    ///<Summary>
    ///重点图件
    ///</Summary>
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// 恢复默认值
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {
            // Resets aColumn on each selected row. The helper and its transaction are created
            // before the try, so a failure here is not caught by this method's catch; once inside
            // the try, every exit passes through the finally.
            _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // Cancellation is checked before any work is set up; returning here still runs the
                // finally block, so the writer is released.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // Columns the select reads back for each row, shared with the per-group callback
                // through _SelectColumns.
                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.LastUpdateTime), TableName = JW_SeniorAtlas.TableName }
                };
                // The state, last-update and local-status columns are written together with the
                // reset column, so the row is marked as edited along with its new value.
                _UpdateColumns = new List<string>() { aColumn, nameof(JW_SeniorAtlas.Tag), nameof(JW_SeniorAtlas.LastUpdateTime), nameof(JW_SeniorAtlas.LocalStatus) };

                // The new value is validated once for the whole batch, not per row, since every
                // row receives the same aData.
                ValidColumn = aColumn;
                ValidResult _ValidResult = SeniorAtlasValidate.Validate(aKey, aData, aColumn);

                // _ErrorModel is reset to null so a failure from an earlier call does not carry
                // over. It is filled only when validation fails: for example, an error result for
                // aColumn yields a model with ColumnName = aColumn and that result's ErrorCode.
                _ErrorModel = null;
                if (_ValidResult.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _ValidResult.ErrorCode;
                }

                // One timestamp is taken before the loop, so all groups share the same value
                // rather than each reading the clock.
                _UpdateTime = DateTime.Now;

                // Progress counters and the shared success flag start fresh; _TaskResult begins
                // true, and the commit below depends on it still being true after the loop.
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                _TaskComm = aComm; _TaskKey = aKey; _EditData = aData;
                // Blocks until every group has been handled. Groups run concurrently on the thread
                // pool with default parallelism, and an exception thrown in any callback surfaces
                // here as an AggregateException, which reaches the catch below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), __Update);

                // Cancellation is rechecked after the loop, so a cancel that arrives mid-run, or
                // any group reporting failure, discards the changes to all rows together.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // The database commits first; if it throws, control jumps to the catch and the
                // tree-status changes are never committed, keeping the two in step.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole batch and is logged; callers see only false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the writer is released
                // each time.
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 添加跟踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // Adds the tracking parameter to TargetUrl on each selected row, following the same
            // transaction and commit pattern as EditDefault.
            _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                // LocalStatus is read here as well, in addition to the columns that the removal
                // path selects.
                _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.TargetUrl), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.LocalStatus), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.LastUpdateTime), TableName = JW_SeniorAtlas.TableName }
                };
                // TargetUrl plus three edit-state columns are written back. _ValidColumns names
                // only TargetUrl, the one column URLTrackAdd acts on.
                _UpdateColumn = new string[] { nameof(JW_SeniorAtlas.TargetUrl), nameof(JW_SeniorAtlas.Tag), nameof(JW_SeniorAtlas.LastUpdateTime), nameof(JW_SeniorAtlas.LocalStatus) };
                _ValidColumns = new List<string> { nameof(JW_SeniorAtlas.TargetUrl) };

                // Takes the first allowed domain; an empty list throws, and the catch turns that
                // into a rollback and false.
                _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The parameter text is built once from the configured template and the database
                // key, so every row gets the same value.
                _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);

                _UpdateTime = DateTime.Now;

                _TaskTotalCount = aUUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                _TaskComm = aCommand; _TaskKey = aKey;

                // At most 8 groups run at once here, unlike EditDefault, which leaves the degree
                // of parallelism to the scheduler.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, TrackParaAction);

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("跟踪参数添加出错", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        //私有方式
        private static bool URLTrackAdd(MSeniorAtlas aData, List<string> aColumns, string aPara)
        {
            // Edits the model in place and returns true only if some entry in aColumns is
            // TargetUrl and AddUrlParameter reports success. Null entries are skipped, and a
            // duplicate TargetUrl entry applies the parameter again to the URL already edited.
            try
            {
                bool _Result = false;
                // A null model means there is nothing to edit, and it yields false rather than an
                // exception.
                if (aData == null)
                {
                    return false;
                }

                foreach (string col in aColumns)
                {
                    if (col != null && col == nameof(JW_SeniorAtlas.TargetUrl))
                    {
                        // Unlike URLTrackDelete, a null or empty TargetUrl is not filtered out
                        // here and goes straight to AddUrlParameter, whose Result decides the
                        // outcome.
                        URLEditResult _Rn = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aData.TargetUrl, aPara);
                        // On a failed edit the old URL stays as it was, and _Result stays false
                        // unless another entry succeeds.
                        if (_Rn.Result)
                        {
                            aData.TargetUrl = _Rn.NewValue;
                            _Result = true;
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null aColumns, is logged and reported as
                // false, so it never propagates into the parallel loop from here.
                LogContext.GetLogger().Print.Error("URLTrackAdd", ex);
                return false;
            }
        }
        /// <summary>
        /// 删除跟踪参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // Removes the tracking parameter from TargetUrl on each selected row, mirroring
            // AddTrackPara except that no domain or parameter text is prepared.
            _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.TargetUrl), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.LastUpdateTime), TableName = JW_SeniorAtlas.TableName },
                };
                // This is the same write set as AddTrackPara, so a removal marks the row as edited
                // just as an addition does.
                _UpdateColumn = new string[] { nameof(JW_SeniorAtlas.TargetUrl), nameof(JW_SeniorAtlas.Tag), nameof(JW_SeniorAtlas.LastUpdateTime), nameof(JW_SeniorAtlas.LocalStatus) };
                _ValidColumns = new List<string> { nameof(JW_SeniorAtlas.TargetUrl) };

                _UpdateTime = DateTime.Now;

                _TaskTotalCount = aUUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                _TaskComm = aCommand; _TaskKey = aKey;

                // Capped at 8 concurrent groups, like AddTrackPara.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, TrackDelParaAction);

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                _TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("跟踪参数删除出错", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// Returns true only when aColumns contains TargetUrl and RemoveUrlParameter reports
        /// success, replacing TargetUrl on the model in place.
        /// </summary>
        private static bool URLTrackDelete(MSeniorAtlas aData, List<string> aColumns)
        {
            try
            {
                bool _Result = false;
                if (aData == null)
                {
                    return false;
                }
                // A null or empty URL has nothing to remove, so the method returns false before
                // any column is checked.
                if (string.IsNullOrEmpty(aData.TargetUrl))
                {
                    return false;
                }

                foreach (string col in aColumns)
                {
                    if (col != null && col == nameof(JW_SeniorAtlas.TargetUrl))
                    {
                        // RemoveUrlParameter receives only the URL and not the parameter text, so
                        // the editor decides which parameter is removed.
                        URLEditResult _Rn = UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aData.TargetUrl);
                        if (_Rn.Result)
                        {
                            aData.TargetUrl = _Rn.NewValue;
                            _Result = true;
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("URLTrackAdd", ex);
                return false;
            }
        }

        #region 增加

        /// <summary>
        /// 增加重点图件
        /// </summary>
        /// <param name="aComm">异步取消</param>
        /// <param name="aKey">键值</param>
        /// <param name="aParents">列表父节点</param>
        /// <param name="aData">添加数据</param>
        /// <returns>成功返回真/失败返回假</returns>  
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorAtlas aData)
        {
            // Inserts aData under each parent in aParents. Unlike the edit methods, it also opens
            // a GridIndexFactory, which commits after the database.
            _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            _GridAgent = new GridIndexFactory(aKey);
            _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                // The columns are read from the group table for each parent, not from
                // JW_SeniorAtlas.
                _ParentSelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_Group.UUID), TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_Group.Name), TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_Group.Tag), TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = nameof(JW_Group.PlanUUID), TableName = JW_Group.TableName },
                };

                // Progress is counted over parents, so the total is the number of parents rather
                // than the number of rows.
                _TaskTotalCount = aParents.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // The same aData instance reaches every group through _AddData.
                _TaskComm = aComm; _TaskKey = aKey; _AddData = aData;

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), __Insert);

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                _DBHelper.Commit();
                // The grid index and tree status commit only after the database commit succeeds;
                // if that commit throws, neither is reached.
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

        #endregion

        #region 恢复
        /// <summary>
        /// 恢复
        /// </summary>
        /// <param name="aComm">异步操作</param>
        /// <param name="aKey">键</param>
        /// <param name="aSelectUuids">选择主键UUID</param>
        /// <returns>成功返回真/失败返回假</returns>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Restores the selected rows within one transaction, and also commits grid-index and
            // tree-status changes on success.
            _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            _GridAgent = new GridIndexFactory(aKey);
            _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName},
                };

                // A fresh concurrent dictionary for this call, keyed by parent UUID. It must be
                // thread-safe because it is reachable from callbacks running in parallel.
                _ParentDic = new System.Collections.Concurrent.ConcurrentDictionary<long, long>();
                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                _TaskComm = aComm; _TaskKey = aKey;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), __Nudate);
                // The repeat check runs once over all collected parents after the loop, on the
                // transaction's connection, so its work commits or rolls back with the batch. It
                // runs before the cancel check, even for a cancelled command, and is skipped when
                // IgnoreRepeatCheck is nonzero or no parent was recorded.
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
        /// 更新父节点数据的状态
        /// </summary>
        /// <param name="aComm">异步标记</param>
        /// <param name="aConn">链接</param>
        /// <param name="aKey">键</param>
        /// <param name="aGridAgent">任务标记</param>
        /// <param name="aTreeStatus">状态管理</param>
        /// <param name="aUUID">父节点主键</param>
        /// <returns>成功返回真/失败返回假</returns>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            // Restores all rows of one parent using the caller's connection, grid agent and tree
            // status. It neither commits nor rolls back, so the caller owns the transaction and
            // must discard any partial work when this returns false.
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] columns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName},
                };

                // A local set of parent UUIDs, with each key stored as its own value, that feeds
                // the repeat check at the end.
                System.Collections.Concurrent.ConcurrentDictionary<long, long> _Parents = new System.Collections.Concurrent.ConcurrentDictionary<long, long>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _Where = dal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.GroupUUID), aUUID);
                _Wheres.Add(_Where);
                // The restore and delete commands are built once with a placeholder UUID of 0, and
                // their UUID parameter is reset for each row, so the loop creates no new commands.
                using (DbCommand tmpSelectCommand = dal.GetSelectCommand(aConn, _Wheres, null, null, columns))
                using (DbCommand tmpRestoreCommand = dal.GetRestoreCommand(aConn, 0L))
                using (DbCommand tmpDeleteCommand = dal.GetDeleteCommand(aConn, 0L))
                {
                    using (DbDataReader nudateReader = dal.ExecuteReader(tmpSelectCommand))
                    {
                        // A null reader leaves _Parents empty, so the method returns true without
                        // touching any row or running the repeat check.
                        if (nudateReader != null)
                        {
                            while (nudateReader.Read())
                            {
                                // Cancelling mid-read returns false after earlier rows have
                                // already changed on the connection; undoing them is left to the
                                // caller's transaction.
                                if (aComm.IsCancel)
                                {
                                    return false;
                                }

                                MSeniorAtlas tmpData = new MSeniorAtlas();
                                ReaderToModel(nudateReader, tmpData, columns);

                                // Rows tagged Add are removed from the grid index and deleted
                                // outright, while every other row is restored in place.
                                if (tmpData.Tag == ETagType.Add)//本地新增的数据
                                {
                                    aGridAgent.Delete(EDataType.SeniorAtlas, tmpData.UUID);

                                    dal.SetParameter(tmpDeleteCommand, nameof(JW_SeniorAtlas.UUID), tmpData.UUID);
                                    dal.ExecuteNonQuery(tmpDeleteCommand);
                                }
                                else
                                {//恢复
                                    dal.SetParameter(tmpRestoreCommand, nameof(JW_SeniorAtlas.UUID), tmpData.UUID);
                                    dal.ExecuteNonQuery(tmpRestoreCommand);
                                }
                                // Every row records its parent and marks that parent in tree
                                // status. A parent with three rows is therefore added to tree
                                // status three times but appears only once in _Parents.
                                _Parents[tmpData.GroupUUID] = tmpData.GroupUUID;
                                aTreeStatus.Add(EDataType.SeniorAtlas, tmpData.GroupUUID);
                            }
                        }
                    }
                }

                if (EditorConfig.IgnoreRepeatCheck == 0 && _Parents.Count > 0)
                {
                    RepeatValid(aConn, _Parents.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and returned as false; nothing is rolled back here.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm">异步执行</param>
        /// <param name="aKey">键</param>
        /// <param name="aSelectUuids">选择主键</param>
        /// <returns>成功返回真/失败返回假</returns>
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // Soft-deletes the selected rows following the same pattern as Restore, including the
            // repeat check over the parents that were touched.
            _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            _GridAgent = new GridIndexFactory(aKey);
            _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.UUID), TableName = JW_SeniorAtlas.TableName},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.GroupUUID), TableName = JW_SeniorAtlas.TableName},
                    new SqlColumn() { ColumnName = nameof(JW_SeniorAtlas.Tag), TableName = JW_SeniorAtlas.TableName},
                };
                // Deleting writes only the state and local status, so the row stays in the table
                // and can be restored later.
                _UpdateColumns = new string[] { nameof(JW_SeniorAtlas.Tag), nameof(JW_SeniorAtlas.LocalStatus) };
                // Parents collected during the loop go into this dictionary for the repeat check
                // below.
                _ParentDic = new System.Collections.Concurrent.ConcurrentDictionary<long, long>();
                _TaskTotalCount = aSelectUuids.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                _TaskComm = aComm; _TaskKey = aKey;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), __Delete);

                // As in Restore, this runs before the cancel and result check, so its changes are
                // rolled back with the batch if that check fails.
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
                // The writer is released on every exit path, including the early return on
                // cancellation.
                _DBHelper.ReleaseWriter();
            }
        }

        #endregion
    }
}
