// Stand-in for Pro.QH360API.Common.Config.APIConfig (360 platform API client): the keys the
// client signs its calls with, set by the program at start.
namespace Pro.QH360API.Common.Config
{
    public static class APIConfig
    {
        public static string ApiKey;
        public static string ApiSecretID;
        public static string ApiVersion;
        public static string OAuthAppkey;
        public static string OAuthAppsecret;
    }
}
