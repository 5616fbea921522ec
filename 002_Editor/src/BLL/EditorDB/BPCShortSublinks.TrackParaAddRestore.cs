/*
 * Edits the URL fields of short-sublink rows and runs three batch jobs over those rows: removing
 * track parameters, adding sublinks under parent groups, and restoring rows. Each batch method
 * opens a DBHelper, begins a transaction and fills a per-call state object with the command, the
 * helper, factory agents, column sets and progress counters. It then splits the input ids into
 * lists with TaskSplitHelper and runs one state worker per list through Parallel.ForEach. Once all
 * lists are done, it commits the database and then the factories, but only if the command was not
 * cancelled and _TaskResult is still true; otherwise it rolls back. The finally block releases the
 * writer on every path. The two private helpers walk a list of column names, apply one add or
 * remove edit per matching URL field, and report whether any field changed.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UrlParameterEditing;
using Name = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        #region 修改URL更新数据
        /// <summary>
        /// 更新单行
        /// </summary>
        /// <param name="m">单行数据</param>
        /// <param name="values">URL列表</param>
        /// <param name="newUrl">新URL值</param>
        /// <param name="oldValue">未使用</param>
        /// <returns></returns>
        private static bool ReplaceUrlFields(MPCShortSublinks m, List<string> values, string newUrl, string oldValue)
        {
            // Any exception from the URL editor is logged and reported as false, the same value
            // returned when no field changed.
            try
            {
                // Once a field is rewritten this becomes true and is never reset. For example,
                // with values [Url1, Url3], a successful Url1 edit and a failed Url3 edit, Url1 is
                // replaced, Url3 is kept and the method returns true.
                bool result = false;
                if (m == null)
                {
                    return false;
                }
                // Each entry selects one of the ten URL properties. Entries matching no case are
                // ignored, so an empty list or a list without URL names returns false with the row
                // untouched.
                foreach (var p in values)
                {
                    switch (p)
                    {
                        case Name.Url1:
                            // newUrl is passed to the editor together with the current field
                            // value; the field is overwritten only when the editor reports
                            // success.
                            URLEditResult u1 = UrlParameterEditor.AddUrlParameter(m.Url1, newUrl);
                            if (!u1.Result)
                            {
                                // Inside the switch, continue moves on to the next column name,
                                // leaving this field and result as they were.
                                continue;
                            }
                            m.Url1 = u1.NewValue;
                            result = true;
                            break;
                        case Name.Url2:
                            URLEditResult u2 = UrlParameterEditor.AddUrlParameter(m.Url2, newUrl);
                            if (!u2.Result)
                            {
                                continue;
                            }
                            m.Url2 = u2.NewValue;
                            result = true;
                            break;
                        case Name.Url3:
                            URLEditResult u3 = UrlParameterEditor.AddUrlParameter(m.Url3, newUrl);
                            if (!u3.Result)
                            {
                                continue;
                            }
                            m.Url3 = u3.NewValue;
                            result = true;
                            break;
                        case Name.Url4:
                            URLEditResult u4 = UrlParameterEditor.AddUrlParameter(m.Url4, newUrl);
                            if (!u4.Result)
                            {
                                continue;
                            }
                            m.Url4 = u4.NewValue;
                            result = true;
                            break;
                        case Name.Url5:
                            URLEditResult u5 = UrlParameterEditor.AddUrlParameter(m.Url5, newUrl);
                            if (!u5.Result)
                            {
                                continue;
                            }
                            m.Url5 = u5.NewValue;
                            result = true;
                            break;
                        case Name.Url6:
                            URLEditResult u6 = UrlParameterEditor.AddUrlParameter(m.Url6, newUrl);
                            if (!u6.Result)
                            {
                                continue;
                            }
                            m.Url6 = u6.NewValue;
                            result = true;
                            break;
                        case Name.Url7:
                            URLEditResult u7 = UrlParameterEditor.AddUrlParameter(m.Url7, newUrl);
                            if (!u7.Result)
                            {
                                continue;
                            }
                            m.Url7 = u7.NewValue;
                            result = true;
                            break;
                        case Name.Url8:
                            URLEditResult u8 = UrlParameterEditor.AddUrlParameter(m.Url8, newUrl);
                            if (!u8.Result)
                            {
                                continue;
                            }
                            m.Url8 = u8.NewValue;
                            result = true;
                            break;
                        case Name.Url9:
                            URLEditResult u9 = UrlParameterEditor.AddUrlParameter(m.Url9, newUrl);
                            if (!u9.Result)
                            {
                                continue;
                            }
                            m.Url9 = u9.NewValue;
                            result = true;
                            break;
                        case Name.Url10:
                            URLEditResult u10 = UrlParameterEditor.AddUrlParameter(m.Url10, newUrl);
                            if (!u10.Result)
                            {
                                continue;
                            }
                            m.Url10 = u10.NewValue;
                            result = true;
                            break;
                    }

                }
                // The row object is changed in place; the return value only tells the caller
                // whether anything changed.
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("更新单行数据URL发送异常", ex);
                return false;
            }
        }
        #endregion

        #region 神龙删除Track参数
        /// <summary>
        /// Removes the track parameter from the rows whose UUIDs are given, as one transaction. All
        /// UUID lists share one DelTrackState, so its counters and _TaskResult gather the outcome
        /// of every parallel worker. Returns true only after the database and the tree edit status
        /// have both been committed.
        /// </summary>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DelTrackState _State = new DelTrackState();
            _State.aCommand = aCommand;
            _State.aKey = aKey;
            // The helper is created and its transaction begun before the try, so the catch and
            // finally blocks can always use it.
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            try
            {
                // A cancel seen here returns before any work is done and skips both rollback and
                // commit; the finally block still releases the writer.
                if (_State.aCommand.IsCancel)
                {
                    return false;
                }
                // Lists the ten URL columns plus LastUpdateTime, Tag and LocalStatus, while
                // _ValidColumns below holds only the ten URL columns. This keeps the set of fields
                // to edit separate from the wider column list.
                _State._UpdateColumn = new string[]{
                    Name.Url1,
                    Name.Url2,
                    Name.Url3,
                    Name.Url4,
                    Name.Url5,
                    Name.Url6,
                    Name.Url7,
                    Name.Url8,
                    Name.Url9,
                    Name.Url10,
                    Name.LastUpdateTime,
                    Name.Tag,
                    Name.LocalStatus};
                _State._ValidColumns = new List<string>(){
                    Name.Url1,
                    Name.Url2,
                    Name.Url3,
                    Name.Url4,
                    Name.Url5,
                    Name.Url6,
                    Name.Url7,
                    Name.Url8,
                    Name.Url9,
                    Name.Url10};
                // Taken once before the parallel run, so every worker list sees the same
                // timestamp.
                _State._UpdateTime = DateTime.Now;

                // The total is the UUID count and the current count starts at zero, which gives
                // the workers a base for progress tracking.
                _State._TaskTotalCount = aUUIDs.Count;
                _State._TaskCurrentCount = 0;
                // Starts as true, so the batch fails only if a worker changes it to false.
                _State._TaskResult = true;

                // Unlike Add and Restore, this run is capped at eight concurrent lists. An
                // exception in any worker surfaces as an AggregateException, which the catch below
                // handles with a rollback.
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>(_State.ValidateAndUpdate));

                // Both checks run only after all lists are finished, so a cancel or failure in any
                // list discards every change made in this transaction.
                if (_State.aCommand.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                // The database commit comes first; if it throws, the catch rolls back and the tree
                // status is never committed.
                _State._DBHelper.Commit();
                _State._TreeStatus.Commit();
                return true;

            }
            catch (Exception ex)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("设置正则策略发生异常", ex);
                return false;
            }
            finally
            {
                // Runs after commit, rollback or an early return alike, so the writer taken by the
                // helper is never left held.
                _State._DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// Works like ReplaceUrlFields, but calls RemoveUrlParameter with only the current field
        /// value. Returns true if at least one listed field was changed, and false for a null row,
        /// a list with no matching names, no successful edit or an exception.
        /// </summary>
        private static bool NormalizeUrlFields(MPCShortSublinks m, List<string> values)
        {
            try
            {
                bool result = false;
                if (m == null)
                {
                    return false;
                }
                foreach (var p in values)
                {
                    switch (p)
                    {
                        case Name.Url1:
                            // When the editor reports no success, the continue below leaves Url1
                            // unchanged and goes to the next column name.
                            URLEditResult u1 = UrlParameterEditor.RemoveUrlParameter(m.Url1);
                            if (!u1.Result)
                            {
                                continue;
                            }
                            m.Url1 = u1.NewValue;
                            result = true;
                            break;
                        case Name.Url2:
                            URLEditResult u2 = UrlParameterEditor.RemoveUrlParameter(m.Url2);
                            if (!u2.Result)
                            {
                                continue;
                            }
                            m.Url2 = u2.NewValue;
                            result = true;
                            break;
                        case Name.Url3:
                            URLEditResult u3 = UrlParameterEditor.RemoveUrlParameter(m.Url3);
                            if (!u3.Result)
                            {
                                continue;
                            }
                            m.Url3 = u3.NewValue;
                            result = true;
                            break;
                        case Name.Url4:
                            URLEditResult u4 = UrlParameterEditor.RemoveUrlParameter(m.Url4);
                            if (!u4.Result)
                            {
                                continue;
                            }
                            m.Url4 = u4.NewValue;
                            result = true;
                            break;
                        case Name.Url5:
                            URLEditResult u5 = UrlParameterEditor.RemoveUrlParameter(m.Url5);
                            if (!u5.Result)
                            {
                                continue;
                            }
                            m.Url5 = u5.NewValue;
                            result = true;
                            break;
                        case Name.Url6:
                            URLEditResult u6 = UrlParameterEditor.RemoveUrlParameter(m.Url6);
                            if (!u6.Result)
                            {
                                continue;
                            }
                            m.Url6 = u6.NewValue;
                            result = true;
                            break;
                        case Name.Url7:
                            URLEditResult u7 = UrlParameterEditor.RemoveUrlParameter(m.Url7);
                            if (!u7.Result)
                            {
                                continue;
                            }
                            m.Url7 = u7.NewValue;
                            result = true;
                            break;
                        case Name.Url8:
                            URLEditResult u8 = UrlParameterEditor.RemoveUrlParameter(m.Url8);
                            if (!u8.Result)
                            {
                                continue;
                            }
                            m.Url8 = u8.NewValue;
                            result = true;
                            break;
                        case Name.Url9:
                            URLEditResult u9 = UrlParameterEditor.RemoveUrlParameter(m.Url9);
                            if (!u9.Result)
                            {
                                continue;
                            }
                            m.Url9 = u9.NewValue;
                            result = true;
                            break;
                        case Name.Url10:
                            URLEditResult u10 = UrlParameterEditor.RemoveUrlParameter(m.Url10);
                            if (!u10.Result)
                            {
                                continue;
                            }
                            m.Url10 = u10.NewValue;
                            result = true;
                            break;
                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("更新单行数据URL发送异常", ex);
                return false;
            }
        }
        #endregion

        #region 新增分组

        /// <summary>
        /// Creates sublink records under each parent in aParents from the template aData, using one
        /// transaction for all parents. The grid index agent and the tree edit status are committed
        /// only after the database commit succeeds.
        /// </summary>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents,
          MPCShortSublinks aData)
        {
            AddState _State = new AddState();
            _State.aComm = aComm;
            _State.aData = aData;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            // This method also keeps a GridIndexFactory, which DelTrackPara does not create, and
            // commits it between the database and the tree status.
            _State._GridAgent = new GridIndexFactory(_State.aKey);
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            try
            {
                if (_State.aComm.IsCancel)
                {
                    return false;
                }
                // These columns are qualified with the group table name, while the column names
                // come from the sublink column constants.
                _State._ParentSelectColumns = new SqlColumn[] {new SqlColumn
                    {
                        ColumnName = Name.ID,
                        TableName = JW_Group.TableName
                    },new SqlColumn
                    {
                        ColumnName = Name.UUID,
                        TableName = JW_Group.TableName
                    },new SqlColumn
                    {
                        ColumnName = Name.PlanUUID,
                        TableName = JW_Group.TableName
                    },new SqlColumn
                    {
                        ColumnName = Name.PlanID,
                        TableName = JW_Group.TableName
                    }};
                // Progress is counted against the number of parents, not the number of rows
                // created.
                _State._TaskTotalCount = aParents.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;

                #region 并行方式

                // No MaxDegreeOfParallelism is set here, so the number of concurrent lists is left
                // to the default scheduler.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), new Action<List<long>>(_State.CopySublinks));
                // A single failed parent list, or a cancel, rolls back the inserts for every
                // parent.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                // The order is database, grid index, then tree status, so neither agent is
                // committed if the database commit throws.
                _State._DBHelper.Commit();
                _State._GridAgent.Commit();
                _State._TreeStatus.Commit();
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }
        #endregion

        #region 还原
        /// <summary>
        /// Restores the sublink rows with the selected UUIDs inside one transaction. It collects
        /// the affected parent ids across all workers and, when configured, runs a repeat check on
        /// them before the commit decision.
        /// </summary>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)

        {
            RestoreState _State = new RestoreState();
            _State.aComm = aComm;
            _State._DBHelper = new DBHelper(aKey);
            _State._DBHelper.BeginTransaction();
            _State._GridAgent = new GridIndexFactory(aKey);
            _State._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (_State.aComm.IsCancel)
                {
                    return false;
                }
                // Only UUID, GroupUUID and Tag are selected from the sublink table, which is what
                // the restore worker gets to read for each row.
                _State._SelectColumns = new SqlColumn[]{
                        new SqlColumn {
                            ColumnName = Name.UUID ,
                            TableName = JW_PCShortSublinks.TableName },
                        new SqlColumn {
                            ColumnName = Name.GroupUUID,
                            TableName = JW_PCShortSublinks.TableName },
                        new SqlColumn {
                            ColumnName = Name.Tag,
                            TableName = JW_PCShortSublinks.TableName } };
                // The parallel workers share this dictionary, hence the concurrent type. Only its
                // keys are used afterwards, as the list of parents for the repeat check.
                _State._ParentDic = new ConcurrentDictionary<long, long>();
                _State._TaskTotalCount = aSelectUuids.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;
                #region 并行方式
                // As in Add, no parallelism cap is set, so the default degree applies.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), new Action<List<long>>(_State.RestoreSublinks));
                // The repeat check runs only when EditorConfig.IgnoreRepeatCheck is exactly 0 and
                // at least one parent was collected. It uses the transaction's own connection and
                // runs before the cancel and result check below.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _State._ParentDic.Count > 0)
                {
                    RepeatValid(_State._DBHelper.Conn, _State._ParentDic.Keys.ToList());
                }
                #endregion

                // If this check fails, the rollback also covers anything the repeat check did
                // through the same transaction.
                if (_State.aComm.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                // Same commit order as Add: database, then grid index, then tree status.
                _State._DBHelper.Commit();
                _State._GridAgent.Commit();
                _State._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }
        #endregion
    }
}
