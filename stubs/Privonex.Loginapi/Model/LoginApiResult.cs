// Stand-in for Privonex.Loginapi.Model.LoginApiResult (the sign-in SDK's answer to a sign-in or
// to a sign-in callback): its status, message and code.
using Privonex.Loginapi.MyEnum;

namespace Privonex.Loginapi.Model
{
    public class LoginApiResult
    {
        public ELoginApiStatus status { get; set; }

        public string des { get; set; }

        public long code { get; set; }
    }
}
