/*
 * Closing-options dialog that shows the current close behaviour from ProductConfig.AppSetting and,
 * on confirm, writes the choices back to both the stored login settings and the in-memory config.
 */
using System;
using System.Windows;

namespace Pro.ReportShenmaClient.ProSystem
{
    /// <summary>
    /// SystemClosingTip.xaml 的交互逻辑
    /// </summary>
    public partial class SystemClosingTip : Report.ExControls.Windows.PopupWindow
    {
        public SystemClosingTip()
        {
            this.InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            this.noExit.IsChecked = Config.ProductConfig.AppSetting.MinimizeValue;
            this.Exit.IsChecked = Config.ProductConfig.AppSetting.ExitValue;
            // The IsTips box is the inverse of TipsValue: checked means TipsValue is false, and
            // Sure_Click inverts it back when saving.
            this.IsTips.IsChecked = !Config.ProductConfig.AppSetting.TipsValue;
            this.Sure.Click += Sure_Click;
            this.Cancel.Click += Cancel_Click;
        }

        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Loads the stored setting, changes the three values, saves it and only then updates
        /// ProductConfig, so both copies match. DialogResult true closes the dialog only after all
        /// of that succeeds; on an exception the error is logged and the dialog stays open.
        /// </summary>
        void Sure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var appSeting = Privonex.Login.Manager.LoginSettingManager.LoadAppSetting();
                appSeting.TipsValue = !this.IsTips.IsChecked.Value;
                appSeting.ExitValue = this.Exit.IsChecked.Value;
                appSeting.MinimizeValue = this.noExit.IsChecked.Value;
                Privonex.Login.Manager.LoginSettingManager.SaveAppSetting(appSeting);
                Config.ProductConfig.SetAppSetting(appSeting);
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                LogHelpers.AppLogger.Log.Print.Error("保存应用程序设置失败", ex);
            }
        }
    }
}
