// Stand-in for Privonex.qh360api.Model.MMobileInfo.mobileAddPhoneRsp (360 search-ads API client): the ids of the added numbers, in the order sent, and the indexes that failed.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MMobileInfo
{
    public class mobileAddPhoneRsp
    {
        public List<long> mobileSublinkPhoneIdList { get; set; }

        public string failMobileSublinkPhoneIds { get; set; }
    }
}
