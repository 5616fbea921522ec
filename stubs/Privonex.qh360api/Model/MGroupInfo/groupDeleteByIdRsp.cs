// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupDeleteByIdRsp (360 search-ads API client): the ids of the deleted groups.
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupDeleteByIdRsp
    {
        public List<long> affectedRecords { get; set; }
    }
}
