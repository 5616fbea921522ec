/*
 * Pairs a selected date range and a comparison range with the MAccountRpt rows for each, for
 * side-by-side report comparison; the two report lists are public fields that callers fill
 * directly.
 */
using System.Collections.Generic;
using Report.Model.ReportDB;

namespace Report.Model.Common
{
    /// <summary>
    /// 报表对比面板报表数据
    /// </summary>
    public class AccountReportData
    {
        private DateRange _SelectRange;
        private DateRange _ComparedRange;
        /// <summary>
        /// 选中的时间段
        /// </summary>
        public DateRange SelectRange
        {
            get { return _SelectRange; }
            set { _SelectRange = value; }
        }
        /// <summary>
        /// 对比的时间段
        /// </summary>
        public DateRange ComparedRange
        {
            get { return _ComparedRange; }
            set { _ComparedRange = value; }
        }
        /// <summary>
        /// 选中的时间段的报表
        /// </summary>
        public List<MAccountRpt> SelectReport;
        /// <summary>
        /// 对比时间段的报表
        /// </summary>
        public List<MAccountRpt> ComparedReport;

        /// <summary>
        /// Both lists start empty rather than null, so callers can add rows at once; the two ranges
        /// are not set here.
        /// </summary>
        public AccountReportData()
        {
            SelectReport = new List<MAccountRpt>();
            ComparedReport = new List<MAccountRpt>();
        }
    }
}
