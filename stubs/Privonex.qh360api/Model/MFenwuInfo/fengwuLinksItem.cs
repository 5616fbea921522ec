// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuLinksItem (360 search-ads API client): one link of an advanced creative: its text, address and description.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuLinksItem
    {
        public string text { get; set; }

        public string url { get; set; }

        public string dece { get; set; }
    }
}
