namespace Pro.Common.HttpRequest
{
    /// <summary>
    /// 下载进度事件
    /// </summary>
    public class RequestHandlerEvent
    {
        public ERequestState State { get; set; }

        /// <summary>
        /// 本块数据 (the first Offset bytes are valid)
        /// </summary>
        public byte[] CurData { get; set; }

        /// <summary>
        /// 本块字节数
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// 已读字节数
        /// </summary>
        public long ReadedBytes { get; set; }

        /// <summary>
        /// 总字节数 (-1 when the response names no length)
        /// </summary>
        public long TotalBytes { get; set; }
    }
}
