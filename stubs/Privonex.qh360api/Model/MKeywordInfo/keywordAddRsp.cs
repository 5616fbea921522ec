// Stand-in for Privonex.qh360api.Model.MKeywordInfo.keywordAddRsp (360 search-ads API client): the ids of the added keywords, in the order sent, and the indexes that failed.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordAddRsp
    {
        public List<long> keywordIdList { get; set; }

        public string failKeywordIds { get; set; }

        public List<FailureItem> failures { get; set; }
    }
}
