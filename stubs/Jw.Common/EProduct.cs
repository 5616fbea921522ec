// Stand-in for Jw.Common.EProduct of the Jw SDK (not served by any registry): the product ids
// the callers name, members only as called. Products carry the numbers of the main SDK's
// Privonex.MainSDK.V2.MyEnums.EProduct, so a value converts between the two by a plain cast.
namespace Jw.Common
{
    public enum EProduct
    {
        eProductID_BaiduPC = 1,
    }
}
