// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseUpdateTagsRsp (360 search-ads API client): the pictures whose tags were set, and the failures.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseUpdateTagsRsp
    {
        public List<long> success { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
