// Stand-in for Privonex.qh360api.Model.MCreativeInfo.creativeDeleteByIdListRsp (360 search-ads API client): how many creatives were deleted and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MCreativeInfo
{
    public class creativeDeleteByIdListRsp
    {
        public int affectedRecords { get; set; }

        public string failCreativeIds { get; set; }
    }
}
