// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseGetPictureListReq (360 search-ads API client): one page of the picture library.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseGetPictureListReq
    {
        public int page { get; set; }

        public int pageSize { get; set; }
    }
}
