/*
 * Holds a set of on/off switches that gate report features: the report list, the right-hand manage
 * pane, week, month and custom-range generation, PPT, PDF and Excel output, the base comparison
 * and account diagnosis reports, and the minute-level report. Every flag is a plain bool property
 * over a private field that starts as true. A new instance therefore enables everything, and
 * callers switch features off by setting flags to false. The class does no validation and raises
 * no change notification, so a reader sees only the value at the moment it reads.
 */
namespace Report.Model.Config
{
    /// <summary>
    /// 权限配置
    /// </summary>
    public class PermissionConfig
    {
        /// <summary>
        /// Backing fields are initialized inline rather than in a constructor; the class declares
        /// none, so the implicit parameterless constructor yields an all-true instance.
        /// </summary>
        private bool _isShowReportView = true;
        /// <summary>
        /// 是否显示报告列表
        /// </summary>
        public bool IsShowReportView
        {
            get { return _isShowReportView; }
            set { _isShowReportView = value; }
        }

        private bool _isShowManage = true;
        /// <summary>
        /// 是否显示右侧管理窗口
        /// </summary>
        public bool IsShowManage
        {
            get { return _isShowManage; }
            set { _isShowManage = value; }
        }

        /// <summary>
        /// Week, month and custom-range generation are separate flags, so any combination of the
        /// three modes can be offered independently.
        /// </summary>
        private bool _isShowWeek = true;
        /// <summary>
        /// 是否显示按周生成报告功能
        /// </summary>
        public bool IsShowWeek
        {
            get { return _isShowWeek; }
            set { _isShowWeek = value; }
        }

        private bool _isShowMonth = true;
        /// <summary>
        /// 是否显示按月生成报告功能
        /// </summary>
        public bool IsShowMonth
        {
            get { return _isShowMonth; }
            set { _isShowMonth = value; }
        }

        private bool _isShowCustom = true;
        /// <summary>
        /// 是否显示自定义时间生成报告功能
        /// </summary>
        public bool IsShowCustom
        {
            get { return _isShowCustom; }
            set { _isShowCustom = value; }
        }

        /// <summary>
        /// The three output formats are also independent, so hiding PPT leaves PDF and Excel
        /// untouched.
        /// </summary>
        private bool _isShowPPT = true;
        /// <summary>
        /// 是否显示PPT报告功能
        /// </summary>
        public bool IsShowPPT
        {
            get { return _isShowPPT; }
            set { _isShowPPT = value; }
        }

        private bool _isShowPDF = true;
        /// <summary>
        /// 是否显示PDF报告功能
        /// </summary>
        public bool IsShowPDF
        {
            get { return _isShowPDF; }
            set { _isShowPDF = value; }
        }

        private bool _isShowExcel = true;
        /// <summary>
        /// 是否显示Excel报告功能
        /// </summary>
        public bool IsShowExcel
        {
            get { return _isShowExcel; }
            set { _isShowExcel = value; }
        }

        private bool _isShowBaseReport = true;
        /// <summary>
        /// 是否显示基本对比报告功能
        /// </summary>
        public bool IsShowBaseReport
        {
            get { return _isShowBaseReport; }
            set { _isShowBaseReport = value; }
        }

        private bool _isShowAccountReport = true;
        /// <summary>
        /// 是否显示账户诊断报告功能
        /// </summary>
        public bool IsShowAccountReport
        {
            get { return _isShowAccountReport; }
            set { _isShowAccountReport = value; }
        }

        /// <summary>
        /// Unlike the others, this flag is phrased as availability rather than visibility, but it
        /// follows the same pattern and the same default of true.
        /// </summary>
        private bool _isMinValiable = true;
        /// <summary>
        /// 是否可用分钟报告功能
        /// </summary>
        public bool IsMinValiable
        {
            get { return _isMinValiable; }
            set { _isMinValiable = value; }
        }
    }
}
