// Stand-in for Privonex.qh360api.Model.MMobileInfo.mobileAddPhoneReq (360 search-ads API client): a phone number to add.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MMobileInfo
{
    public class mobileAddPhoneReq
    {
        public long? groupId { get; set; }

        public string phone { get; set; }

        public string status { get; set; }
    }
}
