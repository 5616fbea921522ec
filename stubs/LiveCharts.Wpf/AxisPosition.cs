// Stand-in for LiveCharts.AxisPosition (LiveCharts): the side an axis is drawn on.
namespace LiveCharts
{
    public enum AxisPosition
    {
        LeftBottom,
        RightTop,
    }
}
