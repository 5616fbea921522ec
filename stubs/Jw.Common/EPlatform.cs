// Stand-in for Jw.Common.EPlatform of the Jw SDK (not served by any registry): the platform ids
// the callers name, members only as called. The ad platforms carry the numbers of the main SDK's
// Privonex.MainSDK.V2.MyEnums.EPlatform, so a value converts between the two by a plain cast;
// Report (the report client's accounts) and AcctPre have no main SDK member.
namespace Jw.Common
{
    public enum EPlatform
    {
        ePlatform_baidu = 1,
        百度 = ePlatform_baidu,
        /// <summary>All platforms (a search over every platform).</summary>
        所以平台 = -1,
        Report = 10,
        AcctPre = 11,
        /// <summary>The Windows desktop (files a desktop program keeps with the maker's file service).</summary>
        windows = 12,
    }
}
