using System.Windows;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 设置备注: edits an account's remark; ReturnResult is true when confirmed, ReturnData holds
    /// the remark.
    /// </summary>
    public class AccountSetRemark : Window
    {
        private readonly TextBox TextBox_Remark = new TextBox() { Margin = new Thickness(10), MinWidth = 300 };

        public bool ReturnResult { get; private set; }

        public string ReturnData { get; private set; }

        public AccountSetRemark(string aRemark)
        {
            Title = "备注";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            TextBox_Remark.Text = aRemark ?? "";
            Button ok = new Button() { Content = "确定", IsDefault = true, Width = 70, Margin = new Thickness(5) };
            Button cancel = new Button() { Content = "取消", IsCancel = true, Width = 70, Margin = new Thickness(5) };
            ok.Click += (s, e) =>
            {
                ReturnData = TextBox_Remark.Text.Trim();
                ReturnResult = true;
                Close();
            };
            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel();
            panel.Children.Add(TextBox_Remark);
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
