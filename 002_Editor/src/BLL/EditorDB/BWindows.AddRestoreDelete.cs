/*
 * Adds, restores, deletes and edits URL parameters for window records in batches, each batch
 * inside one database transaction. Add, Restore, Delete and DelTrackPara each build a state object
 * holding a DBHelper and its grid-index and tree-status factories (DelTrackPara uses only the
 * tree-status factory). They split the input ids into lists and process those lists in parallel
 * through a worker method on that state. Then they commit the database followed by the factories,
 * or roll back on cancellation, a cleared task result or an exception, and release the writer in a
 * finally block. ParentRestore and DeleteWindowsByUuid act on all windows of one group, using a
 * connection and factories the caller passes in, and leave commit and rollback to that caller. The
 * two private URL helpers change Url1 to Url4 on an in-memory model and report whether anything
 * changed.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        #region 通用

        /// <summary>
        /// 编辑标签
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aNames"></param>
        /// <param name="aParameter"></param>
        /// <param name="aOldParameter"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReplaceUrlsInColumns(MWindows aModel, List<string> aNames, string aParameter, string aOldParameter)
        {
            // Any exception, including one from the URL editor, is logged with the ErrorCmd code
            // and reported as false. Columns rewritten before the exception keep their new values
            // on aModel.
            try
            {
                // This is set only when an edit succeeds, so the method returns true exactly when
                // at least one URL column on the model was changed.
                bool isEdited = false;
                if (aModel == null)
                {
                    return false;
                }
                // Only the names Url1 to Url4 are acted on, and any other name falls to default
                // and is ignored. For example, aNames = {Url2, Tag} edits just Url2, and a name
                // listed twice is processed twice.
                foreach (var name in aNames)
                {
                    switch (name)
                    {
                        case CWindows.Url1:
                            // AddUrlParameter receives the current value and aParameter. The model
                            // is updated from NewValue only when Result is true.
                            URLEditResult urlEditResult1 = UrlParameterEditor.AddUrlParameter(aModel.Url1, aParameter);
                            if (!urlEditResult1.Result)
                            {
                                // Inside the switch, continue moves on to the next name and skips
                                // the assignment, so a failed edit leaves Url1 unchanged.
                                continue;
                            }
                            aModel.Url1 = urlEditResult1.NewValue;
                            isEdited = true;
                            break;
                        case CWindows.Url2:
                            URLEditResult urlEditResult2 = UrlParameterEditor.AddUrlParameter(aModel.Url2, aParameter);
                            if (!urlEditResult2.Result)
                            {
                                continue;
                            }
                            aModel.Url2 = urlEditResult2.NewValue;
                            isEdited = true;
                            break;
                        case CWindows.Url3:
                            URLEditResult urlEditResult3 = UrlParameterEditor.AddUrlParameter(aModel.Url3, aParameter);
                            if (!urlEditResult3.Result)
                            {
                                continue;
                            }
                            aModel.Url3 = urlEditResult3.NewValue;
                            isEdited = true;
                            break;
                        case CWindows.Url4:
                            URLEditResult urlEditResult4 = UrlParameterEditor.AddUrlParameter(aModel.Url4, aParameter);
                            // This is the same rule as the other three columns, written as a
                            // positive test: Url4 is replaced only when Result is true.
                            if (urlEditResult4.Result)
                            {
                                aModel.Url4 = urlEditResult4.NewValue;
                                isEdited = true;
                            }
                            break;
                        default:
                            break;
                    }
                }

                return isEdited;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(AppCtx.UErr.ErrorCmd, ex);
                return false;
            }
        }
        #endregion

        #region 批量操作

        /// <summary>
        /// 删除标签参数
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aKey">数据库连接池的KEY</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // All per-run data is stored on this state object, so the parallel worker
            // ApplyStatusUpdates shares one helper, one column list and one set of counters and
            // flags.
            LocalStatusUpdateTask _State = new LocalStatusUpdateTask();
            _State.aCommand = aCommand;
            _State.aKey = aKey;

            //开启事务
            _State._DBHelper = new Factory.DBHelper(_State.aKey);
            // The transaction is opened before the try, so the catch and finally below always act
            // on a helper whose transaction has already started.
            _State._DBHelper.BeginTransaction();
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);

            try
            {
                // A cancellation seen here returns before any work is done, and the finally still
                // releases the writer.
                if (_State.aCommand.IsCancel)
                {
                    return false;
                }

                //更新数据库表中的标签
                _State._UpdateColumn = new string[] {
                        CWindows.Url1,
                        CWindows.Url2,
                        CWindows.Url3,
                        CWindows.Url4,
                        CWindows.Tag,
                        CWindows.LastUpdateTime,
                    };

                // Only these four URL columns are offered for parameter editing. Tag and
                // last-update time appear only in the update column list.
                _State._ValidColumns = new List<string>()
                {
                        CWindows.Url1,
                        CWindows.Url2,
                        CWindows.Url3,
                        CWindows.Url4
                };
                // The time is taken once for the whole run and stored on the state for the worker,
                // instead of being read per chunk.
                _State._UpdateTime = System.DateTime.Now;
                // Counters start at zero against the number of ids. _TaskResult starts true, so
                // only a worker clearing it, or a cancellation, leads to the rollback below.
                _State._TaskTotalCount = aUUIDs.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;

                //查询所有数据，并修改
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions
                {
                    MaxDegreeOfParallelism = 8
                }, _State.ApplyStatusUpdates);

                // Parallel.ForEach returns only after every list has been processed, so this check
                // sees the final flag. An exception thrown by a worker reaches the catch below as
                // an AggregateException instead.
                if (_State.aCommand.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    //提交
                    _State._DBHelper.Commit();
                    // The tree-status factory is committed only after the database commit returns.
                    // If the database commit throws, control goes to the catch and the tree status
                    // is never committed.
                    _State._TreeStatus.Commit();

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure after the transaction opened, including a worker exception, rolls
                // back the whole batch before it is logged.
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(AppCtx.UErr.ErrorCmd, ex);
                return false;
            }
            finally
            {
                // The finally runs on every path, including the early cancel return, so the writer
                // taken by this call is always released.
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 编辑Url Chars
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aNames"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ClearUrlValues(MWindows aModel, List<string> aNames)
        {
            // This uses the same structure as ReplaceUrlsInColumns but removes instead of adds,
            // and it takes no parameter value.
            try
            {
                // This becomes true only after a successful removal, so the result says whether
                // any URL column was changed.
                bool isEdited = false;
                if (aModel == null)
                {
                    return false;
                }
                // Names other than Url1 to Url4 are skipped by the default branch.
                foreach (var name in aNames)
                {
                    switch (name)
                    {
                        case CWindows.Url1:
                            // RemoveUrlParameter receives only the current value. NewValue is
                            // stored only when Result is true.
                            URLEditResult urlEditResult1 = UrlParameterEditor.RemoveUrlParameter(aModel.Url1);
                            if (!urlEditResult1.Result)
                            {
                                // Here continue skips the assignment and moves to the next name,
                                // so Url1 keeps its old value when removal fails.
                                continue;
                            }
                            aModel.Url1 = urlEditResult1.NewValue;
                            isEdited = true;
                            break;
                        case CWindows.Url2:
                            URLEditResult urlEditResult2 = UrlParameterEditor.RemoveUrlParameter(aModel.Url2);
                            if (!urlEditResult2.Result)
                            {
                                continue;
                            }
                            aModel.Url2 = urlEditResult2.NewValue;
                            isEdited = true;
                            break;
                        case CWindows.Url3:
                            URLEditResult urlEditResult3 = UrlParameterEditor.RemoveUrlParameter(aModel.Url3);
                            if (!urlEditResult3.Result)
                            {
                                continue;
                            }
                            aModel.Url3 = urlEditResult3.NewValue;
                            isEdited = true;
                            break;
                        case CWindows.Url4:
                            URLEditResult urlEditResult4 = UrlParameterEditor.RemoveUrlParameter(aModel.Url4);
                            // As with the other columns, Url4 is overwritten only on a successful
                            // result.
                            if (urlEditResult4.Result)
                            {
                                aModel.Url4 = urlEditResult4.NewValue;
                                isEdited = true;
                            }
                            break;
                        default:
                            break;
                    }
                }

                return isEdited;
            }
            catch (Exception ex)
            {
                // The exception is logged with the ErrorCmd code. Columns already cleared stay
                // cleared on the model even though false is returned.
                LogContext.GetLogger().Print.Error(AppCtx.UErr.ErrorCmd, ex);
                return false;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aParents">父节点UUID</param>
        /// <param name="aData">用于网址节点添加的数据集</param>
        /// <param name="aKey">数据库连接池的KEY</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MWindows aData)
        {
            // AddState carries the inputs, the DBHelper and both factories to the worker
            // CopyGroupWindows, so every parallel list writes through the same transaction.
            AddState _State = new AddState();
            _State.aComm = aComm;
            _State.aData = aData;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            // Unlike DelTrackPara, this operation also uses a grid-index factory, which is
            // committed together with the tree status at the end.
            _State._GridAgent = new GridIndexFactory(_State.aKey);
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);

            try
            {
                // A cancellation before the work starts returns false, and the finally releases
                // the writer.
                if (_State.aComm.IsCancel)
                {
                    return false;
                }

                // These are the columns read from the group table for each parent: its UUID and
                // ID, plus PlanUUID and PlanID.
                _State._ParentSelectColumns = new SqlColumn[] {
                     new SqlColumn(){ColumnName = CGroup.UUID,TableName = JW_Group.TableName},
                     new SqlColumn(){ColumnName = CGroup.ID,TableName = JW_Group.TableName},
                     new SqlColumn(){ColumnName = CGroup.PlanUUID,TableName = JW_Group.TableName},
                     new SqlColumn(){ColumnName = CGroup.PlanID,TableName = JW_Group.TableName},
                };
                // Progress is counted against the number of parent ids. _TaskResult must still be
                // true after the loop for the commit to happen.
                _State._TaskTotalCount = aParents.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;

                #region 排序、组装Sql、提交事务

                // No MaxDegreeOfParallelism is set here, unlike in DelTrackPara, so the default
                // scheduler decides how many lists run at once.
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), _State.CopyGroupWindows);

                #endregion 排序、组装Sql、提交事务

                // Both cancellation during the loop and a worker clearing _TaskResult discard
                // every change made by the batch.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    //提交
                    _State._DBHelper.Commit();
                    // Commit order is database first, then grid index, then tree status. Each
                    // factory is committed only after the steps before it returned.
                    _State._GridAgent.Commit();
                    _State._TreeStatus.Commit();
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                _State._DBHelper.Rollback();
                // Unlike DelTrackPara, the exception is logged on its own, without the ErrorCmd
                // code.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                //释放资源
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey">数据库连接池的KEY</param>
        /// <param name="aSelectUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            RestoreState _State = new RestoreState();
            _State.aComm = aComm;
            _State._DBHelper = new DBHelper(aKey);
            // The transaction is opened before the factories are built and before the try, so the
            // catch can always roll it back.
            _State._DBHelper.BeginTransaction();

            _State._GridAgent = new GridIndexFactory(aKey);
            _State._TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (_State.aComm.IsCancel)
                {
                    return false;
                }

                // The same three columns are read by ParentRestore: UUID, the parent GroupUUID and
                // Tag. The worker receives them through the state.
                _State._SelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName = CWindows.UUID,TableName = JW_Windows.TableName},
                    new SqlColumn(){ColumnName = CWindows.GroupUUID,TableName = JW_Windows.TableName},
                    new SqlColumn(){ColumnName = CWindows.Tag,TableName = JW_Windows.TableName},
                };

                // A concurrent dictionary is used because parallel lists fill it at the same time.
                // It acts as a set of parent group ids, with key and value both the group id.
                _State._ParentDic = new ConcurrentDictionary<long, long>();

                _State._TaskTotalCount = aSelectUuids.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;

                //查询所有数据，并修改
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _State.RestoreWindows);

                //检查重复项
                if (EditorConfig.IgnoreRepeatCheck == (long)ENABLED.FALSE && _State._ParentDic.Count > 0)
                {
                    // This runs only when the config value equals ENABLED.FALSE and at least one
                    // parent was collected. It uses the transaction's connection before the commit
                    // decision. For example, if groups 5, 5 and 7 were collected, it is called
                    // once with {5, 7}. It also runs when the loop was cancelled or a list failed,
                    // because that check comes after.
                    RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                }

                // Either condition rolls back the whole restore, including anything done by the
                // repeat check above.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    //提交
                    _State._DBHelper.Commit();
                    _State._GridAgent.Commit();
                    _State._TreeStatus.Commit();

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                //释放资源
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 父节点还原
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                // This method neither opens nor ends a transaction. It only issues commands on
                // aConn, and the caller commits or rolls back.
                if (aComm.IsCancel)
                {
                    return false;
                }

                // These three columns are enough to choose between a hard delete and a restore and
                // to record the parent.
                var _SelectColumns = new SqlColumn[] {
                         new SqlColumn(){ColumnName = CWindows.UUID,TableName = JW_Windows.TableName},
                        new SqlColumn(){ColumnName = CWindows.GroupUUID,TableName = JW_Windows.TableName},
                        new SqlColumn(){ColumnName = CWindows.Tag,TableName = JW_Windows.TableName},
                    };

                // The query filters on GroupUUID equal to aUUID, so this set can hold only aUUID,
                // or nothing when no window matches.
                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //查询
                var _Wheres = new List<SqlWhere>();
                // This selects every window directly under the group aUUID.
                SqlWhere _Where = windowsDal.GetWhereEqual(ESqlConnectionSign.None, CWindows.GroupUUID, aUUID);
                _Wheres.Add(_Where);

                // The restore and delete commands are created once and pointed at each row through
                // SetParameter on CWindows.UUID inside the loop. All four resources are disposed
                // when the block exits, including on an early return.
                using (DbCommand _SelectCommand = windowsDal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand _RestoreCommand = windowsDal.GetRestoreCommand(aConn, 0))
                using (DbCommand _DeleteCommand = windowsDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = windowsDal.ExecuteReader(_SelectCommand))
                {
                    // With a null reader no row is touched and the method still returns true.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Cancellation is checked per row. Returning false here leaves the
                            // rows already handled changed on aConn for the caller to commit or
                            // discard.
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MWindows _Model = new MWindows();
                            ReaderToModel(reader, _Model, _SelectColumns);

                            // Rows tagged Add are removed outright, from the grid index and from
                            // the table. Rows with any other tag get the restore command.
                            if (_Model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Windows, _Model.UUID);

                                windowsDal.SetParameter(_DeleteCommand, CWindows.UUID, _Model.UUID);
                                windowsDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                windowsDal.SetParameter(_RestoreCommand, CWindows.UUID, _Model.UUID);
                                windowsDal.ExecuteNonQuery(_RestoreCommand);
                            }

                            //获取父节点
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            // The parent group is marked in the caller's tree-status factory for
                            // every row read, and that factory is committed by the caller.
                            aTreeStatus.Add(EDataType.Windows, _Model.GroupUUID);
                        }
                    }
                }

                //检查重复项
                if (EditorConfig.IgnoreRepeatCheck == (long)ENABLED.FALSE && _ParentDic.Count > 0)
                {
                    // The same repeat check as in Restore, applied to the single group collected
                    // here.
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors become false without a rollback here, because ending the transaction
                // belongs to whoever supplied aConn.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey">数据库连接池的KEY</param>
        /// <param name="aSelectUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            DeleteState _State = new DeleteState();
            _State.aComm = aComm;
            _State._DBHelper = new Factory.DBHelper(aKey);
            // The transaction starts before the try, so the catch and finally always have an open
            // helper to act on.
            _State._DBHelper.BeginTransaction();

            _State._GridAgent = new GridIndexFactory(aKey);
            _State._TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (_State.aComm.IsCancel)
                {
                    return false;
                }

                // These are the same select columns as in Restore. The worker uses Tag to choose
                // between a hard delete and a logical one.
                _State._SelectColumns = new SqlColumn[] {
                        new SqlColumn(){ColumnName = CWindows.UUID,TableName = JW_Windows.TableName},
                        new SqlColumn(){ColumnName = CWindows.GroupUUID,TableName = JW_Windows.TableName},
                        new SqlColumn(){ColumnName = CWindows.Tag,TableName = JW_Windows.TableName},
                        };

                // A logical delete writes only these two columns: the Delete tag and a new
                // last-update time.
                _State._UpdateColumns = new string[] {
                            CWindows.Tag,
                            CWindows.LastUpdateTime
                        };

                // This collects the parent group ids touched by the parallel lists. It is
                // concurrent because they add to it at the same time.
                _State._ParentDic = new ConcurrentDictionary<long, long>();

                _State._TaskTotalCount = aSelectUuids.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;

                //查询，并逻辑删除
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _State.DeleteOrUpdateWindows);

                //检查重复项
                if (EditorConfig.IgnoreRepeatCheck == (long)ENABLED.FALSE && _State._ParentDic.Count > 0)
                {
                    // This runs inside the open transaction, before the rollback check, and only
                    // when the config value equals ENABLED.FALSE and at least one parent was
                    // found.
                    RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                }

                // Cancellation or a failed list discards every delete in the batch, both hard and
                // logical.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                else
                {
                    //提交
                    _State._DBHelper.Commit();
                    // The grid index and tree status are committed only after the database commit
                    // returns, in the same order as in Add and Restore.
                    _State._GridAgent.Commit();
                    _State._TreeStatus.Commit();

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                //释放资源
                _State._DBHelper.ReleaseWriter();
            }

        }

        /// <summary>
        /// 父节点删除
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteWindowsByUuid(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                // Like ParentRestore, this works on the caller's connection and leaves commit and
                // rollback to the caller.
                if (aComm.IsCancel)
                {
                    return false;
                }

                var _SelectColumns = new SqlColumn[] {
                        new SqlColumn(){ColumnName = CWindows.UUID,TableName = JW_Windows.TableName},
                        new SqlColumn(){ColumnName = CWindows.GroupUUID,TableName = JW_Windows.TableName},
                        new SqlColumn(){ColumnName = CWindows.Tag,TableName = JW_Windows.TableName},
                     };
                // Only Tag and LastUpdateTime are written when a row is marked as deleted.
                var _UpdateColumns = new string[] {
                            CWindows.Tag,
                            CWindows.LastUpdateTime
                        };

                ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();

                //查询
                var _Wheres = new List<SqlWhere>();
                // This matches every window whose GroupUUID is aUUID, so all windows of that group
                // are processed.
                SqlWhere _Where = windowsDal.GetWhereEqual(ESqlConnectionSign.None, CWindows.GroupUUID, aUUID);
                _Wheres.Add(_Where);

                // The update and delete commands are built once and reused for every row by
                // resetting the UUID parameter. All four are disposed on exit, including an early
                // return.
                using (DbCommand _SelectCommand = windowsDal.GetSelectCommand(aConn, _Wheres, null, null, _SelectColumns))
                using (DbCommand _UpdateCommand = windowsDal.GetUpdateCommand(aConn, 0, _UpdateColumns))
                using (DbCommand _DeleteCommand = windowsDal.GetDeleteCommand(aConn, 0))
                using (DbDataReader reader = windowsDal.ExecuteReader(_SelectCommand))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                return false;
                            }

                            MWindows _Model = new MWindows();
                            ReaderToModel(reader, _Model, _SelectColumns);

                            // Rows tagged Add are removed from the grid index and deleted from the
                            // table. Every other row is kept and marked as deleted.
                            if (_Model.Tag == ETagType.Add)
                            {
                                aGridAgent.Delete(EDataType.Windows, _Model.UUID);

                                windowsDal.SetParameter(_DeleteCommand, CWindows.UUID, _Model.UUID);
                                windowsDal.ExecuteNonQuery(_DeleteCommand);
                            }
                            else
                            {
                                //删除标记
                                _Model.Tag = ETagType.Delete;
                                // DateTime.Now is read per row, so rows in the same group can
                                // receive slightly different last-update times.
                                _Model.LastUpdateTime = System.DateTime.Now;

                                windowsDal.SetParameter(_UpdateCommand, CWindows.UUID, _Model.UUID);
                                // The first SetParameter selects the row by UUID. The second fills
                                // Tag and LastUpdateTime from the model.
                                windowsDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                                windowsDal.ExecuteNonQuery(_UpdateCommand);
                            }

                            //获取父节点
                            _ParentDic[_Model.GroupUUID] = _Model.GroupUUID;
                            // The parent group is recorded in the caller's tree-status factory for
                            // every row, whether that row was hard-deleted or marked.
                            aTreeStatus.Add(EDataType.Windows, _Model.GroupUUID);
                        }
                    }
                }

                // The repeat check runs only when the config value equals ENABLED.FALSE and rows
                // were found. It works on aConn, within whatever transaction the caller holds.
                if (EditorConfig.IgnoreRepeatCheck == (long)ENABLED.FALSE && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                //检查重复项
                if (EditorConfig.IgnoreRepeatCheck == (long)ENABLED.FALSE && _ParentDic.Count > 0)
                {
                    RepeatValid(aConn, _ParentDic.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and false returned. No rollback is done here, because
                // the caller owns aConn and its transaction.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion 批量操作
    }
}
