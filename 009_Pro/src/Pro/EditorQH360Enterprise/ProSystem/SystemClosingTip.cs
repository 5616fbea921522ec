using System.Windows;
using System.Windows.Controls;
using Jw.Control;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using Pro.EditorQH360Enterprise.Config;

namespace Pro.EditorQH360Enterprise.ProSystem
{
    /// <summary>
    /// 关闭提示: on closing, the user chooses between going to the tray and exiting, and whether
    /// to be asked again; OK saves the choice.
    /// </summary>
    public class SystemClosingTip : JwWindowPopup
    {
        public RadioButton noExit { get; } = new RadioButton() { Content = "最小化到托盘" };

        public RadioButton Exit { get; } = new RadioButton() { Content = "退出程序" };

        public CheckBox IsTips { get; } = new CheckBox() { Content = "不再提示" };

        public Button Sure { get; } = new Button() { Content = "确定" };

        public Button Cancel { get; } = new Button() { Content = "取消" };

        public SystemClosingTip()
        {
            AppSetting setting = ProductConfig.AppSetting;
            noExit.IsChecked = setting.MinimizeValue;
            Exit.IsChecked = !setting.MinimizeValue;
            IsTips.IsChecked = !setting.TipsValue;
            var panel = new StackPanel() { Margin = new Thickness(12) };
            panel.Children.Add(noExit);
            panel.Children.Add(Exit);
            panel.Children.Add(IsTips);
            var buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(Sure);
            buttons.Children.Add(Cancel);
            panel.Children.Add(buttons);
            Content = panel;
            SizeToContent = SizeToContent.WidthAndHeight;
            Sure.Click += (s, e) =>
            {
                AppSetting model = ProductConfig.AppSetting;
                model.MinimizeValue = noExit.IsChecked == true;
                model.ExitValue = Exit.IsChecked == true;
                model.TipsValue = IsTips.IsChecked != true;
                LoginSettingManager.SaveAppSetting(model);
                DialogResult = true;
            };
            Cancel.Click += (s, e) => DialogResult = false;
        }
    }
}
