using Pro.EditorQH360Enterprise.Controls.Account.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 选择报表时间: the report period and the period it is compared with (by default the last
    /// 7 days and the 7 days before them); ReturnResult is true when confirmed.
    /// </summary>
    public class SelectReportDate : Window
    {
        private static SelectReportDate mInstance;

        private readonly DatePicker DatePicker_Start = new DatePicker() { Margin = new Thickness(5) };
        private readonly DatePicker DatePicker_End = new DatePicker() { Margin = new Thickness(5) };
        private readonly DatePicker DatePicker_ComparedStart = new DatePicker() { Margin = new Thickness(5) };
        private readonly DatePicker DatePicker_ComparedEnd = new DatePicker() { Margin = new Thickness(5) };

        public bool ReturnResult { get; private set; }

        public ReportDateRangeModel ReturnData { get; private set; }

        /// <summary>
        /// 获取实例: a new window each time (a closed window cannot be shown again); the
        /// dates chosen last are kept.
        /// </summary>
        public static SelectReportDate GetInstance()
        {
            SelectReportDate window = new SelectReportDate();
            if (mInstance != null && mInstance.ReturnData != null)
            {
                window.SetRange(mInstance.ReturnData);
            }
            mInstance = window;
            return window;
        }

        private SelectReportDate()
        {
            Title = "选择报表时间";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            DateTime today = DateTime.Today;
            DatePicker_Start.SelectedDate = today.AddDays(-7);
            DatePicker_End.SelectedDate = today.AddDays(-1);
            DatePicker_ComparedStart.SelectedDate = today.AddDays(-14);
            DatePicker_ComparedEnd.SelectedDate = today.AddDays(-8);

            Grid grid = new Grid() { Margin = new Thickness(10) };
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            AddRow(grid, 0, "报表时间", DatePicker_Start, DatePicker_End);
            AddRow(grid, 1, "对比时间", DatePicker_ComparedStart, DatePicker_ComparedEnd);

            Button ok = new Button() { Content = "确定", IsDefault = true, Width = 70, Margin = new Thickness(5) };
            Button cancel = new Button() { Content = "取消", IsCancel = true, Width = 70, Margin = new Thickness(5) };
            ok.Click += Button_OK_Click;
            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel();
            panel.Children.Add(grid);
            panel.Children.Add(buttons);
            Content = panel;
        }

        private static void AddRow(Grid aGrid, int aRow, string aText, DatePicker aStart, DatePicker aEnd)
        {
            aGrid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            TextBlock label = new TextBlock() { Text = aText, VerticalAlignment = VerticalAlignment.Center };
            UIElement[] items = { label, aStart, aEnd };
            for (int i = 0; i < items.Length; i++)
            {
                Grid.SetRow(items[i], aRow);
                Grid.SetColumn(items[i], i);
                aGrid.Children.Add(items[i]);
            }
        }

        private void SetRange(ReportDateRangeModel aRange)
        {
            DatePicker_Start.SelectedDate = aRange.SelectRange.StartDte;
            DatePicker_End.SelectedDate = aRange.SelectRange.EndDte;
            DatePicker_ComparedStart.SelectedDate = aRange.ComparedRange.StartDte;
            DatePicker_ComparedEnd.SelectedDate = aRange.ComparedRange.EndDte;
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            if (DatePicker_Start.SelectedDate == null || DatePicker_End.SelectedDate == null
                || DatePicker_ComparedStart.SelectedDate == null || DatePicker_ComparedEnd.SelectedDate == null
                || DatePicker_Start.SelectedDate > DatePicker_End.SelectedDate
                || DatePicker_ComparedStart.SelectedDate > DatePicker_ComparedEnd.SelectedDate)
            {
                return;
            }
            ReturnData = new ReportDateRangeModel()
            {
                SelectRange = new DateRange() { StartDte = DatePicker_Start.SelectedDate.Value, EndDte = DatePicker_End.SelectedDate.Value },
                ComparedRange = new DateRange() { StartDte = DatePicker_ComparedStart.SelectedDate.Value, EndDte = DatePicker_ComparedEnd.SelectedDate.Value }
            };
            ReturnResult = true;
            Close();
        }

        /// <summary>
        /// 显示: modal over the main window.
        /// </summary>
        public void ToShowDialog()
        {
            ReturnResult = false;
            if (System.Windows.Application.Current != null && System.Windows.Application.Current.MainWindow != this)
            {
                Owner = System.Windows.Application.Current.MainWindow;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            ShowDialog();
        }
    }
}
