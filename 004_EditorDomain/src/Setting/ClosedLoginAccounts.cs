using System;
namespace Editor.Domain.Setting
{
    /// <summary>
    /// 用于记录用户关闭登录弹窗的选择
    /// </summary>
    public class ClosedLoginAccounts
    {
        public Int64 AccountID;//账号ID
        /// <summary>
        /// Time the prompt was dismissed for this account.
        /// </summary>
        public DateTime ChosedTime;//选择时间 
    }
}
