using System;

namespace Report.Model.Setting
{
    /// <summary>
    /// 不显示的登录账号设置配置类
    /// </summary>
    public class ClosedLoginAccounts
    {
        /// <summary>
        /// 账号ID
        /// </summary>
        public long AccountID;
        /// <summary>
        /// 设置该账号不可见的时间
        /// </summary>
        public DateTime ChosedTime;
    }
}
