using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using Privonex.shenmaapi;

namespace Pro.PlatformShenma.Platform.WinLogonAPI
{
    /// <summary>
    /// 神马账户登录窗口: the account's login name and password are checked against the Shenma
    /// API's account data (the local store of the API stand-in: each account's account.json with
    /// loginName, password, accountName, token, appKey); a match is handed to the callback, whose
    /// answer becomes ReturnResult.
    /// </summary>
    public class ClientLoginWindow : Window
    {
        private readonly Func<LoginResultModel, ApiResult<object>> loginCallback;

        private readonly TextBox TextBox_UserName = new TextBox();

        private readonly PasswordBox PasswordBox_Password = new PasswordBox();

        private readonly TextBlock TextBlock_Message = new TextBlock();

        public ApiResult<object> ReturnResult { get; private set; }

        public ClientLoginWindow(string aUserName, bool aLockUserName, Func<LoginResultModel, ApiResult<object>> aLoginCallback)
        {
            loginCallback = aLoginCallback;
            ReturnResult = new ApiResult<object> { status = ResultStatus.FAILURE };
            Title = "登录神马账户";
            Width = 360;
            SizeToContent = SizeToContent.Height;
            TextBox_UserName.Text = aUserName;
            TextBox_UserName.IsReadOnly = aLockUserName && !string.IsNullOrEmpty(aUserName);
            var login = new Button { Content = "登录", Margin = new Thickness(0, 8, 0, 0) };
            login.Click += Button_Login_Click;
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = "账户" });
            panel.Children.Add(TextBox_UserName);
            panel.Children.Add(new TextBlock { Text = "密码" });
            panel.Children.Add(PasswordBox_Password);
            panel.Children.Add(TextBlock_Message);
            panel.Children.Add(login);
            Content = panel;
        }

        public bool? ShowDialog(bool aModal)
        {
            return ShowDialog();
        }

        private void Button_Login_Click(object sender, RoutedEventArgs e)
        {
            LoginResultModel account = FindAccount(TextBox_UserName.Text, PasswordBox_Password.Password);
            if (account == null)
            {
                TextBlock_Message.Text = "账户或密码错误";
                return;
            }
            ReturnResult = loginCallback(account);
            if (ReturnResult.status == ResultStatus.Normal)
            {
                Close();
            }
        }

        private static LoginResultModel FindAccount(string aLoginName, string aPassword)
        {
            if (!Directory.Exists(ApiConfig.StoreFolder))
            {
                return null;
            }
            foreach (string folder in Directory.GetDirectories(ApiConfig.StoreFolder))
            {
                string file = Path.Combine(folder, "account.json");
                long id;
                if (!File.Exists(file) || !long.TryParse(Path.GetFileName(folder), out id))
                {
                    continue;
                }
                JObject a = JObject.Parse(File.ReadAllText(file));
                if (string.Equals((string)a["loginName"], aLoginName, StringComparison.OrdinalIgnoreCase) && (string)a["password"] == aPassword)
                {
                    return new LoginResultModel
                    {
                        AccountID = id,
                        AccountName = (string)a["accountName"],
                        LoginName = (string)a["loginName"],
                        AccountPassword = aPassword,
                        Token = (string)a["token"],
                        AppKey = (string)a["appKey"]
                    };
                }
            }
            return null;
        }
    }
}
