// Stand-in for Privonex.AdSDK.MyEnum.EActionResult (the maker's advert SDK: what the SDK does
// after the program handled a click).
namespace Privonex.AdSDK.MyEnum
{
    public enum EActionResult
    {
        DEFAULT = 0,
        NOTHING = 1,
    }
}
