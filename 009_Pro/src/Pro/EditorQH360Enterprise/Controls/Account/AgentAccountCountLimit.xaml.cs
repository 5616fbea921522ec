/*
 * Shows a popup saying the user's work-account count exceeds the allowed maximum; the constructor
 * stores the user cache, loads the XAML, fills the message and makes OK close the window.
 */
using Jw.Control;
using Privonex.MainSDK.V2.MyModels.User;
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    public partial class AgentAccountCountLimit : JwWindowPopup
    {
        private MUserCache m_UserInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AgentAccountCountLimit(MUserCache aInfo)
        {
            m_UserInfo = new MUserCache();
            m_UserInfo = aInfo;
            // Must run before initial, which uses TextBlock_Desc and Button_OK, controls that
            // exist only once the XAML is loaded.
            InitializeComponent();
            initial();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initial()
        {
            try
            {
                TextBlock_Desc.Text = string.Format("当前用户(账号:{0})已拥有的工作账号数量已超过允许的最大数量.", "");
                Button_OK.Click += new RoutedEventHandler(okButtonClick);
            }
            catch (Exception ex)
            {
                // Setup errors are logged, not rethrown, so the popup still opens.
                Diagnostics.AppLog.Log.Print.Error((object)ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void okButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
