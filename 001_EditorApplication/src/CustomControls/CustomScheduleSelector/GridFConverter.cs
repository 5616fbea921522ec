/*
 * WPF value converter for the schedule selector that turns every state into
 * ScheduleSelector.ForegroundBrush, and turns a brush back into 1 when its ToString text equals
 * that brush's text, otherwise 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Editor.Application.CustomControls.CustomScheduleSelector
{
    public class GridFConverter : IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// Every input, whether or not it parses, yields ForegroundBrush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int state = 0;
            int.TryParse(value.ToString(), out state);
            return ScheduleSelector.ForegroundBrush;
        }

        /// <summary>
        /// Matching is by ToString text, so a different brush object with the same text still
        /// returns 1.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = (Brush)value;
            if (brush.ToString().Equals(ScheduleSelector.ForegroundBrush.ToString()))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
