// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupGetPictureListByGroupIdRsp (360 search-ads API client): the pictures bound to the groups asked for.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupGetPictureListByGroupIdRsp
    {
        public List<groupGetPictureListByGroupIdItem> pictureList { get; set; }
    }
}
