// Stand-in for Privonex.Login.Windows.LoginWindow (the sign-in SDK's sign-in window for users who
// signed in before), plain: see MobileSignInWindow. The program's option menu is kept.
using System;
using Privonex.Login.Interface;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.Login.Windows
{
    public class LoginWindowData
    {
        public EProduct Product { get; set; }

        public Func<MUserCache, Result<MUserCache>> LoginedCallback { get; set; }

        public Func<bool> SoftUpdateCallback { get; set; }
    }

    public class LoginWindow : MobileSignInWindow
    {
        public LoginWindow(LoginWindowData data) : base(data.Product)
        {
            Logined = data.LoginedCallback;
        }

        public IMenu OptionMenu { get; private set; }

        public void SetOptionMenu(IMenu aMenu)
        {
            OptionMenu = aMenu;
        }
    }
}
