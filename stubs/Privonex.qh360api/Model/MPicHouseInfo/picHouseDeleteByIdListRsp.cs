// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseDeleteByIdListRsp (360 search-ads API client): the deleted pictures' ids.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseDeleteByIdListRsp
    {
        public List<long> affectedRecords { get; set; }
    }
}
