// Stand-in for Privonex.Login.Windows.GuestBindWindow (the sign-in SDK's window that binds a guest
// to a user with a mobile number), plain: see MobileSignInWindow.
using System;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.Login.Windows
{
    public class GuestBindWindowData
    {
        public EProduct Product { get; set; }

        public Func<MUserCache, Result<MUserCache>> LoginedCallback { get; set; }
    }

    public class GuestBindWindow : MobileSignInWindow
    {
        public GuestBindWindow(GuestBindWindowData data) : base(data.Product)
        {
            Logined = data.LoginedCallback;
        }
    }
}
