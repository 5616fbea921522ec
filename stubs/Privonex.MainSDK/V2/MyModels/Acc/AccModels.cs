// Stand-ins for Privonex.MainSDK.V2.MyModels.Acc (requests and replies of the maker's 360 account
// service: company names, stored tokens, stored sign-ins).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels.Acc
{
    public class GetInfosDianjing
    {
        public List<long> accids { get; set; }
    }

    public class AccInfoDJ
    {
        public long uid { get; set; }
        /// <summary>Company name.</summary>
        public string cn { get; set; }
    }

    public class GetTokenDJ
    {
        public long accid { get; set; }
        public long userid { get; set; }
    }

    public class TokenDJ
    {
        /// <summary>Access token.</summary>
        public string at { get; set; }
    }

    public class SetTokenDJA
    {
        /// <summary>The manager (agent) name.</summary>
        public string Name { get; set; }
        public List<SetTokenDJ> Tokens { get; set; }
    }

    public class SetTokenDJ
    {
        public string at { get; set; }
        public long uid { get; set; }
        public string un { get; set; }
        public System.DateTime ut { get; set; }
    }

    public class DJ_Logon
    {
        public long uid { get; set; }
        public string ln { get; set; }
        public string pwd { get; set; }
    }
}
