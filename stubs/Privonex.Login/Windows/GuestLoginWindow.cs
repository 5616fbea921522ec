// Stand-in for Privonex.Login.Windows.GuestLoginWindow (the sign-in SDK's first sign-in window,
// offered when no user has signed in on this machine yet), plain: see MobileSignInWindow.
using System;
using Privonex.Login.Model;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.Login.Windows
{
    public class GuestLoginWindowData
    {
        public EProduct Product { get; set; }

        public Func<MUserCache, Result<MUserCache>> LoginedCallback { get; set; }

        public Func<bool> SoftUpdateCallback { get; set; }

        public GuestSetting Guest { get; set; }
    }

    public class GuestLoginWindow : MobileSignInWindow
    {
        public GuestLoginWindow(GuestLoginWindowData data) : base(data.Product)
        {
            Logined = data.LoginedCallback;
        }
    }
}
