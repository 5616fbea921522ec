using System.Windows;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 账户预警: the alert window opened from the account list (plainest form: its title and
    /// how many alerts the permission allows).
    /// </summary>
    public class AccountAlert : Window
    {
        /// <summary>
        /// 预警总数 (from the editor permission, MianManager.GetAlertCount)
        /// </summary>
        public static int mAllCount = 1;

        public AccountAlert()
        {
            Title = "账户预警";
            Width = 480;
            Height = 320;
            ShowInTaskbar = false;
            Content = new TextBlock() { Margin = new Thickness(10), Text = "预警数量：" + mAllCount };
        }
    }
}
