// Stand-ins for Privonex.Login.Windows.PlatLoginWindow and PlatManagerLoginWindow (the sign-in
// windows of the maker's sign-in SDK), plain: a mobile number is signed in through the sign-in
// service stand-in (StandInService), the session is set for the main SDK, and the program's
// LoadedCallback gets the signed-in user; ReturnResult tells whether that went through.
using System;
using System.Windows;
using System.Windows.Controls;
using Privonex.MainSDK;
using Privonex.MainSDK.Models;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.Login.Windows
{
    public class PlatLoginWindowData
    {
        public EProduct Product { get; set; }

        public Func<ResGetInfo, Result<ResGetInfo>> LoadedCallback { get; set; }

        public Func<bool> SoftUpdateCallback { get; set; }
    }

    public class PlatManagerLoginWindowData
    {
        public EProduct Product { get; set; }
    }

    public class PlatLoginWindow : Window
    {
        private readonly PlatLoginWindowData data;

        private readonly TextBox TextBox_Mobile = new TextBox();

        private readonly TextBlock TextBlock_Message = new TextBlock();

        public bool ReturnResult { get; private set; }

        public PlatLoginWindow(PlatLoginWindowData data)
        {
            this.data = data;
            Title = "登录";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            var login = new Button { Content = "登录", Margin = new Thickness(0, 8, 0, 0) };
            login.Click += (s, e) => SignIn();
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = "手机号" });
            panel.Children.Add(TextBox_Mobile);
            panel.Children.Add(TextBlock_Message);
            panel.Children.Add(login);
            Content = panel;
        }

        private void SignIn()
        {
            if (string.IsNullOrWhiteSpace(TextBox_Mobile.Text))
            {
                return;
            }
            ResSessionDescript session = StandInService.SignIn(TextBox_Mobile.Text.Trim());
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            ApiConfigSet.SdkProid = data.Product;
            var user = new Privonex.MainSDK.Api.UserService().GetInfo();
            if (user.Status != EResutStatus.Success)
            {
                TextBlock_Message.Text = "登录失败";
                return;
            }
            ReturnResult = data.LoadedCallback == null || data.LoadedCallback(user.Body).Status == EResutStatus.Success;
            if (ReturnResult)
            {
                Close();
            }
            else
            {
                TextBlock_Message.Text = "登录失败";
            }
        }
    }

    /// <summary>The manager's sign-in: it signs the number in and closes.</summary>
    public class PlatManagerLoginWindow : Window
    {
        private readonly TextBox TextBox_Mobile = new TextBox();

        public PlatManagerLoginWindow(PlatManagerLoginWindowData data)
        {
            Title = "登录";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            var login = new Button { Content = "登录", Margin = new Thickness(0, 8, 0, 0) };
            login.Click += (s, e) =>
            {
                if (!string.IsNullOrWhiteSpace(TextBox_Mobile.Text))
                {
                    ResSessionDescript session = StandInService.SignIn(TextBox_Mobile.Text.Trim());
                    ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
                    ApiConfigSet.SdkProid = data.Product;
                    Close();
                }
            };
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = "手机号" });
            panel.Children.Add(TextBox_Mobile);
            panel.Children.Add(login);
            Content = panel;
        }
    }
}
