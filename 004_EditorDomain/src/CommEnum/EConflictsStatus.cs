namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 当状态是冲突时，提示具体是 PC 冲突，还是 Mobile冲突
    /// </summary>
    public enum EConflictsStatus {
        
        /// <summary>
        /// 默认
        /// </summary>
        [AttachBinderData("默认")]
        Default = 0,
        
        /// <summary>
        /// PC冲突
        /// </summary>
        [AttachBinderData("PC冲突")]
        PCConflict = 1,
        
        /// <summary>
        /// Mobile冲突
        /// </summary>
        [AttachBinderData("Mobile冲突")]
        MobileConflict = 2,
    }
}
