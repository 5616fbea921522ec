// Stand-in for LiveCharts.LegendLocation (LiveCharts): where a chart puts its legend.
namespace LiveCharts
{
    public enum LegendLocation
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
    }
}
