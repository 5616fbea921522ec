// Stand-in for LiveCharts.ChartValues<T> (LiveCharts): a list of a series' values.
using System.Collections;
using System.Collections.Generic;

namespace LiveCharts
{
    public class ChartValues<T> : List<T>, IChartValues
    {
        public void AddRange(IEnumerable aValues)
        {
            foreach (object value in aValues)
            {
                Add((T)value);
            }
        }
    }
}
