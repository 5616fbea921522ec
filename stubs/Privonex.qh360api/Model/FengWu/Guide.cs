// Stand-in for Privonex.qh360api.Model.FengWu.Guide (360 search-ads API client): a component's
// content as the account file carries it (JSON in one cell).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.FengWu
{
    public class Guide
    {
        public string key { get; set; }

        public List<Value> values { get; set; }
    }
}
