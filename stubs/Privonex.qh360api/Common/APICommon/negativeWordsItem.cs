// Stand-in for Privonex.qh360api.Common.APICommon.negativeWordsItem (360 search-ads API client): a
// campaign's or group's exact and phrase negative words.
using System.Collections.Generic;

namespace Privonex.qh360api.Common.APICommon
{
    public class negativeWordsItem
    {
        public List<string> exact { get; set; }

        public List<string> phrase { get; set; }
    }
}
