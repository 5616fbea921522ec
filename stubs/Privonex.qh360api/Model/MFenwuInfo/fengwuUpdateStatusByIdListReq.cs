// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuUpdateStatusByIdListReq (360 search-ads API client): a new status for these components.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuUpdateStatusByIdListReq
    {
        public List<long> idList { get; set; }

        public string status { get; set; }
    }
}
