// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupUpdateRsp (360 search-ads API client): the id of the updated group.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupUpdateRsp
    {
        public long id { get; set; }
    }
}
