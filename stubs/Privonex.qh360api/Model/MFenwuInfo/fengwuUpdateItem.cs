// Stand-in for Privonex.qh360api.Model.MFenwuInfo.fengwuUpdateItem (360 search-ads API client): a component's new content (the kind's items).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuUpdateItem
    {
        public long id { get; set; }

        public object data { get; set; }
    }
}
