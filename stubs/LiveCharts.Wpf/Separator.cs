// Stand-in for LiveCharts.Wpf.Separator (LiveCharts.Wpf): an axis' separator; Step is the
// distance between shown labels.
using System.Windows;

namespace LiveCharts.Wpf
{
    public class Separator : FrameworkElement
    {
        public double Step { get; set; }
    }
}
