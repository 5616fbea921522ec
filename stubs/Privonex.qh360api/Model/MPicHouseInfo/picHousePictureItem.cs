// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHousePictureItem (360 search-ads API client): one picture of the library.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHousePictureItem
    {
        public long picId { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public string picUrl { get; set; }

        public List<string> tags { get; set; }

        public string source { get; set; }

        public string addTime { get; set; }

        public string updateTime { get; set; }
    }
}
