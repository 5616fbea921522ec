// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuListsItem (360 search-ads API client): one list entry: its title, text, address, click title and description.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuListsItem
    {
        public string title { get; set; }

        public string text { get; set; }

        public string url { get; set; }

        public string clicktitle { get; set; }

        public string description { get; set; }
    }
}
