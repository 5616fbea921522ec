/*
 * Carries the criteria used to pick report files: account id and name, report dimension, device
 * type, a start and end date, a report level and a single-day flag. Each property is an
 * independent get/set pair with no checks, so IsSingleDay is set on its own rather than derived
 * from StartDate and EndDate.
 */
using System;

namespace Report.Model.Common
{
    /// <summary>
    /// 文件过滤的基类
    /// </summary>
    public class BaseReportFileFilter
    {
        /// <summary>
        /// 账户编号
        /// </summary>
        private long _AccountId;
        public long AccountId
        {
            get { return _AccountId; }
            set { _AccountId = value; }
        }
        /// <summary>
        /// 报表维度
        /// </summary>
        private ReportMold _ReportMold;
        public ReportMold ReportMold
        {
            get { return _ReportMold; }
            set { _ReportMold = value; }
        }
        /// <summary>
        /// 设备类型
        /// </summary>
        private DeviceType _DeviceType;
        public DeviceType DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        /// <summary>
        /// 起始时间
        /// </summary>
        private DateTime _StartDate;
        /// <summary>
        /// StartDate and EndDate are DateTime value types, so they hold DateTime.MinValue until
        /// assigned.
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }
        /// <summary>
        /// 截止时间
        /// </summary>
        private DateTime _EndDate;
        public DateTime EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        /// <summary>
        /// 报表级别
        /// </summary>
        private BaseReportLevel _ReportLevel;
        public BaseReportLevel ReportLevel
        {
            get { return _ReportLevel; }
            set { _ReportLevel = value; }
        }
        /// <summary>
        /// 是否单日报表
        /// </summary>
        private bool _IsSingleDay;
        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        public bool IsSingleDay
        {
            get { return _IsSingleDay; }
            set { _IsSingleDay = value; }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        private string _AccountName;
        /// <summary>
        /// AccountName is kept next to AccountId but not looked up from it; it stays null until
        /// assigned.
        /// </summary>
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
    }
}
