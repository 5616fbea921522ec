// Stand-in for Privonex.qh360api.Model.MMobileInfo.mobileDeleteByIdListRsp (360 search-ads API client): how many numbers were deleted and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MMobileInfo
{
    public class mobileDeleteByIdListRsp
    {
        public int affectedRecords { get; set; }

        public string failMobileSublinkPhoneIds { get; set; }
    }
}
