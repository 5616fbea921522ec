// Stand-in for the response of Privonex.qh360api.Api.CreativeService.getInfoByIdList (360
// search-ads API client): the creatives found among the ids asked for.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MCreativeInfo
{
    public class creativeGetInfoByIdListRsp
    {
        public List<creativeInfoItem> creativeList { get; set; }
    }
}
