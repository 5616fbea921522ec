using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Pro.ExControls.UserControls
{
    /// <summary>
    /// 错误提示: the line on an edit panel that shows the record's validation error, hidden
    /// while there is none.
    /// </summary>
    public class ErrorControl : UserControl
    {
        private readonly TextBlock mText = new TextBlock { Foreground = Brushes.Red, TextWrapping = TextWrapping.Wrap };

        public ErrorControl()
        {
            Content = mText;
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 显示错误; an empty message hides the line.
        /// </summary>
        public void ShowError(string aMessage)
        {
            mText.Text = aMessage ?? string.Empty;
            Visibility = string.IsNullOrEmpty(aMessage) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
