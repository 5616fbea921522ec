namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 子链开关
    /// </summary>
    public enum EADSublink {
        
        /// <summary>
        /// 关闭
        /// </summary>
        [AttachBinderData("关闭")]
        close = 0,
        
        /// <summary>
        /// 打开
        /// </summary>
        [AttachBinderData("打开")]
        open = 1,
    }
}
