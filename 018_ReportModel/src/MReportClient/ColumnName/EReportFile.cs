using System.Windows;
using Pro.Common;

namespace Report.Model.MReportClient.ColumnName
{
    /// <summary>
    /// 报告文件
    /// </summary>
    public class EReportFile
    {
        /// <summary>
        /// 文件唯一标识
        /// </summary>
        public const string FileUuid = "FileUuid";
        /// <summary>
        /// 账户ID
        /// </summary>
        public const string AccountID = "AccountID";
        /// <summary>
        /// 账户名称
        /// </summary>
        public const string AccountName = "AccountName";
        /// <summary>
        /// 设备类型
        /// </summary>
        public const string DeviceType = "DeviceType";
        /// <summary>
        /// 报告开始日期
        /// </summary>
        public const string ReportStartDate = "ReportStartDate";
        /// <summary>
        /// 报告结束日期
        /// </summary>
        public const string ReportEndDate = "ReportEndDate";
        /// <summary>
        /// 报告类型
        /// </summary>
        public const string ReportType = "ReportType";
        /// <summary>
        /// 报告详情，存储结构化的JSON
        /// </summary>
        public const string ReportDetails = "ReportDetails";
        /// <summary>
        /// 文件名
        /// </summary>
        public const string FileName = "FileName";
        /// <summary>
        /// 文件后缀
        /// </summary>
        public const string FileExtension = "FileExtension";
        /// <summary>
        /// 文件创建时间
        /// </summary>
        public const string FileCreateTime = "FileCreateTime";
        /// <summary>
        /// 文件状态
        /// </summary>
        public const string FileStatus = "FileStatus";
        /// <summary>
        /// 文件发送时间
        /// </summary>
        public const string FileSendTime = "FileSendTime";
        /// <summary>
        /// 文件发送详情
        /// </summary>
        public const string FileSendDetails = "FileSendDetails";
        /// <summary>
        /// 备注
        /// </summary>
        public const string Remark = "Remark";
    }
}
