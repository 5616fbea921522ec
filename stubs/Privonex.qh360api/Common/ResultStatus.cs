// Stand-in for Privonex.qh360api.Common.ResultStatus (360 search-ads API client).
namespace Privonex.qh360api.Common
{
    public enum ResultStatus
    {
        success = 0,
        failure = 1,
        partial = 2,
        Succ = success,
        S = success,
        Normal = success,
        Ok = success,
        Success = success,
        Succeed = success,
        SUCCESS = success,
        Failure = failure,
        OK = success,
        successful = success,
        partsuccessful = partial,
        Failed = failure,
        FAIL = failure,
        Error = failure,
        /// <summary>The client sent no request (nothing to send).</summary>
        REQ_NULL = 3,
        /// <summary>Nothing in the request differed from the platform's copy.</summary>
        noneedupdate = 4,
    }
}
