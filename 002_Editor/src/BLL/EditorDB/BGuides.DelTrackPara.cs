/*
 * Deletes parameter data for a batch of element UUIDs inside one database transaction and reports
 * success as a bool. The method opens the transaction and fills a shared DeleteTrackParaContext
 * with the command, the DB helper, the key, a tree-status tracker, column lists, a timestamp and
 * progress counters. It then splits the UUIDs into batches and runs them in parallel through the
 * context. It commits only when the command was not cancelled and the context's result flag is
 * still true; otherwise, or on any exception, it rolls back. The writer is released on every exit
 * path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// 根据图元UUID批量删除趋势线参数
        /// </summary>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // One helper and one transaction are shared by every parallel batch, so all deletions
            // commit or roll back together.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            // Tree edit status changes are collected here and committed only after the database
            // commit succeeds.
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            // The batches' shared state is their context's (BGuides.TrackAddRestoreWorkers).
            var _Context = new DeleteTrackParaContext { aCommand = aCommand, _DBHelper = _DBHelper, aKey = aKey, _TreeStatus = _TreeStatus };
            try
            {
                // A cancel seen before any work starts returns false without running a batch; the
                // finally block still releases the writer.
                if (aCommand.IsCancel)
                {
                    return false;
                }

                // The update column set holds the same thirty entries as the valid column list
                // below, plus three more.
                _Context._UpdateColumn = new string[] { StringTable.StringTable.Get(65992), StringTable.StringTable.Get(66006),
                        StringTable.StringTable.Get(66020), StringTable.StringTable.Get(66034),
                        StringTable.StringTable.Get(66048), StringTable.StringTable.Get(66062),
                        StringTable.StringTable.Get(66076), StringTable.StringTable.Get(66090),
                        StringTable.StringTable.Get(66104), StringTable.StringTable.Get(66118), StringTable.StringTable.Get(66134),
                        StringTable.StringTable.Get(66148), StringTable.StringTable.Get(66162), StringTable.StringTable.Get(66176), StringTable.StringTable.Get(66190),
                        StringTable.StringTable.Get(66204), StringTable.StringTable.Get(66218), StringTable.StringTable.Get(66232), StringTable.StringTable.Get(66246),
                        StringTable.StringTable.Get(66260), StringTable.StringTable.Get(66276), StringTable.StringTable.Get(66290), StringTable.StringTable.Get(66304),
                        StringTable.StringTable.Get(66318), StringTable.StringTable.Get(66332), StringTable.StringTable.Get(66346), StringTable.StringTable.Get(66360),
                        StringTable.StringTable.Get(66374), StringTable.StringTable.Get(66388), StringTable.StringTable.Get(66402),
                        StringTable.StringTable.Get(52808), StringTable.StringTable.Get(52818),
                      StringTable.StringTable.Get(65744)};

                // This list omits the last three entries of the update column array.
                _Context._ValidColumns = new List<string> {StringTable.StringTable.Get(65992), StringTable.StringTable.Get(66006),
                        StringTable.StringTable.Get(66020), StringTable.StringTable.Get(66034),
                        StringTable.StringTable.Get(66048), StringTable.StringTable.Get(66062),
                        StringTable.StringTable.Get(66076), StringTable.StringTable.Get(66090),
                        StringTable.StringTable.Get(66104), StringTable.StringTable.Get(66118), StringTable.StringTable.Get(66134),
                        StringTable.StringTable.Get(66148), StringTable.StringTable.Get(66162), StringTable.StringTable.Get(66176), StringTable.StringTable.Get(66190),
                        StringTable.StringTable.Get(66204), StringTable.StringTable.Get(66218), StringTable.StringTable.Get(66232), StringTable.StringTable.Get(66246),
                        StringTable.StringTable.Get(66260), StringTable.StringTable.Get(66276), StringTable.StringTable.Get(66290), StringTable.StringTable.Get(66304),
                        StringTable.StringTable.Get(66318), StringTable.StringTable.Get(66332), StringTable.StringTable.Get(66346), StringTable.StringTable.Get(66360),
                        StringTable.StringTable.Get(66374), StringTable.StringTable.Get(66388), StringTable.StringTable.Get(66402)};
                // The timestamp is taken once per call, so every batch reads the same value from
                // the context.
                _Context._UpdateTime = DateTime.Now;
                // The counter and result flag start afresh on every call.
                _Context._TaskTotalCount = aUUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                // Batches are cut using EditorConfig.TaskCount; an empty UUID list leaves nothing
                // to process, and the call goes on to commit.
                var aNewUUIDs = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
                // At most eight batches run at once, all writing through the same context and
                // transaction.
                Parallel.ForEach(aNewUUIDs, new ParallelOptions { MaxDegreeOfParallelism = 8 }, _Context.ProcessGuideCheckBatch);
                // Both conditions are checked only after every batch has finished, so a cancel
                // during processing still rolls back all work.
                if (aCommand.IsCancel || !_Context._TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                // The database is committed before the tree status; if this commit throws, the
                // catch rolls back and the tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the batches or the commit undoes the whole transaction, and
                // the caller gets false.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("根据图元UUID批量删除导引线数据出错", ex);
                return false;
            }
            finally
            {
                // This runs after every return and after the catch, including the early cancel
                // return.
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
