namespace Editor.Domain.Common
{
    /// <summary>
    /// 出价批量修改方式: how PriceEditModel.Value changes a price.
    /// </summary>
    public enum PriceEditType
    {
        /// <summary>
        /// 设为固定值
        /// </summary>
        Fixed,
        /// <summary>
        /// 增加固定值
        /// </summary>
        Increase,
        /// <summary>
        /// 减少固定值
        /// </summary>
        Decrease,
        /// <summary>
        /// 按百分比提高
        /// </summary>
        IncreasePercent,
        /// <summary>
        /// 按百分比降低
        /// </summary>
        DecreasePercent
    }
}
