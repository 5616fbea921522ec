// Stand-in for Privonex.Login.Interface.IMenu (a menu that a program hands to the sign-in SDK's
// window) and MenuSettingChangedEventHandler (raised when the menu saved new options).
using System.Windows.Controls;
using Privonex.Login.Model;

namespace Privonex.Login.Interface
{
    public delegate void MenuSettingChangedEventHandler(AppSetting setting);

    public interface IMenu
    {
        event MenuSettingChangedEventHandler SettingChanged;

        UserControl GetContent();
    }
}
