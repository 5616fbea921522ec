using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Pro.EditorQH360Enterprise.Config;

namespace Pro.EditorQH360Enterprise.ProSystem
{
    /// <summary>
    /// 系统设置: the closing behaviour and the closing tip of the program's settings, saved on OK.
    /// </summary>
    public class OptionWindow : Window
    {
        private readonly RadioButton noExit = new RadioButton() { Content = "最小化到托盘" };
        private readonly RadioButton exit = new RadioButton() { Content = "退出程序" };
        private readonly CheckBox isTips = new CheckBox() { Content = "关闭时提示" };

        public OptionWindow()
        {
            noExit.IsChecked = ProductConfig.AppSetting.MinimizeValue;
            exit.IsChecked = ProductConfig.AppSetting.ExitValue;
            isTips.IsChecked = ProductConfig.AppSetting.TipsValue;
            var sure = new Button { IsDefault = true, Content = "确定" };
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
                AppSetting model = ProductConfig.AppSetting;
                model.MinimizeValue = noExit.IsChecked == true;
                model.ExitValue = exit.IsChecked == true;
                model.TipsValue = isTips.IsChecked == true;
                LoginSettingManager.SaveAppSetting(model);
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                Diagnostics.AppLog.Log.Print.Error("OptionWindow-Sure_Click", ex);
            }
        }
    }
}
