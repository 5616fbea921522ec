// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupBindGroupPictureItem (360 search-ads API client): pictures bound to (or unbound from) one group.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupBindGroupPictureItem
    {
        public long groupId { get; set; }

        public List<string> picIdList { get; set; }
    }
}
