// Stand-in for Privonex.qh360api.Model.FengWu.Lists (360 search-ads API client): a component's
// content as the account file carries it (JSON in one cell).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.FengWu
{
    public class Lists
    {
        public string title { get; set; }

        public string url { get; set; }

        public string dece1 { get; set; }

        public string dece2 { get; set; }

        public string dece3 { get; set; }
    }
}
