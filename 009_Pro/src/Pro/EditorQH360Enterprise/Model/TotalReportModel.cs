namespace Pro.EditorQH360Enterprise.Model
{
    /// <summary>
    /// 汇总报表: the totals of the selected accounts' reports that the report chart shows.
    /// </summary>
    public class TotalReportModel
    {
        public double Cost { get; set; }

        public long Click { get; set; }

        public long Impression { get; set; }
    }
}
