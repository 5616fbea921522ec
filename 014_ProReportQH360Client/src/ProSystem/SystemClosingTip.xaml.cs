/*
 * Lets the user choose what closing the main window does, minimize or exit, and whether to be
 * asked again, then saves that choice. The constructor copies the stored AppSetting into the three
 * checkboxes. Sure writes them back to a freshly loaded setting, saves it, pushes it to
 * ProductConfig and closes with a true result, while Cancel closes with false and saves nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Pro.Common;
using Pro.ExControls.Windows;
using Pro.ReportQH360Client.Config;

namespace Pro.ReportQH360Client.ProSystem
{
    /// <summary>
    /// SystemClosingTip.xaml 的交互逻辑
    /// </summary>
    public partial class SystemClosingTip : Report.ExControls.Windows.PopupWindow
    {
        public SystemClosingTip()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            noExit.IsChecked = ProductConfig.AppSetting.MinimizeValue == true;
            Exit.IsChecked = ProductConfig.AppSetting.ExitValue == true;
            // The box asks not to prompt again, so it shows the inverse of the stored value.
            IsTips.IsChecked = ProductConfig.AppSetting.TipsValue != true;
            this.Sure.Click += Sure_Click;
            this.Cancel.Click += Cancel_Click;
        }

        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        void Sure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //保存
                Privonex.Login.Model.AppSetting model = LoginSettingManager.LoadAppSetting();
                // Inverted back to match the constructor: a checked box stores TipsValue as false.
                model.TipsValue = !(IsTips.IsChecked.Value);
                model.ExitValue = Exit.IsChecked.Value;
                model.MinimizeValue = noExit.IsChecked.Value;
                // Saved before ProductConfig is updated; if saving throws, the catch logs it, the
                // in-memory setting is unchanged and the dialog stays open.
                LoginSettingManager.SaveAppSetting(model);
                ProductConfig.SetAppSetting(model);
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("SystemClosingTip-Sure_Click", ex);
            }
        }
    }
}
