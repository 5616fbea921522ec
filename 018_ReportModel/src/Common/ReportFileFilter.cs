/*
 * Carries the account, report category, device type and date range used to pick report files. Each
 * property only reads and writes its field, so no check keeps StartDate before EndDate.
 */
using System;

namespace Report.Model.Common
{
    /// <summary>
    /// StartDate and EndDate are stored in fields named startTime and endTime, and unset dates stay
    /// DateTime's default.
    /// </summary>
    public class ReportFileFilter
    {
        //账户ID
        private long accountId;
        //报告类型
        private ReportCatagory reportType;
        //设备类型
        private DeviceType deviceType;
        //开始时间
        private DateTime startTime;
        //截止时间
        private DateTime endTime;
        /// <summary>
        /// 账户ID
        /// </summary>
        public long AccountId { get { return accountId; } set { accountId = value; } }
        /// <summary>
        /// 报告类型
        /// </summary>
        public ReportCatagory ReportType { get { return reportType; } set { reportType = value; } }
        /// <summary>
        /// 设备类型
        /// </summary>
        public DeviceType DeviceType { get { return deviceType; } set { deviceType = value; } }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDate { get { return startTime; } set { startTime = value; } }
        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime EndDate { get { return endTime; } set { endTime = value; } }
    }
}
