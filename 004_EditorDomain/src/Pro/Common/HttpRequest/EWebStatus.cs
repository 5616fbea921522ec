namespace Pro.Common.HttpRequest
{
    /// <summary>
    /// 请求状态
    /// </summary>
    public enum EWebStatus
    {
        /// <summary>
        /// 未完成（出错）
        /// </summary>
        EError,

        /// <summary>
        /// 完成
        /// </summary>
        EFinish,

        /// <summary>
        /// 完成 (the same value as EFinish)
        /// </summary>
        Success = EFinish
    }
}
