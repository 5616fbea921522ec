// Stand-in for Privonex.qh360api.Common.APIResult<T> (360 search-ads API client): a call's
// status, failures and response body.
namespace Privonex.qh360api.Common
{
    public class APIResult<T> : APIResult
    {
        public T body { get; set; }
    }
}
