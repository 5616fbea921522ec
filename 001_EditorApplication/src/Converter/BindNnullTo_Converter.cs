/*
 * A WPF value converter that shows a fixed placeholder title when the bound value is null or
 * empty, and turns that placeholder back into null when the binding writes back.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Editor.Application.Converter
{
    public class BindNnullTo_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || (string)value == string.Empty)
            {
                return "方案无标题";
            }
            else
            {
                return value;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only an exact match to the placeholder becomes null; any other text, including empty
            // text, passes back unchanged.
            if ((string)value == "方案无标题")
            {
                return null;
            }
            else
            {
                return value;
            }
        }
    }
}
