// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseGetPictureListRsp (360 search-ads API client): the library's picture count and one page of its pictures.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseGetPictureListRsp
    {
        public int count { get; set; }

        public List<picHousePictureItem> pictureList { get; set; }
    }
}
