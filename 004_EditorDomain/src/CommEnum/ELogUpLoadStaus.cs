namespace Editor.Domain.CommEnum {
    
    
    /// <summary>
    /// 日志上传状态
    /// </summary>
    public enum ELogUpLoadStaus {
        
        /// <summary>
        /// 未上报
        /// </summary>
        NOUpLoad = 0,
        
        /// <summary>
        /// 上传中
        /// </summary>
        UpLoading = 1,
        
        /// <summary>
        /// 已上报
        /// </summary>
        UpLoaded = 2,
    }
}
