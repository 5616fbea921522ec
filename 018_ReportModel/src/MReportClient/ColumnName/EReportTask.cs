using System.Windows;
using Pro.Common;

namespace Report.Model.MReportClient.ColumnName
{
    /// <summary>
    /// 报告导出任务
    /// </summary>
    public class EReportTask
    {
        /// <summary>
        /// 报告任务唯一标识
        /// </summary>
        public const string TaskUuid = "TaskUuid";
        /// <summary>
        /// 账户ID
        /// </summary>
        public const string AccountID = "AccountID";
        /// <summary>
        /// 报告类型
        /// </summary>
        public const string ReportType = "ReportType";
        /// <summary>
        /// 报告开始日期
        /// </summary>
        public const string ReportStartDate = "ReportStartDate";
        /// <summary>
        /// 报告结束日期
        /// </summary>
        public const string ReportEndDate = "ReportEndDate";
        /// <summary>
        /// 报告详情，存储结构化的JSON
        /// </summary>
        public const string ReportDetails = "ReportDetails";
        /// <summary>
        /// 下载完成后保存文件的文件名
        /// </summary>
        public const string FileName = "FileName";
        /// <summary>
        /// 文件后缀
        /// </summary>
        public const string FileExtension = "FileExtension";
        /// <summary>
        /// 任务创建时间
        /// </summary>
        public const string TaskCreateTime = "TaskCreateTime";
        /// <summary>
        /// 任务状态
        /// </summary>
        public const string TaskStatus = "TaskStatus";
        /// <summary>
        /// 备注
        /// </summary>
        public const string Remark = "Remark";
    }
}
