// Stand-in for Privonex.MainSDK.V2.MyModels.User.ResInfo (what the maker's user service tells of
// the signed-in user: its member id and, per platform, the accounts it holds).
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2.MyModels.User
{
    public class ResInfo
    {
        public string UMid { get; set; }

        public long Uid { get; set; }

        public UserRole Role { get; set; }

        public string AgName { get; set; }

        public List<ResPlatPer> Pers { get; set; } = new List<ResPlatPer>();
    }

    public class ResPlatPer
    {
        public EPlatform Plat { get; set; }

        /// <summary>Accounts held on this platform.</summary>
        public int AccTotal { get; set; }

        /// <summary>Accounts allowed on this platform.</summary>
        public int AccLimit { get; set; }
    }
}
