// Stand-in for Privonex.qh360api.Model.MCreativeInfo.creativeUpdateItem (360 search-ads API client): a creative's changed fields (fields left null are not sent).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MCreativeInfo
{
    public class creativeUpdateItem
    {
        public long id { get; set; }

        public string attribute { get; set; }

        public string descSecondLine { get; set; }

        public string description1 { get; set; }

        public string description2 { get; set; }

        public string destinationUrl { get; set; }

        public string displayUrl { get; set; }

        public long? groupId { get; set; }

        public string mobileDestinationUrl { get; set; }

        public string mobileDisplayUrl { get; set; }

        public string status { get; set; }

        public string title { get; set; }
    }
}
