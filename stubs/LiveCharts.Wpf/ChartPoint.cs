// Stand-in for LiveCharts.ChartPoint (LiveCharts): one drawn point, handed to a label function.
namespace LiveCharts
{
    public class ChartPoint
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
