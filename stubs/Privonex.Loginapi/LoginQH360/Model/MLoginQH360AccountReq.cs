// Stand-in for Privonex.Loginapi.LoginQH360.Model.MLoginQH360AccountReq (what the 360 sign-in
// window is opened with): the account name, role, whether it is a sign-in again, and the callback
// that the program runs on a successful sign-in.
using System;
using Privonex.Loginapi.Model;
using Privonex.Loginapi.MyEnum;

namespace Privonex.Loginapi.LoginQH360.Model
{
    public class MLoginQH360AccountReq
    {
        public string AccountName { get; set; }

        public string AccountPassword { get; set; }

        public EAccRole AccRole { get; set; }

        public bool IsReLogin { get; set; }

        public Func<MLoginQH360AccountRsp, LoginApiResult> LoginedCallback { get; set; }
    }
}
