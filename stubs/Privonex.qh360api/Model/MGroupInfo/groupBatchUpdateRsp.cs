// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupBatchUpdateRsp (360 search-ads API client): the ids of the groups updated and those that failed.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupBatchUpdateRsp
    {
        public List<long> success { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
