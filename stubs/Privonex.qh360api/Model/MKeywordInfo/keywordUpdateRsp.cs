// Stand-in for Privonex.qh360api.Model.MKeywordInfo.keywordUpdateRsp (360 search-ads API client): how many keywords changed and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordUpdateRsp
    {
        public int affectedRecords { get; set; }

        public string failKeywordIds { get; set; }
    }
}
