namespace Pro.Common.HttpRequest
{
    /// <summary>
    /// 下载进度状态
    /// </summary>
    public enum ERequestState
    {
        /// <summary>
        /// 收到响应 (TotalBytes known)
        /// </summary>
        WebResponse,

        /// <summary>
        /// 读到一块 (CurData[0..Offset])
        /// </summary>
        Output,

        /// <summary>
        /// 完成
        /// </summary>
        Success,

        /// <summary>
        /// 读写出错或取消
        /// </summary>
        IOError
    }
}
