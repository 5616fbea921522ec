namespace Editor.Domain.Config
{
    /// <summary>
    /// 报表数值的显示格式（与其它高级组件的日报显示值一致）
    /// </summary>
    public static class NumberConfig
    {
        /// <summary>
        /// 金额（消费、点击价格）的显示格式
        /// </summary>
        public const string CostFormat = DafaultValueConfig.CostFormat;

        /// <summary>
        /// 点击率为0时的显示值
        /// </summary>
        public const string ReportZero = "0%";

        /// <summary>
        /// 点击率低于0.01%时的显示值
        /// </summary>
        public const string Ctr_MinValue = "<0.01%";

        /// <summary>
        /// 点击率的百分号后缀
        /// </summary>
        public const string Ctr_Format = "%";
    }
}
