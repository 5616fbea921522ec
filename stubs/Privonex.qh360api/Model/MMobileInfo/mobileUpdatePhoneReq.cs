// Stand-in for Privonex.qh360api.Model.MMobileInfo.mobileUpdatePhoneReq (360 search-ads API client): a phone number's changed fields (fields left null are not sent).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MMobileInfo
{
    public class mobileUpdatePhoneReq
    {
        public long id { get; set; }

        public long? groupId { get; set; }

        public string phone { get; set; }

        public string status { get; set; }
    }
}
