using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Pro.ExControls.UserControls.Filter
{
    /// <summary>
    /// 过滤标签栏: one label per header filter in force, each with a close button, and a button
    /// that clears all. Closing a label raises FilterHeaderCloseEvent with the column as sender.
    /// </summary>
    public class FilterLabelControl : UserControl
    {
        private readonly WrapPanel mPanel = new WrapPanel();
        private readonly Dictionary<string, FrameworkElement> mHeaderLabels = new Dictionary<string, FrameworkElement>();

        public event RoutedEventHandler FilterClearEvent;
        public event RoutedEventHandler FilterHeaderCloseEvent;
        public event RoutedEventHandler FilterTextCloseEvent;

        public FilterLabelControl()
        {
            Button clear = new Button { Content = "清空", Margin = new Thickness(2) };
            clear.Click += (s, e) =>
            {
                RoutedEventHandler handler = FilterClearEvent;
                if (handler != null) handler(this, e);
            };
            mPanel.Children.Add(clear);
            Content = mPanel;
        }

        /// <summary>
        /// 显示表头过滤的标签; a new text for a column replaces its old label.
        /// </summary>
        public void FilterHeaderContext(string aColumn, string aContext)
        {
            FrameworkElement old;
            if (mHeaderLabels.TryGetValue(aColumn, out old))
            {
                mPanel.Children.Remove(old);
                mHeaderLabels.Remove(aColumn);
            }
            if (string.IsNullOrEmpty(aContext))
            {
                return;
            }
            StackPanel label = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(2) };
            label.Children.Add(new TextBlock { Text = aContext, VerticalAlignment = VerticalAlignment.Center });
            Button close = new Button { Content = "×", Margin = new Thickness(2, 0, 0, 0) };
            close.Click += (s, e) =>
            {
                mPanel.Children.Remove(label);
                mHeaderLabels.Remove(aColumn);
                RoutedEventHandler handler = FilterHeaderCloseEvent;
                if (handler != null) handler(aColumn, e);
            };
            label.Children.Add(close);
            mHeaderLabels[aColumn] = label;
            mPanel.Children.Add(label);
        }

        /// <summary>
        /// 显示或隐藏所有表头过滤标签; hiding them also forgets them.
        /// </summary>
        public void FilterHeaderVisibilityAll(Visibility aVisibility)
        {
            foreach (FrameworkElement label in mHeaderLabels.Values)
            {
                label.Visibility = aVisibility;
                if (aVisibility != Visibility.Visible)
                {
                    mPanel.Children.Remove(label);
                }
            }
            if (aVisibility != Visibility.Visible)
            {
                mHeaderLabels.Clear();
            }
        }
    }
}
