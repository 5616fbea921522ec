namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 导出文件类型
    /// </summary>
    public enum EExportFileType {
        
        /// <summary>
        /// CSV格式
        /// </summary>
        [AttachBinderData("CSV格式")]
        CSV = 0,
        
        /// <summary>
        /// JBK格式
        /// </summary>
        [AttachBinderData("JBK格式")]
        JBK = 1,
    }
}
