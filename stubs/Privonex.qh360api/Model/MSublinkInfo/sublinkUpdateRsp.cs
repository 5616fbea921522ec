// Stand-in for Privonex.qh360api.Model.MSublinkInfo.sublinkUpdateRsp (360 search-ads API client): how many sublinks changed and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MSublinkInfo
{
    public class sublinkUpdateRsp
    {
        public int affectedRecords { get; set; }

        public string failKeywordIds { get; set; }
    }
}
