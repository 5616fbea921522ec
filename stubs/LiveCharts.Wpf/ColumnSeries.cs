// Stand-in for LiveCharts.Wpf.ColumnSeries (LiveCharts.Wpf).
namespace LiveCharts.Wpf
{
    public class ColumnSeries : Series
    {
    }
}
