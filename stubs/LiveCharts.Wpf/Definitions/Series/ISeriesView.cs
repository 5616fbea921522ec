// Stand-in for LiveCharts.Definitions.Series.ISeriesView (LiveCharts): a series on a chart.
namespace LiveCharts.Definitions.Series
{
    public interface ISeriesView
    {
        IChartValues Values { get; set; }

        string Title { get; set; }
    }
}
