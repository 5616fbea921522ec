// Stand-in for Privonex.qh360api.Common.ReportLevel (360 search-ads API client): the level a report
// is asked at, sent as its name; the callers give it as a number and name no member.
namespace Privonex.qh360api.Common
{
    public enum ReportLevel
    {
    }
}
