using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;

namespace Editor.Domain.Common.Export
{
    /// <summary>
    /// 导出设置：文件、导出类型、是否导出ID、报告筛选
    /// </summary>
    public class ExportSelectModel
    {
        /// <summary>
        /// 导出文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 导出类型
        /// </summary>
        public EExportSelectType ExportType { get; set; }

        /// <summary>
        /// 是否导出ID列
        /// </summary>
        public bool NeedID { get; set; }

        private GridReportFilter _ReportFilter = new GridReportFilter();
        /// <summary>
        /// 报告数据筛选
        /// </summary>
        public GridReportFilter ReportFilter { get { return this._ReportFilter; } set { this._ReportFilter = value; } }
    }
}
