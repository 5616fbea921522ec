// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupBatchAddRsp (360 search-ads API client): the groups added, in the order sent, and those that failed.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupBatchAddRsp
    {
        public List<long> groupIdList { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
