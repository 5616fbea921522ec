using System;
using System.Collections.Generic;
using Editor.Domain.Config;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 任务执行：runs a piece of work over a list, EditorConfig.TaskCount items a piece, one piece
    /// after another (the pieces share the caller's connection).
    /// </summary>
    public class TaskHelper
    {
        public static readonly TaskHelper Instance = new TaskHelper();

        public void ExecuteListTask<T>(List<T> aList, Action<List<T>> aAction)
        {
            foreach (List<T> _Part in TaskSplitHelper<T>.SplitCollectionsByPer(aList, EditorConfig.TaskCount))
            {
                aAction(_Part);
            }
        }
    }
}
