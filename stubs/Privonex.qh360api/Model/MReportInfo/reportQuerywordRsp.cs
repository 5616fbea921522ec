// Stand-in for Privonex.qh360api.Model.MReportInfo.reportQuerywordRsp (360 search-ads API
// client): one page of search-term rows.
using System.Collections.Generic;

namespace Privonex.qh360api.Model.MReportInfo
{
    public class reportQuerywordRsp
    {
        public List<reportQuerywordItem> querywordList { get; set; }
    }
}
