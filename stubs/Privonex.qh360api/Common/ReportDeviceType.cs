// Stand-in for Privonex.qh360api.Common.ReportDeviceType (360 search-ads API client): the device
// named in a report request's type field. The callers name the computer as PC, pc or comp, and
// mobiles also as TP.
namespace Privonex.qh360api.Common
{
    public enum ReportDeviceType
    {
        ALL,
        PC,
        MOBILE,
        all,
        pc,
        comp,
        mobile,
        All,
        TP,
        Mobile,
    }
}
