// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuUpdateStatusByIdListRsp (360 search-ads API client): the ids of the components whose status changed and the failures.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuUpdateStatusByIdListRsp
    {
        public List<long> affectedRecords { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
