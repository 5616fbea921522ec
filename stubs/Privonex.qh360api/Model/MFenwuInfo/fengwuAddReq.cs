// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuAddReq (360 search-ads API client): a component to add to groups: its status and its content (a JSON list of the kind's items, one field a kind).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuAddReq
    {
        public List<long> groupIdList { get; set; }

        public string status { get; set; }

        public string windows { get; set; }

        public string guides { get; set; }

        public string lists { get; set; }

        public string links { get; set; }

        public string sublinks { get; set; }

        public string short_guides { get; set; }
    }
}
