/*
 * Bundles the chosen and comparison date ranges with the account report rows for each range.
 */
using Editor.Domain.EditorDB;
using System.Collections.Generic;

namespace Pro.EditorQH360Enterprise.Controls.Account.Model
{
    /// <summary>
    /// 帐户报表数据对象
    /// </summary>
    public class AccountReportData
    {
        /// <summary>
        /// 选择的时间范围
        /// </summary>
        public DateRange SelectRange { get; set; }

        /// <summary>
        /// 对比的时间范围
        /// </summary>
        public DateRange ComparedRange { get; set; }

        /// <summary>
        /// 选中帐户
        /// </summary>
        public List<MAccountRpt> SelectReport;

        /// <summary>
        ///对比帐户
        /// </summary>
        public List<MAccountRpt> ComparedReport;


        public AccountReportData()
        {
            // Both lists start empty rather than null, so callers can add rows at once; the two
            // ranges stay null until set.
            SelectReport = new List<MAccountRpt>();
            ComparedReport = new List<MAccountRpt>();
        }
    }
}
