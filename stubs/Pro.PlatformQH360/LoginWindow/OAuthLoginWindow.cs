// Stand-in for Pro.PlatformQH360.LoginWindow.OAuthLoginWindow (the 360 platform's sign-in
// dialog): a plain window with a name and a password box. OK checks them against the platform
// store (PlatformStore), gives the account a fresh access token and hands the sign-in to the
// caller's function, whose result becomes ReturnResult. Closed without signing in, ReturnResult
// is a failure.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Pro.QH360API.Common;

namespace Pro.PlatformQH360.LoginWindow
{
    public class OAuthLoginWindow : Window
    {
        private readonly Func<ClientLoginModel, APIResult> onLogin;
        private readonly TextBox nameBox = new TextBox();
        private readonly PasswordBox passwordBox = new PasswordBox();

        public APIResult ReturnResult { get; private set; } = new APIResult { Status = ResultStatus.Fail, Failures = new List<FailureItem> { new FailureItem { message = "sign-in cancelled" } } };

        public OAuthLoginWindow(string aUserName, Func<ClientLoginModel, APIResult> aOnLogin)
        {
            onLogin = aOnLogin;
            nameBox.Text = aUserName ?? "";
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (s, e) => { ReturnResult = Login(nameBox.Text, passwordBox.Password); if (ReturnResult.Status == ResultStatus.OK) { Close(); } };
            var panel = new StackPanel();
            panel.Children.Add(nameBox);
            panel.Children.Add(passwordBox);
            panel.Children.Add(ok);
            Content = panel;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        public APIResult Login(string aName, string aPassword)
        {
            PlatformStore.Account acc = PlatformStore.FindAccount(aName);
            if (acc == null || acc.password != aPassword)
            {
                return new APIResult { Status = ResultStatus.Fail, Failures = new List<FailureItem> { new FailureItem { code = 80001, message = "wrong name or password" } } };
            }
            acc.accessToken = Guid.NewGuid().ToString("N");
            PlatformStore.PutAccount(acc);
            return onLogin(new ClientLoginModel { accountinfo = new ClientLoginModel.AccountInfo { uid = acc.uid, userName = acc.userName }, login_name = aName, login_password = aPassword, access_token = acc.accessToken });
        }
    }
}
