// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuUpdateStatusByIdListRsp (360 search-ads API client): how many components changed status and their ids, and the failures.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuUpdateStatusByIdListRsp
    {
        public int affectedRecords { get; set; }

        public List<long> affectedIdList { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
