namespace Editor.Domain.CommEnum {
    using Pro.Common;
    
    
    /// <summary>
    /// 批量编辑进行中的步骤
    /// </summary>
    public enum EBatchStep {
        
        /// <summary>
        /// 编辑模式
        /// </summary>
        Edit = 0,
        
        /// <summary>
        /// 检查模式
        /// </summary>
        Check = 1,
        
        /// <summary>
        /// 运行模式
        /// </summary>
        Work = 2,
    }
}
