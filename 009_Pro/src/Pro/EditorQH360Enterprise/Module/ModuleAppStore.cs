using System.Windows.Controls;
using Pro.EditorQH360Enterprise.Module.AppStoreModule;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 应用商店: the app store's place in the main window; it shows the store (AppStoreMain).
    /// </summary>
    public class ModuleAppStore : UserControl
    {
        public Grid AppStoreContainer { get; } = new Grid();

        public ModuleAppStore()
        {
            Content = AppStoreContainer;
            AppStoreContainer.Children.Add(new AppStoreMain());
        }
    }
}
