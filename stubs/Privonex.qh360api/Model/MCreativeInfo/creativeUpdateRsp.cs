// Stand-in for Privonex.qh360api.Model.MCreativeInfo.creativeUpdateRsp (360 search-ads API client): how many creatives changed and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MCreativeInfo
{
    public class creativeUpdateRsp
    {
        public int affectedRecords { get; set; }

        public string failCreativeIds { get; set; }
    }
}
