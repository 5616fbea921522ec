namespace Editor.Domain.Common
{
    /// <summary>
    /// 出价批量修改规则 (the price edit dialog's rule, "+10%" and the like), applied by PriceEditHelper.
    /// </summary>
    public class PriceEditModel
    {
        /// <summary>
        /// 修改方式
        /// </summary>
        public PriceEditType EditType { get; set; }

        /// <summary>
        /// 修改值: the price, the amount or the percent, by EditType.
        /// </summary>
        public double Value { get; set; }
    }
}
