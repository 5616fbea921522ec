// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupAddRsp (360 search-ads API client): the id of the added group.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupAddRsp
    {
        public long id { get; set; }
    }
}
