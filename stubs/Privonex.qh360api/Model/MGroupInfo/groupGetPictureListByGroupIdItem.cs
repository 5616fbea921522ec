// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupGetPictureListByGroupIdItem (360 search-ads API client): one picture bound to a group.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupGetPictureListByGroupIdItem
    {
        public long groupId { get; set; }

        public string picId { get; set; }

        public string type { get; set; }

        public string status { get; set; }

        public string updateTime { get; set; }
    }
}
