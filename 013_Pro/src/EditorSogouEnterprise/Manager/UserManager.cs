using Privonex.MainSDK.V2.MyModels.User;

namespace Pro.EditorSogouEnterprise.Manager
{
    /// <summary>
    /// 当前登录用户
    /// </summary>
    public class UserManager
    {
        public static MUserCache CurrrentUser { get; set; }
    }
}
