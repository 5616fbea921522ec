using System;

namespace Pro.EditorQH360Enterprise.Controls.Account.Model
{
    /// <summary>
    /// 日期范围
    /// </summary>
    public class DateRange
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDte { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDte { get; set; }
    }
}
