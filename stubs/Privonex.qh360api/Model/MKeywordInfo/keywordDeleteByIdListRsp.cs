// Stand-in for Privonex.qh360api.Model.MKeywordInfo.keywordDeleteByIdListRsp (360 search-ads API client): how many keywords were deleted and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordDeleteByIdListRsp
    {
        public int affectedRecords { get; set; }

        public string failKeywordIds { get; set; }
    }
}
