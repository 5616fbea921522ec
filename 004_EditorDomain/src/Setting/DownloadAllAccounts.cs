using System;
namespace Editor.Domain.Setting
{
    /// <summary>
    /// 记录每天只需要弹窗提醒一次下载数据
    /// </summary>
    public class DownloadAllAccounts
    {
        public Int64 AccountID;//账号ID
        /// <summary>
        /// The choice saved for this account, so the download prompt is not repeated.
        /// </summary>
        public bool IsDownloadAll;//是否是下载所有数据
    }
}
