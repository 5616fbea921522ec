// Stand-in for Pro.QH360API.Model.Response.AccountResponse (360 platform API client): an
// account's info and a manager's sign-in with its customers' tokens.
using System.Collections.Generic;

namespace Pro.QH360API.Model.Response
{
    public class AccountResponse
    {
        public class GetInfoType
        {
            public long uid { get; set; }
            public string userName { get; set; }
        }

        public class ManagerLoginType
        {
            public List<CustomerItem> customerList { get; set; }
        }

        public class CustomerItem
        {
            public long uid { get; set; }
            public string accessToken { get; set; }
        }
    }
}
