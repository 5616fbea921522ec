namespace Report.Model.Report
{
    /// <summary>
    /// 图表数据搜索词
    /// </summary>
    public class ChartQuerywordModel
    {
        /// <summary>
        /// 搜索词
        /// </summary>
        public string Word { get; set; }

        /// <summary>
        /// 点击
        /// </summary>
        public double Click { get; set; }
    }
}
