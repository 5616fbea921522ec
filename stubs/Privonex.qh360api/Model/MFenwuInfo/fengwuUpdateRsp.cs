// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuUpdateRsp (360 search-ads API client): the ids of the updated components and the failures.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuUpdateRsp
    {
        public List<long> success { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
