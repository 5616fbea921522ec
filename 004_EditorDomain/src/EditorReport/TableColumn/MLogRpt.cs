using System.Data.SqlClient;
using Pro.Common;

namespace Editor.Domain.EditorReport.TableColumn
{
    /// <summary>
    /// 列名
    /// </summary>
    public class CLogRpt
    {
        /// <summary>
        /// 报告日期
        /// </summary>
        public const string ReportDate = "ReportDate";

        /// <summary>
        /// 状态
        /// </summary>
        public const string Status = "Status";

    }
}

namespace Editor.Domain.EditorReport
{
    /// <summary>
    /// 日志报告
    /// </summary>
    public class MLogRpt : JW_LogRpt
    {
    }
}
