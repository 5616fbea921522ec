// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuShortGuidesItem (360 search-ads API client): one group of short guide links: its title and links.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuShortGuidesItem
    {
        public string title { get; set; }

        public List<fengwuLinksItem> links { get; set; }
    }
}
