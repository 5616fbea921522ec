// Stand-in for Privonex.qh360api.Model.MPicHouseInfo.picHouseUploadReq (360 search-ads API client): pictures sent to the library ("0" computer, "1" phone).
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MPicHouseInfo
{
    public class picHouseUploadReq
    {
        public string type { get; set; }

        public List<picHouseUploadItem> picList { get; set; }
    }

    public class picHouseUploadItem
    {
        /// <summary>The picture's bytes as Base64.</summary>
        public string picture { get; set; }

        public List<string> tags { get; set; }
    }
}
