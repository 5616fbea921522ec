using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.EditorBaiduEnterprise.Manager
{
    public class UserManager
    {
        /*当前登录用户信息*/
        public static MUserCache CurrrentUser { get; set; }
    }
}
