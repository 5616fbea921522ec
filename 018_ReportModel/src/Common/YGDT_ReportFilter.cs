using System;

namespace Report.Model.Common
{
    /// <summary>
    /// 数据比较的日期筛选
    /// </summary>
    public class DateFilter
    {
        /// <summary>
        /// 比较的目标期间
        /// </summary>
        public DateRange CurrentDate;
        /// <summary>
        /// 比较的基础期间
        /// </summary>
        public DateRange RefDate;
    }

    /// <summary>
    /// 具体日期范围
    /// </summary>
    public class DateRange
    {
        /// <summary>
        /// Default DateTime is MinValue, so an unset range starts there. No ordering between start
        /// and end is enforced.
        /// </summary>
        private DateTime _startDate;
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        private DateTime _endDate;
        /// <summary>
        /// 截至日期
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
    }
}
