using System;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MAccountInfo;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 账户上传: the account's settings that differ from their online copy (budgets, excluded IPs) sent to
    /// the platform (UploadWorkHelper calls it; no piece held it): written as the plan's change.
    /// </summary>
    public partial class UploadServiceData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult ModifyAccount(MAccount c)
        {
            UploadDataResult ret = new UploadDataResult(EUploadDataType.Account);
            try
            {
                APIResult<accountUpdateRsp> rsp = new APIResult<accountUpdateRsp>();
                if (c != null)
                {
                    accountUpdateReq req = new accountUpdateReq();
                    if (c.Budget != c.BudgetBak) { req.budget = c.Budget; }
                    if (c.MvBudget != c.MvBudgetBak) { req.mobileBudget = c.MvBudget; }
                    if (c.AppBudget != c.AppBudgetBak) { req.appBudget = c.AppBudget; }
                    if (c.ExcludeIps != c.ExcludeIpsBak) { req.excludeIp = c.ExcludeIps ?? string.Empty; }
                    rsp = new AccountService(authHeader).update(req);
                }
                else
                {
                    rsp.status = ResultStatus.REQ_NULL;
                }
                if (rsp.status == ResultStatus.OK)
                {
                    AddSuccessResult(ref ret, c.UUID, c.ID, -1, -1, -1, -1);
                }
                else
                {
                    AddFailureResult(ref ret, c == null ? 0 : c.UUID, c == null ? null : c.Name, FirstFailure(rsp.failures));
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return ret;
        }
    }
}
