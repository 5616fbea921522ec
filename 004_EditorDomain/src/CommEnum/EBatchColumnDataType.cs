namespace Editor.Domain.CommEnum {
    
    
    /// <summary>
    /// 批量编辑列的数据类型
    /// </summary>
    public enum EBatchColumnDataType {
        
        /// <summary>
        /// 文本类型
        /// </summary>
        String = 0,
        
        /// <summary>
        /// 整型
        /// </summary>
        Int = 1,
        
        /// <summary>
        /// 浮点型
        /// </summary>
        Double = 2,
        
        /// <summary>
        /// 枚举类型
        /// </summary>
        Enum = 3,
    }
}
