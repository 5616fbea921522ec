/*
 * Strips URL parameters from chosen Url columns of a guide record, and adds or restores guide
 * records in batches inside one database transaction. Add and Restore each fill a context object
 * with the task command, a DBHelper whose transaction is already open, grid-index and tree-status
 * factories, the columns to select and progress counters. The input IDs are then split by
 * TaskSplitHelper using EditorConfig.TaskCount, and the context's batch method runs over the
 * pieces in parallel. After the parallel pass, a cancelled command or a false task result rolls
 * back. Otherwise the database, grid index and tree status are committed in that order, and the
 * writer is released in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using System.Collections.Concurrent;
using System.Data.SQLite;
using Editor.Domain.Config;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 引导按钮
    /// </summary>
    public partial class BGuides
    {
        /// <summary>
        /// 按钮编辑
        /// </summary>
        /// <param name="aData"></param>
        private static bool ApplyUrlEdits(MGuides aData, List<string> aColumns)
        {
            // Any exception, including one from UrlParameterEditor or a null aColumns, is logged
            // and reported as false. Columns already edited before the throw keep their new values
            // on aData.
            try
            {
                // Once any column edit succeeds this stays true, so the result means at least one
                // column changed.
                bool IsChanged = false;
                if (aData == null)
                {
                    // A null record returns false and no edit is attempted.
                    return false; 
                }

                // Columns are handled in list order. A duplicate name runs the edit again on the
                // already edited value. Names matching no case are ignored, since the switch has
                // no default.
                foreach (var Item in aColumns)
                {
                    // The thirty cases are Url11 to Url110, Url21 to Url210 and Url31 to Url310.
                    // Matching is an exact, case-sensitive string comparison.
                    switch (Item)
                    {
                        // Each case writes NewValue back only when Result is true; otherwise the
                        // field is untouched. For example, with ["Url11", "Foo"] only Url11 is
                        // edited, and the method returns true if that edit succeeded.
                        case "Url11": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url11); if (_Result.Result) { aData.Url11 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url12": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url12); if (_Result.Result) { aData.Url12 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url13": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url13); if (_Result.Result) { aData.Url13 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url14": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url14); if (_Result.Result) { aData.Url14 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url15": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url15); if (_Result.Result) { aData.Url15 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url16": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url16); if (_Result.Result) { aData.Url16 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url17": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url17); if (_Result.Result) { aData.Url17 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url18": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url18); if (_Result.Result) { aData.Url18 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url19": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url19); if (_Result.Result) { aData.Url19 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url110": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url110); if (_Result.Result) { aData.Url110 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url21": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url21); if (_Result.Result) { aData.Url21 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url22": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url22); if (_Result.Result) { aData.Url22 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url23": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url23); if (_Result.Result) { aData.Url23 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url24": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url24); if (_Result.Result) { aData.Url24 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url25": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url25); if (_Result.Result) { aData.Url25 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url26": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url26); if (_Result.Result) { aData.Url26 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url27": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url27); if (_Result.Result) { aData.Url27 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url28": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url28); if (_Result.Result) { aData.Url28 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url29": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url29); if (_Result.Result) { aData.Url29 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url210": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url210); if (_Result.Result) { aData.Url210 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url31": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url31); if (_Result.Result) { aData.Url31 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url32": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url32); if (_Result.Result) { aData.Url32 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url33": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url33); if (_Result.Result) { aData.Url33 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url34": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url34); if (_Result.Result) { aData.Url34 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url35": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url35); if (_Result.Result) { aData.Url35 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url36": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url36); if (_Result.Result) { aData.Url36 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url37": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url37); if (_Result.Result) { aData.Url37 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url38": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url38); if (_Result.Result) { aData.Url38 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url39": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url39); if (_Result.Result) { aData.Url39 = _Result.NewValue; IsChanged = true; } } break; //URL
                        case "Url310": { URLEditResult _Result = UrlParameterEditor.RemoveUrlParameter(aData.Url310); if (_Result.Result) { aData.Url310 = _Result.NewValue; IsChanged = true; } } break; //URL
                    }
                }
                return IsChanged;
            }
            catch (Exception aEx)
            {
                // The exception is logged with the message text, then false is returned.
                LogContext.GetLogger().Print.Error("按键编辑异常", aEx);
                return false; ;
            }

        }

        #region 增加-批量

        /// <summary>
        /// 根据传入ID批量增加节点
        /// 使用场景：编辑器
        /// </summary>
        /// <param name="aComm">任务指令</param>
        /// <param name="aKey">关系表Key</param>
        /// <param name="aParents">数据库节点ID列表</param>
        /// <returns></returns>
        public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MGuides aData)
        {
            // The context object is shared by all parallel workers, so every field they read is
            // set before Parallel.ForEach starts.
            AddContext _Context = new AddContext();
            _Context.aComm = aComm;
            _Context.aData = aData;
            _Context.aKey = aKey;
            // These lines run before the try block, so an exception from them reaches the caller
            // without the rollback or the finally block.
            _Context._DBHelper = new DBHelper(_Context.aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(_Context.aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(_Context.aKey);
            try
            {
                // A command cancelled before any work returns false without calling Commit or
                // Rollback. The finally block still releases the writer.
                if (_Context.aComm.IsCancel) { return false; }

                // The workers read these four JW_Group columns: UUID, PlanUUID, ID and PlanID.
                _Context._ParentSelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(JW_Group.UUID), TableName = JW_Group.TableName },
                                                         new SqlColumn() { ColumnName = nameof(JW_Group.PlanUUID), TableName = JW_Group.TableName },
                                                         new SqlColumn() { ColumnName = nameof(JW_Group.ID), TableName = JW_Group.TableName },
                                                         new SqlColumn() { ColumnName = nameof(JW_Group.PlanID), TableName = JW_Group.TableName }};


                // _TaskResult starts true, so only a worker can turn the outcome into a failure.
                // The counters are for progress, measured against the number of parent IDs.
                _Context._TaskTotalCount = aParents.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // Parallel.ForEach returns only after every piece has been processed. Any
                // exception from a worker comes back as an AggregateException and reaches the
                // catch below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount) , _Context.CopyGuidesBatch);
                // This check runs after all workers finish, so a cancel raised mid-run still rolls
                // back the whole batch.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                // The database commit comes first. The grid index and tree status are committed
                // only after it returns without throwing.
                _Context._DBHelper.Commit();
                _Context._GridAgent.Commit();
                _Context._TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole transaction, so no piece of the batch is
                // kept.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally { _Context._DBHelper.ReleaseWriter(); }
        }
        #endregion

        #region 还原-批量
        /// <summary>
        /// 根据传入ID批量还原删除节点
        /// 使用场景：回收站
        /// </summary>
        /// <param name="aComm">任务指令</param>
        /// <param name="aKey">关系表Key</param>
        /// <param name="aSelectUuids">数据库节点ID列表</param>
        /// <returns></returns>
        public static bool Restore(TaskCommand aComm, DBKey aKey, List<long> aSelectUuids)
        {
            // GuideRestoreTask plays the same shared-context role for the restore workers.
            GuideRestoreTask _Context = new GuideRestoreTask();
            _Context.aComm = aComm;
            _Context._DBHelper = new DBHelper(aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._GridAgent = new GridIndexFactory(aKey);
            _Context._TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (_Context.aComm.IsCancel) { return false; }

                // The workers read the UUID, GroupUUID and Tag columns of JW_Guides.
                _Context._SelectColumns = new SqlColumn[] { new SqlColumn() { ColumnName = nameof(JW_Guides.UUID), TableName = JW_Guides.TableName },
                                                         new SqlColumn() { ColumnName = nameof(JW_Guides.GroupUUID), TableName = JW_Guides.TableName },
                                                         new SqlColumn() { ColumnName = nameof(JW_Guides.Tag), TableName = JW_Guides.TableName } };

                // A concurrent dictionary is used because the parallel workers may add to it at
                // the same time. Its keys are later passed to RepeatValid.
                _Context._ParentDic = new ConcurrentDictionary<long, long>();

                // The counters are sized by the number of selected IDs, and _TaskResult starts
                // true as in Add.
                _Context._TaskTotalCount = aSelectUuids.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;

                // This blocks until every piece of aSelectUuids has been processed by
                // RestoreGuidesBatch.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectUuids, EditorConfig.TaskCount), _Context.RestoreGuidesBatch);

                // RepeatValid runs on the same connection, inside the open transaction. It runs
                // only when IgnoreRepeatCheck is 0 and at least one key was collected. It runs
                // before the cancel and result check, so it also runs for a batch that is about to
                // be rolled back.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _Context._ParentDic.Count > 0) { RepeatValid(_Context._DBHelper.Conn, _Context._ParentDic.Keys.ToList()); }

                // A cancel or a failed worker discards the whole restore, including any changes
                // RepeatValid made within the transaction.
                if (_Context.aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    return false;
                }
                // The commit order matches Add: database first, then the grid index, then tree
                // status.
                _Context._DBHelper.Commit();
                _Context._GridAgent.Commit();
                _Context._TreeStatus.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the workers or from RepeatValid end here, and the transaction is
                // rolled back.
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally { _Context._DBHelper.ReleaseWriter(); }

        }
        #endregion


    }
}
