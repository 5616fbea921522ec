// Stand-in for Privonex.qh360api.Model.MKeywordInfo.keywordUpdateReq (360 search-ads API client): a keyword's changed fields (fields left null are not sent).
using System.Collections.Generic;
using Privonex.qh360api.Common;

namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordUpdateReq
    {
        public long id { get; set; }

        public string status { get; set; }

        public long? groupId { get; set; }

        public string matchType { get; set; }

        public string mobileUrl { get; set; }

        public double? price { get; set; }

        public string url { get; set; }

        public string word { get; set; }
    }
}
