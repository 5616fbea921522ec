// Stand-in for Privonex.MainSDK.URLConfigs (names and addresses of the maker's update
// configuration per product); the addresses point at this machine.
namespace Privonex.MainSDK
{
    public static class URLConfigs
    {
        public static string ReportShenma_UpdateConfigName = "ReportShenma";

        public static string ReportQH360_UpdateConfigName = "ReportQH360";

        public static string EditorQH360_UpdateConfigName = "EditorQH360";

        public static string ReportShenma_UpdateConfigLogHost = "http://127.0.0.1:5080/update/log";
    }
}
