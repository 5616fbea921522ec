namespace Editor.Domain.Common.TaskQueue
{
    /// <summary>
    /// 任务描述: the arguments of one queued task and whether a newer one has replaced it.
    /// </summary>
    public class LIFOTaskState
    {
        /// <summary>
        /// Set when a newer task arrives; the handler decides when to honour it.
        /// </summary>
        public bool TaskCancel;
        public object[] TaskParam;

        public LIFOTaskState(object[] aTaskParam)
        {
            TaskCancel = false;
            TaskParam = aTaskParam;
        }
    }
}
