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

    /// <summary>A 360 account's full info as the editor reads it from the platform.</summary>
    public class AccInfoDJ_Full : AccInfoDJ
    {
        /// <summary>Agency.</summary>
        public string a { get; set; }
        /// <summary>Allowed domain.</summary>
        public string ad { get; set; }
        /// <summary>Allowed mobile domain.</summary>
        public string amd { get; set; }
        /// <summary>Balance.</summary>
        public double ba { get; set; }
        /// <summary>Budget.</summary>
        public double bu { get; set; }
        /// <summary>Category.</summary>
        public string c { get; set; }
        /// <summary>E-mail.</summary>
        public string e { get; set; }
        /// <summary>Industries.</summary>
        public string i1 { get; set; }
        public string i2 { get; set; }
        /// <summary>Mobile budget.</summary>
        public double mbu { get; set; }
        /// <summary>Resources.</summary>
        public string r { get; set; }
        /// <summary>Status.</summary>
        public int s { get; set; }
        /// <summary>User name.</summary>
        public string un { get; set; }
    }

    public class GetTokenDJ
    {
        public long accid { get; set; }
        public long userid { get; set; }
    }

    public class AccTokenDJ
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
