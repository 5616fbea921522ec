/*
 * Holds the settings for one optimization report: current and comparison date ranges, output
 * format and file name, account identity, and flags for the report's sections. The constructor
 * defaults to Excel output, an empty file name and account name, ReportType.CreateWord and IsCloud
 * true. Every other field keeps its type's default until the caller sets it.
 */
using Report.Model;
using System;

namespace Report.Bll.BReportFactory.OptimizeReport
{
    public class OptimizeReportConfig
    {
        //报告生成的日期范围 计算包含 YYYY-MM-dd开始时间，结束时间
        public DateTime CurrentEndDate;
        /// <summary>
        /// The loader uses CurrentStartDate and CurrentEndDate to bound every current-period query.
        /// </summary>
        public DateTime CurrentStartDate;
        ///生成报告格式
        public FileExtension Extension;
        //报告保存的路径+名称（不包含扩展名）
        public string FileName;
        //对比起始日期
        public DateTime RelativeEndDate;
        /// <summary>
        /// RelativeStartDate and RelativeEndDate bound the comparison period that fills the Ref
        /// lists.
        /// </summary>
        public DateTime RelativeStartDate;
        ///竞品账户ID
        public string CompeteAccountID;
        public ReportType OptimizeReportType;
        public DeviceType DeviceType;
        public bool IsSuggest;
        //是否开启全视图功能
        public bool IsTotalView;
        public bool IsBudget;
        public bool IsCost;
        public bool IsCostView;
        public bool IsTopData;    //是否包含 TOP 创意Word/计划/搜索词数据
        public bool IsTopSearchword;    //是否包含 TOP 创意Word/计划/搜索词数据

        public bool IsCircleDate;

        public bool IsCloud;
        //当前生成得账户ID
        public long AccountID;
        public string AccountName;

        public Report.Model.CommonEnum.EDateType DateType;

        public OptimizeReportConfig()
        {
            this.Extension = FileExtension.EXCEL;
            this.FileName = "";
            this.OptimizeReportType = ReportType.CreateWord;
            this.IsCloud = true;
            this.AccountName = string.Empty;
        }

    }
}
