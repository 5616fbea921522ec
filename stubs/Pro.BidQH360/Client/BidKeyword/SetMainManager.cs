// Stand-in for Pro.BidQH360.Client.BidKeyword.SetMainManager (the 360 bidding library's link to
// the main window): it keeps the main window's state and how often the permission controls were
// refreshed; the bidding views themselves are not rebuilt.
using System.Windows;

namespace Pro.BidQH360.Client.BidKeyword
{
    public static class SetMainManager
    {
        public static WindowState MainWindowState { get; private set; }

        public static int PermissionRefreshCount { get; private set; }

        public static void WindowStateChange(WindowState aState)
        {
            MainWindowState = aState;
        }

        /// <summary>
        /// 刷新权限控件: the bidding views read the permission that AppGlobal holds again.
        /// </summary>
        public static void ToFreshPermissionControl()
        {
            PermissionRefreshCount++;
        }
    }
}
