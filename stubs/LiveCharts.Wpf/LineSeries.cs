// Stand-in for LiveCharts.Wpf.LineSeries (LiveCharts.Wpf).
namespace LiveCharts.Wpf
{
    public class LineSeries : Series
    {
    }
}
