// Stand-in for Privonex.AdSDK.AdOperate (the maker's advert SDK: statistics of advert actions).
// Nothing is sent.
using Privonex.AdSDK.Model;
using Privonex.AdSDK.Model.Response;
using Privonex.AdSDK.MyEnum;

namespace Privonex.AdSDK
{
    public static class AdOperate
    {
        public static void Stats(Res_Ad_Conf aConfig, Res_Ad_Get aAd, EStatsType aType)
        {
        }
    }
}
