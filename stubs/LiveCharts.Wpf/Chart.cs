// Stand-in for LiveCharts.Wpf.Charts.Base.Chart (LiveCharts.Wpf): the base of the charts; it keeps
// the series and display settings that the screens set.
using System;
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    public abstract class Chart : Control
    {
        public SeriesCollection Series { get; set; } = new SeriesCollection();

        public LegendLocation LegendLocation { get; set; }

        public TimeSpan AnimationsSpeed { get; set; }

        public double ZoomingSpeed { get; set; }

        public bool DisableAnimations { get; set; }
    }
}
