namespace Report.Bll.BCommons {
    /// <summary>
    /// Holds a queued job's cancel flag and parameters; a new state always starts not cancelled,
    /// and the parameter array is stored as given.
    /// </summary>
    public class FIFOTaskState {

        /// <summary>
        /// 是否取消任务
        /// </summary>
        public bool TaskCancel;
        /// <summary>
        /// 任务参数。第一个必须是一个唯一的标识guid
        /// </summary>
        public object[] TaskParam;

        /// <param name="aTaskParam">
        /// 任务参数。第一个必须是一个唯一的标识guid
        /// </param>
        public FIFOTaskState(object[] aTaskParam) {
            TaskCancel = false;
            TaskParam = aTaskParam;
        }
    }
}
