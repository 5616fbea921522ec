namespace Editor.Domain.CommEnum {
    
    
    /// <summary>
    /// 下载结果类型
    /// </summary>
    public enum EDownloadResult {
        
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        
        /// <summary>
        /// 失败
        /// </summary>
        Fail = 1,
        
        /// <summary>
        /// 事务回滚
        /// </summary>
        RollBack = 2,
    }
}
