// Stand-in for Privonex.Login.Common.LoginInfo (what the sign-in SDK keeps of the last sign-in:
// the login name), set by the sign-in window when a user signs in.
namespace Privonex.Login.Common
{
    public static class LoginInfo
    {
        /// <summary>The login name of the signed-in user.</summary>
        public static string un;
    }
}
