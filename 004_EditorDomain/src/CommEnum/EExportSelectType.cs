namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 导出结构
    /// </summary>
    public enum EExportSelectType {
        
        /// <summary>
        /// 账户结构
        /// </summary>
        [AttachBinderData("账户结构")]
        Small = 0,
        
        /// <summary>
        /// 基本结构
        /// </summary>
        [AttachBinderData("基本结构")]
        Basic = 1,
        
        /// <summary>
        /// 全部结构
        /// </summary>
        [AttachBinderData("全部结构")]
        All = 2,
        
        /// <summary>
        /// 展示结构
        /// </summary>
        [AttachBinderData("展示结构")]
        Show = 3,
    }
}
