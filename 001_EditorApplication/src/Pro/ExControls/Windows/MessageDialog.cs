using System.Windows;

namespace Pro.ExControls.Windows
{
    /// <summary>
    /// 消息框: the editor's message dialog, shown over the active window.
    /// </summary>
    public static class MessageDialog
    {
        public static MessageBoxResult Show(string aMessage, string aCaption = "", MessageBoxButton aButton = MessageBoxButton.OK)
        {
            Window owner = null;
            if (System.Windows.Application.Current != null)
            {
                foreach (Window window in System.Windows.Application.Current.Windows)
                {
                    if (window.IsActive)
                    {
                        owner = window;
                        break;
                    }
                }
            }
            return owner == null
                ? MessageBox.Show(aMessage, aCaption, aButton)
                : MessageBox.Show(owner, aMessage, aCaption, aButton);
        }
    }
}
