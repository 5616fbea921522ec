// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem (360 search-ads API client): one sublink: its text and address.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuSublinksItem
    {
        public string text { get; set; }

        public string url { get; set; }
    }
}
