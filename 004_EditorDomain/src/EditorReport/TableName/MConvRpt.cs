using System.Data.SqlClient;
using Pro.Common;

namespace Editor.Domain.EditorReport.TableName
{
    /// <summary>
    /// 数据库表名
    /// </summary>
    public class EditorReportTable
    {
        /// <summary>
        /// 数据库信息
        /// </summary>
        public const string JW_DBInfo = "JW_DBInfo";
        
        /// <summary>
        /// 查询词报告
        /// </summary>
        public const string JW_QuerywordRpt = "JW_QuerywordRpt";

        /// <summary>
        /// 账户日报告
        /// </summary>
        public const string JW_AccountDailyRpt = "JW_AccountDailyRpt";

        /// <summary>
        /// 地域报告
        /// </summary>
        public const string JW_RegionRpt = "JW_RegionRpt";
        /// <summary>
        /// 关键词报告
        /// </summary>
        public const string JW_KeywordRpt = "JW_KeywordRpt";

        /// <summary>
        /// 日志报告
        /// </summary>
        public const string JW_LogRpt = "JW_LogRpt";

        /// <summary>
        /// 转化报告
        /// </summary>
        public const string JW_ConvRpt = "JW_ConvRpt";

        /// <summary>
        /// 自定义报告
        /// </summary>
        public const string JW_CustomRpt = "JW_CustomRpt";

        /// <summary>
        /// 追踪报告
        /// </summary>
        public const string JW_TrackingRpt = "JW_TrackingRpt";
    }

}

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// 转化报告
    /// </summary>
    public class MConvRpt : JW_ConvRpt
    {
    }
}
