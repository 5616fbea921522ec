// Stand-in for Privonex.Login.Model.UserSetting (the sign-in SDK's saved sign-in of one user: the
// user name, a mobile number, and the id of the user it signed in as).
namespace Privonex.Login.Model
{
    public class UserSetting
    {
        public string un { get; set; }

        public long UserID { get; set; }
    }
}
