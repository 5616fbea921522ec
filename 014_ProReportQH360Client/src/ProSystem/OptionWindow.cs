using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.Login.Manager;
using Pro.ReportQH360Client.Config;

namespace Pro.ReportQH360Client.ProSystem
{
    /// <summary>
    /// 选项: the closing behaviour and the closing tip of the program's settings, saved on OK.
    /// </summary>
    public class OptionWindow : System.Windows.Window
    {
        private readonly RadioButton noExit = new RadioButton();
        private readonly RadioButton exit = new RadioButton();
        private readonly CheckBox isTips = new CheckBox();

        public OptionWindow()
        {
            noExit.IsChecked = ProductConfig.AppSetting.MinimizeValue;
            exit.IsChecked = ProductConfig.AppSetting.ExitValue;
            isTips.IsChecked = ProductConfig.AppSetting.TipsValue;
            var sure = new Button { IsDefault = true };
            sure.Click += Sure_Click;
            var panel = new StackPanel();
            panel.Children.Add(noExit);
            panel.Children.Add(exit);
            panel.Children.Add(isTips);
            panel.Children.Add(sure);
            Content = panel;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        void Sure_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Privonex.Login.Model.AppSetting model = LoginSettingManager.LoadAppSetting();
                model.MinimizeValue = noExit.IsChecked == true;
                model.ExitValue = exit.IsChecked == true;
                model.TipsValue = isTips.IsChecked == true;
                LoginSettingManager.SaveAppSetting(model);
                ProductConfig.SetAppSetting(model);
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                Logging.AppLogger.Log.Print.Error("OptionWindow-Sure_Click", ex);
            }
        }
    }
}
