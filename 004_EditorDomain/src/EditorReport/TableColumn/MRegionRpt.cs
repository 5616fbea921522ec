using System.Data.SqlClient;
using Pro.Common;

namespace Editor.Domain.EditorReport.TableColumn
{
    /// <summary>
    /// 列名
    /// </summary>
    public class CRegionRpt
    {
        /// <summary>
        /// 地域ID
        /// </summary>
        public const string RegionID = "RegionID";
        
        /// <summary>
        /// 单元名称
        /// </summary>
        public const string GroupName = "GroupName";

        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = "GroupID";

        /// <summary>
        /// 计划名称
        /// </summary>
        public const string PlanName = "PlanName";

        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = "PlanID";

        /// <summary>
        /// 点击
        /// </summary>
        public const string Click = "Click";

        /// <summary>
        /// 消费
        /// </summary>
        public const string Cost = "Cost";

        /// <summary>
        /// 展现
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
        /// 报告日期
        /// </summary>
        public const string ReportDate = "ReportDate";

        /// <summary>
        /// 设备类型
        /// </summary>
        public const string DeviceType = "DeviceType";

        /// <summary>
        /// 最后更新日期
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// 地域报告
    /// </summary>
    public class MRegionRpt : JW_RegionRpt
    {
    }
}
