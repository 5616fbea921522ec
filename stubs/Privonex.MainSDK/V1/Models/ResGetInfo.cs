// Stand-in for Privonex.MainSDK.Models.ResGetInfo (the first version's signed-in user: who it is
// and, per platform, how many accounts it holds), made from the V2 user info and user.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;

namespace Privonex.MainSDK.Models
{
    public class ResGetInfo
    {
        public ResGetInfo()
        {
            User = new ResInfo();
        }

        public ResGetInfo(ResInfo info, MUserCache user)
        {
            User = info ?? new ResInfo();
            if (user != null)
            {
                Id = user.Uid;
                Mobile = user.Mobile;
                UName = user.Mobile;
                User.Role = user.Role;
                User.Uid = user.Uid;
                User.AgName = user.AgName;
            }
        }

        public long Id { get; set; }

        public string Mobile { get; set; }

        public string UName { get; set; }

        public ResInfo User { get; set; }

        public ResPlatPer GetPerByPT(EPlatform platform)
        {
            if (User != null && User.Pers != null)
            {
                ResPlatPer per = User.Pers.Find(p => p.Plat == platform);
                if (per != null)
                {
                    return per;
                }
            }
            return new ResPlatPer { Plat = platform };
        }
    }
}
