using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// 任务状态: the flag a batch task's workers share (false once one fails).
        /// </summary>
        public class TaskState
        {
            public bool TaskResult = true;
        }

        /// <summary>
        /// 批量任务结果: a batch edit's command, database helper, tree status and progress, shared by the batches that
        /// Try runs (BKeyword.BatchSet's SetTabs, SetPause, ClearValue).
        /// </summary>
        public class TaskResult : TaskState
        {
            public TaskCommand tComm;
            public DBHelper DBHelper;
            public TreeEditStatusFactory TreeStatus;
            public int TaskCurrentCount;
            public int TaskTotalCount;

            /// <summary>
            /// Runs aWork over aUUIDs in batches of EditorConfig.TaskCount; true when no batch failed and the command
            /// was not cancelled.
            /// </summary>
            public bool Try(List<long> aUUIDs, Action<List<long>> aWork)
            {
                foreach (List<long> batch in TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount))
                {
                    if (!TaskResult || (tComm != null && tComm.IsCancel))
                    {
                        break;
                    }
                    aWork(batch);
                }
                return TaskResult && !(tComm != null && tComm.IsCancel);
            }
        }
    }
}
