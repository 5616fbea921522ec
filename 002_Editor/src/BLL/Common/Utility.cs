using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.BLL.Common
{
    /// <summary>
    /// 任务工具 (BSeniorHotspotGuide.CopyBatchUpdate's batch edits)
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 分批并行执行: the ids in shares of EditorConfig.TaskCount, each share handed to aTask in parallel.
        /// </summary>
        public static void RunTask(List<long> aUUIDs, Action<List<long>> aTask)
        {
            Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), aTask);
        }
    }
}
