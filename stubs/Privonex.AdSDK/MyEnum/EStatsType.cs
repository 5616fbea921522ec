// Stand-in for Privonex.AdSDK.MyEnum.EStatsType (the maker's advert SDK: kinds of advert
// statistics).
namespace Privonex.AdSDK.MyEnum
{
    public enum EStatsType
    {
        LAND_TRIGGER = 1,
    }
}
