using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Editor.Application.AppSystem
{
    /// <summary>
    /// 列设置: a check box a column to show or hide it, and whether to keep the choice
    /// (IsSaveLine); the items are edited in place, ShowDialog gives true on OK.
    /// </summary>
    public class SystemColumnOption : Window
    {
        private readonly CheckBox CheckBox_Save = new CheckBox() { Content = "保存设置", IsChecked = true, Margin = new Thickness(5) };

        /// <summary>
        /// 保存设置
        /// </summary>
        public bool IsSaveLine { get; private set; }

        public SystemColumnOption(ref ObservableCollection<ColumnItem> aItems)
        {
            Title = "列设置";
            Width = 260;
            Height = 420;
            ShowInTaskbar = false;

            ItemsControl list = new ItemsControl() { ItemsSource = aItems, Margin = new Thickness(10) };
            FrameworkElementFactory check = new FrameworkElementFactory(typeof(CheckBox));
            check.SetBinding(CheckBox.ContentProperty, new Binding("DisplayName"));
            check.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsShow") { Mode = BindingMode.TwoWay });
            list.ItemTemplate = new DataTemplate() { VisualTree = check };

            Button ok = new Button() { Content = "确定", IsDefault = true, Width = 70, Margin = new Thickness(5) };
            Button cancel = new Button() { Content = "取消", IsCancel = true, Width = 70, Margin = new Thickness(5) };
            ok.Click += (s, e) =>
            {
                IsSaveLine = CheckBox_Save.IsChecked == true;
                DialogResult = true;
            };
            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(CheckBox_Save);
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(new ScrollViewer() { Content = list });
            Content = panel;
        }
    }
}
