// Stand-in for Jw.Common.EProduct of the Jw SDK (not served by any registry): the product ids
// the callers name, members only as called.
namespace Jw.Common
{
    public enum EProduct
    {
        eProductID_BaiduPC,
    }
}
