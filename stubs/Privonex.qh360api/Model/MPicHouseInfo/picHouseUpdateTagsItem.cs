// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseUpdateTagsItem (360 search-ads API client): one picture's new tags.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseUpdateTagsItem
    {
        public long picId { get; set; }

        public List<string> tags { get; set; }
    }
}
