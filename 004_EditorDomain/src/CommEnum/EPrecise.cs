namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 推广计划定向开关开启状态
    /// </summary>
    public enum EPrecise {
        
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
