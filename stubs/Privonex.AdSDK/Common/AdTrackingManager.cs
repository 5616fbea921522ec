// Stand-in for Privonex.AdSDK.Common.AdTrackingManager (usage tracking of the maker's ad SDK): the
// switch that a program sets at start; nothing is sent anywhere.
namespace Privonex.AdSDK.Common
{
    public class AdTrackingManager
    {
        public static bool ShowTrack;
    }
}
