/*
 * Holds a cancel flag and an argument array that travel together as one task's state.
 */
namespace Report.Bll.BCommons
{
    public class LIFOTaskState
    {
        /// <summary>
        /// 取消某个任务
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
