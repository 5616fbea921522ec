namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 子对象状态
    /// </summary>
    public enum EChildStatus {
        
        /// <summary>
        /// 默认
        /// </summary>
        [AttachBinderData("默认")]
        Default = 0,
        
        /// <summary>
        /// 已修改
        /// </summary>
        [AttachBinderData("已修改")]
        Changed = 1,
    }
}
