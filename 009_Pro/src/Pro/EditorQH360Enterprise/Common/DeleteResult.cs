namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 删除对象
    /// </summary>
    public class DeleteResult
    {
        /// <summary>
        /// 删除的帐户ID
        /// </summary>
        public long AccountID { get; set; }
        /// <summary>
        /// 删除请求返回值
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// 删除消息
        /// </summary>
        public string Message { get; set; }
    }
}
