// Stand-in for Privonex.MainSDK.V2.MyModels.User.MUserCache (the signed-in user that the maker's
// sign-in service returns and a workbench passes on).
using System.Collections.Generic;

namespace Privonex.MainSDK.V2.MyModels.User
{
    public class MUserCache
    {
        public long Uid { get; set; }

        /// <summary>The user id under the name some callers use.</summary>
        public long ID { get { return Uid; } set { Uid = value; } }

        public string Mobile { get; set; }

        private string umid;

        /// <summary>The user's unique mark (its member id unless the service gave another).</summary>
        public string UMid { get { return umid ?? Uid.ToString(); } set { umid = value; } }

        /// <summary>The user's organisation (group) id.</summary>
        public long Gid { get; set; }

        public string UName { get; set; }

        public string AgName { get; set; }

        public UserRole Role { get; set; }

        public List<MUserCacheItem> Users { get; set; }
    }

    public class MUserCacheItem
    {
        public long Uid { get; set; }

        public string Mobile { get; set; }
    }
}
