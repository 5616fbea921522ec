// Stand-in for Privonex.AdSDK.AdConfig (settings of the maker's advert SDK): keeps what a program
// hands over at start; the advert service is not rebuilt, so no advert is ever fetched.
namespace Privonex.AdSDK
{
    public static class AdConfig
    {
        public static long UserId { get; private set; }
        public static string ComputerKey { get; private set; }
        public static string OSKey { get; private set; }
        public static object SoftInfo { get; private set; }

        public static void Initialize(long userId, string computerKey, string osKey, object softInfo, object callback = null)
        {
            UserId = userId;
            ComputerKey = computerKey;
            OSKey = osKey;
            SoftInfo = softInfo;
        }
    }
}
