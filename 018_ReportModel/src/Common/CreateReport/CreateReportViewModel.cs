namespace Report.Model.Common.CreateReport
{
    /// <summary>
    /// Progress of one report-building step; StepCurrentValue is measured against StepMaxValue for
    /// that step.
    /// </summary>
    public class CreateReportViewModel
    {
        /// <summary>
        /// 步骤
        /// </summary>
        public DownloadReportValueStep Step { get; set; }

        /// <summary>
        /// 步骤当前的值
        /// </summary>
        public double StepCurrentValue { get; set; }

        /// <summary>
        /// 步骤最大值
        /// </summary>
        public double StepMaxValue { get; set; }
    }
}
