using System.Windows;
using System.Windows.Controls;

namespace Pro.ExControls.Windows
{
    /// <summary>
    /// 提示窗口: a text (Desc) and the buttons ButtonType names; DialogResult is true for OK/Yes.
    /// </summary>
    public class MessageWindow : PopupWindow
    {
        private readonly TextBlock desc = new TextBlock { TextWrapping = TextWrapping.Wrap };
        private readonly StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
        private MessageBoxButton buttonType = MessageBoxButton.OK;

        public string Desc
        {
            get { return desc.Text; }
            set { desc.Text = value; }
        }

        public MessageBoxButton ButtonType
        {
            get { return buttonType; }
            set { buttonType = value; AddButtons(); }
        }

        public MessageWindow()
        {
            var panel = new StackPanel();
            panel.Children.Add(desc);
            panel.Children.Add(buttons);
            Content = panel;
            SizeToContent = SizeToContent.WidthAndHeight;
            AddButtons();
        }

        private void AddButtons()
        {
            buttons.Children.Clear();
            bool two = buttonType != MessageBoxButton.OK;
            var ok = new Button { Content = two && buttonType != MessageBoxButton.OKCancel ? MessageBoxResult.Yes.ToString() : MessageBoxResult.OK.ToString(), IsDefault = true };
            ok.Click += (s, e) => DialogResult = true;
            buttons.Children.Add(ok);
            if (two)
            {
                var cancel = new Button { Content = buttonType == MessageBoxButton.OKCancel ? MessageBoxResult.Cancel.ToString() : MessageBoxResult.No.ToString(), IsCancel = true };
                cancel.Click += (s, e) => DialogResult = false;
                buttons.Children.Add(cancel);
            }
        }
    }
}
