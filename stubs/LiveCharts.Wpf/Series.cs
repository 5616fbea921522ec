// Stand-in for LiveCharts.Wpf.Series.Series (LiveCharts.Wpf): the base of the drawn series; it
// keeps the values, title, brushes and label function that the screens set.
using System;
using System.Windows.Controls;
using System.Windows.Media;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Wpf
{
    public abstract class Series : Control, ISeriesView
    {
        public IChartValues Values { get; set; }

        public string Title { get; set; }

        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public Func<ChartPoint, string> LabelPoint { get; set; }

        /// <summary>The index of the Y axis that this series is drawn against.</summary>
        public int ScalesYAt { get; set; }
    }
}
