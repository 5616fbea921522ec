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
            // The transaction opened here spans all batches, so they are committed or rolled back
            // together.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                // Holds the 30 columns of _ValidColumns plus three more; it is set before the
                // batches start because they run on other threads and read these shared fields.
                _UpdateColumn = new string[] { StringTable.Get(65992), StringTable.Get(66006),
                        StringTable.Get(66020), StringTable.Get(66034),
                        StringTable.Get(66048), StringTable.Get(66062),
                        StringTable.Get(66076), StringTable.Get(66090),
                        StringTable.Get(66104), StringTable.Get(66118), StringTable.Get(66134),
                        StringTable.Get(66148), StringTable.Get(66162), StringTable.Get(66176), StringTable.Get(66190),
                        StringTable.Get(66204), StringTable.Get(66218), StringTable.Get(66232), StringTable.Get(66246),
                        StringTable.Get(66260), StringTable.Get(66276), StringTable.Get(66290), StringTable.Get(66304),
                        StringTable.Get(66318), StringTable.Get(66332), StringTable.Get(66346), StringTable.Get(66360),
                        StringTable.Get(66374), StringTable.Get(66388), StringTable.Get(66402),
                        StringTable.Get(52808), StringTable.Get(52818),
                      StringTable.Get(65744)};

                _ValidColumns = new List<string> {StringTable.Get(65992), StringTable.Get(66006),
                        StringTable.Get(66020), StringTable.Get(66034),
                        StringTable.Get(66048), StringTable.Get(66062),
                        StringTable.Get(66076), StringTable.Get(66090),
                        StringTable.Get(66104), StringTable.Get(66118), StringTable.Get(66134),
                        StringTable.Get(66148), StringTable.Get(66162), StringTable.Get(66176), StringTable.Get(66190),
                        StringTable.Get(66204), StringTable.Get(66218), StringTable.Get(66232), StringTable.Get(66246),
                        StringTable.Get(66260), StringTable.Get(66276), StringTable.Get(66290), StringTable.Get(66304),
                        StringTable.Get(66318), StringTable.Get(66332), StringTable.Get(66346), StringTable.Get(66360),
                        StringTable.Get(66374), StringTable.Get(66388), StringTable.Get(66402)};
                // All batches share one update time.
                _UpdateTime = DateTime.Now;
                // The counter and result flag are reset on every call, since they are static state
                // left over from any earlier run.
                _TaskTotalCount = aUUIDs.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;
                // Splits the UUIDs into batches sized by EditorConfig.TaskCount.
                var aNewUUIDs = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
                // Runs at most 8 batches at once and returns only after every batch ends; an
                // exception in any batch surfaces as an AggregateException and lands in the catch
                // below.
                Parallel.ForEach(aNewUUIDs, new ParallelOptions { MaxDegreeOfParallelism = 8 }, ProcessGuideCheckBatch);
                // Cancellation or a failed batch discards the work of every batch, including those
                // that succeeded.
                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                // The tree edit status is committed only after the database commit succeeds.
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("根据图元UUID批量删除导引线数据出错", ex);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns.
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
