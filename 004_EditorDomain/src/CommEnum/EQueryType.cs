namespace Editor.Domain.CommEnum {
    
    
    /// <summary>
    /// 排名查询类型
    /// </summary>
    public enum EQueryType {
        
        /// <summary>
        /// 查询价格
        /// </summary>
        QueryPrice = 0,
        
        /// <summary>
        /// 查询排名
        /// </summary>
        QueryRank = 1,
        
        /// <summary>
        /// 查询所有
        /// </summary>
        QueryAll = 2,
    }
}
