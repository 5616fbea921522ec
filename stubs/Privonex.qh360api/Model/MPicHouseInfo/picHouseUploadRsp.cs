// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseUploadRsp (360 search-ads API client): the uploaded pictures' ids and addresses, in the order sent.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseUploadRsp
    {
        public List<picHouseUploadRspItem> picList { get; set; }
    }

    public class picHouseUploadRspItem
    {
        public long id { get; set; }

        public string picUrl { get; set; }
    }
}
