// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupBindGroupPictureRsp (360 search-ads API client): the groups bound (or unbound), and the failures by group.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupBindGroupPictureRsp
    {
        public List<long> successGroupIdList { get; set; }

        public List<groupBindGroupPictureFailure> failures { get; set; }
    }

    public class groupBindGroupPictureFailure
    {
        public long groupId { get; set; }

        public long code { get; set; }

        public string message { get; set; }
    }
}
