// Stand-in for the response of Privonex.qh360api.Api.FengwuService.getInfoByCondition (360
// search-ads API client): how many components match in all, and the asked page of them.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MFenwuInfo
{
    public class fengwuGetInfoByConditionRsp
    {
        public int fengwuCount { get; set; }

        public List<fengwuInfoItem> fengwuList { get; set; }
    }
}
