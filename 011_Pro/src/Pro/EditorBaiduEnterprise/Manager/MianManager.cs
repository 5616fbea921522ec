using System;
using System.Windows;
using AppLogging;
using Pro.EditorBaiduEnterprise.Controls.NewGuided;

namespace Pro.EditorBaiduEnterprise.Manager
{
    /// <summary>
    /// 主窗口管理: the main window and the popups that PopupManager shows in turn. Each popup step
    /// ends with PopupManager.SetManual, so the next step can start.
    /// </summary>
    public class MianManager
    {
        /// <summary>
        /// 主窗口
        /// </summary>
        public static Window Main { get; set; }

        /// <summary>
        /// 新手引导: the welcome popup; its guide calls SetManual when it closes.
        /// </summary>
        public static void ShowNewGuided()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    NewGuidedFirst first = new NewGuidedFirst();
                    first.Owner = Main;
                    first.WindowStartupLocation = WindowStartupLocation.Manual;
                    first.Left = 5;
                    first.Top = 80;
                    first.Show();
                }
                catch (Exception ex)
                {
                    LogProvider.Log.Print.Error("MianManager.ShowNewGuided", ex);
                    PopupManager.SetManual();
                }
            });
        }

        /// <summary>
        /// 开屏广告: the ad service stand-in has no ad to show, so the step ends at once.
        /// </summary>
        public static void ShowOpenScreenADCheck()
        {
            PopupManager.SetManual();
        }

        /// <summary>
        /// 添加账户: this shell has no add-account window of its own, so the step ends at once.
        /// </summary>
        public static void ShowAddAccount()
        {
            PopupManager.SetManual();
        }
    }
}
