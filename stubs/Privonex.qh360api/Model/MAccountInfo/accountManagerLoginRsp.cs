// Stand-in for Privonex.qh360api.Model.accountManagerLoginRsp (360 search-ads API client): a
// manager's sign-in with its customers and their tokens.
using System.Collections.Generic;

namespace Privonex.qh360api.Model
{
    public class accountManagerLoginRsp
    {
        public List<accountManagerItem> customerList { get; set; }
    }

    public class accountManagerItem
    {
        public long uid { get; set; }
        public string userName { get; set; }
        public string accessToken { get; set; }
    }
}
