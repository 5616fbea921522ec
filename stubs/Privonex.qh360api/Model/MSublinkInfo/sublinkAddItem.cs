// Stand-in for Privonex.qh360api.Model.MSublinkInfo.sublinkAddItem (360 search-ads API client): a sublink to add.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MSublinkInfo
{
    public class sublinkAddItem
    {
        public long? groupId { get; set; }

        public string link { get; set; }

        public string text { get; set; }

        public string status { get; set; }
    }
}
