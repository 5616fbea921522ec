using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 任务管理: creates the background commands of the edit actions; the caller runs each one
    /// behind a progress dialog.
    /// </summary>
    public static class CommandManager
    {
        /// <summary>
        /// 创建任务
        /// </summary>
        public static TaskCommand CreateCommand(DBKey aKey, string aTaskName, TaskCommand.WorkEventHandler aWorkFun, ETaskType aTaskType, bool? aIsAutoClose = true)
        {
            return new TaskCommand(aKey, aTaskName, aWorkFun, aTaskType, aIsAutoClose);
        }
    }
}
