// Stand-in for Privonex.MainSDK.V2.EventName (the kind of a usage tracking event of the maker's
// SDK): the members that the callers name.
namespace Privonex.MainSDK.V2
{
    public enum EventName
    {
        单击 = 1,
        展现 = 2,
        SoftStar = 3,
        Ad = 4,
        Heart = 5,
        GUID = 6,
        OprErr = 7,
        FnUse = 8,
        Regist = 9,
        RemoveUser = 10,
        LoginCount = 11,
        SoftClose = 12,
        PerulDisable = 13,
        Startup = 14,
    }
}
