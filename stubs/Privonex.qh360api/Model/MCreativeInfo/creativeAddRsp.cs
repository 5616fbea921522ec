// Stand-in for Privonex.qh360api.Model.MCreativeInfo.creativeAddRsp (360 search-ads API client): the ids of the added creatives, in the order sent, and the indexes that failed.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MCreativeInfo
{
    public class creativeAddRsp
    {
        public List<long> creativeIdList { get; set; }

        public string failCreativeIds { get; set; }
    }
}
