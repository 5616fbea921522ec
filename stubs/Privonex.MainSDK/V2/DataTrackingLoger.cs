// Stand-in for Privonex.MainSDK.V2.DataTrackingLoger (names of the maker's usage tracking): the
// business names that the callers pass to TrackManager.
namespace Privonex.MainSDK.V2
{
    public static class DataTrackingLoger
    {
        public static class MyConst
        {
            public static class Business
            {
                public const string qhb_360_api = "qhb_360_api";
            }
        }
    }
}
