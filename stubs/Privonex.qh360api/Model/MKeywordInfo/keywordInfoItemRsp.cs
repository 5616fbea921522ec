// Stand-in for the response of Privonex.qh360api.Api.KeywordService.getInfoByIdList (360
// search-ads API client): the keywords found among the ids asked for.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordInfoItemRsp
    {
        public List<keywordInfoItem> keywordList { get; set; }
    }
}
