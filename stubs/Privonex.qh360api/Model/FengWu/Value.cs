// Stand-in for Privonex.qh360api.Model.FengWu.Value (360 search-ads API client): a component's
// content as the account file carries it (JSON in one cell).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.FengWu
{
    public class Value
    {
        public string dece { get; set; }

        public string url { get; set; }
    }
}
