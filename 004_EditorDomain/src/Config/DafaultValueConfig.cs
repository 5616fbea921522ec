namespace Editor.Domain.Config
{
    /// <summary>
    /// 默认值与显示格式
    /// </summary>
    public static class DafaultValueConfig
    {
        /// <summary>
        /// 最后更新时间的显示格式
        /// </summary>
        public const string UpdateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 金额（消费、点击价格）的显示格式：两位小数
        /// </summary>
        public const string CostFormat = "0.00";

        /// <summary>
        /// 空字符串
        /// </summary>
        public const string EmptyString = "";

        /// <summary>
        /// 尚未上传（ID为0）的数据显示的ID
        /// </summary>
        public const string VID = "新增";

        /// <summary>
        /// 默认追踪参数: formatted with the account key; some callers pass a second value (the
        /// device or the track mode) that it does not use, as the one-argument callers would fail on a {1}.
        /// </summary>
        public const string DefaultXLPara = "xl={0}";

        /// <summary>
        /// 上次排名时间的显示格式（导出）
        /// </summary>
        public const string LastRankTime = "yyyy-MM-dd HH:mm:ss";
    }
}
