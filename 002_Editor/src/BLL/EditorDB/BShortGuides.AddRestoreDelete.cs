/*
 * Adds, restores and deletes short guide records in bulk inside one database transaction. Add,
 * Restore and Delete each open a DBHelper transaction and fill a context object with the cancel
 * command, the grid index and tree status collectors, column lists and progress counters. Each
 * then splits its input ids into chunks by EditorConfig.TaskCount and runs a context worker over
 * the chunks in parallel. Restore and Delete then run RepeatValid over the collected group ids. On
 * cancellation or a worker failure the transaction is rolled back; otherwise it is committed along
 * with the grid and tree changes. ParentRestore and SoftDelete act on every guide in one group
 * over a connection the caller passes in, and ReplaceUrlFields strips URL parameters from named
 * Url fields.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        #region 数据添加

        /// <summary>
        /// Runs UrlParameterEditor.RemoveUrlParameter on each Url field named in aEditList and
        /// writes the new value back only when the editor reports Result true. It returns true if
        /// at least one field changed. A null aData returns false. A null aEditList throws inside
        /// the try, so it is logged and gives false. An exception after some fields were edited
        /// also returns false, so aData may come back partly changed.
        /// </summary>
        private static bool ReplaceUrlFields(MShortGuides aData, List<string> aEditList)
        {
            try
            {
                // Stays false unless at least one case below reports a successful edit, so a list
                // of unknown names or of fields with nothing to remove yields false.
                bool rChange = false;
                if (aData == null)
                    return false;
                // Names are handled in list order, and a repeated name is edited again on the
                // already edited value. For example, ["Url11","Url99","Url21"] edits Url11, skips
                // Url99 and edits Url21, returning true if either edit succeeded.
                foreach (string item in aEditList)
                {
                    switch (item)
                    {
                        // Every case has the same shape: read the field, and overwrite it only
                        // when Result is true. A failed edit leaves the original value in place
                        // and does not set rChange.
                        case "Url11":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url11);
                                if (eResult.Result)
                                {
                                    aData.Url11 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url12":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url12);
                                if (eResult.Result)
                                {
                                    aData.Url12 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url13":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url13);
                                if (eResult.Result)
                                {
                                    aData.Url13 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url14":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url14);
                                if (eResult.Result)
                                {
                                    aData.Url14 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url21":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url21);
                                if (eResult.Result)
                                {
                                    aData.Url21 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url22":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url22);
                                if (eResult.Result)
                                {
                                    aData.Url22 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url23":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url23);
                                if (eResult.Result)
                                {
                                    aData.Url23 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url24":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url24);
                                if (eResult.Result)
                                {
                                    aData.Url24 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url31":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url31);
                                if (eResult.Result)
                                {
                                    aData.Url31 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url32":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url32);
                                if (eResult.Result)
                                {
                                    aData.Url32 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url33":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url33);
                                if (eResult.Result)
                                {
                                    aData.Url33 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }
                        case "Url34":
                            {
                                URLEditResult eResult = UrlParameterEditor.RemoveUrlParameter(aData.Url34);
                                if (eResult.Result)
                                {
                                    aData.Url34 = eResult.NewValue;
                                    rChange = true;
                                }
                                break;
                            }

                        // Names outside Url11–Url14, Url21–Url24 and Url31–Url34 fall through here
                        // without touching aData; matching is case-sensitive.
                        default:
                            break;
                    }
                }
                return rChange;
            }
            catch (Exception ex)
            {
                // The exception is only logged; callers see false and cannot tell a failure from
                // "nothing changed".
                LogContext.GetLogger().Print.Error("替换URL失败", ex);
                return false;
            }
        }

        /// <summary>     
        /// 添加数据
        /// </summary>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MShortGuides aData)
        {
            #region 数据定义

            // AddContext carries the state every parallel worker shares: the command, key, data,
            // transaction helper, grid index and tree status collectors, parent columns and
            // progress counters.
            AddContext c = new AddContext();
            c.aComm = aComm;
            c.aData = aData;
            c.aKey = aKey;
            // The helper, transaction and factories are created before the try, so an exception
            // thrown here reaches the caller instead of producing false.
            c._DBHelper = new DBHelper(c.aKey);
            c._DBHelper.BeginTransaction();
            c._GridAgent = new GridIndexFactory(c.aKey);
            c._TreeStatus = new TreeEditStatusFactory(c.aKey);
            try
            {
                // An early cancel returns before any work; the finally block still calls
                // ReleaseWriter.
                if (c.aComm.IsCancel)
                    return false;
                // Columns read from each parent JW_Group row; the workers reach them through the
                // context.
                c._ParentSelectColumns = new SqlColumn[] { 
                    new SqlColumn() { ColumnName = "UUID", TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = "GroupOfID", TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = "ParentID", TableName = JW_Group.TableName },
                    new SqlColumn() { ColumnName = "LastUpdateTime", TableName = JW_Group.TableName }
                };
                // A null aParents throws here inside the try, which rolls back and returns false.
                // _TaskResult starts true, and any worker that clears it causes a rollback below.
                c._TaskTotalCount = aParents.Count;
                c._TaskCurrentCount = 0;
                c._TaskResult = true;

                #endregion 数据定义

                #region 并行任务

                // Parallel.ForEach runs ScanGroups on every chunk and returns only after all of
                // them finish. Every field of c is therefore shared across threads while it runs.
                List<List<long>> rTaskLists = TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount);
                Parallel.ForEach(rTaskLists, new Action<List<long>>(c.ScanGroups));

                #endregion 并行任务

                #region 处理结果

                // Checked only after all workers are done: a cancel at any point, or a single
                // failed chunk, discards the whole batch.
                if (c.aComm.IsCancel || !c._TaskResult)
                {
                    c._DBHelper.Rollback();
                    return false;
                }
                // The database commit comes first. If it throws, the catch rolls back and the grid
                // index and tree status are never committed.
                c._DBHelper.Commit();
                c._GridAgent.Commit();
                c._TreeStatus.Commit();
                return true;
                #endregion 处理结果
            }
            catch (Exception e)
            {
                // Any exception rolls the transaction back and is logged; the method reports false
                // rather than rethrowing.
                c._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early cancel and the exception path.
                c._DBHelper.ReleaseWriter();
            }
        }

        #endregion 数据添加

        #region 数据还原

        /// <summary>     
        /// 还原
        /// </summary>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            #region 数据定义

            // RestoreContext holds no key or record data. The workers get only the command, the
            // helpers, the columns, the parent set and the counters.
            RestoreContext c = new RestoreContext();
            c.aComm = aComm;
            c._DBHelper = new DBHelper(aKey);
            c._DBHelper.BeginTransaction();
            c._GridAgent = new GridIndexFactory(aKey);
            c._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (c.aComm.IsCancel)
                    return false;
                // UUID, GroupUUID and LastUpdateTime are read for each selected guide.
                c._SelectColumns = new SqlColumn[] { 
                            new SqlColumn() { ColumnName = "UUID", TableName =JW_ShortGuides.TableName },
                            new SqlColumn() { ColumnName = "GroupUUID", TableName =JW_ShortGuides.TableName },
                            new SqlColumn() { ColumnName = "LastUpdateTime", TableName =JW_ShortGuides.TableName }
                };
                // Workers on different threads add group ids here, so a ConcurrentDictionary is
                // used as a set. Only its keys are read afterwards.
                c._ParentDic = new ConcurrentDictionary<long, long>();
                // A null aSelectUuids throws here inside the try, which rolls back and returns
                // false.
                c._TaskTotalCount = aSelectUuids.Count;
                c._TaskCurrentCount = 0;
                c._TaskResult = true;

                #endregion 数据定义

                #region 并行任务

                // SyncGuides runs on each chunk in parallel, and the method continues only once
                // all chunks are done.
                List<List<long>> rTaskLists = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                Parallel.ForEach(rTaskLists, new Action<List<long>>(c.SyncGuides));

                #endregion 并行任务

                #region 多余信息项去重
                // RepeatValid runs once over the distinct group ids, on the same connection and
                // inside the same transaction. It is skipped when IgnoreRepeatCheck is nonzero or
                // no group was collected. It runs before the cancel check, so its changes are also
                // undone by a rollback.
                if (EditorConfig.IgnoreRepeatCheck == 0 && c._ParentDic.Count > 0)
                {
                    RepeatValid(c._DBHelper.Conn, c._ParentDic.Keys.ToList());
                }
                #endregion

                #region 处理结果

                // The same rule as in Add applies: a cancellation or one failed chunk rolls back
                // everything, including the RepeatValid work.
                if (c.aComm.IsCancel || !c._TaskResult)
                {
                    c._DBHelper.Rollback();
                    return false;
                }
                // Grid index and tree status commit only after the database commit succeeds.
                c._DBHelper.Commit();
                c._GridAgent.Commit();
                c._TreeStatus.Commit();
                return true;
                #endregion 处理结果
            }
            catch (Exception e)
            {
                // The rollback also covers anything RepeatValid wrote before the exception.
                c._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // The writer is released on every exit path.
                c._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Restores every guide whose GroupUUID equals aUUID, using the caller's connection, grid
        /// agent and tree status. It never begins, commits or rolls back a transaction, so its
        /// writes share the fate of whatever the caller holds on aConn. It returns true even when
        /// no rows match, and false on cancel or on a logged exception.
        /// </summary>
        public static bool ParentRestore(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;

                #region 数据定义
                SqlColumn[] rSelectColumns = {
                    new SqlColumn(){ColumnName = "UUID", TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName},
                    new SqlColumn(){ColumnName = "GroupUUID", TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName},
                    new SqlColumn(){ColumnName = "LastUpdateTime", TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName},
                };
                // Collects the group ids seen for the repeat check at the end.
                ConcurrentDictionary<long, long> rParentDic = new ConcurrentDictionary<long, long>();
                #endregion

                List<SqlWhere> rWheres = new List<SqlWhere>();
                // The only filter is GroupUUID = aUUID, so every guide in that group is visited.
                SqlWhere u = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.None, "GroupUUID", aUUID);
                rWheres.Add(u);
                // The select, restore and delete commands are each built once. The restore and
                // delete commands use 0L as their initial UUID and get a new UUID parameter for
                // each row. The nested using blocks dispose all of them on every exit.
                using (DbCommand aSelectComm = shortGuidesDal.GetSelectCommand(aConn, rWheres, null, null, rSelectColumns))
                {
                    using (DbCommand aRestoreComm = shortGuidesDal.GetRestoreCommand(aConn, 0L))
                    {
                        using (DbCommand aDeleteComm = shortGuidesDal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).ExecuteReader(aSelectComm))
                            {
                                // A null reader is treated the same as an empty result: nothing is
                                // changed and the method returns true.
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // Cancellation is checked for every row. Returning here
                                        // leaves the rows already handled changed on aConn.
                                        if (aComm.IsCancel)
                                            return false;
                                        MShortGuides rData = new MShortGuides();
                                        ReaderToModel(reader, rData, rSelectColumns);
                                        // A row tagged Add is removed completely: its grid index
                                        // entry is dropped and the row is deleted. Any other row
                                        // gets the restore command instead.
                                        if (rData.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                        {
                                            aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.ShortGuides, rData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).SetParameter(aDeleteComm, "UUID", rData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).ExecuteNonQuery(aDeleteComm);
                                        }
                                        else
                                        {
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).SetParameter(aRestoreComm, "UUID", rData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).ExecuteNonQuery(aRestoreComm);
                                        }

                                        // The dictionary keeps each group once. aTreeStatus.Add,
                                        // however, is called for every row, including repeats of
                                        // the same group.
                                        rParentDic[rData.GroupUUID] = rData.GroupUUID;
                                        aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.ShortGuides, rData.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                #region 多余信息项去重
                // The repeat check runs on the caller's connection, once for the distinct groups,
                // and only when IgnoreRepeatCheck is 0.
                if (EditorConfig.IgnoreRepeatCheck == 0 && rParentDic.Count > 0)
                {
                    RepeatValid(aConn, rParentDic.Keys.ToList());
                }
                #endregion
                // True means the loop finished without a cancel or an exception, not that any row
                // was found.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion 数据还原

        #region 数据删除

        /// <summary>
        /// Deletes the selected guides in parallel chunks inside one transaction, following the
        /// same setup, commit and rollback pattern as Add and Restore.
        /// </summary>
        public static bool Delete(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            #region 数据定义

            DeleteContext c = new DeleteContext();
            c.aComm = aComm;
            c._DBHelper = new DBHelper(aKey);
            c._DBHelper.BeginTransaction();
            c._GridAgent = new GridIndexFactory(aKey);
            c._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (c.aComm.IsCancel)
                    return false;
                // Tag is read here along with the identity and timestamp, so the workers know each
                // row's tag.
                c._SelectColumns = new SqlColumn[] { 
                            new SqlColumn() { ColumnName = "UUID", TableName =JW_ShortGuides.TableName },
                            new SqlColumn() { ColumnName = "GroupUUID", TableName =JW_ShortGuides.TableName },
                            new SqlColumn() { ColumnName = "Tag", TableName =JW_ShortGuides.TableName },
                            new SqlColumn() { ColumnName = "LastUpdateTime", TableName =JW_ShortGuides.TableName }
                        
                };
                // The update command built from these names writes only LastUpdateTime and Tag.
                c._UpdateColumns = new string[] { "LastUpdateTime", "Tag" };
                c._ParentDic = new ConcurrentDictionary<long, long>();
                // A null aSelectUuids throws here inside the try, which rolls back and returns
                // false.
                c._TaskTotalCount = aSelectUuids.Count;
                c._TaskCurrentCount = 0;
                c._TaskResult = true;

                #endregion 数据定义

                #region 并行任务

                List<List<long>> rTaskLists = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount);
                // UpdateOrDeleteGuides runs on every chunk concurrently, sharing the counters, the
                // parent set and the helpers through c.
                Parallel.ForEach(rTaskLists, new Action<List<long>>(c.UpdateOrDeleteGuides));

                #endregion 并行任务


                #region 多余信息项去重
                // The repeat check runs after all chunks finish and inside the open transaction,
                // so a later rollback undoes it too.
                if (EditorConfig.IgnoreRepeatCheck == 0 && c._ParentDic.Count > 0)
                {
                    RepeatValid(c._DBHelper.Conn, c._ParentDic.Keys.ToList());
                }
                #endregion

                #region 处理结果

                // A cancel or any failed chunk rolls back all deletes, and the grid and tree
                // collectors are never committed.
                if (c.aComm.IsCancel || !c._TaskResult)
                {
                    c._DBHelper.Rollback();
                    return false;
                }
                c._DBHelper.Commit();
                c._GridAgent.Commit();
                c._TreeStatus.Commit();
                return true;
                #endregion 处理结果
            }
            catch (Exception e)
            {
                // Exceptions from workers or from RepeatValid end up here and turn into a logged
                // false.
                c._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // The writer is released whether the method commits, rolls back or cancels early.
                c._DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// Deletes every guide in group aUUID on the caller's connection without managing a
        /// transaction. Rows tagged Add are removed physically and dropped from the grid index. All
        /// other rows are kept but marked Delete with a fresh LastUpdateTime. It returns false on
        /// cancel or a logged exception, and true otherwise.
        /// </summary>
        internal static bool SoftDelete(TaskCommand aComm, DbConnection aConn, DBKey aKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aUUID)
        {
            try
            {
                if (aComm.IsCancel)
                    return false;
                #region 数据定义
                SqlColumn[] rSelectColumns = {
                    new SqlColumn(){ColumnName = "UUID", TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName},
                    new SqlColumn(){ColumnName = "GroupUUID", TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName},
                    new SqlColumn(){ColumnName = "LastUpdateTime", TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName},
                };
                // These are the only columns the soft-delete update writes.
                string[] rUpdateColumns = { "LastUpdateTime", "Tag" };
                ConcurrentDictionary<long, long> rParentDic = new ConcurrentDictionary<long, long>();

                #endregion

                List<SqlWhere> rWheres = new List<SqlWhere>();
                SqlWhere u = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.None, "GroupUUID", aUUID);
                rWheres.Add(u);
                using (DbCommand aSelectComm = shortGuidesDal.GetSelectCommand(aConn, rWheres, null, null, rSelectColumns))
                {
                    // The update command is built once with placeholder UUID 0L. Each row sets its
                    // UUID and the two column values before it runs.
                    using (DbCommand aUpdateComm = shortGuidesDal.GetUpdateCommand(aConn, 0L, rUpdateColumns))
                    {
                        using (DbCommand aDeleteComm = shortGuidesDal.GetDeleteCommand(aConn, 0L))
                        {
                            using (DbDataReader reader = ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).ExecuteReader(aSelectComm))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        // A cancel stops at the current row; earlier rows stay
                                        // changed on aConn.
                                        if (aComm.IsCancel)
                                            return false;
                                        MShortGuides rData = new MShortGuides();
                                        ReaderToModel(reader, rData, rSelectColumns);
                                        // The branch mirrors ParentRestore: rows tagged Add are
                                        // deleted outright, since only existing rows need a Delete
                                        // marker.
                                        if (rData.Tag == Editor.Domain.CommEnum.ETagType.Add)
                                        {
                                            aGridAgent.Delete(Editor.Domain.CommEnum.EDataType.ShortGuides, rData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).SetParameter(aDeleteComm, "UUID", rData.UUID);
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).ExecuteNonQuery(aDeleteComm);
                                        }
                                        else
                                        {
                                            // The model must be changed before SetParameter.
                                            // SetParameter copies Tag and LastUpdateTime from
                                            // rData into the update command, and the UUID
                                            // parameter picks the row.
                                            rData.Tag = Editor.Domain.CommEnum.ETagType.Delete;
                                            rData.LastUpdateTime = DateTime.Now;
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).SetParameter(aUpdateComm, "UUID", rData.UUID);
                                            shortGuidesDal.SetParameter(aUpdateComm, rData, rUpdateColumns);
                                            ((Editor.DalInterface.Basic.IBasic)shortGuidesDal).ExecuteNonQuery(aUpdateComm);
                                        }
                                        // The group is recorded once in the set, while tree status
                                        // is added for every row handled.
                                        rParentDic[rData.GroupUUID] = rData.GroupUUID;
                                        aTreeStatus.Add(Editor.Domain.CommEnum.EDataType.ShortGuides, rData.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                }

                #region 多余信息项去重
                // The repeat check is skipped when IgnoreRepeatCheck is nonzero or no rows were
                // found.
                if (EditorConfig.IgnoreRepeatCheck == 0 && rParentDic.Count > 0)
                {
                    RepeatValid(aConn, rParentDic.Keys.ToList());
                }
                if (EditorConfig.IgnoreRepeatCheck == 0 && rParentDic.Count > 0)
                {
                    RepeatValid(aConn, rParentDic.Keys.ToList());
                }
                #endregion
                // True is returned after a completed pass, even when the group had no guides.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        #endregion 数据删除
    }
}
