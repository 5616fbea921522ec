using System;
using Privonex.MainSDK.V2.MyModels.User;

namespace Report.Bll.BCommons
{
    /// <summary>
    /// 全局配置: the report logic's current account and its account lookup (set by MainManager).
    /// </summary>
    public class BGlobalConfig
    {
        public static ResAccList CurrentUser;

        public static Func<long, ResAccList> GetAccountByOID;
    }
}
