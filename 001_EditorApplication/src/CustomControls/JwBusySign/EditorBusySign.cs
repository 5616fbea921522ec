using System.Windows;
using System.Windows.Controls;

namespace Editor.Application.CustomControls.JwBusySign
{
    /// <summary>
    /// 忙碌标识: shown while a panel loads, hidden when done.
    /// </summary>
    public class EditorBusySign : UserControl
    {
        public EditorBusySign()
        {
            Content = new ProgressBar { IsIndeterminate = true, Height = 4, VerticalAlignment = VerticalAlignment.Center };
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 开始忙碌
        /// </summary>
        public void Begin()
        {
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 结束忙碌
        /// </summary>
        public void End()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
