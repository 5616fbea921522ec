using System.Windows;
using System.Windows.Controls;
using Privonex.Login.Interface;

namespace Pro.EditorQH360Enterprise.ProSystem
{
    /// <summary>
    /// 登录菜单: the menu that the sign-in window shows; its update button looks for a new
    /// version.
    /// </summary>
    public class LoginMenu : UserControl, IMenu
    {
        private Window ParentWindow = null;

        public event MenuSettingChangedEventHandler SettingChanged;

        public Button Button_Update { get; } = new Button() { Content = "检查更新" };

        public LoginMenu(Window owner)
        {
            ParentWindow = owner;
            Button_Update.Click += (s, e) => Update.UpdateManager.StartUpdate();
            var panel = new StackPanel() { Orientation = Orientation.Horizontal };
            panel.Children.Add(Button_Update);
            Content = panel;
        }

        public UserControl GetContent()
        {
            return this;
        }
    }
}
