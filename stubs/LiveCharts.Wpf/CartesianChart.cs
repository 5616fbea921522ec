// Stand-in for LiveCharts.Wpf.CartesianChart (LiveCharts.Wpf): a chart with X and Y axes.
namespace LiveCharts.Wpf
{
    public class CartesianChart : Chart
    {
        public AxesCollection AxisX { get; set; } = new AxesCollection();

        public AxesCollection AxisY { get; set; } = new AxesCollection();
    }
}
