using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 应用商店: the app store's place in the main window.
    /// </summary>
    public class ModuleAppStore : UserControl
    {
        public Grid AppStoreContainer { get; } = new Grid();

        public ModuleAppStore()
        {
            Content = AppStoreContainer;
        }
    }
}
