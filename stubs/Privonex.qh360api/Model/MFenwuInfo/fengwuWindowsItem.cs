// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuWindowsItem (360 search-ads API client): one window: its title, description, image and address.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuWindowsItem
    {
        public string title { get; set; }

        public string description { get; set; }

        public string image { get; set; }

        public string url { get; set; }
    }
}
