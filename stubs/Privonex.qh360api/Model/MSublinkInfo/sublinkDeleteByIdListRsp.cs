// Stand-in for Privonex.qh360api.Model.MSublinkInfo.sublinkDeleteByIdListRsp (360 search-ads API client): how many sublinks were deleted and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MSublinkInfo
{
    public class sublinkDeleteByIdListRsp
    {
        public int affectedRecords { get; set; }

        public string failKeywordIds { get; set; }
    }
}
