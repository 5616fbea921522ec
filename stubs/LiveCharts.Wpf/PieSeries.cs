// Stand-in for LiveCharts.Wpf.PieSeries (LiveCharts.Wpf).
namespace LiveCharts.Wpf
{
    public class PieSeries : Series
    {
    }
}
