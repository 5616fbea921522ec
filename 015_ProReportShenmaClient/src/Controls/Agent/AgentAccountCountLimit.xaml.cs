/*
 * Popup that shows a localized agent-account-limit message; the constructor builds the XAML, then
 * Init fills the text and wires OK to close the window.
 */
using FontAwesome.WPF;
using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK.Models;
using Report.ExControls.Windows;

namespace Pro.ReportShenmaClient.Controls.Agent
{
    /// <summary>
    /// 账户数量到达限制时,代理商数量到达限制的提示窗口
    /// </summary>
    public partial class AgentAccountCountLimit :PopupWindow
    {
        ResGetInfo sysInfo = new ResGetInfo();

        public AgentAccountCountLimit(ResGetInfo aInfo)
        {
            sysInfo = aInfo;

            this.InitializeComponent();
            // Must follow InitializeComponent, which creates TextBlock_Desc and Button_OK used by
            // Init.
            Init();
        }


        private void Init() 
        {
            // A failed text lookup or wiring is only logged, so the window still opens with its
            // XAML defaults.
            try
            {

                TextBlock_Desc.Text = Report.ExControls.Windows.MultiLanguage.Language.GetMultiLanguageText("AgentLimitAccountDesc");
                Button_OK.Click += new RoutedEventHandler(Button_OK_Click);

            }
            catch (Exception ee)
            {
                LogHelpers.AppLogger.Log.Print.Error(ee);
            }
        }

        void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
