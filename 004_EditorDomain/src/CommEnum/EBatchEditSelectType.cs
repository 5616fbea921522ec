namespace Editor.Domain.CommEnum {
    
    
    /// <summary>
    /// 批量修改查找模式，选中，或者包含
    /// </summary>
    public enum EBatchEditSelectType {
        
        /// <summary>
        /// 选中
        /// </summary>
        Select = 0,
        
        /// <summary>
        /// 包含
        /// </summary>
        Contain = 1,
    }
}
