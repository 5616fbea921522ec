namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 计划下载状态
    /// </summary>
    public enum EPlanDownloadStatus {
        
        /// <summary>
        /// 本地已同步
        /// </summary>
        [AttachBinderData("本地已同步")]
        Downloaded = 0,
        
        /// <summary>
        /// 未同步
        /// </summary>
        [AttachBinderData("未同步")]
        NotDownloaded = 1,
    }
}
