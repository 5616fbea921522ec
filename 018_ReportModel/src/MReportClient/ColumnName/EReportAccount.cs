using System.Windows;
using Pro.Common;

namespace Report.Model.MReportClient.ColumnName
{
    /// <summary>
    /// 报告账户信息备注
    /// </summary>
    public class EReportAccount
    {
        /// <summary>
        /// 谷歌用户ID
        /// </summary>
        public const string CrmAdwordsID = "CrmAdwordsID";
        /// <summary>
        /// 企业全称
        /// </summary>
        public const string CompanyName = "CompanyName";
        /// <summary>
        /// 是否发送短信
        /// </summary>
        public const string IsSendSms = "IsSendSms";
        /// <summary>
        /// Email模板
        /// </summary>
        public const string EmailTemplate = "EmailTemplate";
        /// <summary>
        /// 是否忽略导出
        /// </summary>
        public const string IsIgnore = "IsIgnore";
        /// <summary>
        /// 账户状态
        /// </summary>
        public const string Status = "Status";
        /// <summary>
        /// 备注
        /// </summary>
        public const string Remark = "Remark";
    }
}
