// Stand-in for Privonex.qh360api.Api.CreativeService (360 search-ads API client): the account's creatives in
// the local store, kind "creative". getInfoByIdList answers them; add keeps each request as a new row
// with a new id, update writes the fields a request sets over its row (ids the account lacks fail),
// deleteByIdList drops the rows (StoreRows).
using System.Collections.Generic;
using System.Linq;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MCreativeInfo;

namespace Privonex.qh360api.Api
{
    public class CreativeService
    {
        private readonly APIAuthHeader header;

        public CreativeService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        /// <summary>The account's creatives whose ids are in aIdList; ids it does not have are left out.</summary>
        public APIResult<creativeGetInfoByIdListRsp> getInfoByIdList(List<long> aIdList)
        {
            if (header == null || header.accountID == 0)
            {
                return new APIResult<creativeGetInfoByIdListRsp>
                {
                    status = ResultStatus.failure,
                    failures = new List<FailureItem> { new FailureItem { code = 1, message = "no account" } }
                };
            }
            var ids = new HashSet<long>(aIdList ?? new List<long>());
            return new APIResult<creativeGetInfoByIdListRsp>
            {
                status = ResultStatus.success,
                failures = new List<FailureItem>(),
                body = new creativeGetInfoByIdListRsp
                {
                    creativeList = LocalStore.Get<creativeInfoItem>(header.accountID, "creative").Where(c => ids.Contains(c.id)).ToList()
                }
            };
        }
    
        public APIResult<creativeAddRsp> add(List<creativeAddItem> aItems)
        {
            APIResult<creativeAddRsp> r = StoreRows.NoAccount<creativeAddRsp>(header);
            if (r != null)
            {
                return r;
            }
            var ids = new List<long>();
            foreach (creativeAddItem item in aItems)
            {
                ids.Add(StoreRows.Add(header.accountID, "creative", item));
            }
            return StoreRows.Ok(new creativeAddRsp { creativeIdList = ids, failCreativeIds = "[]" });
        }

        public APIResult<creativeUpdateRsp> update(List<creativeUpdateItem> aItems)
        {
            APIResult<creativeUpdateRsp> r = StoreRows.NoAccount<creativeUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            var failed = new List<long>();
            var failures = new List<FailureItem>();
            foreach (creativeUpdateItem item in aItems)
            {
                if (!StoreRows.Update(header.accountID, "creative", item.id, item))
                {
                    failed.Add(item.id);
                    failures.Add(StoreRows.NotFound(item.id));
                }
            }
            return StoreRows.Ok(new creativeUpdateRsp { affectedRecords = aItems.Count - failed.Count, failCreativeIds = StoreJson.Ids(failed) }, failures);
        }

        public APIResult<creativeDeleteByIdListRsp> deleteByIdList(List<long> aIDs)
        {
            APIResult<creativeDeleteByIdListRsp> r = StoreRows.NoAccount<creativeDeleteByIdListRsp>(header);
            if (r != null)
            {
                return r;
            }
            List<long> gone = StoreRows.Delete(header.accountID, "creative", aIDs);
            List<long> failed = aIDs.FindAll(id => !gone.Contains(id));
            return StoreRows.Ok(new creativeDeleteByIdListRsp { affectedRecords = gone.Count, failCreativeIds = StoreJson.Ids(failed) }, failed.ConvertAll(StoreRows.NotFound));
        }
    }
}
