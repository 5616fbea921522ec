// Stand-in for Privonex.qh360api.Model.MTagInfo.bindTagReq (360 search-ads API client): binds or
// unbinds tags to keywords (keyword id -> tag titles), replacing or adding to what they have.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MTagInfo
{
    public class bindTagReq
    {
        public bindKeywordPattern pattern { get; set; }

        public bindKeywordAction action { get; set; }

        public Dictionary<string, List<string>> kwData { get; set; }
    }

    public enum bindKeywordPattern
    {
        replace,
        append
    }

    public enum bindKeywordAction
    {
        bind,
        unbind
    }
}
