// Stand-in for Privonex.qh360api.Model.MSublinkInfo.sublinkUpdateItem (360 search-ads API client): a sublink's changed fields (fields left null are not sent).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MSublinkInfo
{
    public class sublinkUpdateItem
    {
        public long id { get; set; }

        public long? groupId { get; set; }

        public string link { get; set; }

        public string text { get; set; }

        public string status { get; set; }
    }
}
