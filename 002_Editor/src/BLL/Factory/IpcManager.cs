/*
 * Holds static, settable delegate slots through which requests are made to switch accounts, check
 * whether an account is busy, update the current account, check for an open app, and set or read
 * the clipboard. Each slot is null until assigned, so invoking an unassigned one throws a
 * NullReferenceException.
 */
using Editor.Domain.Common;
using Privonex.IPC.Core.Models;
using Privonex.IPC.SDK.Models.Account;
using Privonex.IPC.SDK.Models.Soft;
using System;

namespace Editor.BLL.Factory
{
    public class IpcManager
    {
        /// <summary>
        /// Instances carry no state because every other member is static, so this constructor has
        /// nothing to set up.
        /// </summary>
        public IpcManager()
        {
        }

        /// <summary>
        /// 切换账号
        /// </summary>
        public static Func<Req_ChangeAccount, IpcResult> ChangeAccount;
        /// <summary>
        /// 账号正忙中
        /// </summary>
        public static Func<Req_AccountBusy, IpcResult<Res_AccountBusy>> AccountBusy;
        /// <summary>
        /// 更新当前账号
        /// </summary>
        public static Func<Req_UpdateCurrentAccount, IpcResult> UpdateCurrentAccount;
        /// <summary>
        /// 是否存在打开的
        /// </summary>
        public static Func<Req_ExistOpenApp, bool> ExistOpenApp;
        /// <summary>
        /// 设置剪切板
        /// </summary>
        public static Action<CopyCutPasteModel> SetCopy { get; set; }
        /// <summary>
        /// 获取剪切板
        /// </summary>
        public static Func<IpcResult> GetCopy { get; set; }
    }
}
