namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选值的类型 (what the header filter popup asks for)
    /// </summary>
    public enum FilterEnum
    {
        /// <summary>
        /// 文本
        /// </summary>
        TextFilter,
        /// <summary>
        /// 日期
        /// </summary>
        DateFilter,
        /// <summary>
        /// 枚举 (pick from a fixed list)
        /// </summary>
        EnumFilter
    }
}
