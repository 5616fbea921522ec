// Stand-in for LiveCharts.Wpf.AxesCollection (LiveCharts.Wpf): the axes of one direction.
using System.Collections.ObjectModel;

namespace LiveCharts.Wpf
{
    public class AxesCollection : ObservableCollection<Axis>
    {
    }
}
