// Stand-in for Privonex.qh360api.Model.MSublinkInfo.sublinkAddRsp (360 search-ads API client): the ids of the added sublinks, in the order sent, and the indexes that failed.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MSublinkInfo
{
    public class sublinkAddRsp
    {
        public List<long> sublinkIdList { get; set; }

        public string failKeywordIds { get; set; }
    }
}
