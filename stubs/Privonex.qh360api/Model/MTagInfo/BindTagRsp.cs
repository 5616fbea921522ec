// Stand-in for Privonex.qh360api.Model.MTagInfo.BindTagRsp (360 search-ads API client): the ids of
// the keywords whose tags changed, and the failures.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MTagInfo
{
    public class BindTagRsp
    {
        public List<long> affectedRecords { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
