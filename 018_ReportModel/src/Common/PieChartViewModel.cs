namespace Report.Model.Common
{
    /// <summary>
    /// Pie counterpart of the chart model: each side holds one value of T rather than a list, and
    /// there is no date series.
    /// </summary>
    public class PieChartViewModel<T>
    {
        /// <summary>
        /// PC数据
        /// </summary>
        public T PC_Vaule { get; set; }

        /// <summary>
        /// MO数据
        /// </summary>
        public T MO_Value { get; set; }

        /// <summary>
        /// 全部数据
        /// </summary>
        public T All_Value { get; set; }

        /// <summary>
        /// PC图表的标题
        /// </summary>
        public string PC_Title { get; set; }

        /// <summary>
        /// MO图表的标题
        /// </summary>
        public string MO_Title { get; set; }

        /// <summary>
        /// 全部图表的标题
        /// </summary>
        public string All_Title { get; set; }

        /// <summary>
        /// PC图表是否只有一组数据
        /// </summary>
        public bool PC_Single { get; set; }

        /// <summary>
        /// MO图表是否只有一组数据
        /// </summary>
        public bool Mo_Singel { get; set; }

        /// <summary>
        /// No field is set here, so every value and title starts as null or false.
        /// </summary>
        public PieChartViewModel()
        {
        }
    }
}
