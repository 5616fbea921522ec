// Stand-in for Privonex.Login.Manager.LoginTrackingManager (usage tracking of the maker's sign-in
// SDK): the switch that a program sets at start; nothing is sent anywhere.
namespace Privonex.Login.Manager
{
    public class LoginTrackingManager
    {
        public static bool ShowTrack;
    }
}
