// Stand-in for Privonex.qh360api.Model.FengWu.FengWuMobileShortSublinks (360 search-ads API client): a component's
// content as the account file carries it (JSON in one cell).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.FengWu
{
    public class FengWuMobileShortSublinks
    {
        public string status { get; set; }

        public string ad_status { get; set; }

        public List<Sublink> sublinks { get; set; }
    }
}
