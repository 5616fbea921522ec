// Stand-in for Privonex.qh360api.Model.FengWu.Short_Guides (360 search-ads API client): a component's
// content as the account file carries it (JSON in one cell).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.FengWu
{
    public class Short_Guides
    {
        public string key { get; set; }

        public List<Value> values { get; set; }
    }
}
