/*
 * Converts between an integer state and a brush for WPF bindings in the schedule selector: state 1
 * becomes ScheduleSelector.EnableBrush and any other state becomes DisableBrush. The reverse
 * direction turns a brush back into 1 or 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Editor.Application.CustomControls.CustomScheduleSelector
{
    public class GridConverter : IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// The state is parsed from the value's ToString text, so the int 1 and the string "1" both
        /// count as enabled. Text that fails to parse leaves state at 0 and gives DisableBrush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int state = 0;
            int.TryParse(value.ToString(), out state);
            if (state == 1)
            {
                return ScheduleSelector.EnableBrush;
            }
            else
            {
                return ScheduleSelector.DisableBrush;
            }
        }

        /// <summary>
        /// Brushes are matched by ToString text rather than by reference, so any brush whose text
        /// equals EnableBrush's gives 1, and every other brush gives 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush brush = (Brush)value;
            if (brush.ToString().Equals(ScheduleSelector.EnableBrush.ToString()))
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
