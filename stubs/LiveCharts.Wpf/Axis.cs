// Stand-in for LiveCharts.Wpf.Axis (LiveCharts.Wpf): a chart axis with its labels, label
// formatter, title, separator and colour.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public class Axis : FrameworkElement
    {
        public IList<string> Labels { get; set; }

        public Func<double, string> LabelFormatter { get; set; }

        public string Title { get; set; }

        public Separator Separator { get; set; } = new Separator();

        public AxisPosition Position { get; set; }

        public Brush Foreground { get; set; }
    }
}
