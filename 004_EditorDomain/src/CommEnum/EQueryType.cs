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

        /// <summary>
        /// 计算机端和移动端都查（排名查询按设备计进度）
        /// </summary>
        PcAndMobile = 3,

        /// <summary>
        /// 查首选价（按批报告进度）
        /// </summary>
        FQuery = 4,

        /// <summary>
        /// 自动估算查询（另记一次首选价点击）
        /// </summary>
        AutoEstimateQuery = 5,
    }
}
