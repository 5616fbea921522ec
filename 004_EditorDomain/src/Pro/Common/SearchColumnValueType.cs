namespace Pro.Common
{
    /// <summary>
    /// 搜索列的值类型：决定筛选项如何比较
    /// </summary>
    public enum SearchColumnValueType
    {
        /// <summary>
        /// 文本
        /// </summary>
        String,
        /// <summary>
        /// 数值
        /// </summary>
        Numeric,
        /// <summary>
        /// 离散值（固定的几种状态）
        /// </summary>
        Discreted,
        /// <summary>
        /// 日期
        /// </summary>
        Date
    }
}
