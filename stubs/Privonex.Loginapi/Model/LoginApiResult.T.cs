// Stand-in for Privonex.Loginapi.Model.LoginApiResult<T> (the sign-in SDK's answer with its body).
namespace Privonex.Loginapi.Model
{
    public class LoginApiResult<T> : LoginApiResult
    {
        public T body { get; set; }
    }
}
