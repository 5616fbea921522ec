namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// 子链日报
    /// </summary>
    public class CSublinkRpt
    {
        /// <summary>
        ///  账户端ID（投放平台）
        /// </summary>
        public const string ID = "ID";
        /// <summary>
        /// 点击量
        /// </summary>
        public const string Click = "Click";
        /// <summary>
        /// 消费
        /// </summary>
        public const string Cost = "Cost";
        /// <summary>
        /// 展现量
        /// </summary>
        public const string Impression = "Impression";
        /// <summary>
        /// 平均点击价格
        /// </summary>
        public const string Cpc = "Cpc";
        /// <summary>
        /// 点击率
        /// </summary>
        public const string Ctr = "Ctr";
        /// <summary>
        /// 数据日期
        /// </summary>
        public const string ReportDate = "ReportDate";
        /// <summary>
        /// 设备类型
        /// </summary>
        public const string DeviceType = "DeviceType";
        /// <summary>
        ///  操作时间
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
