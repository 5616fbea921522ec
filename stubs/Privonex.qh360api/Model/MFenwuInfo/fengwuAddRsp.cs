// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuAddRsp (360 search-ads API client): the added components (their ids) and the failures.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuAddRsp
    {
        public List<fengwuAddSuccessItem> success { get; set; }

        public List<FailureItem> failures { get; set; }
    }

    public class fengwuAddSuccessItem
    {
        public long id { get; set; }
    }
}
