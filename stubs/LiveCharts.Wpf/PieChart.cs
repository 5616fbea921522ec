// Stand-in for LiveCharts.Wpf.PieChart (LiveCharts.Wpf): a pie chart.
namespace LiveCharts.Wpf
{
    public class PieChart : Chart
    {
    }
}
