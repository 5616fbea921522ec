// Stand-in for Privonex.qh360api.Model.MKeywordInfo.keywordInfoItem (360 search-ads API client):
// one keyword of the account as the platform keeps it; the members that the callers name.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MKeywordInfo
{
    public class keywordInfoItem
    {
        public long id { get; set; }

        public long groupId { get; set; }

        public string word { get; set; }

        public double price { get; set; }

        public string matchType { get; set; }

        public string status { get; set; }

        public string url { get; set; }

        public string mobileUrl { get; set; }

        public List<string> tags { get; set; }
    }
}
