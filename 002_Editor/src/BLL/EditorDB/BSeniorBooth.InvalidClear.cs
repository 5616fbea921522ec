using System;
using System.Collections.Generic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorBooth
    {
        /// <summary>
        /// 任务执行结果 of SeniorBoothInvalidClear (BSeniorBooth.SeniorBoothInvalidClear).
        /// </summary>
        public enum TaskResult
        {
            Success,
            Error
        }

        /// <summary>The booth's data layer under the name BSeniorBooth.SeniorBoothInvalidClear reads (Generated's bl).</summary>
        static ISeniorBooth Dal => bl;

        /// <summary>No columns named: the select reads every column and ReaderToModel fills the whole model.</summary>
        static readonly SqlColumn[] AllColumns = new SqlColumn[0];

        /// <summary>
        /// Runs aWork over aUUIDs in batches of EditorConfig.TaskCount (each batch one select by UUID).
        /// </summary>
        static TaskResult InvalidClearCommon(List<long> aUUIDs, Action<List<long>> aWork)
        {
            foreach (List<long> batch in TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount))
            {
                aWork(batch);
            }
            return TaskResult.Success;
        }
    }
}
