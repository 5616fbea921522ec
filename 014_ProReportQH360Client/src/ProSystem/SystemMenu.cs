using System.Windows.Controls;

namespace Pro.ReportQH360Client.ProSystem
{
    /// <summary>
    /// 系统菜单: switch user and exit.
    /// </summary>
    public class SystemMenu : UserControl
    {
        public Button Button_Change { get; } = new Button();

        public Button Button_Exit { get; } = new Button();

        public SystemMenu()
        {
            var panel = new StackPanel();
            panel.Children.Add(Button_Change);
            panel.Children.Add(Button_Exit);
            Content = panel;
        }
    }
}
