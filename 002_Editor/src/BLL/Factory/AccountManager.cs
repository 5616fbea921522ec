using System;
using System.Collections.Generic;
using App.Logging;
using Privonex.Loginapi.MyEnum;
using Privonex.MainSDK.V2.MyModels.User;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 账户管理：当前用户的账户列表（由外壳程序登记来源）
    /// </summary>
    public class AccountManager
    {
        /// <summary>
        /// 账户列表的来源；未登记时没有账户
        /// </summary>
        public static Func<List<ResAccList>> GetAccountList;

        /// <summary>
        /// 账户的登录验证（由外壳程序登记：aShowDlg 为 true 时失败可弹出登录窗口）；未登记时视为未登录
        /// </summary>
        public static Func<long, bool, ELoginApiStatus> CheckLoginStatus;

        /// <summary>
        /// 客户账户的登录验证；成功为 ELoginApiStatus.Normal
        /// </summary>
        public static ELoginApiStatus CheckClientLoginStatus(long aID, bool aShowDlg)
        {
            try
            {
                return CheckLoginStatus != null ? CheckLoginStatus(aID, aShowDlg) : ELoginApiStatus.TokenFail;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return ELoginApiStatus.TokenFail;
            }
        }

        /// <summary>
        /// 当前用户的账户信息（登记的账户列表）
        /// </summary>
        public static List<ResAccList> GetUserInfo()
        {
            return GetAccountList != null ? GetAccountList() : null;
        }

        /// <summary>
        /// 按账户ID查找账户；没有找到时为null
        /// </summary>
        public static ResAccList GetAccountByID(long aID)
        {
            try
            {
                List<ResAccList> tList = GetAccountList != null ? GetAccountList() : null;
                return tList != null ? tList.Find(a => a.Aid == aID) : null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
