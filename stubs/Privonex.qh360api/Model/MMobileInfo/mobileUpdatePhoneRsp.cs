// Stand-in for Privonex.qh360api.Model.MMobileInfo.mobileUpdatePhoneRsp (360 search-ads API client): how many numbers changed and the ids that failed (a JSON list).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MMobileInfo
{
    public class mobileUpdatePhoneRsp
    {
        public int affectedRecords { get; set; }

        public string failMobileSublinkPhoneIds { get; set; }
    }
}
