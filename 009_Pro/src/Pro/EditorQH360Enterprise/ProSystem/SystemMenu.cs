using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.ProSystem
{
    /// <summary>
    /// 系统菜单: switch user and exit.
    /// </summary>
    public class SystemMenu : UserControl
    {
        public Button Button_Change { get; } = new Button() { Content = "切换用户" };

        public Button Button_Exit { get; } = new Button() { Content = "退出" };

        public SystemMenu()
        {
            var panel = new StackPanel();
            panel.Children.Add(Button_Change);
            panel.Children.Add(Button_Exit);
            Content = panel;
        }
    }
}
