using Pro.Common;
using Report.Model.CommonEnum;

namespace Report.Model
{
    /// <summary>
    /// Report levels with explicit values 1 to 11; the numbers are the identity of each level, so
    /// new levels take the next free number rather than reusing or reordering one.
    /// </summary>
    public enum BaseReportLevel
    {
        /// <summary>
        /// Zero is kept as the unset level and carries no display label, so it never appears in a
        /// bound list.
        /// </summary>
        None = 0,
        /// <summary>
        ///  账户报告
        /// </summary>
        [AttachBinderData("账户报告")]
        BaseReport_Account = 1,
        /// <summary>
        /// 推广计划报告
        /// </summary>
        [AttachBinderData("计划报告")]
        BaseReport_Plan = 2,
        /// <summary>
        /// 推广组报告
        /// </summary>
        [AttachBinderData("单元报告")]
        BaseReport_Group = 3,
        /// <summary>
        /// 关键词报告
        /// </summary>
        [AttachBinderData("关键词报告")]
        BaseReport_Keyword = 4,
        /// <summary>
        /// 创意报告
        /// </summary>
        [AttachBinderData("创意报告")]
        BaseReport_Cretive = 5,
        /// <summary>
        /// 凤舞报告
        /// </summary>
        [AttachBinderData("凤舞报告")]
        BaseReport_Fengwu = 6,
        /// <summary>
        /// 子链报告
        /// </summary>
        [AttachBinderData("子链报告")]
        BaseReport_Sublink = 7,
        /// <summary>
        /// 图片报告
        /// </summary>
        [AttachBinderData("图片报告")]
        BaseReport_Image = 8,
        /// <summary>
        /// 电话报告
        /// </summary>
        [AttachBinderData("电话报告")]
        BaseReport_Phone = 9,
        /// <summary>
        /// App 报告
        /// </summary>
        [AttachBinderData("App报告")]
        BaseReport_App = 10,
        /// <summary>
        /// 搜索词报告
        /// </summary>
        [AttachBinderData("搜索词报告")]
        BaseReport_QueryWord = 11,
    }
}
