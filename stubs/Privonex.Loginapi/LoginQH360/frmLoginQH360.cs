// Stand-in for Privonex.Loginapi.LoginQH360.frmLoginQH360 (the 360 sign-in SDK's sign-in window).
// A plain window: it holds the request it was opened with; no sign-in has happened until one is
// made, so LoginResult answers TokenFail.
using System.Windows;
using Privonex.Loginapi.LoginQH360.Model;
using Privonex.Loginapi.Model;
using Privonex.Loginapi.MyEnum;

namespace Privonex.Loginapi.LoginQH360
{
    public class frmLoginQH360 : Window
    {
        public frmLoginQH360(MLoginQH360AccountReq aRequest)
        {
            Request = aRequest;
            Title = aRequest != null ? aRequest.AccountName : "";
        }

        public MLoginQH360AccountReq Request { get; private set; }

        public LoginApiResult<MLoginQH360AccountRsp> LoginResult { get; set; } = new LoginApiResult<MLoginQH360AccountRsp>() { status = ELoginApiStatus.TokenFail };
    }
}
