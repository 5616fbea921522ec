using System;
using System.Data.SqlClient;
using Pro.Common;

namespace Editor.Domain.EditorReport.TableColumn
{
    /// <summary>
    /// 列名
    /// </summary>
    public class CAccountDailyRpt
    {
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
    /// <summary>
    /// Column names for the conversion report table. Each constant's value is the exact column
    /// name, so renaming a value breaks reads and writes against tables already stored locally.
    /// KeywordID, PlanID, GroupID, IdeaID, QueryWord, ReportDate and DeviceType are also the
    /// leading columns of the custom and tracking reports, and DeviceType is documented as 1 for
    /// computer and 2 for mobile. Reserved1 to Reserved6 are declared here and in the custom report
    /// with the same names, so keep the two lists in step if either changes.
    /// </summary>
    public class CConvRpt
    {
        /// <summary>
        /// 关键词ID
        /// </summary>
        public const string KeywordID = "KeywordID";

        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = "PlanID";

        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = "GroupID";

        /// <summary>
        /// 创意ID
        /// </summary>
        public const string IdeaID = "IdeaID";

        /// <summary>
        /// 查询词
        /// </summary>
        public const string QueryWord = "QueryWord";

        /// <summary>
        /// 报告日期
        /// </summary>
        public const string ReportDate = "ReportDate";

        /// <summary>
        /// 设备类型 1电脑，2移动
        /// </summary>
        public const string DeviceType = "DeviceType";

        /// <summary>
        /// 转化数
        /// </summary>
        public const string Conv = "Conv";

        /// <summary>
        /// 最后更新日期
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";

        /// <summary>
        /// reserved1
        /// </summary>
        public const string Reserved1 = "Reserved1";

        /// <summary>
        /// reserved2
        /// </summary>
        public const string Reserved2 = "Reserved2";

        /// <summary>
        /// reserved3
        /// </summary>
        public const string Reserved3 = "Reserved3";

        /// <summary>
        /// reserved4
        /// </summary>
        public const string Reserved4 = "Reserved4";

        /// <summary>
        /// reserved5
        /// </summary>
        public const string Reserved5 = "Reserved5";

        /// <summary>
        /// reserved6
        /// </summary>
        public const string Reserved6 = "Reserved6";
    }
    /// <summary>
    /// Column names for the custom report table, which stores conversation, customer and message
    /// counts next to the same identifying columns as the conversion report. Unlike the other
    /// report column sets, LastUpdateTime comes after the reserved columns here; the order of the
    /// constants has no effect on lookups, which go by name only.
    /// </summary>
    public class CCustomRpt
    {
        /// <summary>
        /// 关键词ID
        /// </summary>
        public const string KeywordID = "KeywordID";

        /// <summary>
        /// 计划ID
        /// </summary>
        public const string PlanID = "PlanID";

        /// <summary>
        /// 单元ID
        /// </summary>
        public const string GroupID = "GroupID";

        /// <summary>
        /// 创意ID
        /// </summary>
        public const string IdeaID = "IdeaID";

        /// <summary>
        /// 查询词
        /// </summary>
        public const string QueryWord = "QueryWord";

        /// <summary>
        /// 报告日期
        /// </summary>
        public const string ReportDate = "ReportDate";

        /// <summary>
        /// 设备类型 1电脑，2移动
        /// </summary>
        public const string DeviceType = "DeviceType";

        /// <summary>
        /// 有效会话数
        /// </summary>
        public const string UsefulConversation = "UsefulConversation";

        /// <summary>
        /// 总会话数
        /// </summary>
        public const string SumConversation = "SumConversation";

        /// <summary>
        /// 有效客户数
        /// </summary>
        public const string UsefulCustomer = "UsefulCustomer";

        /// <summary>
        /// 总客户数
        /// </summary>
        public const string SumCustomer = "SumCustomer";

        /// <summary>
        /// 访客消息数
        /// </summary>
        public const string Message = "Message";

        /// <summary>
        /// 总消息数
        /// </summary>
        public const string SumMessage = "SumMessage";

        /// <summary>
        /// reserved1
        /// </summary>
        public const string Reserved1 = "Reserved1";

        /// <summary>
        /// reserved2
        /// </summary>
        public const string Reserved2 = "Reserved2";

        /// <summary>
        /// reserved3
        /// </summary>
        public const string Reserved3 = "Reserved3";

        /// <summary>
        /// reserved4
        /// </summary>
        public const string Reserved4 = "Reserved4";

        /// <summary>
        /// reserved5
        /// </summary>
        public const string Reserved5 = "Reserved5";

        /// <summary>
        /// reserved6
        /// </summary>
        public const string Reserved6 = "Reserved6";

        /// <summary>
        /// 最后更新日期
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
    /// <summary>
    /// Column names for the database information table. Version and LastUpdateTime are its only
    /// declared columns, so anything that reads or writes the stored database version must use
    /// these two names exactly as written.
    /// </summary>
    public class CDBInfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        public const string Version = "Version";

        /// <summary>
        /// 最后更新日期
        /// </summary>
        public const string LastUpdateTime = "LastUpdateTime";
    }
}

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// 数据库信息
    /// </summary>
    public class MDBInfo : JW_DBInfo
    {
    }
}
