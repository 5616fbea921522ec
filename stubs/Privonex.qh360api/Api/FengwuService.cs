// Stand-in for Privonex.qh360api.Api.FengwuService (360 search-ads API client, the components
// service): answers from the account's components in the local store (LocalStore), kind "fengwu";
// add keeps a component per group asked for, update and updateStatusByIdList write over its row.
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MFenwuInfo;

namespace Privonex.qh360api.Api
{
    public class FengwuService
    {
        private readonly APIAuthHeader header;

        public FengwuService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>
        /// The campaign's components that match the request's group, type and status (each only when
        /// set), their count in all, and the page asked for.
        /// </summary>
        public APIResult<fengwuGetInfoByConditionRsp> getInfoByCondition(fengwuGetInfoByConditionReq aReq)
        {
            if (header == null || header.accountID == 0 || aReq == null)
            {
                return new APIResult<fengwuGetInfoByConditionRsp>
                {
                    status = ResultStatus.failure,
                    failures = new List<FailureItem> { new FailureItem { code = 1, message = header == null || header.accountID == 0 ? "no account" : "no request" } }
                };
            }
            List<fengwuInfoItem> matching = LocalStore.Get<fengwuInfoItem>(header.accountID, "fengwu")
                .Where(f => f.campaignId == aReq.campaignId
                    && (aReq.groupId == 0 || f.groupId == aReq.groupId)
                    && (string.IsNullOrEmpty(aReq.adType) || f.adType == aReq.adType)
                    && (string.IsNullOrEmpty(aReq.status) || f.status == aReq.status))
                .ToList();
            int pageSize = aReq.pageSize > 0 ? aReq.pageSize : matching.Count;
            int page = aReq.page > 0 ? aReq.page : 1;
            return new APIResult<fengwuGetInfoByConditionRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new fengwuGetInfoByConditionRsp
                {
                    fengwuCount = matching.Count,
                    fengwuList = matching.Skip((page - 1) * pageSize).Take(pageSize).ToList()
                }
            };
        }
    
        /// <summary>Adds the component to each group asked for (one stored row a group), keeping what is sent; aType is passed on as the platform's add mode.</summary>
        public APIResult<fengwuAddRsp> add(fengwuAddReq aReq, int aType)
        {
            APIResult<fengwuAddRsp> r = StoreRows.NoAccount<fengwuAddRsp>(header);
            if (r != null)
            {
                return r;
            }
            var body = new fengwuAddRsp { success = new List<fengwuAddSuccessItem>(), failures = new List<FailureItem>() };
            foreach (long groupId in aReq.groupIdList ?? new List<long>())
            {
                body.success.Add(new fengwuAddSuccessItem { id = StoreRows.Add(header.accountID, "fengwu", aReq, groupId, "groupId") });
            }
            return StoreRows.Ok(body);
        }

        public APIResult<fengwuUpdateRsp> update(List<fengwuUpdateItem> aItems)
        {
            APIResult<fengwuUpdateRsp> r = StoreRows.NoAccount<fengwuUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            var body = new fengwuUpdateRsp { success = new List<long>(), failures = new List<FailureItem>() };
            foreach (fengwuUpdateItem item in aItems ?? new List<fengwuUpdateItem>())
            {
                if (StoreRows.Update(header.accountID, "fengwu", item.id, new { data = item.data }))
                {
                    body.success.Add(item.id);
                }
                else
                {
                    body.failures.Add(StoreRows.NotFound(item.id));
                }
            }
            return StoreRows.Ok(body, body.failures);
        }

        public APIResult<fengwuUpdateStatusByIdListRsp> updateStatusByIdList(fengwuUpdateStatusByIdListReq aReq)
        {
            APIResult<fengwuUpdateStatusByIdListRsp> r = StoreRows.NoAccount<fengwuUpdateStatusByIdListRsp>(header);
            if (r != null)
            {
                return r;
            }
            var body = new fengwuUpdateStatusByIdListRsp { affectedRecords = 0, affectedIdList = new List<long>(), failures = new List<FailureItem>() };
            foreach (long id in aReq.idList ?? new List<long>())
            {
                if (StoreRows.Update(header.accountID, "fengwu", id, new { aReq.status }))
                {
                    body.affectedRecords++;
                    body.affectedIdList.Add(id);
                }
                else
                {
                    body.failures.Add(StoreRows.NotFound(id));
                }
            }
            return StoreRows.Ok(body, body.failures);
        }
    }
}
