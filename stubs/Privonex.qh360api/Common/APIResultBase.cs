// Stand-in for Privonex.qh360api.Common.APIResultBase (360 search-ads API client): what every
// call's result carries: the account's header and the platform's result code.
namespace Privonex.qh360api.Common
{
    public class APIResultBase
    {
        public APIAuthHeader authheader { get; set; }

        public int resultCode { get; set; }
    }
}
