// Stand-in for LiveCharts.SeriesCollection (LiveCharts): the series of a chart.
using System.Collections.ObjectModel;
using LiveCharts.Definitions.Series;

namespace LiveCharts
{
    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
    }
}
