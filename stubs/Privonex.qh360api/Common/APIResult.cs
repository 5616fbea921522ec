// Stand-in for Privonex.qh360api.Common.APIResult (360 search-ads API client): a call's status
// and failures.
using System.Collections.Generic;

namespace Privonex.qh360api.Common
{
    public class APIResult : APIResultBase
    {
        public ResultStatus status { get; set; }

        public List<FailureItem> failures { get; set; }

        /// <summary>The account's remaining API quota.</summary>
        public long quotaRemain { get; set; }
    }
}
