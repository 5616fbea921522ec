// Stand-in for Privonex.qh360api.Model.MGroupInfo.groupAddReq (360 search-ads API client): a group to add.
using System.Collections.Generic;
using Privonex.qh360api.Common;
using Privonex.qh360api.Common.APICommon;

namespace Privonex.qh360api.Model.MGroupInfo
{
    public class groupAddReq
    {
        public string status { get; set; }

        public string name { get; set; }

        public long? campaignId { get; set; }

        public double? price { get; set; }

        public negativeWordsItem negativeWords { get; set; }
    }
}
