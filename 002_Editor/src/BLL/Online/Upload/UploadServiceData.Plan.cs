using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MCampaignInfo;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 计划上传: the plan's create, change and delete that UploadWorkHelper calls (its requests are built
    /// by GetCampaignAddReq and BuildCampaignUpdateRequest; no piece sent them): written as
    /// UploadGroupAdd/UploadGroupDelete, on the platform's campaign service.
    /// </summary>
    public partial class UploadServiceData
    {
        /// <summary>
        /// 新增计划: the plan gets the platform's id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult GetGroupWorkData(MPlan c)
        {
            UploadDataResult ret = new UploadDataResult(EUploadDataType.Plan);
            try
            {
                APIResult<campaignAddRsp> rsp = new APIResult<campaignAddRsp>();
                campaignAddReq req = GetCampaignAddReq(c);
                if (req != null)
                {
                    rsp = new CampaignService(authHeader).add(req);
                }
                else
                {
                    rsp.status = ResultStatus.REQ_NULL;
                }
                if (rsp.status == ResultStatus.OK)
                {
                    c.ID = rsp.body.id;
                }
                SetPlanResult(ref ret, rsp.status, c, ETagType.Add, rsp.failures);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return ret;
        }

        /// <summary>
        /// 修改计划: the fields that differ from their online copy are sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult GetGroupChangeData(MPlan c)
        {
            UploadDataResult ret = new UploadDataResult(EUploadDataType.Plan);
            try
            {
                APIResult<campaignUpdateRsp> rsp = new APIResult<campaignUpdateRsp>();
                campaignUpdateReq req = BuildCampaignUpdateRequest(c);
                if (req != null)
                {
                    rsp = new CampaignService(authHeader).update(req);
                }
                else
                {
                    rsp.status = ResultStatus.REQ_NULL;
                }
                SetPlanResult(ref ret, rsp.status, c, ETagType.Update, rsp.failures);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return ret;
        }

        /// <summary>
        /// 删除计划 (by its online id)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UploadDataResult GetGroupNoWorkData(MPlan c)
        {
            UploadDataResult ret = new UploadDataResult(EUploadDataType.Plan);
            try
            {
                APIResult<campaignDeleteByIdRsp> rsp = new APIResult<campaignDeleteByIdRsp>();
                if (c != null)
                {
                    LogUploadRequest("PlanDelete", c);
                    rsp = new CampaignService(authHeader).deleteById(c.ID);
                }
                else
                {
                    rsp.status = ResultStatus.REQ_NULL;
                }
                SetPlanResult(ref ret, rsp.status, c, ETagType.Delete, rsp.failures);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return ret;
        }

        /// <summary>
        /// The plan's outcome: a success is recorded (result, upload log, success store), a failure with the platform's first failure.
        /// </summary>
        private void SetPlanResult(ref UploadDataResult aResult, ResultStatus aStatus, MPlan c, ETagType aTag, List<FailureItem> aFailures)
        {
            if (aStatus == ResultStatus.OK)
            {
                AddSuccessResult(ref aResult, c.UUID, c.ID, c.UUID, c.ID, -1, -1);
                csvLogHelper.AddWriteTask<MPlan>(c, EUploadDataType.Plan, aTag);
                successDbHelper.AddTask(EUploadDataType.Plan, aTag, c.UUID, c.ID, c.UUID, c.ID, -1, -1);
            }
            else
            {
                AddFailureResult(ref aResult, c == null ? 0 : c.UUID, c == null ? null : c.Name, FirstFailure(aFailures));
            }
        }

        private static FailureItem FirstFailure(List<FailureItem> aFailures)
        {
            return aFailures != null && aFailures.Count > 0 ? aFailures[0] : null;
        }
    }
}
