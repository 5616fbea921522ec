// Stand-in for Pro.PlatformQH360.ClientLoginModel (what the 360 sign-in window hands back: the
// account, the login name and password typed, and the access token).
namespace Pro.PlatformQH360
{
    public class ClientLoginModel
    {
        public AccountInfo accountinfo { get; set; }
        public string login_name { get; set; }
        public string login_password { get; set; }
        public string access_token { get; set; }

        public class AccountInfo
        {
            public long uid { get; set; }
            public string userName { get; set; }
        }
    }
}
