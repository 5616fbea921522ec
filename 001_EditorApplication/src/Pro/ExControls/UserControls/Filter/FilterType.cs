namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 筛选的按钮类型
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// 不显示按钮
        /// </summary>
        None,
        /// <summary>
        /// 按钮样子的按钮
        /// </summary>
        FilterLabel,
        /// <summary>
        /// 文字样子的按钮
        /// </summary>
        FilterText
    }
}
