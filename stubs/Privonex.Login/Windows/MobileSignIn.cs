// Part of the stand-ins for the sign-in windows of the maker's sign-in SDK (GuestLoginWindow,
// LoginWindow, GuestBindWindow): the shared plain form. A mobile number is signed in through the
// sign-in service stand-in (StandInService), the session is set for the main SDK, and the
// program's LoginedCallback gets the signed-in user; ReturnResult tells whether that went through.
// The login name is kept in LoginInfo and the user among the saved sign-ins (LoginSettingManager).
using System;
using System.Collections.Generic;
using System.Windows;
using Privonex.Login.Common;
using Privonex.Login.Manager;
using Privonex.Login.Model;
using System.Windows.Controls;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.Login.Windows
{
    public class MobileSignInWindow : Window
    {
        private readonly TextBox TextBox_Mobile = new TextBox();

        private readonly TextBlock TextBlock_Message = new TextBlock();

        private readonly EProduct product;

        public bool ReturnResult { get; private set; }

        protected Func<MUserCache, Result<MUserCache>> Logined { get; set; }

        protected MobileSignInWindow(EProduct aProduct)
        {
            product = aProduct;
            Title = "登录";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            var login = new Button { Content = "登录", Margin = new Thickness(0, 8, 0, 0) };
            login.Click += (s, e) => SignIn(TextBox_Mobile.Text);
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = "手机号" });
            panel.Children.Add(TextBox_Mobile);
            panel.Children.Add(TextBlock_Message);
            panel.Children.Add(login);
            Content = panel;
        }

        private void SignIn(string aMobile)
        {
            if (string.IsNullOrWhiteSpace(aMobile))
            {
                return;
            }
            ResSessionDescript session = StandInService.SignIn(aMobile.Trim());
            ApiConfigSet.SetSessionId(session.SessionID, session.Accesstoken);
            ApiConfigSet.SdkProid = product;
            Result<MUserCache> user = new UserService().GetUser();
            if (user.status == ResutStatus.ok)
            {
                LoginInfo.un = aMobile.Trim();
                List<UserSetting> saved = LoginSettingManager.LoadUserSetting() ?? new List<UserSetting>();
                if (!saved.Exists(s => s.un == LoginInfo.un))
                {
                    saved.Add(new UserSetting { un = LoginInfo.un, UserID = user.body.Uid });
                    LoginSettingManager.SaveUserSetting(saved);
                }
            }
            ReturnResult = user.status == ResutStatus.ok && (Logined == null || Logined(user.body).status == ResutStatus.ok);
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
}
