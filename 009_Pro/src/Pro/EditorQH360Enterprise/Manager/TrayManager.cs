using System.Windows.Forms;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// 托盘: the program's tray icon; on exit it is taken away, so no icon is left behind.
    /// </summary>
    public class TrayManager
    {
        public static NotifyIcon Icon;

        public static void Exit()
        {
            if (Icon != null)
            {
                Icon.Visible = false;
                Icon.Dispose();
                Icon = null;
            }
        }
    }
}
