// Stand-in for LiveCharts.IChartValues (LiveCharts): the values a series draws.
using System.Collections;

namespace LiveCharts
{
    public interface IChartValues : IList
    {
        void AddRange(IEnumerable aValues);
    }
}
